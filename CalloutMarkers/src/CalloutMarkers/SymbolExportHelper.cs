/*
 * Decides whether ArcObjects line, fill and marker symbols draw anything, turns line symbols into
 * DXF line types, cleans names, and swaps simple line symbols in line feature layers for
 * cartographic ones. The visibility checks call themselves on the layers of multi-layer symbols.
 * Layer conversion runs twice: a read-only pass that looks for a simple line symbol, then a pass
 * that rewrites the symbols in place. GetDxfLineType shares a dictionary owned by the caller and
 * the DxfDocument's line type table, so a repeated dash pattern reuses one line type. SanitizeName
 * keeps a one-entry cache in static fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Strings;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Output;
using Dalsatra.SmartExporter.Settings;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;


namespace CalloutMarkers
{
	/// <summary>
	/// Static helpers for exporting ArcObjects symbols and layers to DXF. The name cache in
	/// lastName and lastSanitizedName is shared static state with no locking.
	/// </summary>
	internal class SymbolExportHelper
	{
		/// <summary>
		/// Holds the previous SanitizeName input as it was before truncation, so the cache check
		/// compares untruncated names.
		/// </summary>
		private static string lastName;

		private static string lastSanitizedName;

		/// <summary>
		/// Built once when the class is first used; SanitizeName turns each of these characters
		/// into '_'.
		/// </summary>
		private static readonly char[] replacedChars = StringTable.StringEntry225().ToCharArray();

		/// <summary>
		/// A line counts as invisible when it is null, has zero width, is a simple line with null
		/// style, or has a null color and no visible sub-layer. Exceptions while reading sub-layers
		/// are swallowed and leave hasVisibleLayer false.
		/// </summary>
		public static bool IsInvisibleLine(ILineSymbol symbol)
		{
			bool hasVisibleLayer = false;
			try
			{
				IMultiLayerLineSymbol multiLayerSymbol = symbol as IMultiLayerLineSymbol;
				if (multiLayerSymbol != null)
				{
					// Scans from the last layer down and stops at the first visible one; the
					// recursive call also handles nested multi-layer symbols.
					for (int index = multiLayerSymbol.LayerCount - 1; index >= 0; index--)
					{
						if (!SymbolExportHelper.IsInvisibleLine(multiLayerSymbol.get_Layer(index)))
						{
							hasVisibleLayer = true;
							break;
						}
					}
				}
			}
			catch
			{
			}
			// Because && binds tighter than ||, a visible sub-layer only overrides a null color. A
			// multi-layer symbol with a null own color and one visible layer is visible, yet zero
			// width still makes it invisible.
			if (symbol == null || symbol.Color.NullColor && !hasVisibleLayer || symbol.Width == 0.0 || symbol is ISimpleLineSymbol && ((ISimpleLineSymbol)symbol).Style == esriSimpleLineStyle.esriSLSNull)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the fill is judged here; the outline is checked separately by HasInvisibleOutline.
		/// </summary>
		public static bool IsInvisibleFill(IFillSymbol symbol)
		{
			if (symbol == null || symbol.Color.NullColor || symbol is ISimpleFillSymbol && ((ISimpleFillSymbol)symbol).Style == esriSimpleFillStyle.esriSFSNull)
			{
				return true;
			}
			return false;
		}

		public static bool HasInvisibleOutline(IFillSymbol symbol)
		{
			if (symbol == null || SymbolExportHelper.IsInvisibleLine(symbol.Outline))
			{
				return true;
			}
			return false;
		}

		public static bool IsInvisibleMarker(IMarkerSymbol symbol)
		{
			ISimpleMarkerSymbol simpleSymbol = symbol as ISimpleMarkerSymbol;
			// A simple marker whose outline is on, has a non-null color and has a positive size is
			// visible even when its fill color is null.
			if (simpleSymbol != null && simpleSymbol.Outline && !simpleSymbol.OutlineColor.NullColor && simpleSymbol.OutlineSize > 0.0)
			{
				return false;
			}
			IMultiLayerMarkerSymbol multiLayerSymbol = symbol as IMultiLayerMarkerSymbol;
			if (multiLayerSymbol != null)
			{
				ILayerVisible layerVisible = multiLayerSymbol as ILayerVisible;
				for (int index = 0; index < multiLayerSymbol.LayerCount; index++)
				{
					// Layers hidden through ILayerVisible are skipped. When the symbol lacks
					// ILayerVisible, every layer is tested, and any visible one makes the whole
					// marker visible.
					if (layerVisible == null || layerVisible.get_LayerVisible(index))
					{
						if (!SymbolExportHelper.IsInvisibleMarker(multiLayerSymbol.get_Layer(index)))
						{
							return false;
						}
					}
				}
			}
			// Reached when no outline or layer proved the marker visible, so the marker's own
			// color and size decide.
			if (symbol == null || symbol.Color.NullColor || symbol.Size == 0.0)
			{
				return true;
			}
			return false;
		}

		public static bool ContainsKeyword(string keyword)
		{
			// Both strings are lowercased, have one substring replaced, and are wrapped in the
			// same delimiter, so only a whole delimited item of RegistryBasePath matches.
			return 0 <= (StringTable.StringEntry221() + RegistrySettings.RegistryBasePath.ToLowerInvariant().Replace(StringTable.StringEntry029(), StringTable.StringEntry009()) + StringTable.StringEntry221()).IndexOf(StringTable.StringEntry221() + keyword.ToLowerInvariant().Replace(StringTable.StringEntry029(), StringTable.StringEntry009()) + StringTable.StringEntry221(), StringComparison.OrdinalIgnoreCase);
		}

		public static string SanitizeName(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				// Null or empty input is replaced with the default table entry before the cache
				// check, so such names share one cache entry.
				name = StringTable.StringEntry222();
			}
			// The last input and its result are cached, so repeating the same name skips the work.
			// The length is capped at 200 characters before characters in replacedChars are replaced
			// with '_'.
			if (name != SymbolExportHelper.lastName)
			{
				SymbolExportHelper.lastName = name;
				if (name.Length > 200)
				{
					// For example, a 250-character name keeps its first 200 characters, trimmed,
					// before the replacement runs.
					name = name.Substring(0, 200).Trim();
				}
				SymbolExportHelper.lastSanitizedName = new string(name.Select((char c) => SymbolExportHelper.replacedChars.Contains(c) ? '_' : c).ToArray<char>());
				SymbolExportHelper.lastSanitizedName = SymbolExportHelper.lastSanitizedName.Trim();
			}
			// A name made only of spaces is not empty, but it trims to empty, so the default entry
			// is returned instead.
			if (string.IsNullOrEmpty(SymbolExportHelper.lastSanitizedName))
			{
				return StringTable.StringEntry222();
			}
			return SymbolExportHelper.lastSanitizedName;
		}

		public static ILayer ConvertLayerSymbols(ILayer layer, ExportOptions options)
		{
			if (!options.GetConvertLineSymbols())
			{
				return layer;
			}
			// The read-only pass returns true at the first simple line symbol found. Only then are
			// symbols replaced. The same layer object comes back, changed in place.
			if (!SymbolExportHelper.ConvertLayerSymbols(layer, false))
			{
				return layer;
			}
			SymbolExportHelper.ConvertLayerSymbols(layer, true);
			return layer;
		}

		private static bool ConvertLayerSymbols(ILayer layer, bool replace)
		{
			// A layer that is not a feature layer has no symbols to convert.
			IFeatureLayer2 featureLayer = layer as IFeatureLayer2;
			if (featureLayer == null)
			{
				return false;
			}
			// Only line and polyline feature layers are changed; any other shape type is left
			// alone.
			if (featureLayer.ShapeType != esriGeometryType.esriGeometryLine && featureLayer.ShapeType != esriGeometryType.esriGeometryPolyline)
			{
				return false;
			}
			ILegendInfo legendInfo = layer as ILegendInfo;
			if (legendInfo == null)
			{
				return false;
			}
			for (int groupIndex = 0; groupIndex < legendInfo.LegendGroupCount; groupIndex++)
			{
				ILegendGroup legendGroup = legendInfo.get_LegendGroup(groupIndex);
				for (int classIndex = 0; classIndex < legendGroup.ClassCount; classIndex++)
				{
					ILegendClass legendClass = legendGroup.get_Class(classIndex);
					ISimpleLineSymbol simpleSymbol = legendClass.Symbol as ISimpleLineSymbol;
					IMultiLayerLineSymbol multiLayerSymbol;
					if (simpleSymbol != null)
					{
						if (!replace)
						{
							return true;
						}
						// The cartographic replacement copies only width and color from the simple
						// symbol.
						CartographicLineSymbolClass cartographicSymbol = new CartographicLineSymbolClass();
						cartographicSymbol.Width = simpleSymbol.Width;
						cartographicSymbol.Color = simpleSymbol.Color;
						legendClass.Symbol = cartographicSymbol;
					}
					// The class symbol is read again here, so after a replacement the multi-layer
					// check sees the new cartographic symbol.
					multiLayerSymbol = legendClass.Symbol as IMultiLayerLineSymbol;
					if (multiLayerSymbol != null)
					{
						for (int layerIndex = 0; layerIndex < multiLayerSymbol.LayerCount; layerIndex++)
						{
							ISimpleLineSymbol simpleLayer = multiLayerSymbol.get_Layer(layerIndex) as ISimpleLineSymbol;
							if (simpleLayer != null)
							{
								if (!replace)
								{
									return true;
								}
								CartographicLineSymbolClass cartographicLayer = new CartographicLineSymbolClass();
								cartographicLayer.Width = simpleLayer.Width;
								cartographicLayer.Color = simpleLayer.Color;
								// Only the first simple sub-layer gets a cartographic copy
								// appended, and the break stops the loop there, so at most one
								// layer is added per class.
								multiLayerSymbol.AddLayer(cartographicLayer);
								break;
							}
						}
					}
				}
			}
			// The replacing pass always ends here, and the public overload ignores its result.
			return false;
		}

		public static FontStyle ToFontStyle(stdole.IFontDisp font)
		{
			// Each true font flag adds one style bit. For example, bold with underline gives Bold
			// | Underline, and no flags gives Regular.
			return (font.Bold ? FontStyle.Bold : FontStyle.Regular) | (font.Italic ? FontStyle.Italic : FontStyle.Regular) | (font.Underline ? FontStyle.Underline : FontStyle.Regular) | (font.Strikethrough ? FontStyle.Strikeout : FontStyle.Regular);
		}

		public static FontStyle ToBasicFontStyle(stdole.IFontDisp font)
		{
			// Underline and strikethrough are dropped here, leaving only bold and italic.
			return (font.Bold ? FontStyle.Bold : FontStyle.Regular) | (font.Italic ? FontStyle.Italic : FontStyle.Regular);
		}

		public static LineType GetDxfLineType(ILineSymbol symbol, double scale, Dictionary<string, LineType> lineTypes, DxfDocument document)
		{
			// The cast is to the concrete SimpleLineSymbol class, so other ISimpleLineSymbol
			// implementations go through the template path.
			SimpleLineSymbol simpleSymbol = symbol as SimpleLineSymbol;
			if (simpleSymbol != null)
			{
				switch (((ISimpleLineSymbol)simpleSymbol).Style)
				{
				case esriSimpleLineStyle.esriSLSDash:
					return LineType.Dashed;
				case esriSimpleLineStyle.esriSLSDot:
					return LineType.Dot;
				case esriSimpleLineStyle.esriSLSDashDot:
				case esriSimpleLineStyle.esriSLSDashDotDot:
					return LineType.DashDot;
				default:
					return LineType.Continuous;
				}
			}
			ITemplate template = (symbol as ILineProperties)?.Template;
			if (template == null)
			{
				return LineType.Continuous;
			}
			// At most five pattern elements are read; a template with none yields Continuous.
			double[] pattern = new double[Math.Min(template.PatternElementCount, 5)];
			if (pattern.Length == 0)
			{
				return LineType.Continuous;
			}
			double[] offsets = new double[pattern.Length];
			for (int index = 0; index < pattern.Length; index++)
			{
				template.GetPatternElement(index, out pattern[index], out offsets[index]);
			}
			// Each pattern element becomes a dash length and then a negated gap, both scaled by
			// the template interval and scale. For example, with interval 2, scale 1 and one element (3,
			// 1), the result is {6, -2}.
			double[] segments = Enumerable.Range(0, pattern.Length).SelectMany((int i) => new double[]
			{
				pattern[i] * template.Interval * scale,
				-offsets[i] * template.Interval * scale
			}).ToArray();
			// The list is doubled until it holds more than five values. The two-value example
			// becomes four, then eight values.
			while (segments.Length <= 5)
			{
				segments = Enumerable.Concat(segments, segments).ToArray();
			}
			// The name is a prefix plus the hash of the formatted segment list, so equal segment
			// lists get the same name and hit the dictionary.
			string name = StringTable.StringEntry223() + string.Join(StringTable.StringEntry224(), segments.Select((double d) => d.ToString(StringTable.StringEntry263(), System.Globalization.NumberFormatInfo.InvariantInfo)).ToArray()).GetHashCode().ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
			LineType lineType;
			if (lineTypes.TryGetValue(name, out lineType))
			{
				return lineType;
			}
			// When the document's table is full, Continuous is returned and nothing is cached, so
			// later calls check the capacity again.
			if (document.LineTypes.Count >= document.LineTypes.MaxCapacity)
			{
				return LineType.Continuous;
			}
			lineType = new LineType(name);
			lineType.Segments.AddRange(segments);
			// The new type is added to both the dictionary and the document, so the next call with
			// this pattern returns the stored instance.
			lineTypes.Add(name, lineType);
			document.LineTypes.Add(lineType);
			return lineType;
		}

		public static IList<ILineSymbol> ExtractLineLayers(ILineSymbol symbol, LineOutputFormat format)
		{
			List<ILineSymbol> layers = new List<ILineSymbol>();
			// When a feature may need several output lines, only visible layers that are not marker
			// or picture lines are kept, taken from the last layer to the first. If none qualify, the
			// list falls back to the original symbol.
			if (format == LineOutputFormat.MultipleLinesPerFeatureAsNeeded)
			{
				IMultiLayerLineSymbol multiLayerSymbol = symbol as IMultiLayerLineSymbol;
				if (multiLayerSymbol != null)
				{
					for (int index = multiLayerSymbol.LayerCount - 1; index >= 0; index--)
					{
						ILineSymbol layer = multiLayerSymbol.get_Layer(index);
						// Marker and picture lines are dropped, and each remaining layer is tested
						// on its own with IsInvisibleLine.
						if (!(layer is IMarkerLineSymbol) && !(layer is IPictureLineSymbol) && !SymbolExportHelper.IsInvisibleLine(layer))
						{
							layers.Add(layer);
						}
					}
				}
			}
			if (!layers.Any())
			{
				layers.Add(symbol);
			}
			return layers;
		}
	}
}
