using System.Runtime.InteropServices;
using CalloutMarkers;

namespace Dalsatra.SmartExporter.PropertyPages.OutputOptions
{
    /// <summary>
    /// The fixed GUID registers this page through COM.
    /// </summary>
    [Guid("3BE077EF-04A2-47ca-84A1-AEB173FCED7D")]
	public class OutputOptionsPage : PropertyPageBase
    {
		/// <summary>
		/// Passes page number 2, so it follows the format page (3), and a factory that builds the panel for the given exporter.
		/// </summary>
		public OutputOptionsPage()
            : base(2, (exporter) => new OutputOptionsPanel(exporter))
        {
        }
	}
}
