/*
 * Gives static access to the host ArcMap application and to common map operations. The static
 * constructor takes hold of the running application once through AppRefClass and keeps it as both
 * IApplication and IMxApplication3, which every document and window call then reads. Visible
 * layers are found by walking group layers recursively and filtering by validity, visibility and
 * scale range. The rest are short ArcObjects helpers for point collections, cloning,
 * polygon-to-polyline conversion and densifying curves.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ESRI.ArcGIS.ADF;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geometry;
using Strings;

namespace CalloutMarkers
{
  internal static class MapHelpers
  {
    private static IApplication application;
    private static IMxApplication3 mxApplication;
    public static readonly IUnitConverter UnitConverter;
    /// <summary>
    /// Holds Type.Missing so COM methods can be passed an omitted optional argument.
    /// </summary>
    public static object MissingValue;

    static MapHelpers()
    {
      MapHelpers.UnitConverter = (IUnitConverter) new UnitConverterClass();
      MapHelpers.MissingValue = Type.Missing;
      MapHelpers.SetArcApplication((IApplication) new AppRefClass());
      // The same application object is cast to IMxApplication3. If that cast fails inside the
      // static constructor, any later use of this class throws TypeInitializationException.
      MapHelpers.SetMxApplication((IMxApplication3) MapHelpers.GetArcApplication());
    }

    public static IApplication GetArcApplication()
    {
      return MapHelpers.application;
    }

    private static void SetArcApplication(IApplication obj)
    {
      MapHelpers.application = obj;
    }

    public static IMxApplication3 GetMxApplication()
    {
      return MapHelpers.mxApplication;
    }

    private static void SetMxApplication(IMxApplication3 obj)
    {
      MapHelpers.mxApplication = obj;
    }

    public static IMxDocument GetMxDocument()
    {
      return (IMxDocument) MapHelpers.GetArcApplication().Document;
    }

    /// <summary>
    /// Returns null instead of throwing when the host handle cannot be read.
    /// </summary>
    public static IWin32Window GetMainWindow()
    {
      try
      {
        return (IWin32Window) new WindowHandle(new IntPtr(MapHelpers.GetArcApplication().hWnd));
      }
      catch
      {
        return (IWin32Window) null;
      }
    }

    /// <summary>
    /// In data view only the focus map is listed, and its index is 0. In layout view every map is
    /// listed, and focusMapIndex is the position of the focus map by reference, or -1 if none
    /// matches. Each entry joins the map name and its unit enum name, with one substring removed
    /// and the name split into words at capital letters.
    /// </summary>
    public static void ListMapNames(out string[] mapNames, out int focusMapIndex)
    {
      IMxDocument mxDocument = MapHelpers.GetMxDocument();
      if (!(mxDocument.ActiveView is IPageLayout))
      {
        mapNames = new string[1];
        mapNames[0] = StringTable.StringEntry067() + mxDocument.FocusMap.Name + StringTable.StringEntry068() + ResourceHelper.SplitPascalCase(mxDocument.FocusMap.MapUnits.ToString().Replace(StringTable.StringEntry069(), StringTable.StringEntry009()));
        focusMapIndex = 0;
      }
      else
      {
        mapNames = new string[mxDocument.Maps.Count];
        focusMapIndex = -1;
        for (int index = 0; index < mxDocument.Maps.Count; ++index)
        {
          IMap map = mxDocument.Maps[index];
          mapNames[index] = StringTable.StringEntry067() + map.Name + StringTable.StringEntry068() + ResourceHelper.SplitPascalCase(map.MapUnits.ToString().Replace(StringTable.StringEntry069(), StringTable.StringEntry009()));
          if (map == mxDocument.FocusMap)
            focusMapIndex = index;
        }
      }
    }

    public static RgbColor MakeRgbColor(byte red, byte green, byte blue)
    {
      return new RgbColorClass()
      {
        Red = (int) red,
        Green = (int) green,
        Blue = (int) blue
      };
    }

    /// <summary>
    /// A zero scale turns off the range test, and a zero limit means no limit on that side. For
    /// example, with scale 100000 a layer whose MinimumScale is 50000 is skipped, and with scale
    /// 500 a layer whose MaximumScale is 1000 is skipped.
    /// </summary>
    private static void CollectLayer(List<ILayer> list, ILayer layer, double scale)
    {
      if (!layer.Valid || !layer.Visible)
        return;
      if (scale != 0.0)
      {
        if (layer.MinimumScale != 0.0 && layer.MinimumScale < scale || layer.MaximumScale != 0.0 && layer.MaximumScale > scale)
          return;
      }
      // A group layer passes its own checks first and then adds its children instead of itself.
      // Each leaf is inserted at the front, so leaves visited in order A, B, C end up as C, B, A.
      GroupLayer groupLayer = layer as GroupLayer;
      if (groupLayer != null)
        MapHelpers.CollectGroupLayer(list, groupLayer, scale);
      else
        list.Insert(0, layer);
    }

    private static void CollectGroupLayer(List<ILayer> list, GroupLayer layer, double scale)
    {
      for (int index = 0; index < ((ICompositeLayer) layer).Count; ++index)
        MapHelpers.CollectLayer(list, ((ICompositeLayer) layer).get_Layer(index), scale);
    }

    public static List<ILayer> GetVisibleLayers(IMap map, IDisplay display)
    {
      double scale;
      try
      {
        // If the display has no usable transformation, scale becomes 0 and no layer is filtered by
        // scale.
        scale = display.DisplayTransformation.ScaleRatio;
      }
      catch
      {
        scale = 0.0;
      }
      List<ILayer> list = new List<ILayer>();
      for (int index = 0; index < map.LayerCount; ++index)
        MapHelpers.CollectLayer(list, map.get_Layer(index), scale);
      return list;
    }

    /// <summary>
    /// Both missing position arguments append each point at the end, in argument order.
    /// AddClonedPoints below passes a clone of each point instead of the argument itself.
    /// </summary>
    public static void AddPoints(this IPointCollection pointCollection, params IPoint[] points)
    {
      foreach (IPoint point in points)
      {
        object before = Type.Missing;
        object after = Type.Missing;
        pointCollection.AddPoint(point, ref before, ref after);
      }
    }

    public static void AddClonedPoints(this IPointCollection pointCollection, params IPoint[] points)
    {
      foreach (IPoint point in points)
      {
        object before = Type.Missing;
        object after = Type.Missing;
        pointCollection.AddPoint(point.ClonePoint(), ref before, ref after);
      }
    }

    public static IPoint ClonePoint(this IPoint point)
    {
      return (IPoint) ((IClone) point).Clone();
    }

    public static IEnvelope CloneEnvelope(this IEnvelope envelope)
    {
      return (IEnvelope) ((IClone) envelope).Clone();
    }

    public static IPolycurve ClonePolycurve(this IPolycurve polycurve)
    {
      return (IPolycurve) ((IClone) polycurve).Clone();
    }

    public static IGeometry CloneGeometry(this IGeometry geometry)
    {
      return (IGeometry) ((IClone) geometry).Clone();
    }

    public static ITextSymbol CloneTextSymbol(this ITextSymbol textSymbol)
    {
      return (ITextSymbol) ((IClone) textSymbol).Clone();
    }

    /// <summary>
    /// The polygon's segments are cloned first, so the polygon itself is not changed, then copied
    /// into a new polyline that is simplified.
    /// </summary>
    public static IPolyline ToPolyline(IPolygon polygon)
    {
      PolylineClass polylineClass = new PolylineClass();
      ((ISegmentCollection) polylineClass).AddSegmentCollection((ISegmentCollection) MapHelpers.ClonePolycurve((IPolycurve) polygon));
      ((ITopologicalOperator2) polylineClass).Simplify();
      return (IPolyline) polylineClass;
    }

    /// <summary>
    /// Changes the curve in place, and only when it contains non-linear segments. The allowed
    /// deviation is 1/1000 of the larger envelope side: a 2000 by 500 envelope gives 2. An empty
    /// envelope yields NaN and is skipped. double.MaxValue as the segment length leaves the
    /// deviation as the only limit.
    /// </summary>
    public static void DensifyCurve(IPolycurve polyline)
    {
      bool hasNonLinear = false;
      ((ISegmentCollection) polyline).HasNonLinearSegments(ref hasNonLinear);
      if (!hasNonLinear)
        return;
      double maxDeviation = Math.Max(polyline.Envelope.Width, polyline.Envelope.Height) / 1000.0;
      if (double.IsNaN(maxDeviation))
        return;
      polyline.Densify(double.MaxValue, maxDeviation);
    }
  }
}
