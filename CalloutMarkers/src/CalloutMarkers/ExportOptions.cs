using System;
using System.Globalization;
using Dalsatra.SmartExporter.Settings;
using netDxf.Header;

namespace CalloutMarkers
{
	/// <summary>
	/// The export settings that the pages edit and the export reads. A new instance holds the
	/// defaults: every flag off, every list at its first value and no file name template.
	/// </summary>
	internal class ExportOptions
	{
		public static bool IsEnabled;

		private bool writeBinary;
		private bool closePolylines;
		private bool exportLabels;
		private bool exportHatches;
		private DxfVersion version;
		private bool mergeLayers;
		private bool skipHidden;
		private bool exportAttributes;
		private string fileNameTemplate = "";
		private bool includeZ;

		public PointOutputFormat PointFormat { get; set; }
		public LineOutputFormat LineFormat { get; set; }
		public PolygonOutputFormat PolygonFormat { get; set; }
		public LabelEngine LabelMode { get; set; }

		public bool GetWriteBinary() { return writeBinary; }
		public void SetWriteBinary(bool value) { writeBinary = value; }
		public bool GetClosePolylines() { return closePolylines; }
		public void SetClosePolylines(bool value) { closePolylines = value; }
		public bool GetExportLabels() { return exportLabels; }
		public void SetExportLabels(bool value) { exportLabels = value; }
		public bool GetExportHatches() { return exportHatches; }
		public void SetExportHatches(bool value) { exportHatches = value; }
		public DxfVersion GetVersion() { return version; }
		public void SetVersion(DxfVersion value) { version = value; }
		public bool GetMergeLayers() { return mergeLayers; }
		public void SetMergeLayers(bool value) { mergeLayers = value; }
		public bool GetSkipHidden() { return skipHidden; }
		public void SetSkipHidden(bool value) { skipHidden = value; }
		public bool GetExportAttributes() { return exportAttributes; }
		public void SetExportAttributes(bool value) { exportAttributes = value; }
		public string GetFileNameTemplate() { return fileNameTemplate; }
		public void SetFileNameTemplate(string value) { fileNameTemplate = value; }
		public bool GetIncludeZ() { return includeZ; }
		public void SetIncludeZ(bool value) { includeZ = value; }

		/// <summary>
		/// Each setting is one string value under keyPath. A missing or unreadable value keeps the
		/// current setting.
		/// </summary>
		public void LoadSettings(string keyPath)
		{
			writeBinary = Read(keyPath, "WriteBinary", writeBinary);
			closePolylines = Read(keyPath, "ClosePolylines", closePolylines);
			exportLabels = Read(keyPath, "ExportLabels", exportLabels);
			exportHatches = Read(keyPath, "ExportHatches", exportHatches);
			version = Read(keyPath, "Version", version);
			mergeLayers = Read(keyPath, "MergeLayers", mergeLayers);
			skipHidden = Read(keyPath, "SkipHidden", skipHidden);
			exportAttributes = Read(keyPath, "ExportAttributes", exportAttributes);
			fileNameTemplate = RegistrySettings.ReadRegistryValue(keyPath + "\\FileNameTemplate", fileNameTemplate);
			PointFormat = Read(keyPath, "PointFormat", PointFormat);
			LineFormat = Read(keyPath, "LineFormat", LineFormat);
			PolygonFormat = Read(keyPath, "PolygonFormat", PolygonFormat);
			LabelMode = Read(keyPath, "LabelMode", LabelMode);
		}

		public void SaveSettings(string keyPath)
		{
			Write(keyPath, "WriteBinary", writeBinary);
			Write(keyPath, "ClosePolylines", closePolylines);
			Write(keyPath, "ExportLabels", exportLabels);
			Write(keyPath, "ExportHatches", exportHatches);
			Write(keyPath, "Version", version);
			Write(keyPath, "MergeLayers", mergeLayers);
			Write(keyPath, "SkipHidden", skipHidden);
			Write(keyPath, "ExportAttributes", exportAttributes);
			Write(keyPath, "FileNameTemplate", fileNameTemplate);
			Write(keyPath, "PointFormat", PointFormat);
			Write(keyPath, "LineFormat", LineFormat);
			Write(keyPath, "PolygonFormat", PolygonFormat);
			Write(keyPath, "LabelMode", LabelMode);
		}

		public void ResetDefaults()
		{
			ExportOptions defaults = new ExportOptions();
			writeBinary = defaults.writeBinary;
			closePolylines = defaults.closePolylines;
			exportLabels = defaults.exportLabels;
			exportHatches = defaults.exportHatches;
			version = defaults.version;
			mergeLayers = defaults.mergeLayers;
			skipHidden = defaults.skipHidden;
			exportAttributes = defaults.exportAttributes;
			fileNameTemplate = defaults.fileNameTemplate;
			includeZ = defaults.includeZ;
			PointFormat = defaults.PointFormat;
			LineFormat = defaults.LineFormat;
			PolygonFormat = defaults.PolygonFormat;
			LabelMode = defaults.LabelMode;
		}

		private static bool Read(string keyPath, string name, bool current)
		{
			bool value;
			return bool.TryParse(RegistrySettings.ReadRegistryValue(keyPath + "\\" + name, null), out value) ? value : current;
		}

		private static T Read<T>(string keyPath, string name, T current) where T : struct
		{
			T value;
			string text = RegistrySettings.ReadRegistryValue(keyPath + "\\" + name, null);
			return text != null && Enum.TryParse(text, out value) && Enum.IsDefined(typeof(T), value) ? value : current;
		}

		private static void Write(string keyPath, string name, object value)
		{
			RegistrySettings.WriteRegistryValue(keyPath + "\\" + name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
