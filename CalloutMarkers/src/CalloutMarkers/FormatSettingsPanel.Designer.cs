using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System;
using netDxf.Header;
using Dalsatra.SmartExporter.Settings;

namespace CalloutMarkers
{
    internal sealed partial class FormatSettingsPanel : UserControl
    {
        private GroupBox layersGroupBox;
        private GroupBox dxfGroupBox;
        private Label lineFormatLabel;
        private ComboBox lineFormatComboBox;
        private Label pointFormatLabel;
        private ComboBox pointFormatComboBox;
        private Label versionLabel;
        private ComboBox versionComboBox;
        private ComboBox labelsComboBox;
        private Label labelsLabel;
        private ComboBox polygonFormatComboBox;
        private Label polygonFormatLabel;
        private CheckBox reportCheckBox;
        private CheckBox rasterCheckBox;
        private Button defaultsButton;
        private CheckBox structureLayersCheckBox;
        private CheckBox vertexColorsCheckBox;

        private readonly Dalsatra.SmartExporter.DxfExporter exporter;

        private void InitializeComponent()
        {
            this.layersGroupBox = new GroupBox();
            this.vertexColorsCheckBox = new CheckBox();
            this.pointFormatLabel = new Label();
            this.pointFormatComboBox = new ComboBox();
            this.lineFormatLabel = new Label();
            this.lineFormatComboBox = new ComboBox();
            this.polygonFormatLabel = new Label();
            this.polygonFormatComboBox = new ComboBox();
            this.labelsLabel = new Label();
            this.labelsComboBox = new ComboBox();
            this.reportCheckBox = new CheckBox();
            this.structureLayersCheckBox = new CheckBox();
            this.dxfGroupBox = new GroupBox();
            this.versionLabel = new Label();
            this.versionComboBox = new ComboBox();
            this.rasterCheckBox = new CheckBox();
            this.defaultsButton = new Button();
            this.layersGroupBox.SuspendLayout();
            this.dxfGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.layersGroupBox.Controls.Add(this.vertexColorsCheckBox);
            this.layersGroupBox.Controls.Add(this.pointFormatLabel);
            this.layersGroupBox.Controls.Add(this.pointFormatComboBox);
            this.layersGroupBox.Controls.Add(this.lineFormatLabel);
            this.layersGroupBox.Controls.Add(this.lineFormatComboBox);
            this.layersGroupBox.Controls.Add(this.polygonFormatLabel);
            this.layersGroupBox.Controls.Add(this.polygonFormatComboBox);
            this.layersGroupBox.Controls.Add(this.labelsLabel);
            this.layersGroupBox.Controls.Add(this.labelsComboBox);
            this.layersGroupBox.Controls.Add(this.reportCheckBox);
            this.layersGroupBox.Controls.Add(this.structureLayersCheckBox);
            this.layersGroupBox.Location = new Point(8, 67);
            this.layersGroupBox.Name = "groupBox2";
            this.layersGroupBox.Size = new Size(378, 175);
            this.layersGroupBox.TabIndex = 1;
            this.layersGroupBox.TabStop = false;
            this.layersGroupBox.Text = "Параметры слоев";
            // 
            // checkBox3
            // 
            this.vertexColorsCheckBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.vertexColorsCheckBox.Location = new Point(116, 148);
            this.vertexColorsCheckBox.Name = "checkBox3";
            this.vertexColorsCheckBox.Size = new Size(256, 28);
            this.vertexColorsCheckBox.TabIndex = 10;
            this.vertexColorsCheckBox.Text = "Использовать разные цвета для вершин контуров работ";
            this.vertexColorsCheckBox.CheckedChanged += 
                new EventHandler(this.vertexColorsCheckBox_CheckedChanged);
            // 
            // label6
            // 
            this.pointFormatLabel.Location = new Point(6, 13);
            this.pointFormatLabel.Name = "label6";
            this.pointFormatLabel.Size = new Size(104, 23);
            this.pointFormatLabel.TabIndex = 0;
            this.pointFormatLabel.Text = "Формат точек";
            this.pointFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox3
            // 
            this.pointFormatComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.pointFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pointFormatComboBox.Location = new Point(116, 13);
            this.pointFormatComboBox.Name = "comboBox3";
            this.pointFormatComboBox.Size = new Size(256, 21);
            this.pointFormatComboBox.TabIndex = 3;
            this.pointFormatComboBox.SelectedIndexChanged += 
                new EventHandler(this.pointFormatComboBox_SelectedIndexChanged);
            // 
            // label7
            // 
            this.lineFormatLabel.Location = new Point(6, 37);
            this.lineFormatLabel.Name = "label7";
            this.lineFormatLabel.Size = new Size(104, 23);
            this.lineFormatLabel.TabIndex = 2;
            this.lineFormatLabel.Text = "Формат линий";
            this.lineFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox4
            // 
            this.lineFormatComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.lineFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lineFormatComboBox.Location = new Point(116, 37);
            this.lineFormatComboBox.Name = "comboBox4";
            this.lineFormatComboBox.Size = new Size(256, 21);
            this.lineFormatComboBox.TabIndex = 4;
            this.lineFormatComboBox.SelectedIndexChanged += 
                new EventHandler(this.lineFormatComboBox_SelectedIndexChanged);
            // 
            // label8
            // 
            this.polygonFormatLabel.Location = new Point(6, 61);
            this.polygonFormatLabel.Name = "label8";
            this.polygonFormatLabel.Size = new Size(104, 23);
            this.polygonFormatLabel.TabIndex = 4;
            this.polygonFormatLabel.Text = "Формат контуров";
            this.polygonFormatLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox2
            // 
            this.polygonFormatComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.polygonFormatComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.polygonFormatComboBox.Location = new Point(116, 61);
            this.polygonFormatComboBox.Name = "comboBox2";
            this.polygonFormatComboBox.Size = new Size(256, 21);
            this.polygonFormatComboBox.TabIndex = 5;
            this.polygonFormatComboBox.SelectedIndexChanged += 
                new EventHandler(this.polygonFormatComboBox_SelectedIndexChanged);
            // 
            // label9
            // 
            this.labelsLabel.Location = new Point(6, 85);
            this.labelsLabel.Name = "label9";
            this.labelsLabel.Size = new Size(104, 23);
            this.labelsLabel.TabIndex = 6;
            this.labelsLabel.Text = "Метки";
            this.labelsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox5
            // 
            this.labelsComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.labelsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.labelsComboBox.Location = new Point(116, 85);
            this.labelsComboBox.Name = "comboBox5";
            this.labelsComboBox.Size = new Size(256, 21);
            this.labelsComboBox.TabIndex = 7;
            this.labelsComboBox.SelectedIndexChanged += 
                new EventHandler(this.labelsComboBox_SelectedIndexChanged);
            // 
            // checkBox2
            // 
            this.reportCheckBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.reportCheckBox.Location = new Point(116, 129);
            this.reportCheckBox.Name = "checkBox2";
            this.reportCheckBox.Size = new Size(256, 22);
            this.reportCheckBox.TabIndex = 9;
            this.reportCheckBox.Text = "Добавлять отчет в файл";
            this.reportCheckBox.CheckedChanged += 
                new EventHandler(this.reportCheckBox_CheckedChanged);
            // 
            // checkBox5
            // 
            this.structureLayersCheckBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.structureLayersCheckBox.Location = new Point(116, 109);
            this.structureLayersCheckBox.Name = "checkBox5";
            this.structureLayersCheckBox.Size = new Size(256, 22);
            this.structureLayersCheckBox.TabIndex = 8;
            this.structureLayersCheckBox.Text = "Использовать разные слои для структур";
            this.structureLayersCheckBox.CheckedChanged += 
                new EventHandler(this.structureLayersCheckBox_CheckedChanged);
            // 
            // groupBox1
            // 
            this.dxfGroupBox.Controls.Add(this.versionLabel);
            this.dxfGroupBox.Controls.Add(this.versionComboBox);
            this.dxfGroupBox.Controls.Add(this.rasterCheckBox);
            this.dxfGroupBox.Location = new Point(8, 8);
            this.dxfGroupBox.Name = "groupBox1";
            this.dxfGroupBox.Size = new Size(378, 61);
            this.dxfGroupBox.TabIndex = 0;
            this.dxfGroupBox.TabStop = false;
            this.dxfGroupBox.Text = "DXF";
            // 
            // label5
            // 
            this.versionLabel.Location = new Point(6, 13);
            this.versionLabel.Name = "label5";
            this.versionLabel.Size = new Size(104, 23);
            this.versionLabel.TabIndex = 0;
            this.versionLabel.Text = "Версия DXF";
            this.versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // comboBox1
            // 
            this.versionComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.versionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.versionComboBox.Items.AddRange(new object[] {
            "AutoCAD 2013",
            "AutoCAD 2010",
            "AutoCAD R14"});
            this.versionComboBox.Location = new Point(116, 13);
            this.versionComboBox.Name = "comboBox1";
            this.versionComboBox.Size = new Size(256, 21);
            this.versionComboBox.TabIndex = 1;
            this.versionComboBox.SelectedIndexChanged += 
                new EventHandler(this.versionComboBox_SelectedIndexChanged);
            // 
            // checkBox1
            // 
            this.rasterCheckBox.AutoSize = true;
            this.rasterCheckBox.Location = new Point(117, 41);
            this.rasterCheckBox.Name = "checkBox1";
            this.rasterCheckBox.Size = new Size(111, 17);
            this.rasterCheckBox.TabIndex = 2;
            this.rasterCheckBox.Text = "Растровые слои";
            this.rasterCheckBox.UseVisualStyleBackColor = true;
            this.rasterCheckBox.CheckedChanged += 
                new EventHandler(this.rasterCheckBox_CheckedChanged);
            // 
            // button1
            // 
            this.defaultsButton.Location = new Point(387, 14);
            this.defaultsButton.Name = "button1";
            this.defaultsButton.Size = new Size(61, 228);
            this.defaultsButton.TabIndex = 2;
            this.defaultsButton.Text = "Текущие значения по молчанию";
            this.defaultsButton.UseVisualStyleBackColor = true;
            this.defaultsButton.Click += 
                new EventHandler(this.ResetDefaults);
            // 
            // FormatAndSymbologyPageUC
            // 
            this.Controls.Add(this.dxfGroupBox);
            this.Controls.Add(this.layersGroupBox);
            this.Controls.Add(this.defaultsButton);
            this.Name = "FormatAndSymbologyPageUC";
            this.Size = new Size(453, 247);
            this.layersGroupBox.ResumeLayout(false);
            this.dxfGroupBox.ResumeLayout(false);
            this.dxfGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        private void versionComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (versionComboBox.SelectedItem != null)
            {
                var value = (KeyValuePair<string, DxfVersion>)versionComboBox.SelectedItem;
                exporter.GetSettings().SetVersion(value.Value);
            }
        }

