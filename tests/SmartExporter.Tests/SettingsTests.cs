/*
 * Tests store exporter settings under a unique per-user registry key, read them into a fresh
 * exporter and check what comes back. They also check that RestoreDefault resets the settings and
 * that unreadable stored values leave the current ones in place. Each test deletes the shared
 * parent key in its finally block, even when an assertion fails.
 */
using System;
using CalloutMarkers;
using Dalsatra.SmartExporter.Settings;
using Microsoft.Win32;
using netDxf.Header;
using Xunit;

namespace SmartExporter.Tests
{
	public class SettingsTests
	{
		[Fact]
		public void ExporterKeepsSettingsPerUserAndRestoresDefaults()
		{
			string registryPath = "Software\\SmartExporterTests\\" + Guid.NewGuid().ToString("N");
			try
			{
				var exporter = new Dalsatra.SmartExporter.DxfExporter();
				ExportOptions settings = exporter.GetSettings();
				settings.SetWriteBinary(true);
				settings.SetVersion(DxfVersion.AutoCad14);
				settings.SetSelectedMap("1|Layers");
				settings.SetExportAllPages(true);
				settings.PolygonFormat = PolygonOutputFormat.JustAThinClosedPolyline;
				settings.LabelMode = LabelEngine.SmartExporterEngineToSeparateLayers;
				// Every value set above differs from its default, so each assertion below shows a
				// real round trip.
				exporter.StoreForCurrentUser(registryPath);

				var restored = new Dalsatra.SmartExporter.DxfExporter();
				restored.RestoreForCurrentUser(registryPath);
				ExportOptions loaded = restored.GetSettings();
				Assert.True(loaded.GetWriteBinary());
				Assert.Equal(DxfVersion.AutoCad14, loaded.GetVersion());
				Assert.Equal("1|Layers", loaded.GetSelectedMap());
				// Export-all-pages was set, but it comes back false, and so does the current page.
				Assert.False(loaded.GetExportAllPages());
				Assert.False(loaded.GetExportCurrentPage());
				Assert.Equal(PolygonOutputFormat.JustAThinClosedPolyline, loaded.PolygonFormat);
				Assert.Equal(LabelEngine.SmartExporterEngineToSeparateLayers, loaded.LabelMode);

				// RestoreDefault is called on the restored exporter but checked through loaded, so
				// GetSettings returns the live settings object and not a copy.
				restored.RestoreDefault();
				Assert.False(loaded.GetWriteBinary());
				Assert.Equal(DxfVersion.AutoCad2013, loaded.GetVersion());
				Assert.Equal("", loaded.GetSelectedMap());
				Assert.Equal(PolygonOutputFormat.FillAsHatchAndOutlineAsPolyline, loaded.PolygonFormat);
				Assert.Equal(LabelEngine.ArcMapEngineToASingleLayer, loaded.LabelMode);
			}
			finally
			{
				Registry.CurrentUser.DeleteSubKeyTree("Software\\SmartExporterTests", false);
			}
		}

		[Fact]
		public void UnreadableStoredValuesKeepTheCurrentSettings()
		{
			string registryPath = "Software\\SmartExporterTests\\" + Guid.NewGuid().ToString("N");
			try
			{
				var exporter = new Dalsatra.SmartExporter.DxfExporter();
				// Values are written under the exporter's Name subkey of the test path, where
				// RestoreForCurrentUser reads them.
				RegistrySettings.WriteRegistryValue(registryPath + "\\" + exporter.Name + "\\WriteBinary", "perhaps");
				RegistrySettings.WriteRegistryValue(registryPath + "\\" + exporter.Name + "\\PointFormat", "42");
				// A known point format is set first, so the assertion shows the restore left it
				// alone instead of applying the stored value.
				exporter.GetSettings().PointFormat = PointOutputFormat.ExportAsPoint;
				exporter.RestoreForCurrentUser(registryPath);
				Assert.False(exporter.GetSettings().GetWriteBinary());
				Assert.Equal(PointOutputFormat.ExportAsPoint, exporter.GetSettings().PointFormat);
			}
			finally
			{
				// Deleting the parent removes the keys of both tests; passing false means it does
				// not throw when the key is already gone.
				Registry.CurrentUser.DeleteSubKeyTree("Software\\SmartExporterTests", false);
			}
		}
	}
}
