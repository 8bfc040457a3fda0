/*
 * Tests check the drawing rules by exporting into a temporary DXF file and reading the entities
 * back, except where they call the geometry and symbol helpers directly. Export creates a context
 * for the file and sets up a display in points over 0..100 by 0..80 at reference scale 1. It wraps
 * both in an ExportDisplay and runs the test's draw action between StartDrawing and FinishDrawing.
 * It then saves the file and returns its entities. Tests query those entities by DXF group code:
 * 10 and 20 for coordinates, 70 for flags, 90 and 93 for vertex counts, 43 for width and 420 for
 * true colour. The remaining tests call MarkerPolygonFactory, CalloutBuilder, MapHelpers and
 * SymbolExportHelper without writing a file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalloutMarkers;
using Dalsatra.SmartExporter.Settings;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geometry;
using netDxf;
using netDxf.Header;
using netDxf.Tables;
using Xunit;
using static ESRI.ArcGIS.Display.esriTextVerticalAlignment;
using static ESRI.ArcGIS.Display.esriTextHorizontalAlignment;
using static ESRI.ArcGIS.Display.esriSimpleMarkerStyle;
using static ESRI.ArcGIS.Display.esriSimpleLineStyle;
using static ESRI.ArcGIS.Display.esriLineCalloutStyle;
using static Dalsatra.SmartExporter.Settings.PointOutputFormat;
using static Dalsatra.SmartExporter.Settings.PolygonOutputFormat;
using static Dalsatra.SmartExporter.Settings.LineOutputFormat;
using static ESRI.ArcGIS.Display.esriSimpleFillStyle;
using Entity = SmartExporter.Tests.BehindTheScript.Entity;

namespace SmartExporter.Tests
{
	/// <summary>
	/// The drawing rules as the plug-in's comments give them, on a map in points at reference scale 1 that is
	/// also the page: coordinates pass through and a symbol point is a unit. Serial: SanitizeName's cache is static.
	/// </summary>
	[Collection("Running application")]
	public class RulesTests
	{
		static IPoint Point(double x, double y)
		{
			return new PointClass { X = x, Y = y };
		}

		/// <summary>
		/// xy holds flat x, y pairs, so it needs an even length. Polygons are closed after their
		/// points are added; other collections keep the points as given.
		/// </summary>
		static T Shape<T>(T shape, params double[] xy) where T : IPointCollection
		{
			// Passing Type.Missing for both the before and after arguments appends each point at
			// the end.
			object missing = Type.Missing;
			for (int i = 0; i < xy.Length; i += 2)
				shape.AddPoint(Point(xy[i], xy[i + 1]), ref missing, ref missing);
			(shape as IPolygon)?.Close();
			return shape;
		}

		static IEnvelope Box(double xMin, double yMin, double xMax, double yMax)
		{
			var box = new EnvelopeClass();
			box.PutCoords(xMin, yMin, xMax, yMax);
			return box;
		}

		/// <summary>
		/// Flattens the points to x0, y0, x1, y1 and so on, the same layout the expected arrays
		/// use.
		/// </summary>
		static double[] Xy(IGeometry geometry)
		{
			var points = (IPointCollection)geometry;
			return Enumerable.Range(0, points.PointCount).SelectMany(i => new[] { points.get_Point(i).X, points.get_Point(i).Y }).ToArray();
		}

		/// <summary>
		/// Pairs the code-10 values with the code-20 values by position; Zip stops at the shorter
		/// list.
		/// </summary>
		static double[] Vertices(Entity entity)
		{
			return entity.Numbers(10).Zip(entity.Numbers(20), (x, y) => new[] { x, y }).SelectMany(p => p).ToArray();
		}

		/// <summary>
		/// Checks the counts first, because Zip alone would pass silently on a shorter list; each
		/// pair must then agree to nine decimal places.
		/// </summary>
		static void Near(IEnumerable<double> expected, IEnumerable<double> actual)
		{
			Assert.Equal(expected.Count(), actual.Count());
			foreach (var pair in expected.Zip(actual, (e, a) => new[] { e, a }))
				Assert.Equal(pair[0], pair[1], 9);
		}

		/// <summary>A view whose display has no clip region, which the display's draw methods allow for.</summary>
		class UnclippedView : IActiveView
		{
			/// <summary>
			/// The explicit IDraw.ClipRegion returns null; the second half of the clip test uses
			/// this to draw with no clip region at all.
			/// </summary>
			class UnclippedDisplay : ScreenDisplayClass, IDraw
			{
				IGeometry IDraw.ClipRegion { get { return null; } }
			}

			public IScreenDisplay ScreenDisplay { get; } = new UnclippedDisplay();
			public IEnvelope Extent { get; set; }
			public void Refresh() { }
		}

		static List<Entity> Export(ExportOptions options, Action<CalloutMarkers.DxfExporter, ExportDisplay> draw, IActiveView view = null)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dxf");
			// Working in points matches the display units set below, so with reference scale 1 a
			// symbol size in points is also a drawing unit.
			CalloutMarkers.DxfExporter context = BehindTheScript.CreateContext(file, options, esriUnits.esriPoints);
			IActiveView map = view ?? new MapClass();
			map.ScreenDisplay.DisplayTransformation.Units = esriUnits.esriPoints;
			map.ScreenDisplay.DisplayTransformation.VisibleBounds = Box(0, 0, 100, 80);
			map.ScreenDisplay.DisplayTransformation.ReferenceScale = 1;
			// The display is disposed before Save, so FinishDrawing and the disposal both happen
			// before the file is written.
			using (var display = new ExportDisplay(context, map, map))
			{
				display.StartDrawing(0, -1);
				draw(context, display);
				display.FinishDrawing();
			}
			// Save writes the file and parses it back into entities; the file is then deleted, so
			// only the parsed list outlives the call.
			List<Entity> entities = BehindTheScript.Save(context, file);
			File.Delete(file);
			return entities;
		}

		[Fact]
		public void PolylinePartsWithEqualEndsAreClosedWithoutTheDuplicate()
		{
			object missing = Type.Missing;
			var line = new PolylineClass();
			// This path ends on its first point, so it is written with four vertices and the
			// closed flag, without repeating the last one.
			line.AddGeometry(Shape(new PathClass(), 0, 0, 10, 0, 10, 10, 0, 10, 0, 0), ref missing, ref missing);
			line.AddGeometry(Shape(new PathClass(), 0, 0, 10, 0, 10, 10), ref missing, ref missing);
			// The two points are equal, but a two-point part stays open and keeps both points.
			line.AddGeometry(Shape(new PathClass(), 5, 5, 5, 5), ref missing, ref missing);
			List<Entity> entities = Export(new ExportOptions(), (context, display) => context.ExportPolyline(line, new SimpleLineSymbolClass { Width = 2 }, display));
			// Flag 1 is closed, 128 the continuous line type pattern; two points never close.
			Assert.Equal(new[] { 129.0, 128, 128 }, entities.Select(e => e.Numbers(70)[0]));
			Assert.Equal(new[] { 0.0, 0, 10, 0, 10, 10, 0, 10 }, Vertices(entities[0]));
			Assert.Equal(new[] { 3.0, 2 }, entities.Skip(1).Select(e => e.Numbers(90)[0]));
			// Code 43 is the constant width; the symbol's width of 2 points is 2 units at
			// reference scale 1.
			Assert.Equal(2, entities[0].Numbers(43)[0]);
		}

		[Fact]
		public void PointFormatsWriteTheirEntityAndColoursKeepRedInTheLowByte()
		{
			// s is the half side of a square inscribed in radius 6 (about 4.243). t is the half
			// base of an upward triangle in the same circle (about 5.196), whose base lies at 40 −
			// 3 = 37.
			double s = 6 * Math.Sqrt(0.5), t = 6 * Math.Sqrt(0.75);
			double[] diamond = { 50, 46, 46, 40, 54, 40, 50, 34 };
			var expected = new Dictionary<PointOutputFormat, double[]>
			{
				{ ExportAsPoint, new double[] { 50, 40 } },
				{ ExportAsEmptyCircle, new double[] { 50, 40 } },
				// Upper right, upper left, lower right, lower left: the solid's crossed order.
				{ ExportAsFilledSquare, new[] { 50 + s, 40 + s, 50 - s, 40 + s, 50 + s, 40 - s, 50 - s, 40 - s } },
				// Top, left, right, bottom; 12 high and 8 wide for size 12.
				{ ExportAsFilledDiamond, diamond },
				{ ConvertToPolygonsIfPossible, diamond },
				// Pointing up, inscribed in radius 6; the fourth corner repeats the third.
				{ ExportAsFilledTriangle, new double[] { 50, 46, 50 - t, 37, 50 + t, 37, 50 + t, 37 } },
			};
			foreach (var pair in expected)
			{
				var symbol = new SimpleMarkerSymbolClass { Size = 12, Color = new RgbColorClass { RGB = 0x332211 } };
				Entity entity = Export(new ExportOptions { PointFormat = pair.Key }, (context, display) => context.ExportPoint(Point(50, 40), symbol, display)).Single();
				Assert.Equal(pair.Key == ExportAsPoint ? "POINT" : pair.Key == ExportAsEmptyCircle ? "CIRCLE" : "SOLID", entity.Type);
				// Codes 10 to 13 are the corner x values; only the codes present are taken, each
				// paired with the y at code + 10. A POINT or CIRCLE yields one pair and a SOLID
				// four.
				Near(pair.Value, Enumerable.Range(10, 4).Where(code => entity.Get(code).Any()).SelectMany(code => new[] { entity.Numbers(code)[0], entity.Numbers(code + 10)[0] }));
				// The ArcObjects RGB value keeps red in the low byte, so 0x332211 is red 0x11,
				// green 0x22 and blue 0x33; DXF code 420 stores 0xRRGGBB, giving 0x112233.
				Assert.Equal(0x112233, (int)entity.Numbers(420)[0]);
				if (entity.Type == "CIRCLE")
					Assert.Equal(6, entity.Numbers(40)[0]);
			}
		}

		[Fact]
		public void TextAlignsAndBoxedTextAttachesAtTheEnvelopeAnchor()
		{
			var cases = new[]
			{
				// Vertical, horizontal; TEXT 72 and 73; MTEXT 71, anchor in the 0..100 x 0..20 box and width.
				Tuple.Create(esriTVATop, esriTHALeft, new double[] { 0, 3, 1, 0, 20, 100 }),
				Tuple.Create(esriTVACenter, esriTHARight, new double[] { 2, 2, 6, 100, 10, 100 }),
				// MText has no baseline row: bottom; the box anchor keeps the upper-left corner.
				Tuple.Create(esriTVABaseline, esriTHACenter, new double[] { 1, 0, 8, 0, 20, 100 }),
				Tuple.Create(esriTVABottom, esriTHAFull, new double[] { 1, 1, 8, 50, 0, 100 }),
			};
			IEnvelope box = Box(0, 0, 100, 20);
			List<Entity> entities = Export(new ExportOptions(), (context, display) =>
			{
				foreach (var item in cases)
				{
					var symbol = new TextSymbolClass { VerticalAlignment = item.Item1, HorizontalAlignment = item.Item2 };
					// Each case writes a TEXT and then an MTEXT, so the entities alternate, which
					// the assertion below checks.
					context.ExportText(Point(50, 10), "Label", symbol, display);
					context.ExportTextInEnvelope(box, "Label", symbol, display);
				}
			});
			Assert.Equal(string.Join(" ", cases.Select(c => "TEXT MTEXT")), string.Join(" ", entities.Select(e => e.Type)));
			for (int i = 0; i < cases.Length; i++)
			{
				Entity text = entities[2 * i], mtext = entities[2 * i + 1];
				// The TEXT insertion point stays at the given point for every alignment. Only
				// codes 72 and 73 change: centre-right gives 72 = 2 and 73 = 2, and the MTEXT then
				// has 71 = 6 anchored at (100, 10).
				Assert.Equal(new[] { 50.0, 10 }, Vertices(text));
				Near(cases[i].Item3, new[] { text.Numbers(72)[0], text.Numbers(73)[0], mtext.Numbers(71)[0] }.Concat(Vertices(mtext)).Concat(mtext.Numbers(41)));
			}
		}

		[Fact]
		public void GridSnapsTickMarksAndOpenAxisAlignedLines()
		{
			var options = new ExportOptions { PointFormat = ExportAsPoint };
			options.SetSnapToGrid(true);
			// With origin 1000 and interval 500, the point (1880, 1260) is at 1.76 intervals in x
			// and 0.52 in y. Both round up, to 2000 and 1500, which gives the offset (120, 240).
			var grid = new MeasuredGridClass { XOrigin = 1000, YOrigin = 1000, XIntervalSize = 500, YIntervalSize = 500, Units = esriUnits.esriPoints };
			Vector2 offset = default(Vector2), otherMarker = default(Vector2), switchedOff = default(Vector2);
			List<Entity> entities = Export(options, (context, display) =>
			{
				void Line(params double[] xy)
				{
					context.ExportPolyline(Shape(new PolylineClass(), xy), new SimpleLineSymbolClass(), display);
				}
				// The tracker links the grid to a map frame on the page view; together with
				// SetSnapToGrid, this is what makes the context snap.
				display.SetTracker(new MapGridContext(new MapFrameClass { Map = (IMap)display.GetPageView() }, grid));
				offset = context.GetTickMarkOffset(display, Point(1880, 1260));
				// A separately created marker symbol gets a zero offset, as asserted below.
				otherMarker = context.GetTickMarkOffset(display, Point(1880, 1260), new SimpleMarkerSymbolClass());
				// Exact halves go to the even multiple: 1.5 to 2 and 0.5 to 0.
				context.ExportPoint(Point(1750, 1250), grid.TickMarkSymbol, display);
				Line(1100, 1260, 1900, 1260);
				Line(1880, 1100, 1880, 1900);
				Line(1100, 1240, 1900, 1260);
				Line(1880, 1100, 1880, 1900, 1880, 1100);
				// With the display rotated 30 degrees, the same horizontal line is written
				// unsnapped.
				display.DisplayTransformation.Rotation = 30;
				Line(1100, 1260, 1900, 1260);
				// The option is switched off during drawing and the next offset is zero, so the
				// option is read at each call.
				options.SetSnapToGrid(false);
				switchedOff = context.GetTickMarkOffset(display, Point(1880, 1260));
			});
			Assert.Equal(new[] { 120.0, 240 }, new[] { offset.X, offset.Y });
			Assert.Equal(new[] { 0.0, 0, 0, 0 }, new[] { otherMarker.X, otherMarker.Y, switchedOff.X, switchedOff.Y });
			// Horizontal lines snap in Y, vertical ones in X; slanted, closed or rotated ones stay.
			Assert.Equal(new double[] { 2000, 1000, 1100, 1500, 1900, 1500, 2000, 1100, 2000, 1900, 1100, 1240, 1900, 1260, 1880, 1100, 1880, 1900, 1100, 1260, 1900, 1260 }, entities.SelectMany(Vertices));
		}

		[Fact]
		public void FillsAndOutlinesFollowThePolygonFormat()
		{
			// In the low-byte-red RGB, red is 0x0000FF and blue is 0xFF0000; in DXF code 420 these
			// come out the other way round, as 0xFF0000 and 0x0000FF.
			IColor red = new RgbColorClass { RGB = 0x0000FF }, blue = new RgbColorClass { RGB = 0xFF0000 };
			var symbols = new Dictionary<string, IFillSymbol>
			{
				{ "a", new SimpleFillSymbolClass { Color = red, Outline = new SimpleLineSymbolClass { Color = blue, Width = 2 } } },
				{ "b", new SimpleFillSymbolClass { Color = red, Outline = null } },
				{ "c", new SimpleFillSymbolClass { Color = red, Style = esriSFSNull, Outline = new SimpleLineSymbolClass { Color = blue, Width = 2 } } },
			};
			var expected = new Dictionary<PolygonOutputFormat, string>
			{
				{ FillAsHatchAndOutlineAsPolyline, "a HATCH red, a LWPOLYLINE blue 2, b HATCH red, c LWPOLYLINE blue 2" },
				{ FillAsHatchAndNoOutline, "a HATCH red, b HATCH red" },
				// Without an outline the fill becomes a thin polyline in its own colour.
				{ NoFillAndOutlineAsPolyline, "a LWPOLYLINE blue 2, b LWPOLYLINE red 0, c LWPOLYLINE blue 2" },
				// A thin polyline takes the outline's colour, even for an invisible fill.
				{ JustAThinClosedPolyline, "a LWPOLYLINE blue 0, b LWPOLYLINE red 0, c LWPOLYLINE blue 0" },
			};
			IPolygon square = Shape(new PolygonClass(), 10, 10, 40, 10, 40, 40, 10, 40);
			foreach (var pair in expected)
			{
				List<Entity> entities = Export(new ExportOptions { PolygonFormat = pair.Key }, (context, display) =>
				{
					foreach (var symbol in symbols)
					{
						display.SetLabel(symbol.Key);
						display.SetSymbol((ISymbol)symbol.Value);
						display.DrawPolygon(square);
					}
				});
				// The layer is the label set before each polygon. Symbol c has a null fill style,
				// so it never gets a hatch, and symbol b has no outline polyline.
				Assert.Equal(pair.Value, string.Join(", ", entities.Select(e => e.Layer + " " + e.Type + (e.Numbers(420)[0] == 0xFF0000 ? " red" : " blue") + (e.Type == "HATCH" ? "" : " " + e.Numbers(43)[0]))));
				// The square's four corners give four boundary vertices, counted by code 93 for a
				// hatch and code 90 for a polyline.
				Assert.All(entities, e => Assert.Equal(4, e.Type == "HATCH" ? e.Numbers(93)[0] : e.Numbers(90)[0]));
				Assert.All(entities.Where(e => e.Type == "LWPOLYLINE"), e => Assert.Equal(1, (int)e.Numbers(70)[0] & 1));
			}
		}

		[Fact]
		public void MarkersBecomeShapesOnlyWhenConvertingToPolygons()
		{
			var multi = new MultiLayerMarkerSymbolClass();
			multi.AddLayer(new SimpleMarkerSymbolClass { Style = esriSMSCircle });
			multi.AddLayer(new ArrowMarkerSymbolClass());
			var symbols = new Dictionary<string, IMarkerSymbol>
			{
				{ "simple", new SimpleMarkerSymbolClass { Style = esriSMSSquare } },
				{ "outlined", new SimpleMarkerSymbolClass { Outline = true, OutlineColor = new RgbColorClass { RGB = 0xFF0000 } } },
				{ "character", new CharacterMarkerSymbolClass { CharacterIndex = 'A', Size = 20 } },
				{ "arrow", new ArrowMarkerSymbolClass() },
				{ "multi", multi },
				{ "hidden", new SimpleMarkerSymbolClass { Color = new RgbColorClass { NullColor = true } } },
			};
			// Symbol "hidden" has a null colour and writes nothing in either format. The outlined
			// simple marker adds its outline as a polyline only when markers are converted to
			// polygons.
			var expected = new Dictionary<PointOutputFormat, string>
			{
				{ ConvertToPolygonsIfPossible, "simple HATCH, outlined HATCH, outlined LWPOLYLINE, character HATCH, arrow HATCH, multi HATCH, multi HATCH" },
				{ ExportAsPoint, "simple POINT, outlined POINT, character POINT, arrow POINT, multi POINT" },
			};
			foreach (var pair in expected)
			{
				List<Entity> entities = Export(new ExportOptions { PointFormat = pair.Key }, (context, display) =>
				{
					foreach (var symbol in symbols)
					{
						display.SetLabel(symbol.Key);
						display.DrawMarker(Point(50, 40), symbol.Value);
					}
				});
				Assert.Equal(pair.Value, string.Join(", ", entities.Select(e => e.Layer + " " + e.Type)));
				// Multi-layer markers draw their layers last to first: the arrow's 3 corners, then the circle's 16.
				if (pair.Key == ConvertToPolygonsIfPossible)
					Assert.Equal(new[] { 3.0, 16 }, entities.Where(e => e.Layer == "multi").Select(e => e.Numbers(93)[0]));
			}
		}

		[Fact]
		public void PointsAndTextOutsideTheClipRegionAreDroppedAndNoneWithoutOne()
		{
			List<Entity> entities = Export(new ExportOptions { PointFormat = ExportAsPoint }, (context, display) =>
			{
				// The clip square 0..20 contains (10, 10) but not (50, 40), so only the first
				// point and the "in" text survive.
				display.ClipGeometry = Shape(new PolygonClass(), 0, 0, 20, 0, 20, 20, 0, 20);
				display.DrawMultipoint(Shape(new MultipointClass(), 10, 10, 50, 40));
				display.DrawText(Point(50, 40), "out");
				display.DrawText(Point(10, 10), "in");
			});
			Assert.Equal(new[] { "POINT", "TEXT" }, entities.Select(e => e.Type));
			Assert.Equal(new[] { 10.0, 10 }, Vertices(entities[0]));
			// Group code 1 holds the text string.
			Assert.Equal("in", entities[1].Get(1).Single());

			entities = Export(new ExportOptions { PointFormat = ExportAsPoint }, (context, display) =>
			{
				// With UnclippedView the display has no clip region, so the point and text at (50,
				// 40) are both written.
				display.DrawMultipoint(Shape(new MultipointClass(), 50, 40));
				display.DrawText(Point(50, 40), "unclipped");
			}, new UnclippedView());
			Assert.Equal(new[] { "POINT", "TEXT" }, entities.Select(e => e.Type));
		}

		[Fact]
		public void MarkerPolygonsHaveTheShapesAndSizesTheirStylesGive()
		{
			// Cross arms in tenths of the half size: size 20 reaches out 10 with arms 1 wide.
			double[] arms = { -1, -1, -1, -20, 1, -20, 1, -1, 20, -1, 20, 1, 1, 1, 1, 20, -1, 20, -1, 1, -20, 1, -20, -1, -1, -1 };
			// Each arm point is turned by the angle, halved and moved to (10, 20); the X style is
			// the same cross at 45 degrees.
			Func<double, double[]> cross = angle => Enumerable.Range(0, arms.Length / 2).SelectMany(i => new[]
			{
				10 + 0.5 * (arms[2 * i] * Math.Cos(angle) - arms[2 * i + 1] * Math.Sin(angle)),
				20 + 0.5 * (arms[2 * i] * Math.Sin(angle) + arms[2 * i + 1] * Math.Cos(angle))
			}).ToArray();
			Export(new ExportOptions(), (context, display) =>
			{
				Func<esriSimpleMarkerStyle, IGeometry> simple = style => MarkerPolygonFactory.CreateSimpleMarkerPolygon(new SimpleMarkerSymbolClass { Style = style, Size = 20 }, Point(10, 20), display);
				// Sixteen sides from the top, the first point repeated to close.
				Near(Enumerable.Range(0, 17).SelectMany(i => new[] { 10 + 10 * Math.Sin(Math.PI * (i % 16) / 8), 20 + 10 * Math.Cos(Math.PI * (i % 16) / 8) }), Xy(simple(esriSMSCircle)));
				Near(new double[] { 0, 10, 20, 10, 20, 30, 0, 30, 0, 10 }, Xy(simple(esriSMSSquare)));
				Near(cross(0), Xy(simple(esriSMSCross)));
				Near(cross(Math.PI / 4), Xy(simple(esriSMSX)));
				Near(new double[] { 10, 10, 20, 20, 10, 30, 0, 20, 10, 10 }, Xy(simple(esriSMSDiamond)));
				// Tip at the offset point, base 8 behind and 6 wide, turned 90° about the symbol point.
				var arrow = new ArrowMarkerSymbolClass { Length = 8, Width = 6, Angle = 90, XOffset = 2 };
				// The offset of 2, turned 90 degrees, puts the tip at (10, 22); the base is 8
				// behind at y = 14 and spans 6, from x = 7 to 13.
				Near(new double[] { 10, 22, 13, 14, 7, 14, 10, 22 }, Xy(MarkerPolygonFactory.CreateArrowMarkerPolygon(arrow, Point(10, 20), display)));
			});
		}

		[Fact]
		public void CalloutBarSideFollowsTheAnchorAndTheLeaderDropsWhenTooClose()
		{
			Export(new ExportOptions(), (context, display) =>
			{
				Func<esriLineCalloutStyle, double, double, IGeometry[]> build = (style, anchorX, tolerance) =>
				{
					var callout = new LineCalloutClass { Style = style, Gap = 2, LeaderTolerance = tolerance, AnchorPoint = Point(anchorX, 1) };
					// With left and bottom alignment, the text box starts at the text point, which
					// the XMin of 0 below confirms.
					var symbol = new TextSymbolClass { HorizontalAlignment = esriTHALeft, VerticalAlignment = esriTVABottom, Background = callout };
					Assert.True(CalloutBuilder.TryBuildCallout(display, symbol, Point(0, 0), "Label", out IPolyline leader, out IPolyline bar, out IPolygon box));
					return new IGeometry[] { leader, bar, box };
				};
				Func<IGeometry[], IEnumerable<double>> barX = parts => Xy(parts[1]).Where((value, i) => i % 2 == 0);
				IGeometry[] left = build(esriLCSBase, -50, 0);
				IEnvelope box = left[2].Envelope;
				Assert.Equal(0, box.XMin, 9);
				// With the anchor at x = −50, the bar stands at the box's left edge less the gap
				// of 2, at x = −2.
				Near(new[] { -2.0, -2 }, barX(left));
				// The base leader runs to the nearer gapped corner.
				Near(new[] { -50, 1, -2, box.YMin }, Xy(left[0]));
				Near(new[] { box.XMax + 2, box.XMax + 2 }, barX(build(esriLCSBase, 500, 0)));
				// The four-point style puts the bar on the right even when the anchor lies to the
				// left.
				Near(new[] { box.XMax + 2, box.XMax + 2 }, barX(build(esriLCSFourPoint, -50, 0)));
				// The anchor at x = 1 lies within the box's x range and gives no leader; a
				// tolerance of 100 drops the leader for the distant anchor too.
				Assert.True(build(esriLCSBase, 1, 0)[0].IsEmpty);
				Assert.True(build(esriLCSBase, -50, 100)[0].IsEmpty);
				// A text symbol without a callout background makes the call return false and
				// leaves all three outputs null.
				Assert.False(CalloutBuilder.TryBuildCallout(display, new TextSymbolClass(), Point(0, 0), "Label", out IPolyline none, out IPolyline noBar, out IPolygon noBox));
				Assert.True(none == null && noBar == null && noBox == null);
			});
		}

		[Fact]
		public void VisibleLayersAreInRangeLeavesInReverseOrder()
		{
			var map = new MapClass { MapUnits = esriUnits.esriMeters };
			map.Extent = Box(0, 0, 100, 80);
			// The scale is read from the display after the extent is set; the limits below are
			// halves and doubles of it, and 0 means no limit.
			double scale = map.ScreenDisplay.DisplayTransformation.ScaleRatio;
			ILayer Layer(string name, double min = 0, double max = 0, bool visible = true)
			{
				return new FeatureLayerClass { Name = name, MinimumScale = min, MaximumScale = max, Visible = visible };
			}
			ILayer Group(bool visible, double min, params ILayer[] children)
			{
				var group = new GroupLayerClass { Visible = visible, MinimumScale = min };
				foreach (ILayer child in children)
					group.Add(child);
				return group;
			}
			// MinimumScale below the scale or MaximumScale above it hides a layer, and a hidden group its children.
			foreach (ILayer layer in new[] { Layer("first"), Layer("minimum below", scale / 2), Layer("maximum above", 0, scale * 2), Layer("in range", scale * 2, scale / 2),
				Group(true, 0, Layer("child"), Layer("hidden child", visible: false)), Group(false, 0, Layer("of hidden")), Group(true, scale / 2, Layer("of out of range")), Layer("last") })
				map.AddLayer(layer);
			// Only leaf layers are returned, in reverse order of adding. The group itself never
			// appears, and neither do its hidden children, the children of a hidden group or those
			// of an out-of-range group.
			Assert.Equal(new[] { "last", "child", "in range", "first" }, MapHelpers.GetVisibleLayers(map, map.ScreenDisplay).Select(l => l.Name));
		}

		/// <summary>
		/// A multi-layer line symbol over a plain list, so tests can set its own colour and width
		/// apart from those of its layers.
		/// </summary>
		class LayeredLine : LineSymbolBase, IMultiLayerLineSymbol
		{
			readonly List<ILineSymbol> layers;
			public LayeredLine(params ILineSymbol[] layers) { this.layers = layers.ToList(); }
			public int LayerCount { get { return layers.Count; } }
			public ILineSymbol get_Layer(int index) { return layers[index]; }
			public void AddLayer(ILineSymbol layer) { layers.Add(layer); }
		}

		/// <summary>
		/// Adds no members of its own; as a marker-line layer it is what ExtractLineLayers leaves
		/// out.
		/// </summary>
		class MarkerLine : LineSymbolBase, IMarkerLineSymbol
		{
		}

		static IColor NoColour()
		{
			return new RgbColorClass { NullColor = true };
		}

		[Fact]
		public void InvisibleSymbolsAreThoseWithNullColourZeroSizeOrNullStyle()
		{
			// A visible layer overrides a null colour, but not a zero width.
			Assert.Equal(new[] { true, false, true, true, true, false, true, true }, new ILineSymbol[]
			{
				null, new SimpleLineSymbolClass(), new SimpleLineSymbolClass { Color = NoColour() }, new SimpleLineSymbolClass { Width = 0 },
				new SimpleLineSymbolClass { Style = esriSLSNull }, new LayeredLine(new SimpleLineSymbolClass()) { Color = NoColour() },
				new LayeredLine(new SimpleLineSymbolClass { Width = 0 }) { Color = NoColour() }, new LayeredLine(new SimpleLineSymbolClass()) { Width = 0 }
			}.Select(SymbolExportHelper.IsInvisibleLine));
			Assert.Equal(new[] { true, false, true, true }, new IFillSymbol[]
			{
				null, new SimpleFillSymbolClass(), new SimpleFillSymbolClass { Color = NoColour() }, new SimpleFillSymbolClass { Style = esriSFSNull }
			}.Select(SymbolExportHelper.IsInvisibleFill));
			var multi = new MultiLayerMarkerSymbolClass { Color = NoColour() };
			multi.AddLayer(new SimpleMarkerSymbolClass());
			// A null-colour marker with an outline stays visible, and so does a null-colour
			// multi-layer marker with a visible layer; size 0 makes a marker invisible.
			Assert.Equal(new[] { true, false, true, false, true, false }, new IMarkerSymbol[]
			{
				null, new SimpleMarkerSymbolClass(), new SimpleMarkerSymbolClass { Color = NoColour() },
				new SimpleMarkerSymbolClass { Color = NoColour(), Outline = true }, new SimpleMarkerSymbolClass { Size = 0 }, multi
			}.Select(SymbolExportHelper.IsInvisibleMarker));
		}

		[Fact]
		public void LineTypesFollowSimpleStylesAndTemplatePatternsSharedByName()
		{
			var cache = new Dictionary<string, LineType>();
			var document = new DxfDocument(DxfVersion.AutoCad2013);
			Func<ILineSymbol, double, LineType> get = (symbol, scale) => SymbolExportHelper.GetDxfLineType(symbol, scale, cache, document);
			Func<double[], ILineSymbol> templated = pattern =>
			{
				var template = new TemplateClass { Interval = 2 };
				for (int i = 0; i < pattern.Length; i += 2)
					template.AddPatternElement(pattern[i], pattern[i + 1]);
				return new CartographicLineSymbolClass { Template = template };
			};
			// Dash-dot-dot has no line type of its own and shares DashDot with dash-dot.
			Assert.Equal(new[] { LineType.Dashed, LineType.Dot, LineType.DashDot, LineType.DashDot, LineType.Continuous }, new[]
			{
				esriSLSDash, esriSLSDot, esriSLSDashDot, esriSLSDashDotDot, esriSLSSolid
			}.Select(style => get(new SimpleLineSymbolClass { Style = style }, 1)));
			Assert.Same(LineType.Continuous, get(new CartographicLineSymbolClass(), 1));
			// A cartographic symbol without a template, or with an empty one, is continuous.
			Assert.Same(LineType.Continuous, get(templated(new double[0]), 1));
			// Interval 2 and element (3, 1) give {6, -2}, doubled until more than five values.
			LineType dashes = get(templated(new double[] { 3, 1 }), 1);
			Assert.Equal(new double[] { 6, -2, 6, -2, 6, -2, 6, -2 }, dashes.Segments);
			// The same pattern at the same scale returns the cached instance.
			Assert.Same(dashes, get(templated(new double[] { 3, 1 }), 1));
			// Scale 0.5 halves every value, giving 3 and −1; it is a different pattern, so it gets
			// a new line type.
			Assert.Equal(new double[] { 3, -1, 3, -1, 3, -1, 3, -1 }, get(templated(new double[] { 3, 1 }), 0.5).Segments);
			Assert.Equal(10, get(templated(new double[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6 }), 1).Segments.Count);
			// The cache holds the three patterns built here: dashes at scale 1, dashes at scale
			// 0.5 and the six-element one. The simple styles use the built-in line types and add
			// nothing to the cache.
			Assert.Equal(3, cache.Count);
			Assert.Equal(6, document.LineTypes.Count);
		}

		[Fact]
		public void LineLayersAreTheVisibleLineLayersLastFirst()
		{
			ILineSymbol first = new SimpleLineSymbolClass(), last = new SimpleLineSymbolClass();
			var layered = new LayeredLine(first, new MarkerLine(), new SimpleLineSymbolClass { Width = 0 }, last);
			var nothingDrawable = new LayeredLine(new MarkerLine());
			// The marker-line layer and the zero-width layer are dropped, and the rest come back
			// last first.
			Assert.Equal(new[] { last, first }, SymbolExportHelper.ExtractLineLayers(layered, MultipleLinesPerFeatureAsNeeded));
			Assert.Equal(new ILineSymbol[] { layered }, SymbolExportHelper.ExtractLineLayers(layered, SingleLineWithWidth));
			// When no layer can be drawn, the symbol itself is returned rather than an empty list.
			Assert.Equal(new ILineSymbol[] { nothingDrawable }, SymbolExportHelper.ExtractLineLayers(nothingDrawable, MultipleLinesPerFeatureAsNeeded));
		}
	}
}
