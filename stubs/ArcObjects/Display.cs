// Stand-in for the ArcGIS host's ESRI.ArcGIS.Display assembly (not the real library): symbols and colours
// hold their properties, the display transformation maps the visible bounds onto a device frame and back,
// and the screen display keeps its state but renders nothing (the host's renderer is not rebuilt).
using System;
using System.Collections.Generic;
using System.Drawing;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
	public enum esriSimpleLineStyle { esriSLSSolid, esriSLSDash, esriSLSDot, esriSLSDashDot, esriSLSDashDotDot, esriSLSNull, esriSLSInsideFrame }
	public enum esriSimpleFillStyle { esriSFSSolid, esriSFSNull, esriSFSHollow, esriSFSHorizontal, esriSFSVertical, esriSFSForwardDiagonal, esriSFSBackwardDiagonal, esriSFSCross, esriSFSDiagonalCross }
	public enum esriSimpleMarkerStyle { esriSMSCircle, esriSMSSquare, esriSMSCross, esriSMSX, esriSMSDiamond }
	public enum esriArrowMarkerStyle { esriAMSPlain }
	public enum esriTextHorizontalAlignment { esriTHALeft, esriTHACenter, esriTHARight, esriTHAFull }
	public enum esriTextVerticalAlignment { esriTVATop, esriTVACenter, esriTVABaseline, esriTVABottom }
	public enum esriLineCalloutStyle { esriLCSBase, esriLCSMidpoint, esriLCSThreePoint, esriLCSFourPoint, esriLCSUnderline, esriLCSCustom, esriLCSCircularCW, esriLCSCircularCCW }
	public enum esriTransformDirection { esriTransformForward, esriTransformReverse }

	public interface IColor
	{
		int RGB { get; set; }
		bool NullColor { get; set; }
	}

	public interface IRgbColor : IColor
	{
		int Red { get; set; }
		int Green { get; set; }
		int Blue { get; set; }
	}

	public interface RgbColor : IRgbColor
	{
	}

	/// <summary>RGB packs red in the low byte, green in the next and blue in the third.</summary>
	public class RgbColorClass : RgbColor, IClone
	{
		public int RGB { get; set; }
		public bool NullColor { get; set; }
		public int Red { get { return RGB & 255; } set { RGB = (RGB & ~255) | (value & 255); } }
		public int Green { get { return (RGB >> 8) & 255; } set { RGB = (RGB & ~0xFF00) | ((value & 255) << 8); } }
		public int Blue { get { return (RGB >> 16) & 255; } set { RGB = (RGB & ~0xFF0000) | ((value & 255) << 16); } }
		public IClone Clone() { return (IClone)MemberwiseClone(); }
		public bool IsEqual(IClone other) { return other is IColor && ((IColor)other).RGB == RGB && ((IColor)other).NullColor == NullColor; }
	}

	public interface ISymbol
	{
	}

	public interface ISymbolRotation
	{
		bool RotateWithTransform { get; set; }
	}

	/// <summary>Shared by every symbol of the stand-in: a colour and a deep enough copy.</summary>
	public abstract class SymbolBase : ISymbol, ISymbolRotation, IClone
	{
		public IColor Color { get; set; } = new RgbColorClass();
		public bool RotateWithTransform { get; set; } = true;

		public virtual IClone Clone()
		{
			SymbolBase copy = (SymbolBase)MemberwiseClone();
			copy.Color = Color == null ? null : (IColor)((IClone)Color).Clone();
			return copy;
		}

		public bool IsEqual(IClone other) { return ReferenceEquals(this, other); }
	}

	public interface IMarkerSymbol : ISymbol
	{
		IColor Color { get; set; }
		double Size { get; set; }
		double Angle { get; set; }
		double XOffset { get; set; }
		double YOffset { get; set; }
	}

	public abstract class MarkerSymbolBase : SymbolBase, IMarkerSymbol
	{
		public double Size { get; set; } = 8;
		public double Angle { get; set; }
		public double XOffset { get; set; }
		public double YOffset { get; set; }
	}

	public interface ISimpleMarkerSymbol : IMarkerSymbol
	{
		esriSimpleMarkerStyle Style { get; set; }
		bool Outline { get; set; }
		IColor OutlineColor { get; set; }
		double OutlineSize { get; set; }
	}

	public class SimpleMarkerSymbolClass : MarkerSymbolBase, ISimpleMarkerSymbol
	{
		public esriSimpleMarkerStyle Style { get; set; }
		public bool Outline { get; set; }
		public IColor OutlineColor { get; set; } = new RgbColorClass();
		public double OutlineSize { get; set; } = 1;
	}

	public interface ICharacterMarkerSymbol : IMarkerSymbol
	{
		stdole.IFontDisp Font { get; set; }
		int CharacterIndex { get; set; }
	}

	public class CharacterMarkerSymbolClass : MarkerSymbolBase, ICharacterMarkerSymbol
	{
		public stdole.IFontDisp Font { get; set; } = new stdole.StdFontClass();
		public int CharacterIndex { get; set; }
	}

	public interface IArrowMarkerSymbol : IMarkerSymbol
	{
		esriArrowMarkerStyle Style { get; set; }
		double Length { get; set; }
		double Width { get; set; }
	}

	public class ArrowMarkerSymbolClass : MarkerSymbolBase, IArrowMarkerSymbol
	{
		public esriArrowMarkerStyle Style { get; set; }
		public double Length { get; set; } = 8;
		public double Width { get; set; } = 6;
	}

	public interface ILayerVisible
	{
		bool get_LayerVisible(int index);
	}

	public interface IMultiLayerMarkerSymbol : IMarkerSymbol
	{
		int LayerCount { get; }
		IMarkerSymbol get_Layer(int index);
	}

	public class MultiLayerMarkerSymbolClass : MarkerSymbolBase, IMultiLayerMarkerSymbol, ILayerVisible
	{
		readonly List<IMarkerSymbol> layers = new List<IMarkerSymbol>();
		public int LayerCount { get { return layers.Count; } }
		public IMarkerSymbol get_Layer(int index) { return layers[index]; }
		/// <summary>
		/// Always reports the layer as visible in this stub, unlike ArcObjects, where each layer of
		/// a multilayer symbol carries its own visibility setting.
		/// </summary>
		public bool get_LayerVisible(int index) { return true; }
		public void AddLayer(IMarkerSymbol layer) { layers.Add(layer); }
	}

	public interface ILineSymbol : ISymbol
	{
		IColor Color { get; set; }
		double Width { get; set; }
	}

	public abstract class LineSymbolBase : SymbolBase, ILineSymbol
	{
		public double Width { get; set; } = 1;
	}

	public interface ISimpleLineSymbol : ILineSymbol
	{
		esriSimpleLineStyle Style { get; set; }
	}

	public interface SimpleLineSymbol : ISimpleLineSymbol
	{
	}

	public class SimpleLineSymbolClass : LineSymbolBase, SimpleLineSymbol
	{
		public esriSimpleLineStyle Style { get; set; }
	}

	public interface ITemplate
	{
		double Interval { get; set; }
		int PatternElementCount { get; }
		void AddPatternElement(double mark, double gap);
		void GetPatternElement(int index, out double mark, out double gap);
	}

	public class TemplateClass : ITemplate
	{
		readonly List<double[]> elements = new List<double[]>();
		public double Interval { get; set; } = 1;
		public int PatternElementCount { get { return elements.Count; } }
		public void AddPatternElement(double mark, double gap) { elements.Add(new[] { mark, gap }); }
		public void GetPatternElement(int index, out double mark, out double gap) { mark = elements[index][0]; gap = elements[index][1]; }
	}

	public interface ISimpleLineDecorationElement
	{
		IMarkerSymbol MarkerSymbol { get; set; }
		bool PositionAsRatio { get; set; }
		int PositionCount { get; }
		double get_Position(int index);
		void AddPosition(double position);
		bool Rotate { get; set; }
		bool FlipAll { get; set; }
		bool FlipFirst { get; set; }
	}

	public class SimpleLineDecorationElementClass : ISimpleLineDecorationElement
	{
		readonly List<double> positions = new List<double>();
		public IMarkerSymbol MarkerSymbol { get; set; } = new ArrowMarkerSymbolClass();
		public bool PositionAsRatio { get; set; } = true;
		public int PositionCount { get { return positions.Count; } }
		public double get_Position(int index) { return positions[index]; }
		public void AddPosition(double position) { positions.Add(position); }
		public bool Rotate { get; set; } = true;
		public bool FlipAll { get; set; }
		public bool FlipFirst { get; set; }
	}

	public interface ILineDecoration
	{
		int ElementCount { get; }
		object get_Element(int index);
		void AddElement(object element);
	}

	public class LineDecorationClass : ILineDecoration
	{
		readonly List<object> elements = new List<object>();
		public int ElementCount { get { return elements.Count; } }
		public object get_Element(int index) { return elements[index]; }
		public void AddElement(object element) { elements.Add(element); }
	}

	public interface ILineProperties
	{
		ITemplate Template { get; set; }
		ILineDecoration LineDecoration { get; set; }
		bool DecorationOnTop { get; set; }
	}

	public class CartographicLineSymbolClass : LineSymbolBase, ILineProperties
	{
		public ITemplate Template { get; set; }
		public ILineDecoration LineDecoration { get; set; }
		public bool DecorationOnTop { get; set; }
	}

	public interface IMultiLayerLineSymbol : ILineSymbol
	{
		int LayerCount { get; }
		ILineSymbol get_Layer(int index);
		void AddLayer(ILineSymbol layer);
	}

	public interface IMarkerLineSymbol : ILineSymbol
	{
	}

	public interface IPictureLineSymbol : ILineSymbol
	{
	}

	public interface IFillSymbol : ISymbol
	{
		IColor Color { get; set; }
		ILineSymbol Outline { get; set; }
	}

	public interface ISimpleFillSymbol : IFillSymbol
	{
		esriSimpleFillStyle Style { get; set; }
	}

	public class SimpleFillSymbolClass : SymbolBase, ISimpleFillSymbol
	{
		public ILineSymbol Outline { get; set; } = new SimpleLineSymbolClass();
		public esriSimpleFillStyle Style { get; set; }
	}

	public interface ITextSymbol : ISymbol
	{
		IColor Color { get; set; }
		double Size { get; set; }
		double Angle { get; set; }
		stdole.IFontDisp Font { get; set; }
		esriTextHorizontalAlignment HorizontalAlignment { get; set; }
		esriTextVerticalAlignment VerticalAlignment { get; set; }
		void GetTextSize(int hDC, ITransformation transformation, string text, ref double xSize, ref double ySize);
	}

	public interface ITextPath
	{
		IGeometry Geometry { get; set; }
		void Reset();
		void Next(out double x, out double y, out double angle);
	}

	public interface ISimpleTextSymbol : ITextSymbol
	{
		double XOffset { get; set; }
		double YOffset { get; set; }
		ITextPath TextPath { get; set; }
	}

	public interface ITextBackground
	{
		void QueryBoundary(int hDC, ITransformation transformation, IPolygon boundary);
	}

	public interface IFormattedTextSymbol : ITextSymbol
	{
		ITextBackground Background { get; set; }
	}

	public interface ITextDrawSupport
	{
		void GetDrawText(string text, out string drawText, out object drawInfo);
	}

	public interface IMarginProperties
	{
		double Margin { get; set; }
	}

	public interface IQueryGeometry
	{
		IGeometry GetGeometry(int hDC, ITransformation transformation, IGeometry geometry);
	}

	/// <summary>Text size is measured with System.Drawing, in points.</summary>
	public class TextSymbolClass : SymbolBase, IFormattedTextSymbol, ISimpleTextSymbol, ITextDrawSupport
	{
		public double Size { get; set; } = 8;
		public double Angle { get; set; }
		public stdole.IFontDisp Font { get; set; } = new stdole.StdFontClass();
		public esriTextHorizontalAlignment HorizontalAlignment { get; set; } = esriTextHorizontalAlignment.esriTHACenter;
		public esriTextVerticalAlignment VerticalAlignment { get; set; } = esriTextVerticalAlignment.esriTVACenter;
		public double XOffset { get; set; }
		public double YOffset { get; set; }
		public ITextPath TextPath { get; set; }
		public ITextBackground Background { get; set; }

		/// <summary>
		/// The hDC and transformation arguments are ignored in this stub, and the text is measured
		/// on the graphics of a one-pixel bitmap; ArcObjects measures the text against the device
		/// context and transformation it is given.
		/// </summary>
		public void GetTextSize(int hDC, ITransformation transformation, string text, ref double xSize, ref double ySize)
		{
			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			using (Font font = new Font(Font.Name, (float)Size, Font.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point))
			{
				SizeF size = graphics.MeasureString(text, font, PointF.Empty, StringFormat.GenericTypographic);
				xSize = size.Width * 72.0 / graphics.DpiX;
				ySize = size.Height * 72.0 / graphics.DpiY;
			}
		}

		public void GetDrawText(string text, out string drawText, out object drawInfo)
		{
			drawText = text;
			drawInfo = null;
		}

		public override IClone Clone()
		{
			TextSymbolClass copy = (TextSymbolClass)base.Clone();
			copy.Font = Font == null ? null : (stdole.IFontDisp)((IClone)Font).Clone();
			return copy;
		}
	}

	public interface ITextMargins
	{
		double LeftMargin { get; set; }
		double RightMargin { get; set; }
		double TopMargin { get; set; }
		double BottomMargin { get; set; }
	}

	public interface ILineCallout
	{
		IPoint AnchorPoint { get; set; }
		double Gap { get; set; }
		esriLineCalloutStyle Style { get; set; }
		IFillSymbol Border { get; set; }
		ILineSymbol AccentBar { get; set; }
		ILineSymbol LeaderLine { get; set; }
		double LeaderTolerance { get; set; }
	}

	public class LineCalloutClass : ILineCallout, ITextMargins, ITextBackground
	{
		public IPoint AnchorPoint { get; set; }
		public double Gap { get; set; }
		public esriLineCalloutStyle Style { get; set; } = esriLineCalloutStyle.esriLCSFourPoint;
		public IFillSymbol Border { get; set; }
		public ILineSymbol AccentBar { get; set; }
		public ILineSymbol LeaderLine { get; set; } = new SimpleLineSymbolClass();
		public double LeaderTolerance { get; set; }
		public double LeftMargin { get; set; }
		public double RightMargin { get; set; }
		public double TopMargin { get; set; }
		public double BottomMargin { get; set; }

		/// <summary>
		/// Leaves the passed polygon unchanged in this stub, whereas ArcObjects writes the outline
		/// of the callout's background into it.
		/// </summary>
		public void QueryBoundary(int hDC, ITransformation transformation, IPolygon boundary)
		{
		}
	}

	public interface IBalloonCallout
	{
		IFillSymbol Symbol { get; set; }
	}

	public interface ISimpleLineCallout
	{
		IPolyline LineGeometry { get; set; }
		ILineSymbol LineSymbol { get; set; }
	}

	public interface IMarkerTextBackground
	{
		IMarkerSymbol Symbol { get; set; }
	}

	public interface IOutputRasterSettings
	{
		int ResampleRatio { get; set; }
	}

	public interface ITransformation
	{
	}

	public interface IDisplayTransformation : ITransformation
	{
		IEnvelope Bounds { get; set; }
		IEnvelope VisibleBounds { get; set; }
		IEnvelope FittedBounds { get; }
		esriUnits Units { get; set; }
		double ReferenceScale { get; set; }
		double ScaleRatio { get; }
		double Rotation { get; set; }
		double Resolution { get; set; }
		ISpatialReference SpatialReference { get; set; }
		bool SuppressEvents { get; set; }
		void SetDeviceFrame(double left, double top, double right, double bottom);
		void TransformPointsFF(esriTransformDirection direction, int count, ref double from, ref double to);
		void TransformMeasuresFF(esriTransformDirection direction, int count, ref double from, ref double to);
	}

	/// <summary>
	/// Maps the visible bounds, widened to the device frame's shape, onto the device frame (pixels,
	/// y down) and back. Rotation is kept as a value only.
	/// </summary>
	public class DisplayTransformationClass : IDisplayTransformation
	{
		double left, top, width = 800, height = 600;
		IEnvelope visibleBounds = new EnvelopeClass();

		public IEnvelope Bounds { get; set; }
		public IEnvelope VisibleBounds { get { return visibleBounds; } set { visibleBounds = value; } }
		public esriUnits Units { get; set; }
		public double ReferenceScale { get; set; }
		public double Rotation { get; set; }
		public double Resolution { get; set; } = 96;
		public ISpatialReference SpatialReference { get; set; }
		public bool SuppressEvents { get; set; }

		public void SetDeviceFrame(double left, double top, double right, double bottom)
		{
			this.left = left;
			this.top = top;
			width = right - left;
			height = bottom - top;
		}

		double UnitsPerPixel
		{
			get { return Math.Max(visibleBounds.Width / width, visibleBounds.Height / height); }
		}

		public IEnvelope FittedBounds
		{
			get
			{
				double cx = (visibleBounds.XMin + visibleBounds.XMax) / 2, cy = (visibleBounds.YMin + visibleBounds.YMax) / 2;
				double w = width * UnitsPerPixel / 2, h = height * UnitsPerPixel / 2;
				EnvelopeClass fitted = new EnvelopeClass();
				fitted.PutCoords(cx - w, cy - h, cx + w, cy + h);
				fitted.SpatialReference = SpatialReference;
				return fitted;
			}
		}

		public double ScaleRatio
		{
			get
			{
				double inches = new UnitConverterClass().ConvertUnits(width * UnitsPerPixel, Units, esriUnits.esriInches);
				return inches / (width / Resolution);
			}
		}

		public unsafe void TransformPointsFF(esriTransformDirection direction, int count, ref double from, ref double to)
		{
			IEnvelope fitted = FittedBounds;
			double scale = UnitsPerPixel;
			fixed (double* source = &from, target = &to)
			{
				for (int i = 0; i < count; i++)
				{
					double x = source[2 * i], y = source[2 * i + 1];
					if (direction == esriTransformDirection.esriTransformForward)
					{
						target[2 * i] = left + (x - fitted.XMin) / scale;
						target[2 * i + 1] = top + (fitted.YMax - y) / scale;
					}
					else
					{
						target[2 * i] = fitted.XMin + (x - left) * scale;
						target[2 * i + 1] = fitted.YMax - (y - top) * scale;
					}
				}
			}
		}

		public unsafe void TransformMeasuresFF(esriTransformDirection direction, int count, ref double from, ref double to)
		{
			double scale = direction == esriTransformDirection.esriTransformForward ? 1 / UnitsPerPixel : UnitsPerPixel;
			fixed (double* source = &from, target = &to)
			{
				for (int i = 0; i < count; i++)
					target[i] = source[i] * scale;
			}
		}
	}

	public interface IIlluminationProps
	{
	}

	public interface IDisplayFilter
	{
	}

	public interface IDisplay
	{
		IGeometry ClipGeometry { get; set; }
		IDisplayTransformation DisplayTransformation { get; set; }
		IIlluminationProps IlluminationProps { get; set; }
		bool SuppressEvents { get; set; }
		ISet ClipEnvelopes { get; }
		IEnvelope ClipEnvelope { get; }
		int hPalette { get; set; }
		IDisplayFilter Filter { get; set; }
		int hDC { get; }
		void SetSymbol(ISymbol symbol);
		void Progress(int step);
		void StartDrawing(int hdc, short cacheId);
		void FinishDrawing();
		void DrawPoint(IGeometry geometry);
		void DrawMultipoint(IGeometry geometry);
		void DrawPolyline(IGeometry geometry);
		void DrawPolygon(IGeometry geometry);
		void DrawRectangle(IEnvelope envelope);
		void DrawText(IGeometry geometry, string text);
	}

	public interface IDraw
	{
		object CustomProperty { get; set; }
		IGeometry ClipRegion { get; }
		void Draw(IGeometry geometry);
	}

	public interface IScreenDisplay : IDisplay
	{
	}

	/// <summary>
	/// The host window's display: it keeps its transformation, clip and symbol but draws nothing.
	/// Without a clip geometry its clip region is the fitted visible bounds.
	/// </summary>
	public class ScreenDisplayClass : IScreenDisplay, IDraw
	{
		public IGeometry ClipGeometry { get; set; }
		public IDisplayTransformation DisplayTransformation { get; set; } = new DisplayTransformationClass();
		public IIlluminationProps IlluminationProps { get; set; }
		public bool SuppressEvents { get; set; }
		public ISet ClipEnvelopes { get { return new SetClass(); } }
		public IEnvelope ClipEnvelope { get { return DisplayTransformation.FittedBounds; } }
		public int hPalette { get; set; }
		public IDisplayFilter Filter { get; set; }
		public int hDC { get; private set; }
		public object CustomProperty { get; set; }
		public ISymbol Symbol { get; private set; }

		public IGeometry ClipRegion
		{
			get
			{
				if (ClipGeometry != null)
					return ClipGeometry;
				IEnvelope bounds = DisplayTransformation.FittedBounds;
				PolygonClass region = new PolygonClass();
				object missing = Type.Missing;
				region.AddPoint(bounds.LowerLeft, ref missing, ref missing);
				region.AddPoint(bounds.UpperLeft, ref missing, ref missing);
				region.AddPoint(bounds.UpperRight, ref missing, ref missing);
				region.AddPoint(bounds.LowerRight, ref missing, ref missing);
				region.Close();
				return region;
			}
		}

		public void SetSymbol(ISymbol symbol) { Symbol = symbol; }
		public void Progress(int step) { }
		public void StartDrawing(int hdc, short cacheId) { hDC = hdc; }
		public void FinishDrawing() { hDC = 0; }
		public void DrawPoint(IGeometry geometry) { }
		public void DrawMultipoint(IGeometry geometry) { }
		public void DrawPolyline(IGeometry geometry) { }
		public void DrawPolygon(IGeometry geometry) { }
		public void DrawRectangle(IEnvelope envelope) { }
		public void DrawText(IGeometry geometry, string text) { }
		public void Draw(IGeometry geometry) { }
	}

	/// <summary>Plain cancel tracker: Continue() is true until Cancel() is called.</summary>
	public class CancelTracker : ITrackCancel
	{
		bool cancelled;
		public IProgressor Progressor { get; set; }
		public bool Continue() { return !cancelled; }
		public void Cancel() { cancelled = true; }
	}
}

namespace stdole
{
	public interface IFontDisp
	{
		string Name { get; set; }
		decimal Size { get; set; }
		bool Bold { get; set; }
		bool Italic { get; set; }
		bool Underline { get; set; }
		bool Strikethrough { get; set; }
	}

	public class StdFontClass : IFontDisp, ESRI.ArcGIS.esriSystem.IClone
	{
		public string Name { get; set; } = "DejaVu Sans";
		public decimal Size { get; set; } = 8;
		public bool Bold { get; set; }
		public bool Italic { get; set; }
		public bool Underline { get; set; }
		public bool Strikethrough { get; set; }
		public ESRI.ArcGIS.esriSystem.IClone Clone() { return (ESRI.ArcGIS.esriSystem.IClone)MemberwiseClone(); }
		public bool IsEqual(ESRI.ArcGIS.esriSystem.IClone other) { return ReferenceEquals(this, other); }
	}
}
