/*
 * Adds an export format to the ArcGIS export framework. COM registration adds the class to the
 * Exports category, and the host sets the file name, resolution and cancel tracking before calling
 * StartExporting. Options live in an ExportOptions instance that is saved and loaded under a
 * registry subkey named after the format. RunExport turns symbol levels off on every map. It then
 * exports either the whole document once, or each page after running a geoprocessing tool, and
 * restores symbol levels in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CalloutMarkers;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using Dalsatra.SmartExporter.Properties;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geoprocessing;
using ESRI.ArcGIS.Output;
using System.IO;

namespace Dalsatra.SmartExporter
{
	/// <summary>
	/// The class is registered with COM under this GUID; changing it creates a different class, and
	/// existing registrations no longer point at it.
	/// </summary>
	[Guid("E1A8A3E4-9611-42eb-B987-A3F890F88592")]
	public class DxfExporter : IExport, ISettingsInRegistry, IOutputRasterSettings
	{
		private double pixelsPerInch;
		private IStepProgressor stepProgressor;
		private string exportFileName;
		private ITrackCancel trackCancel;
		private ESRI.ArcGIS.Geometry.IEnvelope pixelBounds;
		private ExportOptions settings;
		private int resampleRatio;
		private string fileExtension;

		#region Component Category Registration

		/// <summary>
		/// Called when the assembly is registered for COM, as ExporterInstaller does by running
		/// regasm with /codebase.
		/// </summary>
		[ComRegisterFunction]
		static void RegisterFunction(string regKey)
		{
			ESRI.ArcGIS.ADF.CATIDs.Exports.Register(regKey);
		}

		[ComUnregisterFunction]
		static void UnregisterFunction(string regKey)
		{
			ESRI.ArcGIS.ADF.CATIDs.Exports.Unregister(regKey);
		}

		#endregion

		public DxfExporter()
		{
			SetSettings(new ExportOptions());
			FileExtension = Resources.DxfFileExtension;
		}

		public double Resolution
		{
			get { return pixelsPerInch; }
			set { pixelsPerInch = value; }
		}

		public IStepProgressor StepProgressor
		{
			private get { return stepProgressor; }
			set { stepProgressor = value; }
		}

		public string ExportFileName
		{
			get { return exportFileName; }
			set { exportFileName = value; }
		}

		/// <summary>
		/// RunExport runs synchronously, and the return value is always 0; failures surface as
		/// exceptions thrown from RunExport.
		/// </summary>
		public int StartExporting()
		{
			RunExport();

			//cancel export if user has canceled
			if (!TrackCancel.Continue()) TrackCancel.Cancel();
			return 0;
		}

		public int Priority { get { return 0; } }

		public string Filter
		{
			// Joins Name, a delimiter, the extension, a second delimiter and the extension again
			// to form a file dialog filter entry.
			get { return Name + Resources.FileTypeFilterDelimiter + FileExtension + Resources.FileExtensionFilterDelimiter + FileExtension; }
		}

		public void FinishExporting()
		{
		}


		public ITrackCancel TrackCancel
		{
			private get { return trackCancel; }
			set { trackCancel = value; }
		}

		public void Cleanup()
		{
		}

		/// <summary>
		/// Also forms the registry subkey used by RestoreForCurrentUser and StoreForCurrentUser, so
		/// changing the prefix, suffix or extension resources moves where settings are kept.
		/// </summary>
		public string Name { get { return Resources.ExportFormatNamePrefix + FileExtension.ToUpperInvariant() + Resources.ExportFormatNameSuffix; } }

		public ESRI.ArcGIS.Geometry.IEnvelope PixelBounds
		{
			get { return pixelBounds; }
			set { pixelBounds = value; }
		}

		internal ExportOptions GetSettings()
		{
			return settings;
		}

		private void SetSettings(ExportOptions value)
		{
			settings = value;
		}

		public void RestoreForCurrentUser(string registryPath)
		{
			GetSettings().LoadSettings(registryPath + "\\" + Name);
		}

		public void StoreForCurrentUser(string registryPath)
		{
			GetSettings().SaveSettings(registryPath + "\\" + Name);
		}

		public void RestoreDefault()
		{
			GetSettings().ResetDefaults();
		}

		public int ResampleRatio
		{
			get { return resampleRatio; }
			set { resampleRatio = value; }
		}

		public string FileExtension
		{
			get { return fileExtension; }
			private set { fileExtension = value; }
		}


		#region Export Methods

		public void RunExport()
		{
			// Snapshot indexed by map position. The finally block restores settings by the same
			// positions, so the map list must not change during the export.
			bool[] symbolLevelsUsed = new bool[MapHelpers.GetMxDocument().Maps.Count];
			for (int mapIdx = 0; mapIdx < MapHelpers.GetMxDocument().Maps.Count; mapIdx++)
			{
				symbolLevelsUsed[mapIdx] = MapHelpers.GetMxDocument().Maps[mapIdx].UseSymbolLevels;
				if (MapHelpers.GetMxDocument().Maps[mapIdx].UseSymbolLevels)
				{
					MapHelpers.GetMxDocument().Maps[mapIdx].UseSymbolLevels = false;
					((IActiveView)MapHelpers.GetMxDocument().Maps[mapIdx]).Refresh();
				}
			}

			// Null when the data view is active; in that case neither the zoom nor the final
			// refresh happens.
			var currentPageLayout = MapHelpers.GetMxDocument().ActiveView as IPageLayout;
			if (currentPageLayout != null)
			{
				currentPageLayout.ZoomToWhole();
			}

			// Symbol levels are restored in the finally, even when the toolbox or a page fails.
			try
			{
				if (!GetSettings().GetExportAllPages())
				{
					// A single export passes a page count of 0 and a page index of -1.
					MapExporter.ExportDocument(MapHelpers.GetMxDocument(), GetSettings(), ExportFileName, 0, -1);
				}
				else
				{
					IGeoProcessor2 gp = new GeoProcessorClass();
					try
					{
						// The toolbox is loaded from a folder beside the entry assembly. If
						// loading fails, an error is shown and an exception is thrown, and the
						// finally block still restores symbol levels.
						gp.AddToolbox(Path.Combine(ProductInfo.AssemblyDirectory, Resources.ToolboxFolder, Resources.PrintingGeoProcessingTools));
					}
					catch
					{
						MessageBox.Show(MapHelpers.GetMainWindow(), Resources.ErrorGeoProcessingToolboxNotLoaded, Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
						throw new IOException(Resources.ErrorExporting);
					}

					int pageCount = new PrintAndExportClass().get_PageCount((IActiveView)MapHelpers.GetMxDocument().PageLayout);
					for (int i = 0; i < pageCount; i++)
					{
						var page = i + 1;
						try
						{
							var parameters = new VarArrayClass();
							// The tool receives the 1-based page number as a long.
							parameters.Add((long)page);
							gp.Execute(Resources.PrintAndExportPdfToolName, parameters, null);
						}
						catch
						{
							MessageBox.Show(MapHelpers.GetMainWindow(), Resources.ErrorPrintAndExport, Resources.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
							throw new IOException(Resources.ErrorExporting);
						}
						// For page 2 of map.dxf, the new extension is the separator, then 2, then
						// .dxf. Path.ChangeExtension inserts a period before it unless the
						// separator starts with one.
						var fileName = Path.ChangeExtension(ExportFileName, Resources.PageNumberSeparator + page.ToString(System.Globalization.NumberFormatInfo.InvariantInfo) + Path.GetExtension(ExportFileName));
						// If ExportDocument returns false, the remaining pages are skipped without
						// raising an error.
						if (!MapExporter.ExportDocument(MapHelpers.GetMxDocument(), GetSettings(), fileName, pageCount, i))
						{
							break;
						}
					}
				}
			}
			finally
			{
				//reset map symbol level setting here
				for (int i = 0; i < MapHelpers.GetMxDocument().Maps.Count; i++)
				{
					// Only maps whose setting was changed are reset and refreshed.
					if (MapHelpers.GetMxDocument().Maps[i].UseSymbolLevels != symbolLevelsUsed[i])
					{
						MapHelpers.GetMxDocument().Maps[i].UseSymbolLevels = symbolLevelsUsed[i];
						((IActiveView)MapHelpers.GetMxDocument().Maps[i]).Refresh();
					}
				}
			}

			//do this last to avoid losing screen position setting
			if (currentPageLayout != null)
				MapHelpers.GetMxDocument().ActiveView.Refresh();
		}


		#endregion
	}
}
