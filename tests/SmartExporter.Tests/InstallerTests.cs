/*
 * Runs the exporter's registration against a registrar found through environment variables, and
 * checks the component category key in HKEY_CLASSES_ROOT. WithRegistrarIn points the product home
 * variable at one folder, clears the two desktop variables, and restores all three afterwards.
 */
using System;
using System.IO;
using Dalsatra.SmartExporter;
using Dalsatra.SmartExporter.Properties;
using ESRI.ArcGIS.ADF.CATIDs;
using Microsoft.Win32;
using Xunit;

namespace SmartExporter.Tests
{
	public class InstallerTests
	{
		static readonly string[] Variables = { Resources.ProductHomeEnvironmentVariable, Resources.Desktop102EnvironmentVariable, Resources.Desktop103EnvironmentVariable };

		static bool ExporterRegistered()
		{
			// Lists the subkeys afresh: Mono's registry keeps an opened key cached after another process deletes it.
			using (RegistryKey category = Registry.ClassesRoot.OpenSubKey(Exports.CategoryKey))
				return category != null && Array.Exists(category.GetSubKeyNames(), name => name.Equals("{E1A8A3E4-9611-42eb-B987-A3F890F88592}", StringComparison.OrdinalIgnoreCase));
		}

		static void WithRegistrarIn(string folder, Action action)
		{
			// The saved values are put back in finally, even when the action throws; setting a
			// variable to null removes it.
			string[] saved = Array.ConvertAll(Variables, Environment.GetEnvironmentVariable);
			try
			{
				for (int i = 0; i < Variables.Length; i++)
					Environment.SetEnvironmentVariable(Variables[i], i == 0 ? folder : null);
				action();
			}
			finally
			{
				for (int i = 0; i < Variables.Length; i++)
					Environment.SetEnvironmentVariable(Variables[i], saved[i]);
			}
		}

		[Fact]
		public void RegistrarOnProductHomeRegistersAndUnregistersTheExporter()
		{
			// The registrar is expected in the folder the test assembly runs from.
			string testFolder = Path.GetDirectoryName(new Uri(typeof(InstallerTests).Assembly.CodeBase).LocalPath);
			WithRegistrarIn(testFolder, () =>
			{
				ExporterInstaller.RunEsriRegAsm(false);
				Assert.True(ExporterRegistered());
				ExporterInstaller.RunEsriRegAsm(true);
				Assert.False(ExporterRegistered());
			});
		}

		[Fact]
		public void NoRegistrarOnAnyVariableThrowsIOException()
		{
			// With every variable cleared, no registrar is found and the IOException carries the
			// not-found message.
			WithRegistrarIn(null, () => Assert.Equal(Resources.ErrorEsriRegAsmNotFound, Assert.Throws<IOException>(() => ExporterInstaller.RunEsriRegAsm(false)).Message));
		}
	}
}
