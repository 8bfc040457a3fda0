/*
 * Builds the output options panel and keeps the exporter's settings in step with it. The
 * constructor first forces the merge-layers flag, then restores the radio buttons, page units and
 * map choice from the settings. Each restore can raise the matching change handler, which writes
 * the value back. It then enables the all-pages box from the page layout's page count, and reads
 * the ArcGIS install directory from the registry to decide whether the warning label shows.
 * UpdateEnabledState links the page-units list to the current-page button and the map list to the
 * sheet button.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using Microsoft.Win32;
using Strings;

namespace CalloutMarkers
{
    internal sealed class OutputOptionsPanel : UserControl
    {
        private ComboBox mapComboBox;
        private RadioButton sheetRadioButton;
        private ComboBox pageUnitsComboBox;
        private RadioButton currentPageRadioButton;
        private GroupBox groupBox;
        private CheckBox pagesCheckBox;
        private Label warningLabel;
        
        private readonly Dalsatra.SmartExporter.DxfExporter dxfExporter;

        public OutputOptionsPanel(Dalsatra.SmartExporter.DxfExporter exporter)
        {
            InitializeComponent();
            this.Text = StringTable.StringEntry165();
            dxfExporter = exporter;

            #region Reading values from Model

            // This replaces any stored value on every construction: the flag is true only while
            // the document's active view is a page layout.
            dxfExporter.GetSettings().SetMergeLayers(MapHelpers.GetMxDocument().ActiveView is IPageLayout);

            if (dxfExporter.GetSettings().GetMergeLayers())
            {
                // With merging on, the stored current-page flag picks which radio button starts
                // checked.
                if (dxfExporter.GetSettings().GetExportCurrentPage())
                    currentPageRadioButton.Checked = true;
                else
                    sheetRadioButton.Checked = true;
            }
            else
            {
                // Without a page layout only the sheet option is offered, so current page is
                // unchecked and disabled here.
                sheetRadioButton.Checked = true;
                currentPageRadioButton.Enabled = false;
            }

            // Index 0 of the page units list stands for inches and index 1 for millimetres; the
            // change handler reads it the same way.
            pageUnitsComboBox.SelectedIndex = dxfExporter.GetSettings().GetUseInches() ? 0 : 1;

            {
                string[] items;
                int defItemIndex;
                // defItemIndex is used only when no saved map string matches an item.
                MapHelpers.ListMapNames(out items, out defItemIndex);

                // Stays -1 when no item, in the change handler's "key, separator, name" form,
                // equals the saved map, and then the default index from the helper is selected.
                int index = -1;
                for (int i = 0; i < items.Length; i++)
                {
                    // For example, item 2 named Layers matches only a saved string made of "2",
                    // the separator string and "Layers". InvariantInfo keeps the digits the same
                    // under every culture. If several items match, the last one wins.
                    if (dxfExporter.GetSettings().GetSelectedMap() ==
                        i.ToString(System.Globalization.NumberFormatInfo.InvariantInfo)
                        + StringTable.StringEntry026()
                        + items[i])
                        index = i;
                    // Each entry keeps its position as Key, so the change handler can rebuild the
                    // same string and two maps with equal names stay distinct.
                    mapComboBox.Items.Add(
                        new KeyValuePair<int, string>(i, items[i]));
                }
                // Setting SelectedIndex fires the change handler, which writes the map back
                // in its "key, separator, name" form.
                mapComboBox.SelectedIndex = index >= 0 ? index : defItemIndex;
            }

            // The radio handlers run only when a button's state changes. If the designer's
            // current-page default was kept, no handler ran, so this call is what sets the lists'
            // enabled state.
            UpdateEnabledState();

            IPrintAndExport pae =
                new PrintAndExportClass();
            // Enabled only when the page layout reports at least one page.
            pagesCheckBox.Enabled =
                pae.get_PageCount(
                    (IActiveView)MapHelpers.GetMxDocument().PageLayout) > 0;
            #endregion

            #region Warning Label
            // Stays null if neither registry key exists, if the value is missing or not a string,
            // or if the read throws, since the empty catch takes every exception.
            string installDir = null;
            try
            {
                using (RegistryKey installKey =
                    Registry.LocalMachine.OpenSubKey(@"SOFTWARE\ESRI\ArcGIS"))
                {
                    if (installKey != null)
                    {
                        installDir = installKey.GetValue("InstallDir") as string;
                    }
                    else
                    {
                        // Tried only when the first key is missing; on a 64-bit system, 32-bit
                        // registry entries appear under Wow6432Node.
                        using (RegistryKey wowInstallKey =
                            Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\ESRI\ArcGIS")) // for 64bit OS
                        {
                            if (wowInstallKey != null)
                                installDir = wowInstallKey.GetValue("InstallDir") as string;
                        }
                    }
                }
            }
            catch
            {
            }

            // A string-table value takes the place of a missing install directory, so the
            // StartsWith test below never sees null.
            string idpFeatPath =
                installDir
                ?? StringTable.StringEntry009();

            // The warning shows unless the path begins with the string-table prefix.
            warningLabel.Visible = !idpFeatPath.StartsWith(
                StringTable.StringEntry169());
            #endregion
        }

        private void InitializeComponent()
        {
            this.groupBox = new GroupBox();
            this.sheetRadioButton = new RadioButton();
            this.mapComboBox = new ComboBox();
            this.currentPageRadioButton = new RadioButton();
            this.pageUnitsComboBox = new ComboBox();
            this.pagesCheckBox = new CheckBox();
            this.warningLabel = new Label();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.sheetRadioButton);
            this.groupBox.Controls.Add(this.mapComboBox);
            this.groupBox.Controls.Add(this.currentPageRadioButton);
            this.groupBox.Controls.Add(this.pageUnitsComboBox);
            this.groupBox.Location = new Point(8, 8);
            this.groupBox.Name = StringTable.StringEntry146();
            this.groupBox.Size = new Size(378, 148);
            this.groupBox.TabIndex = 7;
            this.groupBox.TabStop = false;
            this.groupBox.Text = StringTable.StringEntry170();
            // 
            // sheetRadioButton
            // 
            this.sheetRadioButton.Location = new Point(9, 88);
            this.sheetRadioButton.Name = StringTable.StringEntry171();
            this.sheetRadioButton.Size = new Size(125, 24);
            this.sheetRadioButton.TabIndex = 3;
            this.sheetRadioButton.TabStop = true;
            this.sheetRadioButton.Text = StringTable.StringEntry172();
            this.sheetRadioButton.CheckedChanged +=
                new System.EventHandler(this.sheetRadioButton_CheckedChanged);
            // 
            // mapComboBox
            // 
            this.mapComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.mapComboBox.DisplayMember = StringTable.StringEntry051();
            this.mapComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.mapComboBox.ItemHeight = 13;
            this.mapComboBox.Location = new Point(9, 118);
            this.mapComboBox.Name = StringTable.StringEntry173();
            this.mapComboBox.Size = new Size(363, 21);
            this.mapComboBox.TabIndex = 4;
            this.mapComboBox.SelectedIndexChanged +=
                new System.EventHandler(this.mapComboBox_SelectedIndexChanged);
            // 
            // currentPageRadioButton
            // 
            this.currentPageRadioButton.Checked = true;
            this.currentPageRadioButton.Location = new Point(9, 19);
            this.currentPageRadioButton.Name = StringTable.StringEntry174();
            this.currentPageRadioButton.Size = new Size(125, 24);
            this.currentPageRadioButton.TabIndex = 1;
            this.currentPageRadioButton.TabStop = true;
            this.currentPageRadioButton.Text = StringTable.StringEntry175();
            this.currentPageRadioButton.CheckedChanged +=
                new System.EventHandler(this.currentPageRadioButton_CheckedChanged);
            // 
            // pageUnitsComboBox
            // 
            this.pageUnitsComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pageUnitsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pageUnitsComboBox.Items.AddRange(new object[] {
            StringTable.StringEntry176(),
            StringTable.StringEntry177()});
            this.pageUnitsComboBox.Location = new Point(6, 49);
            this.pageUnitsComboBox.Name = StringTable.StringEntry178();
            this.pageUnitsComboBox.Size = new Size(366, 21);
            this.pageUnitsComboBox.TabIndex = 2;
            this.pageUnitsComboBox.SelectedIndexChanged +=
                new System.EventHandler(this.pageUnitsComboBox_SelectedIndexChanged);
            // 
            // pagesCheckBox
            // 
            this.pagesCheckBox.AutoSize = true;
            this.pagesCheckBox.Location = new Point(17, 166);
            this.pagesCheckBox.Name = StringTable.StringEntry179();
            this.pagesCheckBox.Size = new Size(231, 17);
            this.pagesCheckBox.TabIndex = 8;
            this.pagesCheckBox.Text = StringTable.StringEntry180();
            this.pagesCheckBox.UseVisualStyleBackColor = true;
            this.pagesCheckBox.CheckedChanged +=
                new System.EventHandler(this.pagesCheckBox_CheckedChanged);
            // 
            // warningLabel
            // 
            this.warningLabel.AutoEllipsis = true;
            this.warningLabel.AutoSize = true;
            this.warningLabel.ForeColor = Color.Red;
            this.warningLabel.Location = new Point(15, 201);
            this.warningLabel.Name = StringTable.StringEntry181();
            this.warningLabel.Size = new Size(347, 13);
            this.warningLabel.TabIndex = 9;
            this.warningLabel.Text = StringTable.StringEntry182();
            // 
            // OutputOptionsPanel
            // 
            this.Controls.Add(this.warningLabel);
            this.Controls.Add(this.pagesCheckBox);
            this.Controls.Add(this.groupBox);
            this.Name = StringTable.StringEntry183();
            this.Size = new Size(395, 227);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Page units apply only to current-page output and the map choice only to sheet output, so
        /// each control is enabled along with its radio button.
        /// </summary>
        private void UpdateEnabledState()
        {
            pageUnitsComboBox.Enabled = currentPageRadioButton.Checked;
            mapComboBox.Enabled = sheetRadioButton.Checked;
        }

        private void currentPageRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checking current page sets the current-page flag and checking sheet clears it;
            // both handlers also fire when a button is cleared.
            dxfExporter.GetSettings().SetExportCurrentPage(true);
            UpdateEnabledState();
        }

        private void sheetRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            dxfExporter.GetSettings().SetExportCurrentPage(false);
            UpdateEnabledState();
        }

        private void pageUnitsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 0 sets inches; any other index, including -1 for no selection, sets
            // millimetres.
            dxfExporter.GetSettings().SetUseInches(pageUnitsComboBox.SelectedIndex == 0);
        }

        private void mapComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Builds the same position, separator and name string that the constructor compares
            // against when it restores the selection.
            var value = (KeyValuePair<int, string>)mapComboBox.SelectedItem;
            dxfExporter.GetSettings().SetSelectedMap(
                value.Key.ToString(
                    System.Globalization.NumberFormatInfo.InvariantInfo)
                + StringTable.StringEntry026()
                + value.Value);
        }

        private void pagesCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The constructor never reads this flag back, so the box starts unchecked even when
            // the flag is set.
            dxfExporter.GetSettings().SetExportAllPages(pagesCheckBox.Checked);
        }
    }
}
