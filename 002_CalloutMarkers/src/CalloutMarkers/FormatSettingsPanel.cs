using System;
using System.Windows.Forms;
using Dalsatra.SmartExporter.Settings;
using netDxf.Header;
using Dalsatra.SmartExporter;

namespace CalloutMarkers
{
    internal sealed partial class FormatSettingsPanel : UserControl
    {
        private void ResetDefaults(object sender, EventArgs e)
        {
            ExportOptions settings =
                new ExportOptions();

            // List entries are reset to index 0, while checkboxes take their values from a fresh
            // ExportOptions; each assignment fires its handler and so updates the exporter
            // settings.
            versionComboBox.SelectedIndex = 0;
            rasterCheckBox.Checked =
                settings.GetWriteBinary();

            pointFormatComboBox.SelectedIndex = 0;
            lineFormatComboBox.SelectedIndex = 0;
            polygonFormatComboBox.SelectedIndex = 0;
            labelsComboBox.SelectedIndex = 0;

            structureLayersCheckBox.Checked =
                settings.GetClosePolylines();

            reportCheckBox.Checked =
                settings.GetExportLabels();

            vertexColorsCheckBox.Checked =
                settings.GetExportHatches();
        }
    }
}