        private void pointFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pointFormatComboBox.SelectedItem != null)
            {
                var value = (KeyValuePair<string, PointOutputFormat>)pointFormatComboBox.SelectedItem;
                exporter.GetSettings().PointFormat = value.Value;
            }
        }

        private void lineFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lineFormatComboBox.SelectedItem != null)
            {
                var value = (KeyValuePair<string, LineOutputFormat>)lineFormatComboBox.SelectedItem;
                exporter.GetSettings().LineFormat = value.Value;
            }
        }

        private void polygonFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (polygonFormatComboBox.SelectedItem != null)
            {
                var value = (KeyValuePair<string, PolygonOutputFormat>)polygonFormatComboBox.SelectedItem;
                exporter.GetSettings().PolygonFormat = value.Value;
            }
        }

        private void labelsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (labelsComboBox.SelectedItem != null)
            {
                var value = (KeyValuePair<string, LabelEngine>)labelsComboBox.SelectedItem;
                exporter.GetSettings().LabelMode = value.Value;
            }
        }

        private void vertexColorsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            exporter.GetSettings().SetConvertLineSymbols(
                vertexColorsCheckBox.Checked);
        }

        private void reportCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            exporter.GetSettings().SetKeepTextUpright(
                reportCheckBox.Checked);
        }

        private void structureLayersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            exporter.GetSettings().SetSnapToGrid(
                structureLayersCheckBox.Checked);
        }

        private void rasterCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            exporter.GetSettings().SetWriteBinary(
                rasterCheckBox.Checked);
        }
    }
}
