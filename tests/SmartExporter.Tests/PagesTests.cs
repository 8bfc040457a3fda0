/*
 * Tests drive the two settings pages the way the host does and check the exporter's settings
 * through them. OpenPage builds the sample document and makes it the running application's
 * document. It then hands the exporter to the page as its only object and hosts the page's window
 * in a shown form. All and Find walk that form's control tree, so a test can set a control and
 * then read the result back from the ExportOptions returned by GetSettings. The "Running
 * application" collection makes xUnit run these tests one at a time, because each replaces the
 * shared AppRefClass.Running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using CalloutMarkers;
using DxfExporter = Dalsatra.SmartExporter.DxfExporter;
using Dalsatra.SmartExporter.PropertyPages.FormatAndSymbology;
using Dalsatra.SmartExporter.PropertyPages.OutputOptions;
using Dalsatra.SmartExporter.Settings;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using Microsoft.Win32;
using netDxf.Header;
using Xunit;

namespace SmartExporter.Tests
{
	/// <summary>The settings pages and the licence dialog, joined as the ArcMap stand-in joins them.</summary>
	[Collection("Running application")]
	public class PagesTests
	{
		/// <summary>Runs the sample document and opens the page on the exporter as the host does, in a shown window.</summary>
		static Form OpenPage(IComPropertyPage page, DxfExporter exporter, bool layoutView, params IMap[] moreMaps)
		{
			// layoutView goes to the sample document; the output test opens with false and then
			// true to see the current-page choice switch off and on.
			MxDocumentClass document = SampleDocument.Build(layoutView);
			// Extra maps come after the sample's own maps, so "Key plan" in the output test
			// becomes the second entry of the map list.
			foreach (IMap map in moreMaps)
				document.Maps.Add(map);
			// The application is set before SetObjects and Activate, so the document is in place
			// before the page receives the exporter.
			AppRefClass.Running = new MxApplication { Document = document };
			ISet objects = new SetClass();
			objects.Add(exporter);
			page.SetObjects(objects);
			Form window = new Form();
			// Activate returns the page's window handle as a number; FromHandle wraps the existing
			// control, and adding it to a shown form lets its controls report Visible and Enabled.
			window.Controls.Add(Control.FromHandle(new IntPtr(page.Activate())));
			window.Show();
			return window;
		}

		/// <summary>
		/// Returns the tree depth first, with each child followed by all its descendants; the root
		/// itself is left out.
		/// </summary>
		static IEnumerable<Control> All(Control root)
		{
			return root.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
		}

		/// <summary>
		/// Single throws when no control or more than one matches, so every lookup also asserts
		/// that the control it finds is unique.
		/// </summary>
		static T Find<T>(Control root, Func<T, bool> match)
		{
			return All(root).OfType<T>().Single(match);
		}

		[Fact]
		public void FormatPageShowsAndWritesTheSettingsAndDefaultsResetThem()
		{
			var exporter = new DxfExporter();
			ExportOptions settings = exporter.GetSettings();
			// A non-default polygon format is stored before the page opens, so the first assert
			// shows the page reads its initial values from the settings.
			settings.PolygonFormat = PolygonOutputFormat.JustAThinClosedPolyline;
			var page = new FormatAndSymbologyPage();
			using (Form window = OpenPage(page, exporter, false))
			{
				Assert.Equal(PolygonOutputFormat.JustAThinClosedPolyline, ((KeyValuePair<string, PolygonOutputFormat>)Find<ComboBox>(window, c => c.Name == "comboBox2").SelectedItem).Value);
				// Each change is written to the settings at once: the version and binary asserts
				// come before Deactivate. Item 2 of comboBox1 is AutoCad14.
				Find<ComboBox>(window, c => c.Name == "comboBox1").SelectedIndex = 2;
				Find<CheckBox>(window, c => c.Name == "checkBox1").Checked = true;
				Assert.Equal(DxfVersion.AutoCad14, settings.GetVersion());
				Assert.True(settings.GetWriteBinary());

				// button1 restores the defaults: AutoCad2013, text output and a hatch fill with a
				// polyline outline.
				Find<Button>(window, b => b.Name == "button1").PerformClick();
				Assert.Equal(DxfVersion.AutoCad2013, settings.GetVersion());
				Assert.False(settings.GetWriteBinary());
				Assert.Equal(PolygonOutputFormat.FillAsHatchAndOutlineAsPolyline, settings.PolygonFormat);
				page.Deactivate();
			}
		}

		[Fact]
		public void OutputPageWritesItsChoicesAndOffersTheCurrentPageInLayoutViewOnly()
		{
			// Each run gets its own subkey under a shared parent, so the finally block can remove
			// everything by deleting the parent.
			string registryPath = "Software\\SmartExporterPagesTests\\" + Guid.NewGuid().ToString("N");
			var page = new OutputOptionsPage();
			var exporter = new DxfExporter();
			ExportOptions settings = exporter.GetSettings();
			// Set before a data-view opening: the page disables the current-page button there and
			// clears this flag, as asserted below.
			settings.SetExportCurrentPage(true);
			using (Form window = OpenPage(page, exporter, false))
			{
				// Radio buttons by tab order: 1 is the current page, 3 the map sheet.
				Assert.False(Find<RadioButton>(window, r => r.TabIndex == 1).Enabled);
				Assert.True(Find<RadioButton>(window, r => r.TabIndex == 3).Checked);
				Assert.False(settings.GetExportCurrentPage());
				page.Deactivate();
			}
			// With no stored map, the page selects the first map and writes it back as its index
			// followed by the name. The assertions check a leading "0" and the item's name at the
			// end.
			settings.SetSelectedMap("");
			try
			{
				using (Form window = OpenPage(page, exporter, true, new MapClass { Name = "Key plan" }))
				{
					Assert.False(string.IsNullOrEmpty(page.Title));
					ComboBox maps = Find<ComboBox>(window, c => c.TabIndex == 4);
					var map = (KeyValuePair<int, string>)maps.SelectedItem;
					Assert.StartsWith("0", settings.GetSelectedMap());
					Assert.EndsWith(map.Value, settings.GetSelectedMap());
					// The second map is the extra "Key plan"; the reopened page must show this
					// index again.
					maps.SelectedIndex = 1;
					Find<RadioButton>(window, r => r.TabIndex == 1).PerformClick();
					Assert.True(settings.GetExportCurrentPage());
					// The page-units list is enabled here, once the current page has been chosen
					// in layout view; item 0 sets inches.
					ComboBox pageUnits = Find<ComboBox>(window, c => c.TabIndex == 2);
					Assert.True(pageUnits.Enabled);
					pageUnits.SelectedIndex = 0;
					Assert.True(settings.GetUseInches());
					// The predicate accepts any checkbox, so this also asserts that the page has
					// exactly one; it controls exporting all pages.
					Find<CheckBox>(window, c => true).Checked = true;
					Assert.True(settings.GetExportAllPages());
					page.Deactivate();
				}
				string chosen = settings.GetSelectedMap();
				// Reopened, the page shows the stored map again.
				using (Form window = OpenPage(page, exporter, true, new MapClass { Name = "Key plan" }))
				{
					Assert.Equal(1, Find<ComboBox>(window, c => c.TabIndex == 4).SelectedIndex);
					Assert.Equal(chosen, settings.GetSelectedMap());
					page.Deactivate();
				}
				// The settings are stored to the registry and read into a fresh exporter. The
				// current page, inches and the map come back, but all pages returns false even
				// though it was set.
				exporter.StoreForCurrentUser(registryPath);
				var restored = new DxfExporter();
				restored.RestoreForCurrentUser(registryPath);
				Assert.True(restored.GetSettings().GetExportCurrentPage());
				Assert.True(restored.GetSettings().GetUseInches());
				Assert.False(restored.GetSettings().GetExportAllPages());
				Assert.Equal(settings.GetSelectedMap(), restored.GetSettings().GetSelectedMap());
			}
			finally
			{
				// Passing false means the delete does not throw if the parent key is already gone.
				Registry.CurrentUser.DeleteSubKeyTree("Software\\SmartExporterPagesTests", false);
			}
		}

		[Fact]
		public void LicenceDialogOpensUnlicensedWithRequestAndLoadButtons()
		{
			using (var dialog = new LicenseDialog())
			{
				// Shown without a modal loop: Mono reports a control visible only inside a shown form.
				dialog.Show();
				// Buttons by tab order: 20 requests a licence, 21 loads a licence file.
				Button request = Find<Button>(dialog, b => b.TabIndex == 20), load = Find<Button>(dialog, b => b.TabIndex == 21);
				// Visible is checked together with Enabled, so a button that is present but hidden
				// still fails.
				Assert.True(request.Visible && request.Enabled);
				Assert.True(load.Visible && load.Enabled);
				dialog.Close();
			}
		}
	}
}
