// Working replacement for the netDxf library (not the real library): the document, which Save writes as
// ASCII or binary DXF through one writer of (group code, value) pairs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;

namespace netDxf
{
	public sealed class DxfDocument
	{
		private readonly DxfVersion version;
		private readonly List<EntityObject> entities = new List<EntityObject>();

		public DxfDocument(DxfVersion version)
		{
			this.version = version;
		}

		public VPort Viewport { get; } = new VPort();

		public TableObjects<Layer> Layers { get; } = new TableObjects<Layer>(new Layer("0"));

		public TableObjects<TextStyle> TextStyles { get; } = new TableObjects<TextStyle>(new TextStyle("Standard", "txt"));

		public TableObjects<LineType> LineTypes { get; } = new TableObjects<LineType>(new LineType("ByBlock"), new LineType("ByLayer"), LineType.Continuous);

		public void AddEntity(EntityObject entity)
		{
			entities.Add(entity);
		}

		/// <summary>
		/// Returns nothing, where netDxf's Save returns a bool telling whether the file was
		/// written; here a failure to create or write the file comes back as an exception.
		/// </summary>
		public void Save(string file, bool binary)
		{
			// The entities' layers, line types and text styles join the tables only here, at save;
			// netDxf adds them as each entity is added, so until Save runs these tables hold only
			// their defaults and what callers put in.
			foreach (EntityObject entity in entities)
			{
				if (entity.Layer != null)
					Layers.Add(entity.Layer);
				if ((entity as LwPolyline)?.LineType != null)
					LineTypes.Add(((LwPolyline)entity).LineType);
				TextStyle style = (entity as Text)?.Style ?? (entity as MText)?.Style;
				if (style != null)
					TextStyles.Add(style);
			}
			DxfWriter w = new DxfWriter(version);
			w.Add(0, "SECTION");
			w.Add(2, "CLASSES");
			w.Add(0, "ENDSEC");
			w.Add(0, "SECTION");
			w.Add(2, "TABLES");
			Table(w, "VPORT", "AcDbViewportTableRecord", new[] { "*Active" }, n => n, n => WriteViewport(w));
			Table(w, "LTYPE", "AcDbLinetypeTableRecord", LineTypes.Items, t => t.Name, t =>
			{
				w.Add(3, "");
				w.Add(72, 65);
				w.Add(73, t.Segments.Count);
				w.Add(40, t.Segments.Sum(s => Math.Abs(s)));
				foreach (double segment in t.Segments)
				{
					w.Add(49, segment);
					w.Add(74, 0);
				}
			});
			Table(w, "LAYER", "AcDbLayerTableRecord", Layers.Items, l => l.Name, l =>
			{
				// Each layer record gets colour 7 and the Continuous line type whatever its Layer
				// holds; netDxf writes each layer's own colour and line type.
				w.Add(62, 7);
				w.Add(6, "Continuous");
			});
			Table(w, "STYLE", "AcDbTextStyleTableRecord", TextStyles.Items, s => s.Name, s =>
			{
				w.Add(40, 0.0);
				w.Add(41, 1.0);
				w.Add(50, 0.0);
				w.Add(71, 0);
				w.Add(42, 2.5);
				w.Add(3, s.Font);
				w.Add(4, "");
				// A font given without a file extension is a TrueType family, which the ACAD
				// extended data names.
				if (Path.HasExtension(s.Font))
					return;
				w.Add(1001, "ACAD");
				w.Add(1000, s.Font);
				w.Add(1071, 0);
			});
			Table(w, "VIEW", "AcDbViewTableRecord", new string[0], n => n, null);
			Table(w, "UCS", "AcDbUCSTableRecord", new string[0], n => n, null);
			Table(w, "APPID", "AcDbRegAppTableRecord", new[] { "ACAD" }, n => n, null);
			Table(w, "DIMSTYLE", "AcDbDimStyleTableRecord", new[] { "Standard" }, n => n, null);
			List<string> blockRecords = Table(w, "BLOCK_RECORD", "AcDbBlockTableRecord", new[] { "*Model_Space", "*Paper_Space" }, n => n, null);
			w.Add(0, "ENDSEC");
			w.Add(0, "SECTION");
			w.Add(2, "BLOCKS");
			WriteBlock(w, "*Model_Space", blockRecords[0]);
			WriteBlock(w, "*Paper_Space", blockRecords[1]);
			w.Add(0, "ENDSEC");
			w.Add(0, "SECTION");
			w.Add(2, "ENTITIES");
			foreach (EntityObject entity in entities)
				entity.Write(w, blockRecords[0]);
			w.Add(0, "ENDSEC");
			w.Add(0, "SECTION");
			w.Add(2, "OBJECTS");
			// Only a root dictionary and an empty ACAD_GROUP dictionary are written here; netDxf's
			// OBJECTS section also holds its layouts and their dictionary.
			string root = w.NextHandle(), groups = w.NextHandle();
			w.Add(0, "DICTIONARY");
			w.Add(5, root);
			w.Add(330, "0");
			w.Add(100, "AcDbDictionary");
			w.Add(3, "ACAD_GROUP");
			w.Add(350, groups);
			w.Add(0, "DICTIONARY");
			w.Add(5, groups);
			w.Add(330, root);
			w.Add(100, "AcDbDictionary");
			w.Add(0, "ENDSEC");
			w.Save(file, binary);
		}

