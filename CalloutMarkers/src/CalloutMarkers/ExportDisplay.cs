/*
 * Turns ArcObjects draw calls into calls on an export context, so a symbolized map can be written
 * to another format without painting pixels. It takes the place of a map view's screen display.
 * Property access and SetSymbol are passed on to that display, while each Draw method clips the
 * geometry to the clip region and sends it to the IExportContext. Depending on the export
 * settings, marker symbols may first be turned into filled polygons, line symbols split into
 * layers, and polygons reduced to outlines. Current symbols are kept per kind by SetSymbol and
 * used by the one-argument Draw methods. Unit scales are cached until the reference scale changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using Dalsatra.SmartExporter.Settings;
using Strings;
// ReSharper disable CheckNamespace
// ReSharper disable PossibleNullReferenceException
#pragma warning disable 612

namespace CalloutMarkers
{
    internal class ExportDisplay : IDisplay, IDraw, IDisposable
    {
        /// <summary>
        /// A small off-screen bitmap whose GDI device context serves as hDC and is passed to text
        /// and callout geometry queries; nothing drawn here is ever read back.
        /// </summary>
        readonly Image bitmap;
        readonly Graphics graphics;
        IntPtr deviceContext;
        /// <summary>
        /// The wrapped map view's ScreenDisplay, which every forwarded property and SetSymbol call
        /// goes to.
        /// </summary>
        readonly IDisplay display;

        readonly IExportContext context;

        readonly IActiveView mapView;
        readonly IActiveView pageView;
        /// <summary>
        /// The initial label comes from the shared string table; SetLabel replaces it.
        /// </summary>
        string label = StringTable.StringEntry222();
        /// <summary>
        /// Holds the reference scale that the two unit scales were last computed for;
        /// double.MinValue cannot match a real reference scale, so a lookup before any refresh
        /// recomputes.
        /// </summary>
        double cachedReferenceScale = double.MinValue;
        /// <summary>
        /// Map units per point in the map view, set by RefreshUnitScales.
        /// </summary>
        double displayUnitScale = 1;
        /// <summary>
        /// Page units per point, expressed in the export context's units when the page view is a
        /// layout.
        /// </summary>
        double pageUnitScale = 1;

        MapGridContext tracker;

        /// <summary>
        /// Default symbols for drawing before SetSymbol is called; SetSymbol replaces whichever
        /// slots the new symbol's interfaces match.
        /// </summary>
        IMarkerSymbol markerSymbol = new SimpleMarkerSymbolClass();
        ILineSymbol lineSymbol = new SimpleLineSymbolClass();
        IFillSymbol fillSymbol = new SimpleFillSymbolClass();
        ITextSymbol textSymbol = new TextSymbolClass();
        /// <summary>
        /// Created on first use and then reused, with its colour overwritten on each call.
        /// </summary>
        IFillSymbol colorFillSymbol;
        ILineSymbol thinLineSymbol;

        public IExportContext GetContext()
        {
            return context;
        }

        /// <summary>
        /// Recomputes first when the display's reference scale differs from the one the cache was
        /// built for. The cache is keyed on the reference scale alone.
        /// </summary>
        public double GetDisplayUnitScale()
        {
            if (cachedReferenceScale != DisplayTransformation.ReferenceScale)
                RefreshUnitScales();
            return displayUnitScale;
        }

        public double GetPageUnitScale()
        {
            if (cachedReferenceScale != DisplayTransformation.ReferenceScale)
                RefreshUnitScales();
            return pageUnitScale;
        }

        public IActiveView GetMapView()
        {
            return mapView;
        }

        public IActiveView GetPageView()
        {
            return pageView;
        }

        public string GetLabel()
        {
            return label;
        }

        public void SetLabel(string value)
        {
            label = value;
        }


        public MapGridContext GetTracker()
        {
            return tracker;
        }

        public void SetTracker(MapGridContext value)
        {
            tracker = value;
        }

        /// <summary>
        /// Computes how many map units, and how many page units, one point covers at the current
        /// scale. For example, if one point converts to 0.0003528 map units and the reference scale
        /// is 10000, the display scale is about 3.528. A reference scale of 0 falls back to the
        /// current scale ratio. When the map is shown inside a separate page view, the map-unit
        /// length goes forward to device units through the map transform and back into page units
        /// through the page transform. Any failure keeps the earlier value, so the page scale may
        /// equal the map scale.
        /// </summary>
        void RefreshUnitScales()
        {
            double scale = MapHelpers.UnitConverter.ConvertUnits(1, esriUnits.esriPoints,
                DisplayTransformation.Units);
            try
            {
                if (DisplayTransformation.ReferenceScale != 0)
                    scale *= DisplayTransformation.ReferenceScale;
                else
                    scale *= DisplayTransformation.ScaleRatio;
            }
            catch
            {
            }
            // Starts equal to the map scale, which stays correct when the map and page views are
            // the same view.
            double pageScale = scale;
            if (GetMapView() != GetPageView())
            {
                try
                {
                    double[] deviceMeasures = new double[5];
                    double[] mapMeasures = {scale, 0, 0, 0, 0};
                    double[] pageMeasures = {pageScale, 0, 0, 0, 0};
                    DisplayTransformation.TransformMeasuresFF(esriTransformDirection.esriTransformForward, 1,
                        ref mapMeasures[0], ref deviceMeasures[0]);
                    GetPageView().ScreenDisplay.DisplayTransformation.TransformMeasuresFF(
                        esriTransformDirection.esriTransformReverse, 1, ref deviceMeasures[0], ref pageMeasures[0]);
                    pageScale = pageMeasures[0];
                }
                catch
                {
                }
            }
            // A layout's page units are converted into the units the export context writes in.
            if (GetPageView() is IPageLayout)
                pageScale = MapHelpers.UnitConverter.ConvertUnits(pageScale,
                    GetPageView().ScreenDisplay.DisplayTransformation.Units, context.Units());
            displayUnitScale = scale;
            pageUnitScale = pageScale;
            // Recorded last so that an earlier exception cannot leave a scale marked as current.
            cachedReferenceScale = DisplayTransformation.ReferenceScale;
        }


        public new IGeometry ClipGeometry
        {
            set { display.ClipGeometry = value; }

            get { return display.ClipGeometry; }
        }

        public new IDisplayTransformation DisplayTransformation
        {
            set { display.DisplayTransformation = value; }

            get { return display.DisplayTransformation; }
        }

        public new IIlluminationProps IlluminationProps
        {
            set { display.IlluminationProps = value; }

            get { return display.IlluminationProps; }
        }

        public bool SuppressEvents
        {
            set { display.SuppressEvents = value; }

            get { return display.SuppressEvents; }
        }


        /// <summary>
        /// Every interface the symbol implements updates its own slot, so one symbol can become the
        /// current marker, line, fill and text symbol at once. The wrapped display still receives
        /// it.
        /// </summary>
        public new void SetSymbol(ISymbol symbol)
        {
            if (symbol is IMarkerSymbol)
                markerSymbol = (IMarkerSymbol) symbol;
            if (symbol is ILineSymbol)
                lineSymbol = (ILineSymbol) symbol;
            if (symbol is IFillSymbol)
                fillSymbol = (IFillSymbol) symbol;
            if (symbol is ITextSymbol)
                textSymbol = (ITextSymbol) symbol;
            display.SetSymbol(symbol);
        }

        public new ISet ClipEnvelopes
        {
            get { return display.ClipEnvelopes; }
        }

        public new IEnvelope ClipEnvelope
        {
            get { return display.ClipEnvelope; }
        }

        public new int hPalette
        {
            set { display.hPalette = value; }

            get { return display.hPalette; }
        }

        public new IDisplayFilter Filter
        {
            set { display.Filter = value; }

            get { return display.Filter; }
        }

        /// <summary>
        /// Progress reports are ignored.
        /// </summary>
        public new void Progress(int step)
        {
        }

        /// <summary>
        /// Passes this object's own bitmap device context to the wrapped display instead of the hdc
        /// argument.
        /// </summary>
        public new void StartDrawing(int hdc, short cacheId)
        {
            display.StartDrawing(hDC, cacheId);
        }

        public new void FinishDrawing()
        {
            display.FinishDrawing();
        }


        /// <summary>
        /// The display must be assigned before RefreshUnitScales, because DisplayTransformation
        /// reads through it. Scales come from the map view's transform, while the page view is used
        /// only for page units.
        /// </summary>
        public ExportDisplay(IExportContext exportContext, IActiveView view, IActiveView layoutView)
        {
            context = exportContext;
            display = view.ScreenDisplay;
            mapView = view;
            pageView = layoutView;
            RefreshUnitScales();
            bitmap = new Bitmap(100, 100);
            graphics = Graphics.FromImage(bitmap);
            // The HDC stays acquired for the object's lifetime and is released in Dispose.
            deviceContext = graphics.GetHdc();
        }

        public new int hDC
        {
            get { return (int) deviceContext; }
        }

        public new object CustomProperty
        {
            set { ((IDraw) display).CustomProperty = value; }

            get { return ((IDraw) display).CustomProperty; }
        }

        public new IGeometry ClipRegion
        {
            get { return ((IDraw) display).ClipRegion; }
        }

        /// <summary>
        /// Sends the geometry to the matching Draw method by its type; a geometry of any other type
        /// is ignored.
        /// </summary>
        public void Draw(IGeometry geometry)
        {
            if (geometry is IPolygon)
                DrawPolygon(geometry);
            else if (geometry is IPolyline)
                DrawPolyline(geometry);
            else if (geometry is IMultipoint)
                DrawMultipoint(geometry);
            else if (geometry is IPoint)
                DrawPoint(geometry);
            else if (geometry is IEnvelope)
                DrawRectangle((IEnvelope) geometry);
        }


        /// <summary>
        /// Releases the HDC before disposing the Graphics that issued it, and then the bitmap
        /// behind both.
        /// </summary>
        public void Dispose()
        {
            graphics.ReleaseHdc(deviceContext);
            graphics.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// The current marker symbol is checked once for invisibility; if it is visible, each
        /// vertex is drawn as a point. Any failure stops the rest of the points without reporting.
        /// </summary>
        public void DrawMultipoint(IGeometry geometry)
        {
            try
            {
                if (SymbolExportHelper.IsInvisibleMarker(markerSymbol))
                    return;
                for (int index = 0; index < ((IPointCollection) geometry).PointCount; index++)
                    DrawPoint(((IPointCollection) geometry).get_Point(index));
            }
            catch
            {
            }
        }


        public void DrawPoint(IGeometry geometry)
        {
            DrawMarker(geometry, markerSymbol);
        }

        /// <summary>
        /// Exports one marker at a point that lies inside the clip region. With PointFormat 0,
        /// character, simple and arrow markers are turned into filled polygons through
        /// MarkerPolygonFactory. Character markers are also turned into polygons when their font
        /// name contains a keyword, whatever the format. Any marker not drawn that way, including a
        /// factory result of null, goes to ExportPoint unless it is invisible. Exceptions are
        /// swallowed.
        /// </summary>
        public void DrawMarker(IGeometry geometry, IMarkerSymbol symbol)
        {
            try
            {
                if ((ClipRegion != null) && !((IRelationalOperator) ClipRegion).Contains(geometry))
                    return;
                // While the grid tick symbol is drawn, the tracker is given the point. The finally
                // block of the call that set it clears it, even when an export throws, so the
                // layers of a multilayer tick symbol all keep it.
                bool tracked = (GetTracker() != null) && (GetTracker().GetMapGrid().TickMarkSymbol == symbol);
                if (tracked)
                    GetTracker().SetPoint((IPoint) geometry);
                try
                {
                    bool drawn = false;
                    if ((symbol is ICharacterMarkerSymbol) && (!SymbolExportHelper.IsInvisibleMarker(symbol)) &&
                        ((context.GetSettings().PointFormat == 0) ||
                         (SymbolExportHelper.ContainsKeyword(((ICharacterMarkerSymbol) symbol).Font.Name))))
                    {
                        // The ExportDisplay itself is passed to the factory, which can use its
                        // angle and scale methods.
                        IPolygon characterPolygon = MarkerPolygonFactory.CreateCharacterMarkerPolygon(
                            (ICharacterMarkerSymbol) symbol, (IPoint) geometry, this);
                        if (characterPolygon != null)
                        {
                            FillWithColor(characterPolygon, symbol.Color);
                            drawn = true;
                        }
                    }
                    else if ((symbol is ISimpleMarkerSymbol) && (!SymbolExportHelper.IsInvisibleMarker(symbol)) &&
                             (context.GetSettings().PointFormat == 0))
                    {
                        IPolygon simplePolygon = MarkerPolygonFactory.CreateSimpleMarkerPolygon(
                            (ISimpleMarkerSymbol) symbol, (IPoint) geometry, this);
                        if (simplePolygon != null)
                        {
                            FillWithColor(simplePolygon, symbol.Color);
                            // The outline follows the marker polygon's edge, using a fresh line
                            // symbol with the marker's outline colour and size.
                            if (((ISimpleMarkerSymbol) symbol).Outline)
                                DrawLine(MapHelpers.ToPolyline(simplePolygon),
                                    new SimpleLineSymbolClass
                                    {
                                        Color = ((ISimpleMarkerSymbol) symbol).OutlineColor,
                                        Width = ((ISimpleMarkerSymbol) symbol).OutlineSize
                                    });
                            drawn = true;
                        }
                    }
                    else if ((symbol is IArrowMarkerSymbol) && (!SymbolExportHelper.IsInvisibleMarker(symbol)) &&
                             (context.GetSettings().PointFormat == 0))
                    {
                        IPolygon arrowPolygon = MarkerPolygonFactory.CreateArrowMarkerPolygon(
                            (IArrowMarkerSymbol) symbol, (IPoint) geometry, this);
                        if (arrowPolygon != null)
                        {
                            FillWithColor(arrowPolygon, symbol.Color);
                            drawn = true;
                        }
                    }
                    else if ((symbol is IMultiLayerMarkerSymbol) && (context.GetSettings().PointFormat == 0))
                    {
                        ILayerVisible layerVisible = symbol as ILayerVisible;
                        // Layers are drawn from the highest index down, so layer 0 is exported
                        // last. Each layer goes back through DrawMarker, so it gets its own clip
                        // check and polygon conversion, and nested multilayer symbols recurse. A
                        // hidden layer is skipped only when the symbol exposes ILayerVisible.
                        for (int layerIndex = ((IMultiLayerMarkerSymbol) symbol).LayerCount - 1;
                             layerIndex >= 0;
                             layerIndex--)
                            if ((layerVisible == null) || (layerVisible.get_LayerVisible(layerIndex)))
                            {
                                IMarkerSymbol layer = ((IMultiLayerMarkerSymbol) symbol).get_Layer(layerIndex);
                                DrawMarker(geometry, layer);
                            }

                        // Marked as drawn even when no layer was visible, so the whole symbol is
                        // never also exported as a point.
                        drawn = true;
                    }
                    if (!drawn && !SymbolExportHelper.IsInvisibleMarker(symbol))
                        context.ExportPoint((IPoint) geometry, symbol, this);
                }
                finally
                {
                    if (tracked)
                        GetTracker().SetPoint(null);
                }
            }
            catch
            {
            }
        }

        public void DrawPolygon(IGeometry geometry)
        {
            DrawFill(geometry, fillSymbol);
        }

        /// <summary>
        /// Fills the geometry with a plain colour and no outline, through the shared
        /// colorFillSymbol.
        /// </summary>
        void FillWithColor(IGeometry geometry, IColor color)
        {
            if (colorFillSymbol == null)
            {
                colorFillSymbol = new SimpleFillSymbolClass {Outline = null};
            }
            colorFillSymbol.Color = color;
            DrawFill(geometry, colorFillSymbol);
        }

        /// <summary>
        /// Exports a filled geometry according to PolygonFormat. The default, hatch and
        /// thin-polyline formats, and the outline-as-polyline format when there is no outline,
        /// export the fill area. For example, with NoFillAndOutlineAsPolyline and no outline, a
        /// visible fill goes out as a zero-width polyline in the fill colour. With a visible
        /// outline, that format skips the area block, and the outline goes out through DrawLine.
        /// </summary>
        void DrawFill(IGeometry geometry, IFillSymbol symbol)
        {
            if (symbol == null) return;

            bool noOutline;

            try
            {
                // If the outline cannot be checked, for example when reading it throws, it is
                // treated as absent.
                noOutline = SymbolExportHelper.IsInvisibleLine(symbol.Outline);
            }
            catch
            {
                noOutline = true;
            }
            if ((context.GetSettings().PolygonFormat == default(PolygonOutputFormat)) ||
                (context.GetSettings().PolygonFormat == PolygonOutputFormat.FillAsHatchAndNoOutline) ||
                (context.GetSettings().PolygonFormat == PolygonOutputFormat.JustAThinClosedPolyline) ||
                ((noOutline) && context.GetSettings().PolygonFormat == PolygonOutputFormat.NoFillAndOutlineAsPolyline))
                try
                {
                    // The area is worth exporting if the fill is visible, or if an outline exists
                    // and only a thin closed polyline is wanted.
                    if (!SymbolExportHelper.IsInvisibleFill(symbol) ||
                        ((!noOutline) && (context.GetSettings().PolygonFormat == PolygonOutputFormat.JustAThinClosedPolyline)))
                    {
                        // The geometry is cloned so that simplifying and clipping never change the
                        // caller's geometry.
                        IGeometry clipped = (IGeometry) ((IClone) geometry).Clone();
                        ((ITopologicalOperator) clipped).Simplify();
                        if (clipped.IsEmpty)
                            return;
                        if ((ClipRegion != null) && !ClipRegion.IsEmpty)
                        {
                            if (ClipRegion is ITopologicalOperator)
                            {
                                try
                                {
                                    // Intersection can fail on some geometries, such as those with
                                    // curves. One retry is made after densifying the curves into
                                    // straight segments, and if that also fails the polygon is
                                    // dropped.
                                    clipped = ((ITopologicalOperator) clipped).Intersect(ClipRegion,
                                        esriGeometryDimension.esriGeometry2Dimension);
                                }
                                catch
                                {
                                    try
                                    {
                                        MapHelpers.DensifyCurve((IPolycurve) clipped);
                                        clipped = ((ITopologicalOperator) clipped).Intersect(ClipRegion,
                                            esriGeometryDimension.esriGeometry2Dimension);
                                    }
                                    catch
                                    {
                                        return;
                                    }
                                }

                                ((ITopologicalOperator) clipped).Simplify();
                                if (clipped.IsEmpty)
                                    return;
                            }
                            // An envelope clip region is applied in place with QueryClipped, after
                            // any topological intersection above.
                            if (ClipRegion is IEnvelope)
                            {
                                ((ITopologicalOperator) clipped).QueryClipped((IEnvelope) ClipRegion, clipped);
                                ((ITopologicalOperator) clipped).Simplify();
                                if (clipped.IsEmpty)
                                    return;
                            }
                        }
                        if ((context.GetSettings().PolygonFormat == PolygonOutputFormat.JustAThinClosedPolyline) ||
                            ((noOutline) && context.GetSettings().PolygonFormat == PolygonOutputFormat.NoFillAndOutlineAsPolyline))
                        {
                            // One shared zero-width line symbol is created on first use; its
                            // colour is reset on every call, from the outline if there is one and
                            // otherwise from the fill.
                            if (thinLineSymbol == null)
                            {
                                thinLineSymbol = new SimpleLineSymbolClass {Width = 0};
                            }
                            if (noOutline == false)
                                thinLineSymbol.Color = symbol.Outline.Color;
                            else
                                thinLineSymbol.Color = symbol.Color;
                            context.ExportPolyline((IPolycurve) clipped, thinLineSymbol, this);
                        }
                        else
                            context.ExportPolygon((IPolygon) clipped, symbol, this);
                    }
                }
                catch
                {
                }
            // In these formats a visible outline is drawn separately as a line. The unclipped
            // geometry is passed, since DrawLine clips it itself.
            if ((context.GetSettings().PolygonFormat == default(PolygonOutputFormat)) ||
                (context.GetSettings().PolygonFormat == PolygonOutputFormat.NoFillAndOutlineAsPolyline))
                if (noOutline == false)
                    DrawLine(MapHelpers.ToPolyline((IPolygon) geometry), symbol.Outline);
        }

        public void DrawPolyline(IGeometry geometry)
        {
            DrawLine(geometry, lineSymbol);
        }

        /// <summary>
        /// Splits the symbol into layers by LineFormat, drops invisible layers, and clips a copy of
        /// the geometry to the clip region as one-dimensional output. Each remaining layer is then
        /// exported, followed by its line decorations. Nothing is exported when no visible layer
        /// remains, and exceptions are swallowed.
        /// </summary>
        void DrawLine(IGeometry geometry, ILineSymbol symbol)
        {
            try
            {
                ILineSymbol[] layers = SymbolExportHelper.ExtractLineLayers(symbol, context.GetSettings().LineFormat)
                    .Where(item => !SymbolExportHelper.IsInvisibleLine(item)).ToArray();

                if (layers.Any())
                {
                    IGeometry clipped = (IGeometry) ((IClone) geometry).Clone();
                    ((ITopologicalOperator) clipped).Simplify();
                    if (clipped.IsEmpty)
                        return;
                    if ((ClipRegion != null) && !ClipRegion.IsEmpty)
                    {
                        if (ClipRegion is ITopologicalOperator)
                        {
                            try
                            {
                                clipped = ((ITopologicalOperator) clipped).Intersect(ClipRegion,
                                    esriGeometryDimension.esriGeometry1Dimension);
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    MapHelpers.DensifyCurve((IPolycurve) clipped);
                                    clipped = ((ITopologicalOperator) clipped).Intersect(ClipRegion,
                                        esriGeometryDimension.esriGeometry1Dimension);
                                }
                                catch
                                {
                                    return;
                                }
                            }

                            ((ITopologicalOperator) clipped).Simplify();
                            if (clipped.IsEmpty)
                                return;
                        }
                        if (ClipRegion is IEnvelope)
                        {
                            ((ITopologicalOperator) clipped).QueryClipped((IEnvelope) ClipRegion, clipped);
                            ((ITopologicalOperator) clipped).Simplify();
                            if (clipped.IsEmpty)
                                return;
                        }
                    }
                    // Draws a layer's decoration markers as separate markers, only when
                    // PointFormat is 0. A non-null onTop keeps only decorations whose on-top flag
                    // matches; the only call passes null, so both kinds are drawn. Tangents are
                    // taken on the unclipped line, and each marker then goes through DrawMarker,
                    // which applies the clip region.
                    void DecorateLine(ILineSymbol decoratedSymbol, bool? onTop)
                    {
                        try
                        {
                            if (context.GetSettings().PointFormat != 0)
                                return;
                            ILineProperties properties = decoratedSymbol as ILineProperties;
                            if (properties?.LineDecoration == null)
                                return;
                            if ((onTop != null) && (properties.DecorationOnTop != onTop))
                                return;
                            for (int elementIndex = 0;
                                 elementIndex < properties.LineDecoration.ElementCount;
                                 elementIndex++)
                            {
                                ISimpleLineDecorationElement element =
                                    properties.LineDecoration.get_Element(elementIndex) as ISimpleLineDecorationElement;
                                if (element == null)
                                    continue;
                                double maxSize = (1.3)*((ICurve) geometry).Length;
                                if ((element.MarkerSymbol.Size*GetDisplayUnitScale()) > maxSize)
                                    continue;
                                // Only positions given as ratios along the line are handled;
                                // elements with absolute positions are skipped.
                                if (!element.PositionAsRatio)
                                    continue;
                                for (int positionIndex = 0; positionIndex < element.PositionCount; positionIndex++)
                                {
                                    double position = element.get_Position(positionIndex);
                                    LineClass tangent = new LineClass();
                                    ((ICurve) geometry).QueryTangent(esriSegmentExtension.esriNoExtension, position,
                                        element.PositionAsRatio, 1, tangent);
                                    if (tangent.IsEmpty)
                                        continue;
                                    IMarkerSymbol marker = (IMarkerSymbol) ((IClone) element.MarkerSymbol).Clone();
                                    // The rotation added to the marker's own angle is the tangent
                                    // direction in degrees when Rotate is set, plus 180 for
                                    // FlipAll, plus 180 more at position 0 when FlipFirst is set.
                                    // A clone is changed, so the element's symbol keeps its angle.
                                    marker.Angle += (element.Rotate ? tangent.Angle*180/Math.PI : 0) +
                                                    (element.FlipAll ? 180 : 0) +
                                                    ((position == 0) && element.FlipFirst ? 180 : 0);
                                    DrawMarker(tangent.FromPoint, marker);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    foreach (ILineSymbol layer in layers)
                    {
                        context.ExportPolyline((IPolyline) clipped, layer, this);
                        DecorateLine(layer, null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a closed four-corner polygon from the envelope, keeping its spatial reference,
        /// and draws it with the current fill symbol.
        /// </summary>
        public void DrawRectangle(IEnvelope envelope)
        {
            try
            {
                PolygonClass polygon = new PolygonClass();
                polygon.SpatialReference = envelope.SpatialReference;
                polygon.AddPoint(envelope.LowerLeft, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
                polygon.AddPoint(envelope.UpperLeft, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
                polygon.AddPoint(envelope.UpperRight, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
                polygon.AddPoint(envelope.LowerRight, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
                polygon.Close();
                ((ITopologicalOperator) polygon).Simplify();
                DrawPolygon(polygon);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Exports text in one of three ways. Text along a path goes out character by character.
        /// Polygon text is fitted to the polygon's envelope. Other text goes out at a point, after
        /// any callout or background is drawn. The current text symbol must be an ISimpleTextSymbol
        /// for the path check; otherwise the exception ends the call with nothing exported.
        /// </summary>
        public void DrawText(IGeometry geometry, string text)
        {
            try
            {
                IPolygon polygon;
                IPoint point;
                // Path text is used when the symbol already carries path geometry, or when it has
                // a path object and the input is a polyline.
                if ((((ISimpleTextSymbol) textSymbol).TextPath != null) &&
                    ((((ISimpleTextSymbol) textSymbol).TextPath.Geometry != null) || (geometry is IPolyline)))
                {
                    ((ITextDrawSupport) textSymbol).GetDrawText(text, out string drawText, out object drawInfo);
                    ITextSymbol pathSymbol = textSymbol;
                    // A path with no geometry gets the input polyline on a cloned symbol, so the
                    // shared current symbol is never changed.
                    if (((ISimpleTextSymbol) textSymbol).TextPath.Geometry == null)
                    {
                        pathSymbol = MapHelpers.CloneTextSymbol(pathSymbol);
                        ((ISimpleTextSymbol) pathSymbol).TextPath.Geometry = geometry;
                    }
                    ITextPath path = ((ISimpleTextSymbol) pathSymbol).TextPath;
                    path.Reset();
                    // Reset must come first so that Next starts from the path's beginning. Next is
                    // called for spaces too, which moves the path along without exporting
                    // anything.
                    foreach (char character in drawText)
                    {
                        path.Next(out double x, out double y, out double angle);
                        if (character == ' ')
                            continue;
                        ISimpleTextSymbol characterSymbol =
                            (ISimpleTextSymbol) ((IClone) pathSymbol).Clone();
                        // Each character is exported on its own with the path's angle, anchored at
                        // its left-bottom corner at the path point, so the pieces line up along
                        // the path.
                        characterSymbol.Angle = angle;
                        characterSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHALeft;
                        characterSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVABottom;
                        PointClass characterPoint = new PointClass
                        {
                            X = x,
                            Y = y,
                            SpatialReference = geometry.SpatialReference
                        };
                        if ((ClipRegion != null) && !((IRelationalOperator) ClipRegion).Contains(characterPoint))
                            continue;
                        context.ExportText(characterPoint, character.ToString(), characterSymbol, this);
                    }
                }
                else if ((polygon = geometry as IPolygon) != null)
                {
                    // Polygon text is exported only when the whole polygon lies inside the clip
                    // region, or when the display has none.
                    if ((ClipRegion == null) || ((IRelationalOperator) ClipRegion).Contains(polygon))
                        context.ExportTextInEnvelope(polygon.Envelope, text, textSymbol, this);
                }
                else
                {
                    // Non-point geometry is anchored at its envelope's centre: an envelope from 0
                    // to 10 in X and 2 to 6 in Y gives the point (5, 4).
                    if ((point = geometry as IPoint) == null)
                    {
                        point = new PointClass
                        {
                            X = (geometry.Envelope.XMin + geometry.Envelope.XMax)/2,
                            Y = (geometry.Envelope.YMin + geometry.Envelope.YMax)/2,
                            SpatialReference = geometry.SpatialReference
                        };
                    }

                    // The background is drawn before the text so that the text comes after it in
                    // the export. A failed background is swallowed and the text is still exported.
                    if (textSymbol is IFormattedTextSymbol formattedSymbol)
                    {
                        try
                        {
                            if (formattedSymbol.Background is IBalloonCallout balloon)
                            {
                                IPolygon boundary;
                                try
                                {
                                    // The balloon's outline comes from the text symbol's geometry
                                    // query, using the bitmap device context. If that throws, the
                                    // balloon background is asked for its boundary instead, and
                                    // the result is filled with the balloon's own fill symbol.
                                    boundary = (IPolygon) ((IQueryGeometry) textSymbol).GetGeometry((int) deviceContext,
                                        DisplayTransformation, geometry);
                                }
                                catch
                                {
                                    boundary = new PolygonClass();
                                    ((ITextBackground) balloon).QueryBoundary((int) deviceContext,
                                        DisplayTransformation, boundary);
                                }
                                DrawFill(boundary, balloon.Symbol);
                            }
                            else if (formattedSymbol.Background is ILineCallout lineCallout)
                            {
                                // Nothing is drawn if CalloutBuilder cannot build the parts.
                                // Otherwise the border, accent bar and leader are drawn in that
                                // order.
                                if (CalloutBuilder.TryBuildCallout(this, textSymbol, point, text,
                                    out IPolyline leader, out IPolyline accentBar, out IPolygon border))
                                {
                                    DrawFill(border, lineCallout.Border);
                                    DrawLine(accentBar, lineCallout.AccentBar);
                                    DrawLine(leader, lineCallout.LeaderLine);
                                }
                            }
                            else if (formattedSymbol.Background is ISimpleLineCallout simpleCallout)
                                DrawLine(simpleCallout.LineGeometry, simpleCallout.LineSymbol);
                            else if (formattedSymbol.Background is IMarkerTextBackground markerBackground)
                                DrawMarker(point, markerBackground.Symbol);
                        }
                        catch (Exception)
                        {
                        }
                    }

                    // The anchor point is checked against the clip region after the background has
                    // been drawn, so a background can be exported even when its text is not.
                    if ((ClipRegion != null) && !((IRelationalOperator) ClipRegion).Contains(point))
                        return;
                    context.ExportText(point, text, textSymbol, this);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives a text symbol's angle in degrees. The map view's rotation is taken off when the
        /// symbol does not rotate with the transform. With keep-upright set, the angle is then
        /// folded into the range from -90 to 90 by steps of 180, so 250 becomes 70 and -135 becomes
        /// 45.
        /// </summary>
        public double GetTextAngle(ITextSymbol symbol)
        {
            double angle = symbol.Angle;
            if ((symbol is ISymbolRotation) && !((ISymbolRotation) symbol).RotateWithTransform)
                angle -= GetMapView().ScreenDisplay.DisplayTransformation.Rotation;
            if (context.GetSettings().GetKeepTextUpright())
            {
                for (; angle < -90; angle += 180)
                {
                }
                for (; angle > 90; angle -= 180)
                {
                }
            }
            return angle;
        }

        /// <summary>
        /// Same rotation rule as GetTextAngle, but without the upright folding; the simple-marker
        /// and arrow versions below follow the same rule.
        /// </summary>
        public double GetCharacterAngle(ICharacterMarkerSymbol symbol)
        {
            double angle = symbol.Angle;
            if ((symbol is ISymbolRotation) && !((ISymbolRotation) symbol).RotateWithTransform)
                angle -= GetMapView().ScreenDisplay.DisplayTransformation.Rotation;
            return angle;
        }

        public double GetSimpleMarkerAngle(ISimpleMarkerSymbol symbol)
        {
            double angle = symbol.Angle;
            if ((symbol is ISymbolRotation) && !((ISymbolRotation) symbol).RotateWithTransform)
                angle -= GetMapView().ScreenDisplay.DisplayTransformation.Rotation;
            return angle;
        }

        public double GetArrowAngle(IArrowMarkerSymbol symbol)
        {
            double angle = symbol.Angle;
            if ((symbol is ISymbolRotation) && !((ISymbolRotation) symbol).RotateWithTransform)
                angle -= GetMapView().ScreenDisplay.DisplayTransformation.Rotation;
            return angle;
        }
    }
}
