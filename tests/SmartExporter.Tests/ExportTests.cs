/*
 * Exercises the exporter end to end in the shared running-application collection: the map's data
 * view drawn layer by layer, the page layout drawn through an ExportDisplay, and a full
 * StartExporting run over several pages. The first two build a context with BehindTheScript and
 * check the DXF entities it saves. The third drives the plug-in's exporter class and closes its
 * message boxes with a timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ArcMap;
using CalloutMarkers;
using Dalsatra.SmartExporter.Properties;
using Dalsatra.SmartExporter.Settings;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using Xunit;

namespace SmartExporter.Tests
{
	/// <summary>Jobs 1 to 3, behind the trial script, with the host's sample document.</summary>
	[Collection("Running application")]
	public class ExportTests
	{
		static string TempFile()
		{
			// A fresh GUID name per call keeps runs from sharing a file.
			return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dxf");
		}

		/// <summary>A layer that is not a feature layer, as a raster layer is: it draws one text.</summary>
		class NoteLayer : LayerBase
		{
			public override void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel)
			{
				// Only the geography phase draws, so the text is written once however many phases
				// the display runs.
				if (drawPhase == esriDrawPhase.esriDPGeography)
					display.DrawText(new PointClass { X = 50, Y = 50 }, "Note");
			}
		}

		[Fact]
		public void DataViewIsWrittenOnLayersNamedAfterTheMapLayersInMapUnits()
		{
			MxDocumentClass document = SampleDocument.Build(false);
			IMap map = document.FocusMap;
			map.AddLayer(new NoteLayer { Name = "Notes" });
			ExportOptions options = new ExportOptions { PointFormat = PointOutputFormat.ExportAsPoint };
			options.SetConvertLineSymbols(true);
			string fileName = TempFile();
			// Inches are passed, yet the checks below expect the sample's map coordinates
			// unchanged, because the data view is written in map units.
			DxfExporter context = BehindTheScript.CreateContext(fileName, options, esriUnits.esriInches);
			MapExporter.DrawMap(context, document, map, (IActiveView)map);
			List<BehindTheScript.Entity> entities = BehindTheScript.Save(context, fileName);
			File.Delete(fileName);

			BehindTheScript.Entity parcel = entities.First(e => e.Type == "HATCH" && e.Layer == "Parcels");
			Assert.Contains(10.0, parcel.Numbers(10));
			Assert.Contains(45.0, parcel.Numbers(10));
			BehindTheScript.Entity outline = entities.First(e => e.Type == "LWPOLYLINE" && e.Layer == "Parcels");
			// The outline's X values are the four corners in order, and bit 1 of code 70 marks the
			// polyline closed.
			Assert.Equal(new[] { 10.0, 45, 45, 10 }, outline.Numbers(10));
			Assert.Equal(1, (int)outline.Numbers(70).Single() & 1);
			BehindTheScript.Entity path = entities.Single(e => e.Type == "LWPOLYLINE" && e.Layer == "Paths");
			Assert.Equal(new[] { 5.0, 48, 95 }, path.Numbers(10));
			// Line symbol conversion is on, so the path is expected to carry a named line type
			// other than Continuous.
			Assert.NotEqual("Continuous", path.Get(6).Single());
			Assert.Equal(new[] { 25.0, 70 }, entities.Where(e => e.Type == "POINT" && e.Layer == "Wells").Select(e => e.Numbers(10).Single()));
			// The texts are checked in this order, with the Notes layer's text first.
			Assert.Equal(new[] { "Note", "Parcel 1", "Parcel 2" }, entities.Where(e => e.Type == "TEXT").Select(e => e.Get(1).Single()));
		}

		static List<BehindTheScript.Entity> ExportLayout(MxDocumentClass document, ExportOptions options, IActiveView pageView, esriUnits units)
		{
			string fileName = TempFile();
			DxfExporter context = BehindTheScript.CreateContext(fileName, options, units);
			using (ExportDisplay canvas = new ExportDisplay(context, document.ActiveView, pageView))
			{
				canvas.StartDrawing(0, -1);
				MapExporter.DrawGraphicsContainer(context, document, (IGraphicsContainer)document.PageLayout, canvas);
				// Drawing is finished and the canvas disposed before Save, which writes the file.
				canvas.FinishDrawing();
			}
			List<BehindTheScript.Entity> entities = BehindTheScript.Save(context, fileName);
			File.Delete(fileName);
			return entities;
		}

		[Fact]
		public void LayoutIsWrittenInOutputUnitsAndGridTicksSnapToTheGrid()
		{
			MxDocumentClass document = SampleDocument.Build(true);
			ExportOptions options = new ExportOptions { PointFormat = PointOutputFormat.ExportAsPoint };
			List<BehindTheScript.Entity> page = ExportLayout(document, options, document.ActiveView, esriUnits.esriMillimeters);
			// The text element stands at (4.5, 1.5) inches on the page; the map frame spans 1 to 7.5 by 3 to 10 inches.
			BehindTheScript.Entity title = page.Single(e => e.Type == "TEXT" && e.Get(1).Single() == "Site plan, 1:500");
			// 4.5 in × 25.4 = 114.3 mm and 1.5 in × 25.4 = 38.1 mm; codes 11 and 21 are the text's
			// second alignment point.
			Assert.Equal(114.3, title.Numbers(11).Single(), 6);
			Assert.Equal(38.1, title.Numbers(21).Single(), 6);
			double[] parcelX = page.Where(e => e.Type == "LWPOLYLINE" && e.Layer == "Parcels").SelectMany(e => e.Numbers(10)).ToArray();
			Assert.NotEmpty(parcelX);
			// The frame's 1 to 7.5 inches become 25.4 to 190.5 mm, so every parcel vertex must
			// fall inside that range.
			Assert.All(parcelX, x => Assert.InRange(x, 25.4, 190.5));

			options.SetSnapToGrid(true);
			List<BehindTheScript.Entity> sheet = ExportLayout(document, options, (IActiveView)document.FocusMap, esriUnits.esriMillimeters);
			List<BehindTheScript.Entity> ticks = sheet.Where(e => e.Type == "POINT" && e.Layer.EndsWith("Measured Grid")).ToList();
			Assert.NotEmpty(ticks);
			// IEEERemainder gives 0 only for exact multiples of 20: 40 gives 0, 50 gives 10 and 30
			// gives -10.
			Assert.All(ticks.SelectMany(e => e.Numbers(10).Concat(e.Numbers(20))), v => Assert.Equal(0, Math.IEEERemainder(v, 20)));
		}
	
		/// <summary>Runs the action and closes each message box that the plug-in shows meanwhile, keeping its caption.</summary>
		static List<string> ClosingMessageBoxes(Action action)
		{
			var captions = new List<string>();
			// A WinForms timer ticks on this thread's message loop, which a modal box keeps
			// running, so a tick can close the box while action is blocked in it.
			using (var timer = new Timer { Interval = 50 })
			{
				timer.Tick += (sender, e) =>
				{
					foreach (Form box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToArray())
					{
						captions.Add(box.Text);
						box.Close();
					}
				};
				timer.Start();
				action();
			}
			// If action throws, the exception passes out and the captions are lost.
			return captions;
		}

		[Fact]
		public void PagesAreSelectedByThePrintingToolAndAMissingToolboxFailsTheExport()
		{
			MxDocumentClass document = SampleDocument.Build(true);
			PageLayoutClass layout = (PageLayoutClass)document.PageLayout;
			layout.CurrentPage = 2;
			using (Form mainWindow = new Form())
			{
				AppRefClass.Running = new MxApplication { Document = document, hWnd = mainWindow.Handle.ToInt32() };
				var exporter = new Dalsatra.SmartExporter.DxfExporter { ExportFileName = TempFile(), TrackCancel = new CancelTracker() };
				exporter.GetSettings().SetExportAllPages(true);

				// Page 1 is selected, then its export stops at the trial script: the unlicensed
				// reminder and the error are shown, and the remaining page is skipped.
				Assert.Equal(2, ClosingMessageBoxes(() => exporter.StartExporting()).Count);
				Assert.Equal(1, layout.CurrentPage);

				string toolbox = Path.Combine(ProductInfo.AssemblyDirectory, Resources.ToolboxFolder, Resources.PrintingGeoProcessingTools);
				// Moving the printing toolbox away makes RunExport fail, and finally moves it back
				// even when an assertion throws.
				File.Move(toolbox, toolbox + ".away");
				try
				{
					// The IOException escapes ClosingMessageBoxes, so its captions are dropped.
					IOException error = Assert.Throws<IOException>(() => ClosingMessageBoxes(() => exporter.RunExport()));
					Assert.Equal(Resources.ErrorExporting, error.Message);
				}
				finally
				{
					File.Move(toolbox + ".away", toolbox);
				}
			}
		}
	}
}