		// Writes a symbol table and its records; returns the records' handles.
		private static List<string> Table<T>(DxfWriter w, string table, string subclass, IList<T> items, Func<T, string> name, Action<T> data)
		{
			string owner = w.NextHandle();
			w.Add(0, "TABLE");
			w.Add(2, table);
			w.Add(5, owner);
			w.Add(330, "0");
			w.Add(100, "AcDbSymbolTable");
			w.Add(70, items.Count);
			if (table == "DIMSTYLE")
				w.Add(100, "AcDbDimStyleTable");
			List<string> handles = new List<string>();
			foreach (T item in items)
			{
				handles.Add(w.NextHandle());
				w.Add(0, table);
				w.Add(table == "DIMSTYLE" ? 105 : 5, handles[handles.Count - 1]);
				w.Add(330, owner);
				w.Add(100, "AcDbSymbolTableRecord");
				w.Add(100, subclass);
				w.Add(2, name(item));
				w.Add(70, 0);
				data?.Invoke(item);
			}
			w.Add(0, "ENDTAB");
			return handles;
		}

		private void WriteViewport(DxfWriter w)
		{
			// Corners, view centre, snap base, snap spacing and grid spacing, as 2D points.
			double[] values = { 0.0, 0.0, 1.0, 1.0, Viewport.ViewCenter.X, Viewport.ViewCenter.Y, 0.0, 0.0, 1.0, 1.0, 10.0, 10.0 };
			for (int i = 0; i < values.Length; i++)
				w.Add(10 + i / 2 + i % 2 * 10, values[i]);
			w.Add(16, 0.0);
			w.Add(26, 0.0);
			w.Add(36, 1.0);
			w.Add(17, new Vector2(0.0, 0.0));
			w.Add(40, Viewport.ViewHeight);
			w.Add(41, 1.5);
			w.Add(42, 50.0);
			w.Add(43, 0.0);
			w.Add(44, 0.0);
			w.Add(50, 0.0);
			w.Add(51, 0.0);
			w.Add(71, 0);
			w.Add(72, 1000);
			w.Add(73, 1);
			w.Add(74, 3);
			w.Add(75, 0);
			w.Add(76, 0);
			w.Add(77, 0);
			w.Add(78, 0);
		}

		private static void WriteBlock(DxfWriter w, string name, string record)
		{
			WriteBlockEntity(w, "BLOCK", name, record, "AcDbBlockBegin");
			w.Add(2, name);
			w.Add(70, 0);
			w.Add(10, new Vector2(0.0, 0.0));
			w.Add(3, name);
			w.Add(1, "");
			WriteBlockEntity(w, "ENDBLK", name, record, "AcDbBlockEnd");
		}

