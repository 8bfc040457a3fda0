/*
 * Defines a property page that passes 3, together with a factory that builds a FormatSettingsPanel
 * for a given exporter, to its base page.
 */
using ESRI.ArcGIS.ADF.BaseClasses;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using CalloutMarkers;

namespace Dalsatra.SmartExporter.PropertyPages.FormatAndSymbology
{
    [Guid("A3E2606E-9F42-4a83-8452-8205CAA9A1A1")]
	public class FormatAndSymbologyPage : PropertyPageBase
    {
		public FormatAndSymbologyPage()
            : base(3, (exporter) => new FormatSettingsPanel(exporter))
        {
        }
	}
}
