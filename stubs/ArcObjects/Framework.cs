// Stand-in for the ArcGIS host's ESRI.ArcGIS.Framework, ArcMapUI, Output, Geoprocessing (geoprocessor
// only) and ADF.BaseClasses assemblies (not the real libraries): the application reference, the map
// document, the export and property-page contracts, a plain progress dialog and a geoprocessor that
// runs the printing toolbox's tool on the running document's page layout.
using System;
using System.Collections.Generic;
using System.IO;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ESRI.ArcGIS.Framework
{
	public interface IDocument
	{
	}

	public interface IApplication
	{
		IDocument Document { get; }
		int hWnd { get; }
	}

	/// <summary>
	/// Refers to the one running application, which the host sets up in Running before it loads
	/// the plug-in.
	/// </summary>
	public class AppRefClass : IApplication, IMxApplication3
	{
		public static IApplication Running;

		public IDocument Document { get { return Running.Document; } }
		public int hWnd { get { return Running.hWnd; } }
		public bool PauseDrawing { get { return ((IMxApplication3)Running).PauseDrawing; } set { ((IMxApplication3)Running).PauseDrawing = value; } }
	}

	public interface IComPropertyPage
	{
		int Priority { get; }
		string Title { get; }
		bool Applies(ISet objects);
		void SetObjects(ISet objects);
		int Activate();
		void Deactivate();
	}

	public interface IProgressDialog2
	{
		bool CancelEnabled { get; set; }
		string Title { get; set; }
		void ShowDialog();
		void HideDialog();
	}

	/// <summary>A plain progress dialog: it keeps what it is told and shows no window.</summary>
	public class ProgressDialog : IProgressDialog2, IStepProgressor
	{
		public bool CancelEnabled { get; set; }
		public string Title { get; set; }
		public string Message { get; set; }
		public bool Visible { get; private set; }
		public void ShowDialog() { Visible = true; }
		public void HideDialog() { Visible = false; }
		public void Show() { }
		public void Hide() { }
	}

	public class ProgressDialogFactory
	{
		public IStepProgressor Create(ITrackCancel trackCancel, int hWnd)
		{
			ProgressDialog dialog = new ProgressDialog();
			trackCancel.Progressor = dialog;
			return dialog;
		}
	}
}

namespace ESRI.ArcGIS.ArcMapUI
{
	public interface IMxApplication3
	{
		bool PauseDrawing { get; set; }
	}

	public interface IMxDocument : IDocument
	{
		IMaps Maps { get; }
		IActiveView ActiveView { get; set; }
		IActiveView ActivatedView { get; }
		IMap FocusMap { get; set; }
		IPageLayout PageLayout { get; set; }
	}

	public class MxDocumentClass : IMxDocument
	{
		public IMaps Maps { get; } = new MapsClass();
		public IActiveView ActiveView { get; set; }
		public IActiveView ActivatedView { get { return ActiveView; } }
		public IMap FocusMap { get; set; }
		public IPageLayout PageLayout { get; set; }
	}
}

namespace ESRI.ArcGIS.Output
{
	public interface IExport
	{
		double Resolution { get; set; }
		IStepProgressor StepProgressor { set; }
		string ExportFileName { get; set; }
		int Priority { get; }
		string Filter { get; }
		string Name { get; }
		ITrackCancel TrackCancel { set; }
		Geometry.IEnvelope PixelBounds { get; set; }
		int StartExporting();
		void FinishExporting();
		void Cleanup();
	}

	public interface ISettingsInRegistry
	{
		void RestoreForCurrentUser(string registryPath);
		void StoreForCurrentUser(string registryPath);
		void RestoreDefault();
	}
}

namespace ESRI.ArcGIS.Geoprocessing
{
	public interface IGeoProcessor2
	{
		void AddToolbox(string toolbox);
		object Execute(string name, IVariantArray values, ITrackCancel trackCancel);
	}

	/// <summary>
	/// Loads toolboxes, each a text file of "tool name=operation" lines, and runs their tools. The one
	/// operation it knows, SetCurrentPage, makes its first value the current page of the running
	/// document's page layout.
	/// </summary>
	public class GeoProcessorClass : IGeoProcessor2
	{
		readonly Dictionary<string, string> tools = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public void AddToolbox(string toolbox)
		{
			foreach (string line in File.ReadAllLines(toolbox))
			{
				string[] parts = line.Split('=');
				if (parts.Length == 2)
					tools[parts[0].Trim()] = parts[1].Trim();
			}
		}

		public object Execute(string name, IVariantArray values, ITrackCancel trackCancel)
		{
			string operation;
			if (!tools.TryGetValue(name, out operation) || operation != "SetCurrentPage")
				throw new InvalidOperationException("The tool " + name + " is not in a loaded toolbox.");
			PageLayoutClass layout = (PageLayoutClass)((IMxDocument)AppRefClass.Running.Document).PageLayout;
			int page = Convert.ToInt32(values.get_Element(0));
			if (page < 1 || page > layout.PageCount)
				throw new ArgumentOutOfRangeException("values", "The layout has no page " + page + ".");
			layout.CurrentPage = page;
			return page;
		}
	}
}

namespace ESRI.ArcGIS.ADF.BaseClasses
{
	/// <summary>A command on the host's menus: created with the application, run on a click.</summary>
	public abstract class BaseCommand
	{
		public abstract void OnCreate(object hook);
		public abstract void OnClick();
	}
}
