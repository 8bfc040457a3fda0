// Stands in for the map document that ArcMap would open: built in code through the ArcObjects
// stand-in, one map in metres with its layers and a two-page layout.
using System;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;

namespace ArcMap
{
	public static class SampleDocument
	{
		/// <summary>
		/// The document with the page layout as its active view when layoutView is set, else the map.
		/// </summary>
		public static MxDocumentClass Build(bool layoutView)
		{
			MapClass map = new MapClass { Name = "Site plan", MapUnits = esriUnits.esriMeters };
			map.Extent = Box(0, 0, 100, 80);

			FeatureLayerClass parcels = new FeatureLayerClass { Name = "Parcels", ShapeType = esriGeometryType.esriGeometryPolygon, Symbol = new SimpleFillSymbolClass { Color = Rgb(200, 230, 180) }, DisplayAnnotation = true };
			parcels.AddFeature(Shape(new PolygonClass(), 10, 10, 45, 10, 45, 40, 10, 40), "Parcel 1");
			parcels.AddFeature(Shape(new PolygonClass(), 50, 10, 90, 10, 90, 55, 50, 55), "Parcel 2");
			parcels.AnnotationProperties.Add(new LabelEngineLayerPropertiesClass { Symbol = new TextSymbolClass { Size = 10 } });

			TemplateClass dashes = new TemplateClass { Interval = 2 };
			dashes.AddPatternElement(4, 2);
			FeatureLayerClass paths = new FeatureLayerClass { Name = "Paths", ShapeType = esriGeometryType.esriGeometryPolyline, Symbol = new CartographicLineSymbolClass { Width = 1.5, Color = Rgb(120, 60, 20), Template = dashes } };
			paths.AddFeature(Shape(new PolylineClass(), 5, 45, 48, 48, 95, 65), "");

			MultiLayerMarkerSymbolClass wellSymbol = new MultiLayerMarkerSymbolClass();
			wellSymbol.AddLayer(new SimpleMarkerSymbolClass { Style = esriSimpleMarkerStyle.esriSMSCircle, Size = 6, Color = Rgb(0, 90, 200) });
			wellSymbol.AddLayer(new CharacterMarkerSymbolClass { Font = new stdole.StdFontClass { Name = "DejaVu Sans" }, CharacterIndex = 0x25B2, Size = 12, Color = Rgb(30, 130, 40) });
			FeatureLayerClass wells = new FeatureLayerClass { Name = "Wells", ShapeType = esriGeometryType.esriGeometryPoint, Symbol = wellSymbol };
			wells.AddFeature(Point(25, 25), "");
			wells.AddFeature(Point(70, 30), "");

			map.AddLayer(parcels);
			map.AddLayer(paths);
			map.AddLayer(wells);

			PageLayoutClass layout = new PageLayoutClass { PageCount = 2 };
			MapFrameClass frame = new MapFrameClass { Geometry = Box(1, 3, 7.5, 10), Map = map };
			frame.AddMapGrid(new MeasuredGridClass { XIntervalSize = 20, YIntervalSize = 20, Units = esriUnits.esriMeters });
			layout.AddElement(frame, 0);
			layout.AddElement(new TextElementClass { Geometry = Point(4.5, 1.5), Text = "Site plan, 1:500", Symbol = new TextSymbolClass { Size = 14, Background = new LineCalloutClass { AnchorPoint = Point(3, 4) } } }, 0);

			MxDocumentClass document = new MxDocumentClass { FocusMap = map, PageLayout = layout };
			document.Maps.Add(map);
			document.ActiveView = layoutView ? (IActiveView)layout : map;
			return document;
		}

		static IRgbColor Rgb(int red, int green, int blue)
		{
			return new RgbColorClass { Red = red, Green = green, Blue = blue };
		}

		static IPoint Point(double x, double y)
		{
			PointClass point = new PointClass();
			point.PutCoords(x, y);
			return point;
		}

		static IEnvelope Box(double xMin, double yMin, double xMax, double yMax)
		{
			EnvelopeClass box = new EnvelopeClass();
			box.PutCoords(xMin, yMin, xMax, yMax);
			return box;
		}

		static IGeometry Shape(IPointCollection shape, params double[] xy)
		{
			object missing = Type.Missing;
			for (int i = 0; i < xy.Length; i += 2)
				shape.AddPoint(Point(xy[i], xy[i + 1]), ref missing, ref missing);
			(shape as IPolygon)?.Close();
			return (IGeometry)shape;
		}
	}
}