		// The entity header that a block and its end share; paper space marks both with 67.
		private static void WriteBlockEntity(DxfWriter w, string type, string name, string record, string subclass)
		{
			w.Add(0, type);
			w.Add(5, w.NextHandle());
			w.Add(330, record);
			w.Add(100, "AcDbEntity");
			if (name == "*Paper_Space")
				w.Add(67, 1);
			w.Add(8, "0");
			w.Add(100, subclass);
		}
	}

	internal sealed class DxfWriter
	{
		private readonly List<KeyValuePair<int, object>> pairs = new List<KeyValuePair<int, object>>();
		private readonly DxfVersion version;
		private int nextHandle = 1;

		internal DxfWriter(DxfVersion version)
		{
			this.version = version;
		}

		// True colour (420) exists from AutoCAD 2004 on; from 2007 on strings are UTF-8, before that
		// code page text with \U+XXXX for other characters.
		internal bool TrueColor => version != DxfVersion.AutoCad14;

		private Encoding Encoding => version == DxfVersion.AutoCad14 ? Encoding.ASCII : new UTF8Encoding(false);

		internal string NextHandle() => (nextHandle++).ToString("X", CultureInfo.InvariantCulture);

		internal void Add(int code, object value)
		{
			if (value is string text)
			{
				text = text.Replace('\r', ' ').Replace('\n', ' ');
				if (version == DxfVersion.AutoCad14)
					text = string.Concat(text.Select(c => c < 128 ? c.ToString() : "\\U+" + ((int)c).ToString("X4")));
				value = text;
			}
			pairs.Add(new KeyValuePair<int, object>(code, value));
		}

		internal void Add(int code, Vector2 point)
		{
			Add(code, point.X);
			Add(code + 10, point.Y);
			Add(code + 20, 0.0);
		}

		internal void Save(string file, bool binary)
		{
			List<KeyValuePair<int, object>> all = new List<KeyValuePair<int, object>>();
			// Only these three header variables are written; netDxf writes the rest of its header
			// variables too.
			string[] header = { "SECTION", "HEADER", "$ACADVER", version == DxfVersion.AutoCad2013 ? "AC1027" : version == DxfVersion.AutoCad2010 ? "AC1024" : "AC1014", "$DWGCODEPAGE", "ANSI_1252", "$HANDSEED", NextHandle(), "ENDSEC" };
			int[] codes = { 0, 2, 9, 1, 9, 3, 9, 5, 0 };
			for (int i = 0; i < codes.Length; i++)
				all.Add(new KeyValuePair<int, object>(codes[i], header[i]));
			all.AddRange(pairs);
			all.Add(new KeyValuePair<int, object>(0, "EOF"));
			using (FileStream stream = File.Create(file))
			{
				if (binary)
					WriteBinary(stream, all);
				else
					WriteAscii(stream, all);
			}
		}

		private void WriteAscii(Stream stream, List<KeyValuePair<int, object>> all)
		{
			using (StreamWriter writer = new StreamWriter(stream, Encoding))
			{
				foreach (KeyValuePair<int, object> pair in all)
				{
					string value = pair.Value is double d ? d.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
					if (pair.Value is double && value.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0)
						value += ".0";
					writer.Write(pair.Key.ToString(CultureInfo.InvariantCulture).PadLeft(3) + "\r\n" + value + "\r\n");
				}
			}
		}

		// Group codes take two bytes; strings end with a zero byte; the code range tells a 32-bit
		// integer (90-99, 420-429, 1071) from a 16-bit one.
		private void WriteBinary(Stream stream, List<KeyValuePair<int, object>> all)
		{
			using (BinaryWriter writer = new BinaryWriter(stream))
			{
				writer.Write(Encoding.ASCII.GetBytes("AutoCAD Binary DXF\r\n\x1a\0"));
				foreach (KeyValuePair<int, object> pair in all)
				{
					writer.Write((short)pair.Key);
					if (pair.Value is string text)
					{
						writer.Write(Encoding.GetBytes(text));
						writer.Write((byte)0);
					}
					else if (pair.Value is double d)
						writer.Write(d);
					else if (pair.Key >= 90 && pair.Key <= 99 || pair.Key >= 420 && pair.Key <= 429 || pair.Key == 1071)
						writer.Write((int)pair.Value);
					else
						writer.Write((short)(int)pair.Value);
				}
			}
		}
	}
}
