/*
 * Builds a DxfExporter for tests without its trial script, and reads the DXF file it saves back
 * into records that tests can query. CreateContext comes first: it runs the real constructor on a
 * blank instance, then plugs in the pass-through methods at the end of this class and a fresh
 * document. Save then finishes that context and parses the file that was named to CreateContext.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

using CalloutMarkers;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace SmartExporter.Tests
{
	/// <summary>
	/// Tests begin behind the trial script (shared/PROJECT.md): the export context's constructor runs
	/// until ScriptLoader fails on the hidden resource, then the context gets a ScriptLoader whose three
	/// methods are this class's pass-through methods, and its document.
	/// </summary>
	internal static class BehindTheScript
	{
		const BindingFlags Instance = BindingFlags.Instance | BindingFlags.NonPublic;

		public static DxfExporter CreateContext(string fileName, ExportOptions options, esriUnits units)
		{
			// A blank instance is made first so that the constructor, invoked on it below, leaves
			// the fields it set before throwing on this same object.
			var context = (DxfExporter)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(DxfExporter));
			var trackCancel = new CancelTracker();
			new ProgressDialogFactory().Create(trackCancel, 0);
			ConstructorInfo constructor = typeof(DxfExporter).GetConstructor(Instance, null, new[] { typeof(string), typeof(ExportOptions), typeof(esriUnits), typeof(ITrackCancel) }, null);
			// A constructor invoked by reflection wraps its exception, so the expected failure
			// arrives as TargetInvocationException, and a constructor that does not throw fails
			// the test.
			Assert.Throws<TargetInvocationException>(() => constructor.Invoke(context, new object[] { fileName, options, units, trackCancel }));

			var script = (ScriptLoader)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ScriptLoader));
			foreach (string name in new[] { "TransformText", "CreateGeometry", "RunWithCallback" })
				typeof(ScriptLoader).GetField(char.ToLowerInvariant(name[0]) + name.Substring(1) + "Method", Instance).SetValue(script, typeof(BehindTheScript).GetMethod(name));
			typeof(DxfExporter).GetField("_output", Instance).SetValue(context, script);
			typeof(DxfExporter).GetField("_doc", Instance).SetValue(context, new netDxf.DxfDocument(options.GetVersion()));
			return context;
		}

		/// <summary>
		/// Saves the context's document and reads back the entities of the ASCII file: each one's
		/// type (code 0) with its group codes and values in order.
		/// </summary>
		public static List<Entity> Save(DxfExporter context, string fileName)
		{
			context.Finish(false);
			string[] lines = File.ReadAllLines(fileName);
			var entities = new List<Entity>();
			bool inEntities = false;
			// The file is read as pairs of code and value lines, and a last unpaired line is
			// skipped.
			for (int i = 0; i + 1 < lines.Length; i += 2)
			{
				int code = int.Parse(lines[i].Trim(), CultureInfo.InvariantCulture);
				string value = lines[i + 1].Trim();
				// The pair 2/ENTITIES opens the section and 0/ENDSEC closes it, so the 0/SECTION
				// pair just before it is never taken as an entity.
				if (code == 2 && value == "ENTITIES" || code == 0 && value == "ENDSEC")
					inEntities = value == "ENTITIES";
				else if (inEntities && code == 0)
					entities.Add(new Entity { Type = value });
				else if (inEntities && entities.Count > 0)
					entities[entities.Count - 1].Codes.Add(new KeyValuePair<int, string>(code, value));
			}
			return entities;
		}

		internal class Entity
		{
			public string Type;
			public readonly List<KeyValuePair<int, string>> Codes = new List<KeyValuePair<int, string>>();
			public string Layer { get { return Get(8).FirstOrDefault(); } }

			public IEnumerable<string> Get(int code)
			{
				return Codes.Where(pair => pair.Key == code).Select(pair => pair.Value);
			}

			public double[] Numbers(int code)
			{
				// Throws FormatException if any value under the code is not a number in invariant
				// format.
				return Get(code).Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray();
			}
		}

		public static string TransformText(string text)
		{
			return text;
		}

		public static IGeometry CreateGeometry(Func<double, object> function, double firstValue, double secondValue)
		{
			// Calls the function once with 1.0 and ignores both other values.
			return (IGeometry)function(1.0);
		}

		public static void RunWithCallback(string input, Action<string> callback)
		{
		}
	}
}
