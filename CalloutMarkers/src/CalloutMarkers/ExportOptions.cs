/*
 * Holds the export settings: flags and text in private fields with Get and Set pairs, and four
 * enum settings as properties. LoadSettings and SaveSettings keep them as string values under one
 * registry key path through RegistrySettings, using the same value name in both directions. Bools
 * and enums round-trip because Write stores Convert.ToString text that the Read overloads parse
 * back. ResetDefaults copies every instance setting from a fresh instance, so the field
 * initialisers are the only place defaults are set. exportAllPages and the static
 * DrawPrintableBounds are neither loaded nor saved.
 */
using System;
using System.Globalization;
using Dalsatra.SmartExporter.Settings;
using netDxf.Header;

namespace CalloutMarkers
{
	/// <summary>
	/// The export settings that the pages edit and the export reads. A new instance holds the
	/// defaults: every flag off, every list at its first value and no selected map.
	/// </summary>
	internal class ExportOptions
	{
		/// <summary>
		/// Static, so one value is shared by every instance; LoadSettings, SaveSettings and
		/// ResetDefaults leave it alone.
		/// </summary>
		public static bool DrawPrintableBounds;

		private bool writeBinary;
		private bool snapToGrid;
		private bool keepTextUpright;
		private bool convertLineSymbols;
		private DxfVersion version;
		private bool mergeLayers;
		private bool exportCurrentPage;
		private bool useInches;
		private string selectedMap = "";
		/// <summary>
		/// Besides its setter, only ResetDefaults touches this; it is not stored, so its value
		/// lasts only as long as the instance.
		/// </summary>
		private bool exportAllPages;

		public PointOutputFormat PointFormat { get; set; }
		public LineOutputFormat LineFormat { get; set; }
		public PolygonOutputFormat PolygonFormat { get; set; }
		public LabelEngine LabelMode { get; set; }

		public bool GetWriteBinary() { return writeBinary; }
		public void SetWriteBinary(bool value) { writeBinary = value; }
		public bool GetSnapToGrid() { return snapToGrid; }
		public void SetSnapToGrid(bool value) { snapToGrid = value; }
		public bool GetKeepTextUpright() { return keepTextUpright; }
		public void SetKeepTextUpright(bool value) { keepTextUpright = value; }
		public bool GetConvertLineSymbols() { return convertLineSymbols; }
		public void SetConvertLineSymbols(bool value) { convertLineSymbols = value; }
		public DxfVersion GetVersion() { return version; }
		public void SetVersion(DxfVersion value) { version = value; }
		public bool GetMergeLayers() { return mergeLayers; }
		public void SetMergeLayers(bool value) { mergeLayers = value; }
		public bool GetExportCurrentPage() { return exportCurrentPage; }
		public void SetExportCurrentPage(bool value) { exportCurrentPage = value; }
		public bool GetUseInches() { return useInches; }
		public void SetUseInches(bool value) { useInches = value; }
		public string GetSelectedMap() { return selectedMap; }
		public void SetSelectedMap(string value) { selectedMap = value; }
		public bool GetExportAllPages() { return exportAllPages; }
		public void SetExportAllPages(bool value) { exportAllPages = value; }

		/// <summary>
		/// Each setting is one string value under keyPath. A missing or unreadable value keeps the
		/// current setting. The value names are the ones already stored, so some differ from the
		/// setting names.
		/// </summary>
		public void LoadSettings(string keyPath)
		{
			writeBinary = Read(keyPath, "WriteBinary", writeBinary);
			snapToGrid = Read(keyPath, "ClosePolylines", snapToGrid);
			keepTextUpright = Read(keyPath, "ExportLabels", keepTextUpright);
			convertLineSymbols = Read(keyPath, "ExportHatches", convertLineSymbols);
			version = Read(keyPath, "Version", version);
			mergeLayers = Read(keyPath, "MergeLayers", mergeLayers);
			exportCurrentPage = Read(keyPath, "SkipHidden", exportCurrentPage);
			useInches = Read(keyPath, "ExportAttributes", useInches);
			// Read directly, not through a Read overload, so the stored text is taken as it is,
			// without parsing or checking, with the current value passed as the fallback;
			// SaveSettings writes it under the same FileNameTemplate path.
			selectedMap = RegistrySettings.ReadRegistryValue(keyPath + "\\FileNameTemplate", selectedMap);
			PointFormat = Read(keyPath, "PointFormat", PointFormat);
			LineFormat = Read(keyPath, "LineFormat", LineFormat);
			PolygonFormat = Read(keyPath, "PolygonFormat", PolygonFormat);
			LabelMode = Read(keyPath, "LabelMode", LabelMode);
		}

		public void SaveSettings(string keyPath)
		{
			Write(keyPath, "WriteBinary", writeBinary);
			Write(keyPath, "ClosePolylines", snapToGrid);
			Write(keyPath, "ExportLabels", keepTextUpright);
			Write(keyPath, "ExportHatches", convertLineSymbols);
			Write(keyPath, "Version", version);
			Write(keyPath, "MergeLayers", mergeLayers);
			Write(keyPath, "SkipHidden", exportCurrentPage);
			Write(keyPath, "ExportAttributes", useInches);
			Write(keyPath, "FileNameTemplate", selectedMap);
			Write(keyPath, "PointFormat", PointFormat);
			Write(keyPath, "LineFormat", LineFormat);
			Write(keyPath, "PolygonFormat", PolygonFormat);
			Write(keyPath, "LabelMode", LabelMode);
		}

		public void ResetDefaults()
		{
			// A new instance carries the field and property defaults, so a setting added to the
			// class needs a line here too, or it survives a reset.
			ExportOptions defaults = new ExportOptions();
			writeBinary = defaults.writeBinary;
			snapToGrid = defaults.snapToGrid;
			keepTextUpright = defaults.keepTextUpright;
			convertLineSymbols = defaults.convertLineSymbols;
			version = defaults.version;
			mergeLayers = defaults.mergeLayers;
			exportCurrentPage = defaults.exportCurrentPage;
			useInches = defaults.useInches;
			selectedMap = defaults.selectedMap;
			exportAllPages = defaults.exportAllPages;
			PointFormat = defaults.PointFormat;
			LineFormat = defaults.LineFormat;
			PolygonFormat = defaults.PolygonFormat;
			LabelMode = defaults.LabelMode;
		}

		private static bool Read(string keyPath, string name, bool current)
		{
			bool value;
			// bool.TryParse accepts True or False in any letter case and fails on null or any
			// other text, so a missing value keeps current; for example "yes" leaves the setting
			// unchanged.
			return bool.TryParse(RegistrySettings.ReadRegistryValue(keyPath + "\\" + name, null), out value) ? value : current;
		}

		private static T Read<T>(string keyPath, string name, T current) where T : struct
		{
			T value;
			string text = RegistrySettings.ReadRegistryValue(keyPath + "\\" + name, null);
			// Enum.TryParse also accepts numeric text, so the IsDefined check is needed: "99"
			// parses but names no member of T, and the current value stays; member names must
			// match in letter case.
			return text != null && Enum.TryParse(text, out value) && Enum.IsDefined(typeof(T), value) ? value : current;
		}

		private static void Write(string keyPath, string name, object value)
		{
			// Invariant culture gives "True" or "False" for bools and the member name for a
			// defined enum value, the forms the Read overloads parse back.
			RegistrySettings.WriteRegistryValue(keyPath + "\\" + name, Convert.ToString(value, CultureInfo.InvariantCulture));
		}
	}
}
