/*
 * Ties the DXF format panel's controls to the exporter's settings object. The constructor fills
 * each drop-down list from its enum and sets each check box from the current settings, and the
 * change handlers in the designer part write each new value straight back through GetSettings().
 * The exporter field must be assigned right after InitializeComponent and before any control value
 * is set, because setting a value raises a handler that reads that field. The defaults button
 * sends its values through those same handlers.
 */
using System;
using System.Windows.Forms;
using Dalsatra.SmartExporter.Settings;
using netDxf.Header;
using Dalsatra.SmartExporter;

namespace CalloutMarkers
{
    internal sealed partial class FormatSettingsPanel : UserControl
    {
        public FormatSettingsPanel(Dalsatra.SmartExporter.DxfExporter exporter)
        {
            InitializeComponent();
            this.exporter = exporter;
            ExportOptions settings = exporter.GetSettings();

            // The lists are filled from the enum values, so the version list replaces the
            // designer's strings; filling selects the current value and its handler writes it back.
            ResourceHelper.FillComboBox(versionComboBox, (DxfVersion[])Enum.GetValues(typeof(DxfVersion)), settings.GetVersion());
            ResourceHelper.FillComboBox(pointFormatComboBox, (PointOutputFormat[])Enum.GetValues(typeof(PointOutputFormat)), settings.PointFormat);
            ResourceHelper.FillComboBox(lineFormatComboBox, (LineOutputFormat[])Enum.GetValues(typeof(LineOutputFormat)), settings.LineFormat);
            ResourceHelper.FillComboBox(polygonFormatComboBox, (PolygonOutputFormat[])Enum.GetValues(typeof(PolygonOutputFormat)), settings.PolygonFormat);
            ResourceHelper.FillComboBox(labelsComboBox, (LabelEngine[])Enum.GetValues(typeof(LabelEngine)), settings.LabelMode);

            // The designer leaves every check box unchecked, so CheckedChanged fires here only for
            // options that are currently true; a false option writes nothing back.
            rasterCheckBox.Checked = settings.GetWriteBinary();
            structureLayersCheckBox.Checked = settings.GetSnapToGrid();
            reportCheckBox.Checked = settings.GetKeepTextUpright();
            vertexColorsCheckBox.Checked = settings.GetConvertLineSymbols();
        }

        /// <summary>
        /// Each list goes to its first item and each check box to the value a newly built
        /// ExportOptions reports. The control handlers, not this method, copy these into the
        /// exporter's settings, and only for controls whose value actually changes.
        /// </summary>
        private void ResetDefaults(object sender, EventArgs e)
        {
            ExportOptions settings =
                new ExportOptions();

            versionComboBox.SelectedIndex = 0;
            rasterCheckBox.Checked =
                settings.GetWriteBinary();

            pointFormatComboBox.SelectedIndex = 0;
            lineFormatComboBox.SelectedIndex = 0;
            polygonFormatComboBox.SelectedIndex = 0;
            labelsComboBox.SelectedIndex = 0;

            structureLayersCheckBox.Checked =
                settings.GetSnapToGrid();

            reportCheckBox.Checked =
                settings.GetKeepTextUpright();

            vertexColorsCheckBox.Checked =
                settings.GetConvertLineSymbols();
        }
    }
}
