// Stand-in for the ArcGIS host's ESRI.ArcGIS.Carto assembly (not the real library): maps, layers,
// elements, map frames, a measured grid, a page layout and a small label engine, drawing through the
// IDisplay they are given as far as an export run needs.
using System;
using System.Collections.Generic;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
	public enum esriDrawPhase { esriDPGeography = 1, esriDPAnnotation = 2, esriDPSelection = 4 }

	public interface ILayer
	{
		string Name { get; set; }
		bool Visible { get; set; }
		bool Valid { get; }
		double MinimumScale { get; set; }
		double MaximumScale { get; set; }
		void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel);
	}

	public abstract class LayerBase : ILayer
	{
		public string Name { get; set; } = "";
		public bool Visible { get; set; } = true;
		/// <summary>
		/// Fixed to true in this stub; in ArcObjects ILayer.Valid is false when the layer's data
		/// source cannot be reached.
		/// </summary>
		public bool Valid { get { return true; } }
		public double MinimumScale { get; set; }
		public double MaximumScale { get; set; }
		public abstract void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel);
	}

	public interface ICompositeLayer
	{
		int Count { get; }
		ILayer get_Layer(int index);
	}

	public interface GroupLayer : ILayer, ICompositeLayer
	{
		void Add(ILayer layer);
	}

	public class GroupLayerClass : LayerBase, GroupLayer
	{
		readonly List<ILayer> layers = new List<ILayer>();
		public int Count { get { return layers.Count; } }
		public ILayer get_Layer(int index) { return layers[index]; }
		public void Add(ILayer layer) { layers.Add(layer); }

		public override void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel)
		{
			foreach (ILayer layer in layers)
				if (layer.Visible)
					layer.Draw(drawPhase, display, trackCancel);
		}
	}

	/// <summary>The map's basic graphics layer; the stand-in's holds no graphics layers.</summary>
	public class CompositeGraphicsLayerClass : GroupLayerClass
	{
	}

	public interface ILegendClass
	{
		ISymbol Symbol { get; set; }
	}

	public interface ILegendGroup
	{
		int ClassCount { get; }
		ILegendClass get_Class(int index);
	}

	public interface ILegendInfo
	{
		int LegendGroupCount { get; }
		ILegendGroup get_LegendGroup(int index);
	}

	public interface IFeatureLayer : ILayer
	{
	}

	public interface IFeatureLayer2 : IFeatureLayer
	{
		esriGeometryType ShapeType { get; set; }
	}

	public interface IGeoFeatureLayer : IFeatureLayer
	{
		bool DisplayAnnotation { get; set; }
		IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; }
	}

	/// <summary>
	/// A layer of features held in memory, each a shape and a label text, drawn with one symbol (its
	/// legend's single class) in the geography phase.
	/// </summary>
	public class FeatureLayerClass : LayerBase, IFeatureLayer2, IGeoFeatureLayer, ILegendInfo, ILegendGroup, ILegendClass
	{
		internal readonly List<KeyValuePair<IGeometry, string>> Features = new List<KeyValuePair<IGeometry, string>>();
		public esriGeometryType ShapeType { get; set; }
		public bool DisplayAnnotation { get; set; }
		public IAnnotateLayerPropertiesCollection AnnotationProperties { get; set; } = new AnnotateLayerPropertiesCollectionClass();
		public ISymbol Symbol { get; set; }
		public int LegendGroupCount { get { return 1; } }
		public ILegendGroup get_LegendGroup(int index) { return this; }
		public int ClassCount { get { return 1; } }
		public ILegendClass get_Class(int index) { return this; }

		public void AddFeature(IGeometry shape, string label)
		{
			Features.Add(new KeyValuePair<IGeometry, string>(shape, label));
		}

		public override void Draw(esriDrawPhase drawPhase, IDisplay display, ITrackCancel trackCancel)
		{
			if (drawPhase != esriDrawPhase.esriDPGeography)
				return;
			foreach (KeyValuePair<IGeometry, string> feature in Features)
			{
				if (trackCancel != null && !trackCancel.Continue())
					return;
				display.SetSymbol(Symbol);
				if (feature.Key is IPolygon)
					display.DrawPolygon(feature.Key);
				else if (feature.Key is IPolyline)
					display.DrawPolyline(feature.Key);
				else if (feature.Key is IMultipoint)
					display.DrawMultipoint(feature.Key);
				else
					display.DrawPoint(feature.Key);
			}
		}
	}

	public interface IElement
	{
		IGeometry Geometry { get; set; }
		void Draw(IDisplay display, ITrackCancel trackCancel);
		void Activate(IDisplay display);
		void Deactivate();
	}

	public interface ITextElement
	{
		string Text { get; set; }
		ITextSymbol Symbol { get; set; }
	}

	public class TextElementClass : IElement, ITextElement
	{
		public IGeometry Geometry { get; set; }
		public string Text { get; set; }
		public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
		public void Activate(IDisplay display) { }
		public void Deactivate() { }

		public void Draw(IDisplay display, ITrackCancel trackCancel)
		{
			display.SetSymbol(Symbol);
			display.DrawText(Geometry, Text);
		}
	}

	public interface IPictureElement5
	{
	}

	public interface IElementCollection
	{
		int Count { get; }
		void Add(IElement element, int linkedFeatureID);
		void QueryItem(int index, out IElement element, out int linkedFeatureID);
	}

	public class ElementCollectionClass : IElementCollection
	{
		readonly List<KeyValuePair<IElement, int>> items = new List<KeyValuePair<IElement, int>>();
		public int Count { get { return items.Count; } }
		public void Add(IElement element, int linkedFeatureID) { items.Add(new KeyValuePair<IElement, int>(element, linkedFeatureID)); }

		public void QueryItem(int index, out IElement element, out int linkedFeatureID)
		{
			element = items[index].Key;
			linkedFeatureID = items[index].Value;
		}
	}

	public interface IGraphicsContainer
	{
		void AddElement(IElement element, int zorder);
		void Reset();
		IElement Next();
	}

	/// <summary>Elements in the order they were added; Next returns null past the last one.</summary>
	public class GraphicsContainerBase : IGraphicsContainer
	{
		readonly List<IElement> elements = new List<IElement>();
		int position;
		public virtual void AddElement(IElement element, int zorder) { elements.Add(element); }
		public void Reset() { position = 0; }
		public IElement Next() { return position < elements.Count ? elements[position++] : null; }
	}

	public interface IAnnotateLayerProperties
	{
		IFeatureLayer FeatureLayer { get; set; }
		IEnvelope Extent { get; set; }
		bool CreateUnplacedElements { get; set; }
	}

	public interface IAnnotateLayerTransformationProperties
	{
		esriUnits Units { get; set; }
		IEnvelope Bounds { get; set; }
		double ScaleRatio { get; set; }
		double ReferenceScale { get; set; }
	}

	public interface ILabelEngineLayerProperties
	{
		ITextSymbol Symbol { get; set; }
	}

	public class LabelEngineLayerPropertiesClass : IAnnotateLayerProperties, IAnnotateLayerTransformationProperties, ILabelEngineLayerProperties
	{
		public IFeatureLayer FeatureLayer { get; set; }
		public IEnvelope Extent { get; set; }
		public bool CreateUnplacedElements { get; set; } = true;
		public esriUnits Units { get; set; }
		public IEnvelope Bounds { get; set; }
		public double ScaleRatio { get; set; }
		public double ReferenceScale { get; set; }
		public ITextSymbol Symbol { get; set; } = new TextSymbolClass();
	}

	public interface IAnnotateLayerPropertiesCollection
	{
		int Count { get; }
		void Add(IAnnotateLayerProperties item);
		void QueryItem(int index, out IAnnotateLayerProperties item, out IElementCollection placedElements, out IElementCollection unplacedElements);
	}

	public class AnnotateLayerPropertiesCollectionClass : IAnnotateLayerPropertiesCollection
	{
		readonly List<IAnnotateLayerProperties> items = new List<IAnnotateLayerProperties>();
		readonly List<IElementCollection> placed = new List<IElementCollection>();
		public int Count { get { return items.Count; } }

		public void Add(IAnnotateLayerProperties item)
		{
			items.Add(item);
			placed.Add(new ElementCollectionClass());
		}

		public void QueryItem(int index, out IAnnotateLayerProperties item, out IElementCollection placedElements, out IElementCollection unplacedElements)
		{
			item = items[index];
			placedElements = placed[index];
			// This stub returns a new, empty collection on every call, so nothing added to it is
			// kept, whereas ArcObjects returns the unplaced collection held for the item; the
			// placed collection here is the one stored in Add.
			unplacedElements = new ElementCollectionClass();
		}
	}

	public interface IAnnotateMapProperties
	{
		IAnnotateLayerPropertiesCollection AnnotateLayerPropertiesCollection { get; set; }
	}

	public interface AnnotateMapProperties : IAnnotateMapProperties
	{
	}

	public class AnnotateMapPropertiesClass : AnnotateMapProperties
	{
		public IAnnotateLayerPropertiesCollection AnnotateLayerPropertiesCollection { get; set; }
	}

	public interface IOverposterProperties
	{
	}

	public interface IMapOverposter
	{
		IOverposterProperties OverposterProperties { get; }
	}

	public interface IAnnotateMap
	{
	}

	public interface IAnnotateMap2 : IAnnotateMap
	{
		void Draw(IDisplay display, IOverposterProperties overposterProperties, IAnnotateMapProperties annotateMapProperties, IMap map, ITrackCancel trackCancel);
		void Label(IOverposterProperties overposterProperties, IAnnotateMapProperties annotateMapProperties, IMap map, ITrackCancel trackCancel);
	}

	/// <summary>Places each feature's label text at the centre of its shape, with the label class's symbol.</summary>
	public class AnnotationEngineClass : IAnnotateMap2
	{
		static IEnumerable<KeyValuePair<IElementCollection, TextElementClass>> Place(IAnnotateMapProperties properties)
		{
			IAnnotateLayerPropertiesCollection collection = properties.AnnotateLayerPropertiesCollection;
			for (int i = 0; i < collection.Count; i++)
			{
				IAnnotateLayerProperties item;
				IElementCollection placedElements, unplacedElements;
				collection.QueryItem(i, out item, out placedElements, out unplacedElements);
				FeatureLayerClass layer = item.FeatureLayer as FeatureLayerClass;
				if (layer == null)
					continue;
				foreach (KeyValuePair<IGeometry, string> feature in layer.Features)
				{
					if (string.IsNullOrEmpty(feature.Value))
						continue;
					IEnvelope envelope = feature.Key.Envelope;
					PointClass centre = new PointClass();
					centre.PutCoords((envelope.XMin + envelope.XMax) / 2, (envelope.YMin + envelope.YMax) / 2);
					TextElementClass element = new TextElementClass { Geometry = centre, Text = feature.Value, Symbol = ((ILabelEngineLayerProperties)item).Symbol };
					yield return new KeyValuePair<IElementCollection, TextElementClass>(placedElements, element);
				}
			}
		}

		public void Draw(IDisplay display, IOverposterProperties overposterProperties, IAnnotateMapProperties annotateMapProperties, IMap map, ITrackCancel trackCancel)
		{
			foreach (KeyValuePair<IElementCollection, TextElementClass> placed in Place(annotateMapProperties))
				placed.Value.Draw(display, trackCancel);
		}

		public void Label(IOverposterProperties overposterProperties, IAnnotateMapProperties annotateMapProperties, IMap map, ITrackCancel trackCancel)
		{
			foreach (KeyValuePair<IElementCollection, TextElementClass> placed in Place(annotateMapProperties))
				placed.Key.Add(placed.Value, 0);
		}
	}

	public interface IActiveView
	{
		IScreenDisplay ScreenDisplay { get; }
		IEnvelope Extent { get; set; }
		void Refresh();
	}

	public interface IMap
	{
		string Name { get; set; }
		esriUnits MapUnits { get; set; }
		int LayerCount { get; }
		ILayer get_Layer(int index);
		void AddLayer(ILayer layer);
		bool UseSymbolLevels { get; set; }
		IGeometry ClipGeometry { get; set; }
		IAnnotateMap AnnotationEngine { get; }
		ICompositeLayer BasicGraphicsLayer { get; }
		ISpatialReference SpatialReference { get; set; }
	}

	/// <summary>A view with its own screen display, whose transformation shows Extent.</summary>
	public class ActiveViewBase : GraphicsContainerBase, IActiveView
	{
		readonly ScreenDisplayClass screenDisplay = new ScreenDisplayClass();
		public IScreenDisplay ScreenDisplay { get { return screenDisplay; } }
		public IEnvelope Extent { get { return screenDisplay.DisplayTransformation.VisibleBounds; } set { screenDisplay.DisplayTransformation.VisibleBounds = value; } }
		/// <summary>
		/// Does nothing in this stub; in ArcObjects Refresh invalidates the whole view so that it
		/// is redrawn.
		/// </summary>
		public void Refresh() { }
	}

	public class MapClass : ActiveViewBase, IMap, IMapOverposter
	{
		readonly List<ILayer> layers = new List<ILayer>();
		readonly CompositeGraphicsLayerClass basicGraphicsLayer = new CompositeGraphicsLayerClass();
		readonly AnnotationEngineClass annotationEngine = new AnnotationEngineClass();
		public string Name { get; set; } = "Layers";
		public esriUnits MapUnits { get { return ScreenDisplay.DisplayTransformation.Units; } set { ScreenDisplay.DisplayTransformation.Units = value; } }
		public int LayerCount { get { return layers.Count; } }
		public ILayer get_Layer(int index) { return layers[index]; }
		public void AddLayer(ILayer layer) { layers.Add(layer); }
		public bool UseSymbolLevels { get; set; }
		public IGeometry ClipGeometry { get; set; }
		public IAnnotateMap AnnotationEngine { get { return annotationEngine; } }
		public ICompositeLayer BasicGraphicsLayer { get { return basicGraphicsLayer; } }
		public ISpatialReference SpatialReference { get { return ScreenDisplay.DisplayTransformation.SpatialReference; } set { ScreenDisplay.DisplayTransformation.SpatialReference = value; } }
		/// <summary>
		/// Always null in this stub; in ArcObjects this returns the overposter properties of the
		/// map's label engine.
		/// </summary>
		public IOverposterProperties OverposterProperties { get { return null; } }
	}

	public interface IMaps
	{
		int Count { get; }
		IMap this[int index] { get; }
		void Add(IMap map);
	}

	public class MapsClass : IMaps
	{
		readonly List<IMap> maps = new List<IMap>();
		public int Count { get { return maps.Count; } }
		public IMap this[int index] { get { return maps[index]; } }
		public void Add(IMap map) { maps.Add(map); }
	}

	public interface ILocatorRectangle
	{
		void Draw(IDisplay display, IMapFrame mapFrame);
	}

	public interface IMapFrame
	{
		IMap Map { get; set; }
		int LocatorRectangleCount { get; }
		ILocatorRectangle get_LocatorRectangle(int index);
	}

	public interface IFrameDraw
	{
		void DrawBackground(IDisplay display, ITrackCancel trackCancel);
		void DrawForeground(IDisplay display, ITrackCancel trackCancel);
	}

	public interface IMapGrid
	{
		string Name { get; set; }
		bool Visible { get; set; }
		IMarkerSymbol TickMarkSymbol { get; set; }
		ILineSymbol LineSymbol { get; set; }
		void Draw(IDisplay display, IMapFrame mapFrame);
	}

	public interface IMapGrids
	{
		int MapGridCount { get; }
		IMapGrid get_MapGrid(int index);
		void AddMapGrid(IMapGrid grid);
	}

	/// <summary>
	/// A map placed on the page: its map's device frame is kept on the frame's place in the page's
	/// device frame, so map and page coordinates meet in one device space.
	/// </summary>
	public class MapFrameClass : IElement, IMapFrame, IFrameDraw, IMapGrids
	{
		readonly List<IMapGrid> grids = new List<IMapGrid>();
		IGeometry geometry;
		IMap map;
		internal IDisplayTransformation PageTransformation;

		public IGeometry Geometry { get { return geometry; } set { geometry = value; Fit(); } }
		public IMap Map { get { return map; } set { map = value; Fit(); } }
		public int LocatorRectangleCount { get { return 0; } }
		/// <summary>
		/// A frame in this stub has no locator rectangles and throws for every index, while
		/// ArcObjects returns the rectangles set on the frame.
		/// </summary>
		public ILocatorRectangle get_LocatorRectangle(int index) { throw new ArgumentOutOfRangeException("index"); }
		public int MapGridCount { get { return grids.Count; } }
		public IMapGrid get_MapGrid(int index) { return grids[index]; }
		public void AddMapGrid(IMapGrid grid) { grids.Add(grid); }
		public void DrawBackground(IDisplay display, ITrackCancel trackCancel) { }
		public void DrawForeground(IDisplay display, ITrackCancel trackCancel) { }
		/// <summary>
		/// Draw, DrawBackground and DrawForeground do nothing in this stub, so the map is never
		/// drawn through its frame; in ArcObjects a map frame's Draw draws its map along with the
		/// frame's border and background.
		/// </summary>
		public void Draw(IDisplay display, ITrackCancel trackCancel) { }
		public void Activate(IDisplay display) { }
		public void Deactivate() { }

		internal void Fit()
		{
			if (PageTransformation == null || geometry == null || map == null)
				return;
			IEnvelope frame = geometry.Envelope;
			double[] page = { frame.XMin, frame.YMax, frame.XMax, frame.YMin };
			double[] device = new double[4];
			PageTransformation.TransformPointsFF(esriTransformDirection.esriTransformForward, 2, ref page[0], ref device[0]);
			((IActiveView)map).ScreenDisplay.DisplayTransformation.SetDeviceFrame(device[0], device[1], device[2], device[3]);
		}
	}

	public interface IMeasuredGrid
	{
		double XIntervalSize { get; set; }
		double YIntervalSize { get; set; }
		double XOrigin { get; set; }
		double YOrigin { get; set; }
		esriUnits Units { get; set; }
	}

	public interface IProjectedGrid
	{
		ISpatialReference SpatialReference { get; set; }
	}

	public interface Graticule : IMapGrid
	{
	}

	public interface MeasuredGrid : IMapGrid, IMeasuredGrid, IProjectedGrid
	{
	}

	/// <summary>
	/// Draws its lines across the frame's map extent and a tick mark at every intersection, in the
	/// page coordinates of the display it is given.
	/// </summary>
	public class MeasuredGridClass : MeasuredGrid
	{
		public string Name { get; set; } = "Measured Grid";
		public bool Visible { get; set; } = true;
		public IMarkerSymbol TickMarkSymbol { get; set; } = new SimpleMarkerSymbolClass { Style = esriSimpleMarkerStyle.esriSMSCross };
		public ILineSymbol LineSymbol { get; set; } = new SimpleLineSymbolClass();
		public double XIntervalSize { get; set; } = 1;
		public double YIntervalSize { get; set; } = 1;
		public double XOrigin { get; set; }
		public double YOrigin { get; set; }
		public esriUnits Units { get; set; }
		public ISpatialReference SpatialReference { get; set; }

		public void Draw(IDisplay display, IMapFrame mapFrame)
		{
			IDisplayTransformation mapTransformation = ((IActiveView)mapFrame.Map).ScreenDisplay.DisplayTransformation;
			UnitConverterClass converter = new UnitConverterClass();
			double dx = converter.ConvertUnits(XIntervalSize, Units, mapFrame.Map.MapUnits), dy = converter.ConvertUnits(YIntervalSize, Units, mapFrame.Map.MapUnits);
			IEnvelope extent = mapTransformation.VisibleBounds;
			Func<double, double, IPoint> toPage = (x, y) =>
			{
				double[] map = { x, y }, device = new double[2], page = new double[2];
				mapTransformation.TransformPointsFF(esriTransformDirection.esriTransformForward, 1, ref map[0], ref device[0]);
				display.DisplayTransformation.TransformPointsFF(esriTransformDirection.esriTransformReverse, 1, ref device[0], ref page[0]);
				PointClass point = new PointClass();
				point.PutCoords(page[0], page[1]);
				return point;
			};
			List<double> xs = new List<double>(), ys = new List<double>();
			for (double x = XOrigin + dx * Math.Ceiling((extent.XMin - XOrigin) / dx); x <= extent.XMax; x += dx)
				xs.Add(x);
			for (double y = YOrigin + dy * Math.Ceiling((extent.YMin - YOrigin) / dy); y <= extent.YMax; y += dy)
				ys.Add(y);
			object missing = Type.Missing;
			display.SetSymbol((ISymbol)LineSymbol);
			foreach (double x in xs)
			{
				PolylineClass line = new PolylineClass();
				line.AddPoint(toPage(x, extent.YMin), ref missing, ref missing);
				line.AddPoint(toPage(x, extent.YMax), ref missing, ref missing);
				display.DrawPolyline(line);
			}
			foreach (double y in ys)
			{
				PolylineClass line = new PolylineClass();
				line.AddPoint(toPage(extent.XMin, y), ref missing, ref missing);
				line.AddPoint(toPage(extent.XMax, y), ref missing, ref missing);
				display.DrawPolyline(line);
			}
			display.SetSymbol((ISymbol)TickMarkSymbol);
			foreach (double x in xs)
				foreach (double y in ys)
					display.DrawPoint(toPage(x, y));
		}
	}

	public interface IPage
	{
		esriUnits Units { get; set; }
		IEnvelope PrintableBounds { get; }
		void PutCustomSize(double width, double height);
	}

	public class PageClass : IPage
	{
		double width = 8.5, height = 11;
		public esriUnits Units { get; set; } = esriUnits.esriInches;
		public void PutCustomSize(double width, double height) { this.width = width; this.height = height; }

		/// <summary>
		/// In this stub the whole page from its origin counts as printable; in ArcObjects
		/// PrintableBounds is the part of the page the selected printer can print, inside its
		/// margins.
		/// </summary>
		public IEnvelope PrintableBounds
		{
			get
			{
				EnvelopeClass bounds = new EnvelopeClass();
				bounds.PutCoords(0, 0, width, height);
				return bounds;
			}
		}
	}

	public interface IPageLayout
	{
		IPage Page { get; }
		void ZoomToWhole();
	}

	/// <summary>
	/// A page with its elements and map frames. PageCount and CurrentPage are the layout's pages, as
	/// the printing tool and IPrintAndExport see them.
	/// </summary>
	public class PageLayoutClass : ActiveViewBase, IPageLayout
	{
		readonly PageClass page = new PageClass();
		readonly List<MapFrameClass> frames = new List<MapFrameClass>();
		public IPage Page { get { return page; } }
		public int PageCount { get; set; } = 1;
		public int CurrentPage { get; set; } = 1;

		public PageLayoutClass()
		{
			ZoomToWhole();
		}

		public void ZoomToWhole()
		{
			ScreenDisplay.DisplayTransformation.Units = page.Units;
			Extent = page.PrintableBounds;
			foreach (MapFrameClass frame in frames)
				frame.Fit();
		}

		public override void AddElement(IElement element, int zorder)
		{
			base.AddElement(element, zorder);
			MapFrameClass frame = element as MapFrameClass;
			if (frame != null)
			{
				frame.PageTransformation = ScreenDisplay.DisplayTransformation;
				frames.Add(frame);
				frame.Fit();
			}
		}
	}

	public interface IPrintAndExport
	{
		int get_PageCount(IActiveView view);
	}

	public class PrintAndExportClass : IPrintAndExport
	{
		public int get_PageCount(IActiveView view)
		{
			PageLayoutClass layout = view as PageLayoutClass;
			return layout == null ? 0 : layout.PageCount;
		}
	}
}
