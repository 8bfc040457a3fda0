using System;
using System.Windows.Forms;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace Dalsatra.SmartExporter.PropertyPages
{
	/// <summary>
	/// A page of the host's export dialog. The host hands the objects being edited to SetObjects;
	/// the page edits the first exporter among them through the panel that createPanel builds.
	/// </summary>
	public abstract class PropertyPageBase : IComPropertyPage
	{
		private readonly int priority;
		private readonly Func<DxfExporter, Control> createPanel;
		private DxfExporter exporter;
		private Control panel;

		protected PropertyPageBase(int priority, Func<DxfExporter, Control> createPanel)
		{
			this.priority = priority;
			this.createPanel = createPanel;
		}

		public int Priority
		{
			get { return priority; }
		}

		public string Title
		{
			get { return panel != null ? panel.Text : ""; }
		}

		public bool Applies(ISet objects)
		{
			return FindExporter(objects) != null;
		}

		public void SetObjects(ISet objects)
		{
			exporter = FindExporter(objects);
		}

		/// <summary>
		/// Builds a new panel for the exporter and returns its window handle.
		/// </summary>
		public int Activate()
		{
			Deactivate();
			panel = createPanel(exporter);
			return panel.Handle.ToInt32();
		}

		public void Deactivate()
		{
			if (panel != null)
				panel.Dispose();
			panel = null;
		}

		private static DxfExporter FindExporter(ISet objects)
		{
			if (objects == null)
				return null;
			objects.Reset();
			for (object item = objects.Next(); item != null; item = objects.Next())
			{
				if (item is DxfExporter)
					return (DxfExporter)item;
			}
			return null;
		}
	}
}
