/*
 * Builds the outline polygons of character, simple and arrow marker symbols in display units. Each
 * method draws its shape around the origin and simplifies it. It then moves the shape to the point
 * plus the symbol's scaled X and Y offsets and rotates it about the point itself, so a nonzero
 * offset swings with the angle. After a final simplify an empty result comes back as null.
 * Character outlines come from a GDI+ glyph path flattened into rings; simple and arrow outlines
 * come from fixed vertex lists sized from the symbol.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace CalloutMarkers
{
	internal class MarkerPolygonFactory
	{
		public static IPolygon CreateCharacterMarkerPolygon(ICharacterMarkerSymbol symbol, IPoint point, ExportDisplay display)
		{
			using FontFamily fontFamily = new FontFamily(symbol.Font.Name);
			// The glyph is the single character whose code is the symbol's character index, set in
			// the symbol font's family and style.
			FontStyle fontStyle = SymbolExportHelper.ToFontStyle(symbol.Font);
			string str = ((char)symbol.CharacterIndex).ToString();
			using GraphicsPath graphicsPath = new GraphicsPath(FillMode.Alternate);
			// The scaled marker size is passed as the GDI+ em size, so the outline comes out in
			// display units.
			double size = symbol.Size * display.GetDisplayUnitScale();
			graphicsPath.AddString(str, fontFamily, (int)fontStyle, (float)size, new PointF(0, 0), StringFormat.GenericDefault);
			using Matrix matrix = new Matrix(1, 0, 0, 1, 0, 0);
			// Flattening turns curves into line segments with a tolerance of one thousandth of the
			// size, e.g. 0.012 for size 12.
			graphicsPath.Flatten(matrix, (float)(size / 1000));
			PolygonClass polygon = new PolygonClass()
			{
				SpatialReference = point.SpatialReference
			};
			// An empty path, such as for a blank glyph, skips ring building and leads to a null
			// return.
			if (graphicsPath.PointCount > 0)
			{
				// The bounding box of all path points is found first so the glyph can be centred
				// on the origin.
				float minX = graphicsPath.PathPoints[0].X;
				float maxX = graphicsPath.PathPoints[0].X;
				float minY = graphicsPath.PathPoints[0].Y;
				float maxY = graphicsPath.PathPoints[0].Y;
				PointF[] pathPoints = graphicsPath.PathPoints;
				for (int i = 0; i < pathPoints.Length; i++)
				{
					PointF pointF = pathPoints[i];
					if (minX > pointF.X)
					{
						minX = pointF.X;
					}
					if (maxX < pointF.X)
					{
						maxX = pointF.X;
					}
					if (minY > pointF.Y)
					{
						minY = pointF.Y;
					}
					if (maxY < pointF.Y)
					{
						maxY = pointF.Y;
					}
				}
				RingClass ringClass = new RingClass();
				for (int index = 0; index < graphicsPath.PointCount; index++)
				{
					// Each vertex is shifted so the bounding-box centre lands at the origin, and Y
					// is negated because GDI+ Y grows downward while map Y grows upward.
					IPoint vertex = new PointClass()
					{
						X = (double)(graphicsPath.PathPoints[index].X - (minX + maxX) / 2f),
						Y = (double)(-(graphicsPath.PathPoints[index].Y - (minY + maxY) / 2f))
					};
					ringClass.AddPoint(vertex, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					// A ring is closed and added at each subpath close marker once it holds more
					// than two points. A smaller subpath is not added on its own; its points carry
					// into the next ring. Points after the last close marker are not added.
					if ((graphicsPath.PathTypes[index] & (byte)PathPointType.CloseSubpath) != 0 && ringClass.PointCount > 2)
					{
						((IRing)ringClass).Close();
						object before = Type.Missing;
						object after = Type.Missing;
						((IGeometryCollection)polygon).AddGeometry((IGeometry)ringClass, ref before, ref after);
						ringClass = new RingClass();
					}
				}
			}
			((ITopologicalOperator)polygon).Simplify();
			((ITransform2D)polygon).Move(point.X + symbol.XOffset * display.GetDisplayUnitScale(), point.Y + symbol.YOffset * display.GetDisplayUnitScale());
			// Unlike the other two methods, the character angle is applied even when it is zero.
			double angle = (display.GetCharacterAngle(symbol) * Math.PI) / 180;
			((ITransform2D)polygon).Rotate(point, angle);
			((ITopologicalOperator)polygon).Simplify();
			if (!polygon.IsEmpty)
			{
				return polygon;
			}
			return null;
		}

		public static IPolygon CreateSimpleMarkerPolygon(ISimpleMarkerSymbol symbol, IPoint point, ExportDisplay display)
		{
			// Size is the full marker extent, so every shape below reaches half of it from the
			// origin.
			double size = symbol.Size * display.GetDisplayUnitScale();
			IPolygon polygonClass = new PolygonClass()
			{
				SpatialReference = point.SpatialReference
			};
			IPointCollection pointCollection = (IPointCollection)polygonClass;
			switch (symbol.Style)
			{
				case esriSimpleMarkerStyle.esriSMSCircle:
				{
					// Seventeen vertices are added, and i % 16 makes the last equal the first,
					// closing a 16-sided circle. It starts at the top (0, size/2) because sine
					// drives X and cosine drives Y. Size 10 gives radius 5.
					for (int i = 0; i <= 16; i++)
					{
						pointCollection.AddPoint(new PointClass()
						{
							X = Math.Sin(2 * Math.PI * ((double)(i % 16) / 16)) * (size / 2),
							Y = Math.Cos(2 * Math.PI * ((double)(i % 16) / 16)) * (size / 2)
						}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
					break;
				}
				case esriSimpleMarkerStyle.esriSMSSquare:
				{
					pointCollection.AddPoint(new PointClass()
					{
						X = -size / 2,
						Y = -size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = size / 2,
						Y = -size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = size / 2,
						Y = size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -size / 2,
						Y = size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -size / 2,
						Y = -size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					break;
				}
				case esriSimpleMarkerStyle.esriSMSCross:
				case esriSimpleMarkerStyle.esriSMSX:
				{
					// The cross is a plus shape whose arms are 2 * num wide and reach 20 * num,
					// which is half the size; size 40 gives num 1, arms 2 wide reaching 20.
					double num = size / 2 / 20;
					pointCollection.AddPoint(new PointClass()
					{
						X = -num,
						Y = -num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -num,
						Y = -20 * num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = num,
						Y = -20 * num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = num,
						Y = -num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = 20 * num,
						Y = -num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = 20 * num,
						Y = num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = num,
						Y = num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = num,
						Y = 20 * num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -num,
						Y = 20 * num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -num,
						Y = num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -20 * num,
						Y = num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -20 * num,
						Y = -num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -num,
						Y = -num
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					// The X style is the same plus rotated 45 degrees about the origin before it
					// is moved to the point.
					if (symbol.Style == esriSimpleMarkerStyle.esriSMSX)
					{
						((ITransform2D)polygonClass).Rotate(new PointClass()
						{
							X = 0,
							Y = 0
						}, Math.PI / 4);
					}
					break;
				}
				// Any other style is drawn as a diamond with vertices on the axes at half the
				// size.
				default:
				{
					pointCollection.AddPoint(new PointClass()
					{
						X = 0,
						Y = -size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = size / 2,
						Y = 0
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = 0,
						Y = size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = -size / 2,
						Y = 0
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					pointCollection.AddPoint(new PointClass()
					{
						X = 0,
						Y = -size / 2
					}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					break;
				}
			}
			((ITopologicalOperator)polygonClass).Simplify();
			((ITransform2D)polygonClass).Move(point.X + symbol.XOffset * display.GetDisplayUnitScale(), point.Y + symbol.YOffset * display.GetDisplayUnitScale());
			// The angle is in degrees and is applied only when nonzero.
			double angle = display.GetSimpleMarkerAngle(symbol);
			if (angle != 0)
			{
				((ITransform2D)polygonClass).Rotate(point, (angle * Math.PI) / 180);
			}
			((ITopologicalOperator)polygonClass).Simplify();
			if (polygonClass.IsEmpty)
			{
				return null;
			}
			return polygonClass;
		}

		public static IPolygon CreateArrowMarkerPolygon(IArrowMarkerSymbol symbol, IPoint point, ExportDisplay display)
		{
			// The arrow is a triangle with its tip at the origin and its base one length back
			// along negative X; length 10 and width 6 give (0,0), (-10,-3) and (-10,3). The tip
			// therefore lands on the offset point, pointing along positive X before rotation.
			double size = symbol.Length * display.GetDisplayUnitScale();
			double width = symbol.Width * display.GetDisplayUnitScale();
			IPolygon polygonClass = new PolygonClass()
			{
				SpatialReference = point.SpatialReference
			};
			IPointCollection pointCollection = (IPointCollection)polygonClass;
			pointCollection.AddPoint(new PointClass()
			{
				X = 0,
				Y = 0
			}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
			pointCollection.AddPoint(new PointClass()
			{
				X = -size,
				Y = -width / 2
			}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
			pointCollection.AddPoint(new PointClass()
			{
				X = -size,
				Y = width / 2
			}, ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
			((ITopologicalOperator)polygonClass).Simplify();
			((ITransform2D)polygonClass).Move(point.X + symbol.XOffset * display.GetDisplayUnitScale(), point.Y + symbol.YOffset * display.GetDisplayUnitScale());
			// As with simple markers, the angle is in degrees and rotation about the point is
			// skipped when it is zero.
			double angle = display.GetArrowAngle(symbol);
			if (angle != 0)
			{
				((ITransform2D)polygonClass).Rotate(point, (angle * Math.PI) / 180);
			}
			((ITopologicalOperator)polygonClass).Simplify();
			if (polygonClass.IsEmpty)
			{
				return null;
			}
			return polygonClass;
		}
	}
}
