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
	/// Static helpers for exporting ArcObjects symbols and layers to DXF. The name cache in hj and
	/// hk is shared static state with no locking.
	/// </summary>
	internal class SymbolExportHelper
	{
		private static string hj;

		private static string hk;

		private static readonly char[] hl = StringTable.StringEntry225().ToCharArray();

		public static bool IsInvisibleLine(ILineSymbol m)
		{
			bool n = false;
			try
			{
				IMultiLayerLineSymbol o = m as IMultiLayerLineSymbol;
				if (o != null)
				{
					for (int p = o.LayerCount - 1; p >= 0; p--)
					{
						if (!SymbolExportHelper.IsInvisibleLine(o.get_Layer(p)))
						{
							n = true;
							break;
						}
					}
				}
			}
			catch
			{
			}
			// A multi-layer symbol with any visible layer is not treated as invisible because of a
			// null colour. A zero width or a null simple style still makes it invisible.
			if (m == null || m.Color.NullColor && !n || m.Width == 0.0 || m is ISimpleLineSymbol && ((ISimpleLineSymbol)m).Style == esriSimpleLineStyle.esriSLSNull)
			{
				return true;
			}
			return false;
		}

		public static bool IsInvisibleFill(IFillSymbol m)
		{
			if (m == null || m.Color.NullColor || m is ISimpleFillSymbol && ((ISimpleFillSymbol)m).Style == esriSimpleFillStyle.esriSFSNull)
			{
				return true;
			}
			return false;
		}

		public static bool HasInvisibleOutline(IFillSymbol m)
		{
			if (m == null || SymbolExportHelper.IsInvisibleLine(m.Outline))
			{
				return true;
			}
			return false;
		}

		public static bool IsInvisibleMarker(IMarkerSymbol m)
		{
			ISimpleMarkerSymbol n = m as ISimpleMarkerSymbol;
			// A visible outline keeps a simple marker visible even when its fill colour is null.
			if (n != null && n.Outline && !n.OutlineColor.NullColor && n.OutlineSize > 0.0)
			{
				return false;
			}
			IMultiLayerMarkerSymbol o = m as IMultiLayerMarkerSymbol;
			if (o != null)
			{
				ILayerVisible p = o as ILayerVisible;
				for (int q = 0; q < o.LayerCount; q++)
				{
					// When the symbol does not expose layer visibility, every layer is checked.
					if (p == null || p.get_LayerVisible(q))
					{
						if (!SymbolExportHelper.IsInvisibleMarker(o.get_Layer(q)))
						{
							return false;
						}
					}
				}
			}
			if (m == null || m.Color.NullColor || m.Size == 0.0)
			{
				return true;
			}
			return false;
		}

		public static bool ContainsKeyword(string m)
		{
			// Both strings are lowercased, have one substring replaced, and are wrapped in the
			// same delimiter, so only a whole delimited item of RegistryBasePath matches.
			return 0 <= (StringTable.StringEntry221() + RegistrySettings.RegistryBasePath.ToLowerInvariant().Replace(StringTable.StringEntry029(), StringTable.StringEntry009()) + StringTable.StringEntry221()).IndexOf(StringTable.StringEntry221() + m.ToLowerInvariant().Replace(StringTable.StringEntry029(), StringTable.StringEntry009()) + StringTable.StringEntry221(), StringComparison.OrdinalIgnoreCase);
		}

		public static string SanitizeName(string m)
		{
			if (string.IsNullOrEmpty(m))
			{
				m = StringTable.StringEntry222();
			}
			// The last input and its result are cached, so repeating the same name skips the work.
			// The length is capped at 200 characters before characters in hl are replaced with
			// '_'.
			if (m != SymbolExportHelper.hj)
			{
				SymbolExportHelper.hj = m;
				if (m.Length > 200)
				{
					m = m.Substring(0, 200).Trim();
				}
				SymbolExportHelper.hk = new string(m.Select((char m2) => SymbolExportHelper.hl.Contains(m2) ? '_' : m2).ToArray<char>());
				SymbolExportHelper.hk = SymbolExportHelper.hk.Trim();
			}
			// Empty input, or input that trims to nothing, falls back to the default name.
			if (string.IsNullOrEmpty(SymbolExportHelper.hk))
			{
				return StringTable.StringEntry222();
			}
			return SymbolExportHelper.hk;
		}

		public static ILayer ConvertLayerSymbols(ILayer m, ExportOptions n)
		{
			if (!n.GetConvertLineSymbols())
			{
				return m;
			}
			// The first pass only checks whether any simple line symbol is present. The second
			// pass replaces them.
			if (!SymbolExportHelper.ConvertLayerSymbols(m, false))
			{
				return m;
			}
			SymbolExportHelper.ConvertLayerSymbols(m, true);
			return m;
		}

		private static bool ConvertLayerSymbols(ILayer m, bool n)
		{
			// A layer that is not a feature layer has no symbols to convert.
			IFeatureLayer2 o = m as IFeatureLayer2;
			if (o == null)
			{
				return false;
			}
			if (o.ShapeType != esriGeometryType.esriGeometryLine && o.ShapeType != esriGeometryType.esriGeometryPolyline)
			{
				return false;
			}
			ILegendInfo p = m as ILegendInfo;
			if (p == null)
			{
				return false;
			}
			for (int q = 0; q < p.LegendGroupCount; q++)
			{
				ILegendGroup r = p.get_LegendGroup(q);
				for (int s = 0; s < r.ClassCount; s++)
				{
					ILegendClass t = r.get_Class(s);
					ISimpleLineSymbol u = t.Symbol as ISimpleLineSymbol;
					IMultiLayerLineSymbol v;
					if (u != null)
					{
						if (!n)
						{
							return true;
						}
						// A simple line symbol is replaced by a cartographic one that keeps its
						// width and colour.
						CartographicLineSymbolClass w = new CartographicLineSymbolClass();
						w.Width = u.Width;
						w.Color = u.Color;
						t.Symbol = w;
					}
					v = t.Symbol as IMultiLayerLineSymbol;
					if (v != null)
					{
						for (int x = 0; x < v.LayerCount; x++)
						{
							ISimpleLineSymbol y = v.get_Layer(x) as ISimpleLineSymbol;
							if (y != null)
							{
								if (!n)
								{
									return true;
								}
								CartographicLineSymbolClass z = new CartographicLineSymbolClass();
								z.Width = y.Width;
								z.Color = y.Color;
								// For a multi-layer symbol, a cartographic copy of its first
								// simple layer is added on top, and the original layer stays in
								// place.
								v.AddLayer(z);
								break;
							}
						}
					}
				}
			}
			return false;
		}

		public static FontStyle ToFontStyle(stdole.IFontDisp m)
		{
			return (m.Bold ? FontStyle.Bold : FontStyle.Regular) | (m.Italic ? FontStyle.Italic : FontStyle.Regular) | (m.Underline ? FontStyle.Underline : FontStyle.Regular) | (m.Strikethrough ? FontStyle.Strikeout : FontStyle.Regular);
		}

		public static FontStyle ToBasicFontStyle(stdole.IFontDisp m)
		{
			return (m.Bold ? FontStyle.Bold : FontStyle.Regular) | (m.Italic ? FontStyle.Italic : FontStyle.Regular);
		}

		public static LineType GetDxfLineType(ILineSymbol m, double n, Dictionary<string, LineType> o, DxfDocument p)
		{
			double scale = n;
			SimpleLineSymbol r = m as SimpleLineSymbol;
			if (r != null)
			{
				switch (((ISimpleLineSymbol)r).Style)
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
			ITemplate template = (m as ILineProperties)?.Template;
			if (template == null)
			{
				return LineType.Continuous;
			}
			// Only the first five pattern elements are read. A template with no elements gives a
			// continuous line.
			double[] pattern = new double[Math.Min(template.PatternElementCount, 5)];
			if (pattern.Length == 0)
			{
				return LineType.Continuous;
			}
			double[] offsets = new double[pattern.Length];
			for (int w = 0; w < pattern.Length; w++)
			{
				template.GetPatternElement(w, out pattern[w], out offsets[w]);
			}
			// Each pattern element becomes a dash length and then a negated gap, both scaled by
			// the template interval and n. For example, with interval 2, n 1 and one element (3,
			// 1), the result is {6, -2}.
			double[] s = Enumerable.Range(0, pattern.Length).SelectMany((int m2) => new double[]
			{
				pattern[m2] * template.Interval * scale,
				-offsets[m2] * template.Interval * scale
			}).ToArray();
			// The segment list is doubled until it holds more than five values, so one element
			// grows from 2 values to 4 and then 8.
			while (s.Length <= 5)
			{
				s = Enumerable.Concat(s, s).ToArray();
			}
			// The line type name is built from a hash of the formatted segments, so identical
			// patterns share one entry in the cache and in the document. Different patterns whose
			// hashes collide would also get the same entry.
			string t = StringTable.StringEntry223() + string.Join(StringTable.StringEntry224(), s.Select((double d) => d.ToString(StringTable.StringEntry263(), System.Globalization.NumberFormatInfo.InvariantInfo)).ToArray()).GetHashCode().ToString(System.Globalization.NumberFormatInfo.InvariantInfo);
			LineType u;
			if (o.TryGetValue(t, out u))
			{
				return u;
			}
			// Once the document's line type table is full, the pattern is dropped and Continuous
			// is returned instead.
			if (p.LineTypes.Count >= p.LineTypes.MaxCapacity)
			{
				return LineType.Continuous;
			}
			u = new LineType(t);
			u.Segments.AddRange(s);
			o.Add(t, u);
			p.LineTypes.Add(u);
			return u;
		}

		public static IList<ILineSymbol> ExtractLineLayers(ILineSymbol m, LineOutputFormat n)
		{
			List<ILineSymbol> o = new List<ILineSymbol>();
			// When a feature may need several output lines, only visible layers that are not marker
			// or picture lines are kept, taken from the last layer to the first. If none qualify, the
			// list falls back to the original symbol.
			if (n == LineOutputFormat.MultipleLinesPerFeatureAsNeeded)
			{
				IMultiLayerLineSymbol p = m as IMultiLayerLineSymbol;
				if (p != null)
				{
					for (int q = p.LayerCount - 1; q >= 0; q--)
					{
						ILineSymbol r = p.get_Layer(q);
						if (!(r is IMarkerLineSymbol) && !(r is IPictureLineSymbol) && !SymbolExportHelper.IsInvisibleLine(r))
						{
							o.Add(r);
						}
					}
				}
			}
			if (!o.Any())
			{
				o.Add(m);
			}
			return o;
		}
	}
}
