// Stands in for the ArcMap host program (ArcGIS Desktop 10): it opens the sample document, sets
// itself up as the running application that AppRefClass returns, and creates the plug-in's public
// classes as ArcMap does: the exporter with its property pages in the export dialog, and the
// licence command.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dalsatra.SmartExporter;
using Dalsatra.SmartExporter.Commands;
using Dalsatra.SmartExporter.PropertyPages.FormatAndSymbology;
using Dalsatra.SmartExporter.PropertyPages.OutputOptions;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;

namespace ArcMap
{
	/// <summary>The running application: its document and main window.</summary>
	public class MxApplication : IApplication, IMxApplication3
	{
		public IDocument Document { get; set; }
		public int hWnd { get; set; }
		public bool PauseDrawing { get; set; }
	}

	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainWindow());
		}
	}

	class MainWindow : Form
	{
		const string RegistryPath = @"Software\ESRI\Desktop10.0\ArcMap\Settings\Export";
		readonly MxApplication application = new MxApplication();

		public MainWindow()
		{
			Text = "ArcMap - Site plan";
			ClientSize = new Size(380, 48);
			StartPosition = FormStartPosition.CenterScreen;
			CheckBox layoutView = new CheckBox { Text = "Layout view", AutoSize = true, Margin = new Padding(3, 7, 12, 3) };
			Button export = new Button { Text = "Export map…", AutoSize = true };
			Button licence = new Button { Text = "Licence…", AutoSize = true };
			FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(8) };
			bar.Controls.AddRange(new Control[] { layoutView, export, licence });
			Controls.Add(bar);

			MxDocumentClass document = SampleDocument.Build(false);
			application.Document = document;
			application.hWnd = Handle.ToInt32();
			AppRefClass.Running = application;

			layoutView.CheckedChanged += (sender, e) => document.ActiveView = layoutView.Checked ? (IActiveView)document.PageLayout : (IActiveView)document.FocusMap;
			export.Click += (sender, e) => ExportMap();
			licence.Click += (sender, e) =>
			{
				LicenseCommand command = new LicenseCommand();
				command.OnCreate(application);
				command.OnClick();
			};
		}

		void ExportMap()
		{
			DxfExporter exporter = new DxfExporter();
			exporter.RestoreForCurrentUser(RegistryPath);
			ISet objects = new SetClass();
			objects.Add(exporter);
			IComPropertyPage[] pages = new IComPropertyPage[] { new FormatAndSymbologyPage(), new OutputOptionsPage() }.Where(page => page.Applies(objects)).OrderByDescending(page => page.Priority).ToArray();
			using (Form dialog = new Form { Text = "Export Map", FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(472, 320) })
			{
				TabControl tabs = new TabControl { Dock = DockStyle.Fill };
				for (int i = 0; i < pages.Length; i++)
				{
					pages[i].SetObjects(objects);
					// The page's window handle is turned back into its panel with
					// Control.FromHandle, which works here because panel and dialog live in one
					// process; ArcMap instead parents the returned handle as a child window of its
					// own dialog.
					Control panel = Control.FromHandle(new IntPtr(pages[i].Activate()));
					TabPage tab = new TabPage(pages[i].Title.Length > 0 ? pages[i].Title : "Page " + (i + 1));
					tab.Controls.Add(panel);
					tabs.TabPages.Add(tab);
				}
				Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 38 };
				TextBox fileName = new TextBox { Location = new Point(72, 9), Width = 226, Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Site plan.dxf") };
				Button ok = new Button { Text = "Export", Location = new Point(306, 7), DialogResult = DialogResult.OK };
				Button cancel = new Button { Text = "Cancel", Location = new Point(388, 7), DialogResult = DialogResult.Cancel };
				bottom.Controls.AddRange(new Control[] { new Label { Text = "File name:", Location = new Point(6, 12), AutoSize = true }, fileName, ok, cancel });
				dialog.Controls.Add(tabs);
				dialog.Controls.Add(bottom);
				dialog.AcceptButton = ok;
				dialog.CancelButton = cancel;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					exporter.ExportFileName = fileName.Text;
					exporter.TrackCancel = new CancelTracker();
					try
					{
						exporter.StartExporting();
						exporter.FinishExporting();
					}
					catch (Exception ex)
					{
						MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
					exporter.StoreForCurrentUser(RegistryPath);
				}
				foreach (IComPropertyPage page in pages)
					page.Deactivate();
			}
		}
	}
}
