using System.Runtime.InteropServices;
using CalloutMarkers;
using ESRI.ArcGIS.ADF.BaseClasses;

namespace Dalsatra.SmartExporter.Commands
{
	/// <summary>
	/// The host's command that opens the licence dialog. The fixed GUID registers it through COM.
	/// </summary>
	[Guid("92742225-BAB3-45ae-BEF5-00F4C641761A")]
	public class LicenseCommand : BaseCommand
	{
		/// <summary>
		/// The plug-in reaches the host through MapHelpers, so the hook is not kept.
		/// </summary>
		public override void OnCreate(object hook)
		{
		}

		public override void OnClick()
		{
			using (LicenseDialog dialog = new LicenseDialog())
			{
				dialog.ShowDialog(MapHelpers.GetMainWindow());
			}
		}
	}
}
