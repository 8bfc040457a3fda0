/*
 * Turns ArcGIS polylines, polygons, marker points and text into netDxf entities and saves them as
 * a DXF file. The constructor deletes any existing file at the target path, then the Export
 * methods add entities, and Finish sets the view and writes the file; nothing reaches disk before
 * Finish. Each Export method reports progress, moves coordinates from the display into the page
 * and into export units through ConvertCoordinates, and may shift them onto a measured map grid.
 * It then picks a layer from the display label and adds the entity. Colours, text heights, styles
 * and font names are derived from the ArcGIS symbols along the way.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using ESRI.ArcGIS;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;

namespace CalloutMarkers
{
  /// <summary>
  /// Collects every exported point, line, fill and label into one netDxf document, which is written
  /// only when Finish runs. Layers, text styles, font height ratios and resolved font names are
  /// cached by key, so each is created and added to the document once. Every converted coordinate
  /// widens a bounding box that sets the initial view.
  /// </summary>
  internal class DxfExporter : IExportContext
  {
    /// <summary>
    /// Lower bounds start at double.MaxValue and upper bounds at -double.MaxValue, so the first
    /// converted coordinate sets both ends of each range; Finish treats a lower bound still at
    /// MaxValue as "nothing converted".
    /// </summary>
    private double _boundingLowerX = double.MaxValue;
    private double _boundingLowerY = double.MaxValue;
    private double _boundingUpperX = -double.MaxValue;
    private double _boundingUpperY = -double.MaxValue;
    /// <summary>
    /// Path the file is deleted from in the constructor and saved to in Finish.
    /// </summary>
    private readonly string _exportFileName;
    private readonly DxfDocument _doc;
    private ExportOptions _settings;
    private ESRI.ArcGIS.esriSystem.ITrackCancel _trackCancel;
    private ScriptLoader _output;
    /// <summary>
    /// Latches to true inside IsCancelled once the tracker says to stop.
    /// </summary>
    private bool _cancelled;
    /// <summary>
    /// Target units for page coordinates; ConvertCoordinates converts into these unless the page
    /// view is a map.
    /// </summary>
    private ESRI.ArcGIS.esriSystem.esriUnits _unit;
    /// <summary>
    /// Line types shared with SymbolExportHelper.GetDxfLineType, which receives this dictionary
    /// along with the document when a polyline gets a width.
    /// </summary>
    public Dictionary<string, LineType> LineTypes = new Dictionary<string, LineType>();
    /// <summary>
    /// Earliest time a counted progress message may be shown; starts at MinValue and is reset
    /// whenever the message text changes.
    /// </summary>
    private DateTime _nextProgressUpdate = DateTime.MinValue;
    /// <summary>
    /// Calls to ReportProgress since the message text last changed.
    /// </summary>
    private int _progressCount;
    private string _progressMessage = Strings.StringTable.StringEntry009();
    /// <summary>
    /// Keyed by sanitized layer name, so labels that sanitize to the same name share one layer.
    /// </summary>
    private readonly Dictionary<string, netDxf.Tables.Layer> _layers = new Dictionary<string, netDxf.Tables.Layer>();
    /// <summary>
    /// Keyed by font name plus bold and italic markers; the same string is the style name written
    /// to the DXF.
    /// </summary>
    private readonly Dictionary<string, TextStyle> _textStyles = new Dictionary<string, TextStyle>();
    /// <summary>
    /// Glyph height per em for a font, keyed by name, bold, italic, strikethrough and underline.
    /// </summary>
    private readonly Dictionary<string, double> _glyphHeightFactors = new Dictionary<string, double>();
    /// <summary>
    /// Resolved font name per font name, bold and italic; a failed lookup is cached as the plain
    /// name too.
    /// </summary>
    private readonly Dictionary<string, string> _resolvedFontNames = new Dictionary<string, string>();

    public ExportOptions GetSettings()
    {
      return this._settings;
    }

    private void SetSettings(ExportOptions settings)
    {
      this._settings = settings;
    }

    public ESRI.ArcGIS.esriSystem.ITrackCancel TrackCancel()
    {
      return this._trackCancel;
    }

    private void SetTrackCancel(ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel)
    {
      this._trackCancel = trackCancel;
    }

    public ScriptLoader Output()
    {
      return this._output;
    }

    private void SetOutput(ScriptLoader output)
    {
      this._output = output;
    }

    /// <summary>
    /// Returns true once cancelled. The flag latches: after Continue() has returned false once, it
    /// is no longer queried.
    /// </summary>
    public bool IsCancelled()
    {
      // Continue() is only asked while the flag is false, so the tracker is not polled again after
      // it first returns false.
      if (!this._cancelled && !this.TrackCancel().Continue())
        this._cancelled = true;
      return this._cancelled;
    }

    public ESRI.ArcGIS.esriSystem.esriUnits Units()
    {
      return this._unit;
    }

    private void SetUnits(ESRI.ArcGIS.esriSystem.esriUnits units)
    {
      this._unit = units;
    }

    /// <summary>
    /// Shows the message at once when it changes, then shows a counted version at most about once a
    /// second. A new message gets a five-second quiet period. After that, every tenth call checks
    /// the deadline. For example, calls 10, 20 and so on after the change show nothing until five
    /// seconds have passed, and the next such call shows the count and pushes the deadline one
    /// second ahead.
    /// </summary>
    public void ReportProgress(string message)
    {
      // A new message resets the counter and delays the first counted update by five seconds;
      // repeating the same message does neither.
      if (this._progressMessage != message)
      {
        this._progressMessage = message;
        this.TrackCancel().Progressor.Message = message;
        this._progressCount = 0;
        this._nextProgressUpdate = DateTime.UtcNow.AddSeconds(5.0);
      }
      ++this._progressCount;
      // Both conditions must hold: the count is a multiple of ten and the deadline has passed.
      // Otherwise the Progressor keeps its current text.
      if (this._progressCount % 10 != 0 || !(this._nextProgressUpdate < DateTime.UtcNow))
        return;
      this.TrackCancel().Progressor.Message = Strings.StringTable.StringEntry070() + this._progressCount + Strings.StringTable.StringEntry249() + message;
      this._nextProgressUpdate = DateTime.UtcNow.AddSeconds(1.0);
    }

    /// <summary>
    /// Passes the label through unchanged; GetLayer sanitizes it afterwards.
    /// </summary>
    private string GetLayerName(string label)
    {
      return label;
    }

    /// <summary>
    /// The DXF version comes from the settings and cannot change after construction because the
    /// document is created here.
    /// </summary>
    internal DxfExporter(string exportFileName, ExportOptions settings, ESRI.ArcGIS.esriSystem.esriUnits units, ESRI.ArcGIS.esriSystem.ITrackCancel trackCancel)
    {
      this._exportFileName = exportFileName;
      this.SetTrackCancel(trackCancel);
      this.SetUnits(units);
      this.SetSettings(settings);
      this.SetOutput(new ScriptLoader());
      this._doc = new DxfDocument(settings.GetVersion());
      // The old file is removed now, not when saving, so a run that never reaches Finish leaves no
      // file at this path.
      if (!File.Exists(this._exportFileName))
        return;
      File.Delete(this._exportFileName);
    }

    /// <summary>
    /// The view is set only if at least one coordinate was converted. The view height is the box
    /// height times 1.4, leaving a margin; for Y from 10 to 60 the height is 70, and the centre is
    /// the midpoint of the box. The document is then saved in binary or text form as the settings
    /// say.
    /// </summary>
    public void Finish(bool aborted)
    {
      if (this._boundingLowerX != double.MaxValue && this._boundingLowerY != double.MaxValue)
      {
        this._doc.Viewport.ViewHeight = (this._boundingUpperY - this._boundingLowerY) * 1.4;
        this._doc.Viewport.ViewCenter = new Vector2((this._boundingLowerX + this._boundingUpperX) / 2.0, (this._boundingLowerY + this._boundingUpperY) / 2.0);
      }
      this._doc.Save(this._exportFileName, this.GetSettings().GetWriteBinary());
    }

    /// <summary>
    /// IColor.RGB holds red in the low byte, green in the next and blue above that. For 0x336699
    /// this yields red 153, green 102 and blue 51, passed to AciColor in that order.
    /// </summary>
    public AciColor ToAciColor(ESRI.ArcGIS.Display.IColor color)
    {
      return new AciColor((byte) (color.RGB & byte.MaxValue), (byte) (color.RGB >> 8 & byte.MaxValue), (byte) (color.RGB >> 16));
    }

    public void ExportPictureElement(ESRI.ArcGIS.Carto.IPictureElement5 element, ExportDisplay display)
    {
    }

    internal Vector2 ConvertPoint(IPoint point, ExportDisplay display)
    {
      return this.ConvertCoordinates(point.X, point.Y, display);
    }

    /// <summary>
    /// Returns a point in export units and widens the bounding box with it. When the display's map
    /// view is its page view, x and y are taken as they are. Otherwise the point goes forward
    /// through the display's transformation to device coordinates and back through the page view's
    /// transformation to page coordinates.
    /// </summary>
    internal Vector2 ConvertCoordinates(double x, double y, ExportDisplay display)
    {
      Point2D source = new Point2D(x, y);
      Point2D device = new Point2D(0.0, 0.0);
      Point2D target = new Point2D(0.0, 0.0);
      if (display.GetMapView() == display.GetPageView())
      {
        target.X = x;
        target.Y = y;
      }
      else
      {
        try
        {
          // source, device and target each supply their X by reference as the start of a
          // coordinate pair for one point. Any exception from either transform is caught and
          // dropped, leaving target with whatever it held at that moment.
          display.DisplayTransformation.TransformPointsFF(esriTransformDirection.esriTransformForward, 1, ref source.X, ref device.X);
          display.GetPageView().ScreenDisplay.DisplayTransformation.TransformPointsFF(esriTransformDirection.esriTransformReverse, 1, ref device.X, ref target.X);
        }
        catch
        {
        }
      }
      double resultX;
      double resultY;
      // A page view that is a map already yields map units, so no conversion is applied; any other
      // page view is converted from its display units into this exporter's Units().
      if (display.GetPageView() is ESRI.ArcGIS.Carto.IMap)
      {
        resultX = target.X;
        resultY = target.Y;
      }
      else
      {
        resultX = MapHelpers.UnitConverter.ConvertUnits(target.X, display.GetPageView().ScreenDisplay.DisplayTransformation.Units, this.Units());
        resultY = MapHelpers.UnitConverter.ConvertUnits(target.Y, display.GetPageView().ScreenDisplay.DisplayTransformation.Units, this.Units());
      }
      // Every caller of ConvertCoordinates grows the box, including helper points such as text box
      // edges and tick-mark probes, not just entity vertices.
      if (this._boundingLowerX > resultX)
        this._boundingLowerX = resultX;
      if (this._boundingLowerY > resultY)
        this._boundingLowerY = resultY;
      if (this._boundingUpperX < resultX)
        this._boundingUpperX = resultX;
      if (this._boundingUpperY < resultY)
        this._boundingUpperY = resultY;
      return new Vector2(resultX, resultY);
    }

    internal Vector2 ConvertPointOffset(IPoint point, ExportDisplay display, Vector2 offset)
    {
      return this.ConvertCoordinatesOffset(point.X, point.Y, display, offset);
    }

    internal Vector2 ConvertCoordinatesOffset(double x, double y, ExportDisplay display, Vector2 offset)
    {
      // The offset is added after conversion, so it must already be in export units.
      return this.ConvertCoordinates(x, y, display) + offset;
    }

    /// <summary>
    /// Returns the grid to snap to, or null. A grid is returned only if GetSnapToGrid is set,
    /// the grid from GetTracker().GetMapGrid() is a projected grid, and its spatial reference is null or
    /// equal to that of GetTracker().GetMap(). In addition, GetTracker().GetMap() must be the page view, and
    /// the grid must be a Graticule or MeasuredGrid.
    /// </summary>
    private static IMapGrid GetActiveGrid(ExportDisplay display)
    {
      if (!display.GetContext().GetSettings().GetSnapToGrid())
        return null;
      IMapGrid grid = display.GetTracker()?.GetMapGrid();
      if (grid == null)
        return null;
      if (!(grid is IProjectedGrid projectedGrid))
        return null;
      if (projectedGrid.SpatialReference != null && !((ESRI.ArcGIS.esriSystem.IClone) projectedGrid.SpatialReference).IsEqual((ESRI.ArcGIS.esriSystem.IClone) display.GetTracker().GetMap().SpatialReference))
        grid = null;
      if (grid == null)
        return null;
      return display.GetTracker().GetMap() != display.GetPageView() || !(grid is ESRI.ArcGIS.Carto.Graticule) && !(grid is ESRI.ArcGIS.Carto.MeasuredGrid) ? null : grid;
    }

    /// <summary>
    /// Moves a location to the nearest grid line on each chosen axis. Intervals are first converted
    /// from the grid's units to map units. With origin 0, interval 100 and X 249, X becomes 0 + 100
    /// × Round(2.49) = 200. Math.Round rounds halves to even by default, so X 250 also gives 200,
    /// while X 350 gives 400.
    /// </summary>
    private static Vector2 SnapToGrid(IMap map, IMeasuredGrid grid, Vector2 location, bool snapX, bool snapY)
    {
      double intervalX = MapHelpers.UnitConverter.ConvertUnits(grid.XIntervalSize, grid.Units, map.MapUnits);
      double intervalY = MapHelpers.UnitConverter.ConvertUnits(grid.YIntervalSize, grid.Units, map.MapUnits);
      return new Vector2(snapX ? grid.XOrigin + intervalX * Math.Round((location.X - grid.XOrigin) / intervalX) : location.X, snapY ? grid.YOrigin + intervalY * Math.Round((location.Y - grid.YOrigin) / intervalY) : location.Y);
    }

    /// <summary>
    /// Returns how far the point must move to land on a grid intersection, in export units. It
    /// returns zero when no grid applies, when a marker is given that is not the grid's tick-mark
    /// symbol (reference comparison), or when the grid is not a measured grid. A null marker skips
    /// the tick-mark check.
    /// </summary>
    public Vector2 GetTickMarkOffset(ExportDisplay display, IPoint point, IMarkerSymbol marker = null)
    {
      IMapGrid grid = GetActiveGrid(display);
      if (grid == null)
        return Vector2.Zero;
      if (marker != null && grid.TickMarkSymbol != marker)
        return Vector2.Zero;
      if (!(grid is IMeasuredGrid measuredGrid))
        return Vector2.Zero;
      // This conversion also widens the bounding box, although only the offset is returned.
      Vector2 location = this.ConvertPoint(point, display);
      return DxfExporter.SnapToGrid(display.GetTracker().GetMap(), measuredGrid, location, true, true) - location;
    }

    /// <summary>
    /// Writes one LwPolyline per line layer of the symbol and per part of the curve. A symbol with
    /// two layers over a three-part curve therefore adds six entities, each with the colour and
    /// width of its own layer.
    /// </summary>
    public void ExportPolyline(IPolycurve curve, ILineSymbol symbol, ExportDisplay display)
    {
      IMapGrid grid = GetActiveGrid(display);
      this.ReportProgress(display.GetLabel());
      IList<ILineSymbol> lineSymbols = SymbolExportHelper.ExtractLineLayers(symbol, this.GetSettings().LineFormat);
      bool hasNonLinear = false;
      ((ISegmentCollection) curve).HasNonLinearSegments(ref hasNonLinear);
      // Densifying replaces curves with straight segments; grid snapping is then turned off for
      // the whole polyline.
      if (hasNonLinear)
      {
        MapHelpers.DensifyCurve(curve);
        grid = null;
      }
      foreach (ILineSymbol lineSymbol in lineSymbols)
      {
        for (int partIndex = 0; partIndex < ((IGeometryCollection) curve).GeometryCount; ++partIndex)
        {
          IPointCollection part = (IPointCollection) ((IGeometryCollection) curve).get_Geometry(partIndex);
          bool isClosed = false;
          int pointCount = part.PointCount;
          // A part counts as closed only with more than two points whose first and last coincide
          // exactly. The repeated last point is then dropped and IsClosed draws the closing edge
          // instead.
          if (pointCount > 2 && part.get_Point(0).X == part.get_Point(pointCount - 1).X && part.get_Point(0).Y == part.get_Point(pointCount - 1).Y)
          {
            isClosed = true;
            --pointCount;
          }
          LwPolyline lwPolyline = new LwPolyline();
          lwPolyline.LineTypeGeneration = true;
          List<Vector2> vertices = new List<Vector2>();
          for (int pointIndex = 0; pointIndex < pointCount; ++pointIndex)
          {
            IPoint point = part.get_Point(pointIndex);
            vertices.Add(this.ConvertPoint(point, display));
          }
          bool snapX = false;
          bool snapY = false;
          // Closed parts, and parts with fewer than two vertices, are never snapped.
          if (grid != null && !isClosed && vertices.Count >= 2)
          {
            // Snapping is considered only when the page rotation is a whole multiple of 90
            // degrees; adding 360 handles negative angles. A rotation of -90 gives 270 % 90 = 0,
            // while 30 gives 30 and disables snapping.
            if ((360.0 + display.GetPageView().ScreenDisplay.DisplayTransformation.Rotation) % 90.0 == 0.0)
            {
              // snapX holds for a vertical line, where every vertex has the first vertex's X.
              // snapY holds for a horizontal line, where every vertex has the same Y. A diagonal
              // line snaps on neither axis.
              snapX = vertices.All<Vector2>(v => v.X == vertices.First<Vector2>().X);
              snapY = vertices.All<Vector2>(v => v.Y == vertices.First<Vector2>().Y);
            }
            // If both hold, all vertices are one point, and it is left unsnapped.
            if (snapX & snapY)
            {
              snapX = false;
              snapY = false;
            }
          }
          for (int vertexIndex = 0; vertexIndex < pointCount; ++vertexIndex)
          {
            Vector2 vertex = vertices[vertexIndex];
            // SnapToGrid is called for every vertex of an open part while a measured grid is
            // active; with both flags false it returns the vertex unchanged.
            if (grid != null && !isClosed && grid is IMeasuredGrid measuredGrid)
              vertex = DxfExporter.SnapToGrid(display.GetTracker().GetMap(), measuredGrid, vertex, snapX, snapY);
            lwPolyline.Vertexes.Add(new LwPolylineVertex(vertex.X, vertex.Y, 0.0));
          }
          // Width and line type are set only when the format is not SingleThinLine and the layer
          // width is positive. Otherwise the polyline keeps the default width and line type.
          if (this.GetSettings().LineFormat != Dalsatra.SmartExporter.Settings.LineOutputFormat.SingleThinLine && lineSymbol.Width > 0.0)
          {
            double width = lineSymbol.Width * display.GetPageUnitScale();
            lwPolyline.SetConstantWidth(width);
            lwPolyline.LineType = SymbolExportHelper.GetDxfLineType(lineSymbol, display.GetPageUnitScale(), this.LineTypes, this._doc);
          }
          lwPolyline.IsClosed = isClosed;
          lwPolyline.Color = this.ToAciColor(lineSymbol.Color);
          lwPolyline.Layer = this.GetLayer(display);
          this._doc.AddEntity(lwPolyline);
        }
      }
    }

    /// <summary>
    /// Writes the polygon as one solid hatch with one boundary per ring and no outline entity.
    /// Unlike polylines, ring vertices are not snapped one by one; they all move by the single
    /// tick-mark offset.
    /// </summary>
    public void ExportPolygon(IPolygon polygon, IFillSymbol symbol, ExportDisplay display)
    {
      this.ReportProgress(display.GetLabel());
      // One offset, taken at GetTracker().GetPoint(), shifts every ring vertex alike. A null marker skips
      // the tick-mark symbol check.
      Vector2 offset = display.GetTracker()?.GetPoint() != null ? this.GetTickMarkOffset(display, display.GetTracker().GetPoint(), null) : Vector2.Zero;
      bool hasNonLinear = false;
      ((ISegmentCollection) polygon).HasNonLinearSegments(ref hasNonLinear);
      if (hasNonLinear)
        MapHelpers.DensifyCurve(polygon);
      List<HatchBoundaryPath> boundaryPaths = new List<HatchBoundaryPath>();
      for (int ringIndex = 0; ringIndex < ((IGeometryCollection) polygon).GeometryCount; ++ringIndex)
      {
        ISegmentCollection ring = (ISegmentCollection) ((IGeometryCollection) polygon).get_Geometry(ringIndex);
        LwPolyline lwPolyline = new LwPolyline();
        // Only each segment's FromPoint is taken, so a ring of n segments yields n vertices
        // without repeating the start; IsClosed supplies the last edge.
        for (int segmentIndex = 0; segmentIndex < ring.SegmentCount; ++segmentIndex)
        {
          IPoint fromPoint = ring.get_Segment(segmentIndex).FromPoint;
          Vector2 vertex = this.ConvertPointOffset(fromPoint, display, offset);
          lwPolyline.Vertexes.Add(new LwPolylineVertex(vertex.X, vertex.Y, 0.0));
        }
        lwPolyline.IsClosed = true;
        boundaryPaths.Add(new HatchBoundaryPath(new EntityObject[1]
        {
          lwPolyline
        }));
      }
      Hatch hatch = new Hatch(HatchPattern.Solid, boundaryPaths, false);
      hatch.Color = this.ToAciColor(symbol.Color);
      hatch.Layer = this.GetLayer(display);
      this._doc.AddEntity(hatch);
    }

    /// <summary>
    /// Writes one entity per point in the shape chosen by PointFormat. The grid offset is computed
    /// once and added to every vertex. The circle radius is scaled by the page unit scale after
    /// conversion. The square, diamond and triangle corners are placed around the point in source
    /// coordinates with the display unit scale and converted afterwards. Corners are measured from
    /// the point at symbol.Angle plus a fixed angle in degrees.
    /// </summary>
    public void ExportPoint(IPoint point, IMarkerSymbol symbol, ExportDisplay display)
    {
      this.ReportProgress(display.GetLabel());
      Vector2 offset = this.GetTickMarkOffset(display, point, symbol);
      EntityObject entityObject;
      switch (this.GetSettings().PointFormat)
      {
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ExportAsPoint:
          entityObject = new netDxf.Entities.Point(this.ConvertCoordinatesOffset(point.X, point.Y, display, offset));
          break;
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ExportAsEmptyCircle:
          // Half the marker size in page units; a size of 10 with scale 1 gives radius 5.
          double circleRadius = symbol.Size * display.GetPageUnitScale() / 2.0;
          entityObject = new netDxf.Entities.Circle(this.ConvertCoordinatesOffset(point.X, point.Y, display, offset), circleRadius);
          break;
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ExportAsFilledSquare:
          // The distance from centre to corner is half the size, so a size of 10 gives corners 5
          // away and a side of about 7.07.
          double squareRadius = symbol.Size * display.GetDisplayUnitScale() / 2.0;
          double squareAngle1 = (45.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 squareCorner1 = this.ConvertCoordinatesOffset(point.X + squareRadius * Math.Cos(squareAngle1), point.Y + squareRadius * Math.Sin(squareAngle1), display, offset);
          double squareAngle2 = (135.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 squareCorner2 = this.ConvertCoordinatesOffset(point.X + squareRadius * Math.Cos(squareAngle2), point.Y + squareRadius * Math.Sin(squareAngle2), display, offset);
          double squareAngle3 = (315.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 squareCorner3 = this.ConvertCoordinatesOffset(point.X + squareRadius * Math.Cos(squareAngle3), point.Y + squareRadius * Math.Sin(squareAngle3), display, offset);
          double squareAngle4 = (225.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 squareCorner4 = this.ConvertCoordinatesOffset(point.X + squareRadius * Math.Cos(squareAngle4), point.Y + squareRadius * Math.Sin(squareAngle4), display, offset);
          // A DXF solid takes its third and fourth points crosswise, so the order 45°, 135°, 315°,
          // 225° outlines the square as 45, 135, 225, 315 with no crossing.
          entityObject = new Solid(squareCorner1, squareCorner2, squareCorner3, squareCorner4);
          break;
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ConvertToPolygonsIfPossible:
        // ConvertToPolygonsIfPossible shares the diamond branch, so it too produces a filled
        // diamond.
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ExportAsFilledDiamond:
          // The diamond is taller than it is wide: the top and bottom corners sit half the size
          // away, the left and right a third. A size of 12 gives a height of 12 and a width of 8.
          double diamondOuterRadius = symbol.Size * display.GetDisplayUnitScale() / 2.0;
          double diamondInnerRadius = symbol.Size * display.GetDisplayUnitScale() / 3.0;
          double diamondAngle1 = (90.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 diamondCorner1 = this.ConvertCoordinatesOffset(point.X + diamondOuterRadius * Math.Cos(diamondAngle1), point.Y + diamondOuterRadius * Math.Sin(diamondAngle1), display, offset);
          double diamondAngle2 = (180.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 diamondCorner2 = this.ConvertCoordinatesOffset(point.X + diamondInnerRadius * Math.Cos(diamondAngle2), point.Y + diamondInnerRadius * Math.Sin(diamondAngle2), display, offset);
          double diamondAngle3 = (0.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 diamondCorner3 = this.ConvertCoordinatesOffset(point.X + diamondInnerRadius * Math.Cos(diamondAngle3), point.Y + diamondInnerRadius * Math.Sin(diamondAngle3), display, offset);
          double diamondAngle4 = (270.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 diamondCorner4 = this.ConvertCoordinatesOffset(point.X + diamondOuterRadius * Math.Cos(diamondAngle4), point.Y + diamondOuterRadius * Math.Sin(diamondAngle4), display, offset);
          // Passed as top, left, right, bottom, which the crosswise DXF solid order outlines as
          // top, left, bottom, right.
          entityObject = new Solid(diamondCorner1, diamondCorner2, diamondCorner3, diamondCorner4);
          break;
        case Dalsatra.SmartExporter.Settings.PointOutputFormat.ExportAsFilledTriangle:
          // The three corners are 120 degrees apart at the same radius, so the triangle is
          // equilateral, with one corner pointing along symbol.Angle + 90.
          double triangleRadius = symbol.Size * display.GetDisplayUnitScale() / 2.0;
          double triangleAngle1 = (90.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 triangleCorner1 = this.ConvertCoordinatesOffset(point.X + triangleRadius * Math.Cos(triangleAngle1), point.Y + triangleRadius * Math.Sin(triangleAngle1), display, offset);
          double triangleAngle2 = (210.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 triangleCorner2 = this.ConvertCoordinatesOffset(point.X + triangleRadius * Math.Cos(triangleAngle2), point.Y + triangleRadius * Math.Sin(triangleAngle2), display, offset);
          double triangleAngle3 = (330.0 + symbol.Angle) * Math.PI / 180.0;
          Vector2 triangleCorner3 = this.ConvertCoordinatesOffset(point.X + triangleRadius * Math.Cos(triangleAngle3), point.Y + triangleRadius * Math.Sin(triangleAngle3), display, offset);
          entityObject = new Solid(triangleCorner1, triangleCorner2, triangleCorner3);
          break;
        default:
          // Any other PointFormat value stops the export with an exception before an entity is
          // added.
          throw new Exception(Strings.StringTable.StringEntry250());
      }
      entityObject.Layer = this.GetLayer(display);
      entityObject.Color = this.ToAciColor(symbol.Color);
      this._doc.AddEntity(entityObject);
    }

    /// <summary>
    /// Point text has no box, so width 0 is passed and inBox is false.
    /// </summary>
    public void ExportText(IPoint point, string text, ITextSymbol symbol, ExportDisplay display)
    {
      this.ExportTextAt(point, text, symbol, display, false, 0.0);
    }

    /// <summary>
    /// The anchor and usable width come from the envelope, its margin and the symbol's alignment,
    /// and the text is always written as MText.
    /// </summary>
    public void ExportTextInEnvelope(IEnvelope envelope, string text, ITextSymbol symbol, ExportDisplay display)
    {
      IPoint anchor;
      double width;
      this.GetTextAnchor(envelope, symbol, display, out anchor, out width);
      this.ExportTextAt(anchor, text, symbol, display, true, width);
    }

    /// <summary>
    /// Writes one text entity, or nothing for null or empty text; in that case progress is not
    /// reported either. The text height is the symbol size in page units times the glyph height
    /// ratio from MeasureTextSize. The rotation adds the display rotation and subtracts the page
    /// rotation from the symbol's text angle.
    /// </summary>
    public void ExportTextAt(IPoint point, string text, ITextSymbol symbol, ExportDisplay display, bool inBox, double boxWidth)
    {
      if (string.IsNullOrEmpty(text))
        return;
      this.ReportProgress(display.GetLabel());
      double rotation = display.GetTextAngle(symbol) + display.DisplayTransformation.Rotation - display.GetPageView().ScreenDisplay.DisplayTransformation.Rotation;
      double height = display.GetPageUnitScale() * symbol.Size * this.MeasureTextSize(symbol.Font);
      double x = point.X;
      double y = point.Y;
      // Offsets are rotated by symbol.Angle and scaled by the display unit scale before
      // conversion. With an angle of 90 and XOffset 2, x gains about 0 and y gains 2 times the
      // scale.
      if (symbol is ISimpleTextSymbol simpleTextSymbol && (simpleTextSymbol.XOffset != 0.0 || simpleTextSymbol.YOffset != 0.0))
      {
        double angle = symbol.Angle * Math.PI / 180.0;
        x += (Math.Cos(angle) * simpleTextSymbol.XOffset - Math.Sin(angle) * simpleTextSymbol.YOffset) * display.GetDisplayUnitScale();
        y += (Math.Sin(angle) * simpleTextSymbol.XOffset + Math.Cos(angle) * simpleTextSymbol.YOffset) * display.GetDisplayUnitScale();
      }
      Vector2 position = this.ConvertCoordinates(x, y, display);
      ((ITextDrawSupport) symbol).GetDrawText(text, out text, out object _);
      string drawText = this.Output().TransformText(text);
      // MText is used for boxed text or when the upper-cased text contains the marker from the
      // string table; everything else becomes a single-line Text entity. A single | evaluates both
      // sides, so the Contains check runs even for boxed text.
      if (drawText.ToUpperInvariant().Contains(Strings.StringTable.StringEntry123()) | inBox)
      {
        // Underline and strikethrough exist only as prefixes on the MText value; the single-line
        // branch carries neither.
        if (symbol.Font.Underline)
          drawText = Strings.StringTable.StringEntry251() + drawText;
        if (symbol.Font.Strikethrough)
          drawText = Strings.StringTable.StringEntry252() + drawText;
        double width;
        if (inBox)
        {
          // The width is the converted distance from the text position to a point boxWidth further
          // along X from the unoffset anchor, so rotation and scale between the views are
          // included. This extra conversion also widens the bounding box. A width of 0 is passed
          // when there is no box.
          Vector2 edge = this.ConvertCoordinates(point.X + boxWidth, point.Y, display);
          width = Math.Sqrt((position.X - edge.X) * (position.X - edge.X) + (position.Y - edge.Y) * (position.Y - edge.Y));
        }
        else
          width = 0.0;
        MText mtext = new MText(position, height, width)
        {
          Layer = this.GetLayer(display),
          AttachmentPoint = this.GetAttachmentPoint(symbol),
          Color = this.ToAciColor(symbol.Color),
          Style = this.GetTextStyle(display, symbol),
          Rotation = rotation,
          Value = drawText
        };
        this._doc.AddEntity(mtext);
      }
      else
      {
        netDxf.Entities.Text textEntity = new netDxf.Entities.Text(drawText, position, height)
        {
          Layer = this.GetLayer(display),
          Alignment = this.GetTextAlignment(symbol),
          Color = this.ToAciColor(symbol.Color),
          Style = this.GetTextStyle(display, symbol),
          Rotation = rotation,
          Value = drawText
        };
        this._doc.AddEntity(textEntity);
      }
    }

    /// <summary>
    /// Picks the text anchor inside the envelope from the symbol's alignment and returns the width
    /// left after a margin on each side. With XMin 0, XMax 100 and margin 5, the width is 90, a
    /// right-aligned anchor has X 95 and a left-aligned one has X 5.
    /// </summary>
    private void GetTextAnchor(IEnvelope envelope, ITextSymbol symbol, ExportDisplay display, out IPoint anchor, out double width)
    {
      IMarginProperties marginProperties = symbol as IMarginProperties;
      // The margin is the symbol's IMarginProperties margin in display units, or 0 for symbols
      // without it.
      double margin = marginProperties == null ? 0.0 : display.GetDisplayUnitScale() * marginProperties.Margin;
      width = envelope.Width - 2.0 * margin;
      // UpperLeft stays the anchor for baseline vertical alignment and for any horizontal
      // alignment not listed below; it ignores the margin.
      anchor = envelope.UpperLeft;
      switch (symbol.VerticalAlignment)
      {
        // Vertically centred text sits on the envelope's mid-height with no vertical margin.
        case esriTextVerticalAlignment.esriTVACenter:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            // Full justification is anchored like centred text here and in both alignment mappings
            // below.
            case esriTextHorizontalAlignment.esriTHAFull:
              anchor = new PointClass()
              {
                X = (envelope.XMin + envelope.XMax) / 2.0,
                Y = (envelope.YMin + envelope.YMax) / 2.0,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHALeft:
              anchor = new PointClass()
              {
                X = envelope.XMin + margin,
                Y = (envelope.YMin + envelope.YMax) / 2.0,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHARight:
              anchor = new PointClass()
              {
                X = envelope.XMax - margin,
                Y = (envelope.YMin + envelope.YMax) / 2.0,
                SpatialReference = envelope.SpatialReference
              };
              break;
          }
          break;
        case esriTextVerticalAlignment.esriTVATop:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              anchor = new PointClass()
              {
                X = (envelope.XMin + envelope.XMax) / 2.0,
                Y = envelope.YMax - margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHALeft:
              anchor = new PointClass()
              {
                X = envelope.XMin + margin,
                Y = envelope.YMax - margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHARight:
              anchor = new PointClass()
              {
                X = envelope.XMax - margin,
                Y = envelope.YMax - margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
          }
          break;
        case esriTextVerticalAlignment.esriTVABottom:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              anchor = new PointClass()
              {
                X = (envelope.XMin + envelope.XMax) / 2.0,
                Y = envelope.YMin + margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHALeft:
              anchor = new PointClass()
              {
                X = envelope.XMin + margin,
                Y = envelope.YMin + margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
            case esriTextHorizontalAlignment.esriTHARight:
              anchor = new PointClass()
              {
                X = envelope.XMax - margin,
                Y = envelope.YMin + margin,
                SpatialReference = envelope.SpatialReference
              };
              break;
          }
          break;
      }
    }

    /// <summary>
    /// Maps the symbol's vertical and horizontal alignment to a single-line Text alignment.
    /// Baseline has its own row here, unlike MText. Any combination not listed falls back to
    /// Middle.
    /// </summary>
    private TextAlignment GetTextAlignment(ITextSymbol symbol)
    {
      switch (symbol.VerticalAlignment)
      {
        case esriTextVerticalAlignment.esriTVACenter:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return TextAlignment.Middle;
            case esriTextHorizontalAlignment.esriTHALeft:
              return TextAlignment.MiddleLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return TextAlignment.MiddleRight;
          }
          break;
        case esriTextVerticalAlignment.esriTVATop:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return TextAlignment.TopCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return TextAlignment.TopLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return TextAlignment.TopRight;
          }
          break;
        case esriTextVerticalAlignment.esriTVABottom:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return TextAlignment.BottomCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return TextAlignment.BottomLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return TextAlignment.BottomRight;
          }
          break;
        case esriTextVerticalAlignment.esriTVABaseline:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return TextAlignment.BaselineCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return TextAlignment.BaselineLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return TextAlignment.BaselineRight;
          }
          break;
      }
      return TextAlignment.Middle;
    }

    /// <summary>
    /// MText attachment points have only top, middle and bottom rows, so baseline text is attached
    /// like bottom text. Any combination not listed falls back to MiddleCenter.
    /// </summary>
    private MTextAttachmentPoint GetAttachmentPoint(ITextSymbol symbol)
    {
      switch (symbol.VerticalAlignment)
      {
        case esriTextVerticalAlignment.esriTVACenter:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return MTextAttachmentPoint.MiddleCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return MTextAttachmentPoint.MiddleLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return MTextAttachmentPoint.MiddleRight;
          }
          break;
        case esriTextVerticalAlignment.esriTVATop:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return MTextAttachmentPoint.TopCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return MTextAttachmentPoint.TopLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return MTextAttachmentPoint.TopRight;
          }
          break;
        case esriTextVerticalAlignment.esriTVABaseline:
        case esriTextVerticalAlignment.esriTVABottom:
          switch (symbol.HorizontalAlignment)
          {
            case esriTextHorizontalAlignment.esriTHACenter:
            case esriTextHorizontalAlignment.esriTHAFull:
              return MTextAttachmentPoint.BottomCenter;
            case esriTextHorizontalAlignment.esriTHALeft:
              return MTextAttachmentPoint.BottomLeft;
            case esriTextHorizontalAlignment.esriTHARight:
              return MTextAttachmentPoint.BottomRight;
          }
          break;
      }
      return MTextAttachmentPoint.MiddleCenter;
    }

    /// <summary>
    /// Returns the one layer per sanitized display label, creating it and adding it to the document
    /// on first use. A null label uses the fallback name from the string table, and the result goes
    /// through the same cache.
    /// </summary>
    public netDxf.Tables.Layer GetLayer(ExportDisplay display)
    {
      string layerName = this.GetLayerName(display.GetLabel());
      if (layerName != null)
        layerName = SymbolExportHelper.SanitizeName(layerName);
      if (layerName == null)
        layerName = Strings.StringTable.StringEntry222();
      if (this._layers.TryGetValue(layerName, out netDxf.Tables.Layer existingLayer))
        return existingLayer;
      netDxf.Tables.Layer layer = new netDxf.Tables.Layer(layerName);
      this._layers.Add(layerName, layer);
      this._doc.Layers.Add(layer);
      return layer;
    }

    /// <summary>
    /// The cache key ignores size, underline and strikethrough, so fonts differing only in those
    /// share one style. The key is also used as the style's name, and the font file name comes from
    /// ResolveFontName.
    /// </summary>
    public TextStyle GetTextStyle(ExportDisplay display, ITextSymbol symbol)
    {
      string key = symbol.Font.Name + (symbol.Font.Bold ? Strings.StringTable.StringEntry253() : Strings.StringTable.StringEntry009()) + (symbol.Font.Italic ? Strings.StringTable.StringEntry254() : Strings.StringTable.StringEntry009());
      if (this._textStyles.TryGetValue(key, out TextStyle existingStyle))
        return existingStyle;
      TextStyle textStyle = new TextStyle(key, this.ResolveFontName(symbol.Font));
      this._textStyles.Add(key, textStyle);
      this._doc.TextStyles.Add(textStyle);
      return textStyle;
    }

    /// <summary>
    /// Returns the ratio of a sample string's ink height to the em size, used to scale text
    /// heights. The sample is laid out at an em size of 72 and flattened with tolerance 0.072, a
    /// thousandth of that size. The span between its lowest and highest points is then divided by
    /// 72; a span of 51.84 gives 0.72. A path with no points gives 1.0.
    /// </summary>
    public double MeasureTextSize(stdole.IFontDisp font)
    {
      string key = font.Name + Strings.StringTable.StringEntry224() + font.Bold.ToString(CultureInfo.InvariantCulture) + Strings.StringTable.StringEntry224() + font.Italic.ToString(CultureInfo.InvariantCulture) + Strings.StringTable.StringEntry224() + font.Strikethrough.ToString(CultureInfo.InvariantCulture) + Strings.StringTable.StringEntry224() + font.Underline.ToString(CultureInfo.InvariantCulture);
      double heightFactor;
      if (this._glyphHeightFactors.TryGetValue(key, out double cachedHeight))
        return cachedHeight;
      // An unknown family name makes the FontFamily constructor throw; that exception is not
      // caught here, and nothing is cached for the key.
      using (System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily(font.Name))
      {
        // The font's style flags are turned into a System.Drawing style so bold or italic outlines
        // are measured.
        System.Drawing.FontStyle fontStyle = SymbolExportHelper.ToBasicFontStyle(font);
        using GraphicsPath graphicsPath = new GraphicsPath(FillMode.Alternate);
        graphicsPath.AddString(Strings.StringTable.StringEntry255(), fontFamily, (int) fontStyle, 72f, new System.Drawing.PointF(0.0f, 0.0f), System.Drawing.StringFormat.GenericDefault);
        using System.Drawing.Drawing2D.Matrix matrix = new System.Drawing.Drawing2D.Matrix(1f, 0.0f, 0.0f, 1f, 0.0f, 0.0f);
        graphicsPath.Flatten(matrix, 0.072f);
        if (graphicsPath.PathPoints.Any())
          heightFactor = (double) (graphicsPath.PathPoints.Max(p => p.Y) -
                                   graphicsPath.PathPoints.Min(p => p.Y)) / 72.0;
        else
          heightFactor = 1.0;

        // Each key is measured once, and later calls return the cached ratio.
        this._glyphHeightFactors.Add(key, heightFactor);
        return heightFactor;
      }
    }

    /// <summary>
    /// Looks up, under a LocalMachine registry key opened read-only, whether the font has a
    /// bold-italic, bold or italic variant entry. If it has, the matching suffix is added to the
    /// name; the checks run in that order, so bold-italic wins when both flags are set and its
    /// entry exists.
    /// </summary>
    public string ResolveFontName(stdole.IFontDisp font)
    {
      string key = font.Name + Strings.StringTable.StringEntry224() + font.Bold.ToString(CultureInfo.InvariantCulture) + Strings.StringTable.StringEntry224() + font.Italic.ToString(CultureInfo.InvariantCulture);
      string fontName;
      if (this._resolvedFontNames.TryGetValue(key, out fontName))
        return fontName;
      try
      {
        using (Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(Strings.StringTable.StringEntry256(), false))
        {
          // A missing key is turned into an exception so the catch below falls back to the plain
          // font name.
          if (subKey == null)
            throw new IOException();
          if (font.Bold && font.Italic && subKey.GetValue(font.Name + Strings.StringTable.StringEntry257()) != null)
            fontName = font.Name + Strings.StringTable.StringEntry258();
          else if (font.Bold && subKey.GetValue(font.Name + Strings.StringTable.StringEntry259()) != null)
            fontName = font.Name + Strings.StringTable.StringEntry260();
          else if (font.Italic && subKey.GetValue(font.Name + Strings.StringTable.StringEntry261()) != null)
            fontName = font.Name + Strings.StringTable.StringEntry262();
          else
            fontName = font.Name;
        }
      }
      catch
      {
        // Any failure, including a missing key or a denied read, gives the plain font name, which
        // is cached like a found one.
        fontName = font.Name;
      }
      this._resolvedFontNames.Add(key, fontName);
      return fontName;
    }
  }
}
