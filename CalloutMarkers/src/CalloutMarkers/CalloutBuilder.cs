/*
 * Computes the three outlines of a line-callout text background in display units: a box around the
 * measured text and its margins, an accent bar on one side of that box, and a leader line from the
 * callout's anchor to that side. The symbol's background is read both as a line callout and as
 * text margins. The text is measured through the display's device context and scaled by the
 * display unit scale. The box corners are rotated about the text position by the text angle, and
 * distances from the anchor to the box corners pick the side. Any exception clears all three
 * outputs and returns false.
 */
using System;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace CalloutMarkers
{
	internal static class CalloutBuilder
	{
		/// <summary>
		/// All three outputs come back in the display transformation's spatial reference; the
		/// leader may be an empty polyline even when the method returns true.
		/// </summary>
		internal static bool TryBuildCallout(ExportDisplay display, ITextSymbol textSymbol, IPoint position, string text, out IPolyline leader, out IPolyline accentBar, out IPolygon textBox)
		{
			bool succeeded;
			bool dropLeader;
			double textWidth = 0;
			double textHeight = 0;
			double sampleWidth = 0;
			double sampleHeight = 0;
			try
			{
				// If the symbol is not a formatted text symbol or its background is not a line
				// callout with margins, this cast throws, and the catch turns that into a false
				// result.
				ILineCallout callout = (ILineCallout)((IFormattedTextSymbol)textSymbol).Background;
				ITextMargins margins = (ITextMargins)((IFormattedTextSymbol)textSymbol).Background;
				Vector2D origin = new Vector2D(position.X, position.Y);
				double left;
				double bottom;
				// When supported, the text is replaced by the symbol's draw text, so the measured
				// size below comes from that string.
				if (textSymbol is ITextDrawSupport)
				{
					((ITextDrawSupport)textSymbol).GetDrawText(text, out text, out object drawInfo);
				}
				// Measured sizes are multiplied by the display unit scale so they share units with
				// position and the margins, which are scaled the same way.
				textSymbol.GetTextSize(display.hDC, (ITransformation)display.DisplayTransformation, text, ref textWidth, ref textHeight);
				textWidth = textWidth * display.GetDisplayUnitScale();
				textHeight = textHeight * display.GetDisplayUnitScale();
				// A fixed sample string is measured once: half its scaled width becomes the indent
				// of the three- and four-point leader elbows, and its height sets the descent
				// below.
				textSymbol.GetTextSize(display.hDC, (ITransformation)display.DisplayTransformation, Strings.StringTable.StringEntry218(), ref sampleWidth, ref sampleHeight);
				double indent = (sampleWidth * 0.5) * display.GetDisplayUnitScale();
				// Places the box's left edge from the anchor X: with text 20 wide at X = 100, left
				// gives 100, right gives 80, and center or full gives 90.
				switch (textSymbol.HorizontalAlignment)
				{
					case esriTextHorizontalAlignment.esriTHALeft:
					{
						left = origin.X;
						break;
					}
					case esriTextHorizontalAlignment.esriTHARight:
					{
						left = origin.X - textWidth;
						break;
					}
					case esriTextHorizontalAlignment.esriTHACenter:
					case esriTextHorizontalAlignment.esriTHAFull:
					{
						left = origin.X - (textWidth / 2);
						break;
					}
					default:
					{
						throw new OperationCanceledException(Strings.StringTable.StringEntry219());
					}
				}
				// Descent is one 7.5th of the sample height, so a sample 15 high at scale 1 gives
				// 2; bottom-aligned text drops the box by it and top-aligned text gives some of it
				// back.
				double descent = sampleHeight / 7.5 * display.GetDisplayUnitScale();
				switch (textSymbol.VerticalAlignment)
				{
					case esriTextVerticalAlignment.esriTVABaseline:
					case esriTextVerticalAlignment.esriTVABottom:
					{
						bottom = origin.Y - descent;
						break;
					}
					case esriTextVerticalAlignment.esriTVATop:
					{
						bottom = origin.Y - textHeight + descent;
						break;
					}
					case esriTextVerticalAlignment.esriTVACenter:
					{
						bottom = origin.Y - textHeight / 2;
						break;
					}
					default:
					{
						throw new OperationCanceledException(Strings.StringTable.StringEntry220());
					}
				}
				Vector2D textOrigin = new Vector2D(left, bottom);
				// Margins widen the box on every side: text 20 by 10 with all margins 2 gives a
				// box 24 by 14 whose lower-left sits 2 left of and 2 below the text origin.
				double boxWidth = textWidth + ((margins.LeftMargin + margins.RightMargin) * display.GetDisplayUnitScale());
				double boxHeight = textHeight + ((margins.BottomMargin + margins.TopMargin) * display.GetDisplayUnitScale());
				Vector2D lowerLeft = textOrigin.AddXY(-margins.LeftMargin * display.GetDisplayUnitScale(), -margins.BottomMargin * display.GetDisplayUnitScale());
				Vector2D lowerRight = lowerLeft.AddXY(boxWidth, 0);
				Vector2D upperLeft = lowerLeft.AddXY(0, boxHeight);
				Vector2D upperRight = lowerLeft.AddXY(boxWidth, boxHeight);
				// Text angle is in degrees and is converted to radians; corners rotate about the
				// text position, not the box centre.
				double angle = (display.GetTextAngle(textSymbol) * Math.PI) / 180;
				lowerLeft = lowerLeft.RotateAround(angle, origin);
				lowerRight = lowerRight.RotateAround(angle, origin);
				upperRight = upperRight.RotateAround(angle, origin);
				upperLeft = upperLeft.RotateAround(angle, origin);
				textBox = new PolygonClass();
				IPointCollection boxPoints = (IPointCollection)textBox;
				// The first corner is added again at the end so the ring is closed.
				boxPoints.AddPoint(lowerLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				boxPoints.AddPoint(lowerRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				boxPoints.AddPoint(upperRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				boxPoints.AddPoint(upperLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				boxPoints.AddPoint(lowerLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				textBox.SpatialReference = display.DisplayTransformation.SpatialReference;
				((ITopologicalOperator)textBox).Simplify();
				// Gap corners are pushed outward along the text direction, left ones by minus the
				// scaled gap and right ones by plus it, so the bar and leader stand clear of the
				// box.
				double gap = callout.Gap * display.GetDisplayUnitScale();
				Vector2D gapLowerLeft = lowerLeft.MoveByPolar(-gap, angle);
				Vector2D gapLowerRight = lowerRight.MoveByPolar(gap, angle);
				Vector2D gapUpperLeft = upperLeft.MoveByPolar(-gap, angle);
				Vector2D gapUpperRight = upperRight.MoveByPolar(gap, angle);
				Vector2D anchor = new Vector2D(callout.AnchorPoint.X, callout.AnchorPoint.Y);
				double toLowerLeft = anchor.DistanceTo(gapLowerLeft);
				double toUpperLeft = anchor.DistanceTo(gapUpperLeft);
				double toLowerRight = anchor.DistanceTo(gapLowerRight);
				double toUpperRight = anchor.DistanceTo(gapUpperRight);
				// The left side wins when a left gap corner is no farther from the anchor than
				// both right gap corners; ties go left.
				bool leftSide = (toLowerLeft <= toLowerRight && toLowerLeft <= toUpperRight) || (toUpperLeft <= toLowerRight && toUpperLeft <= toUpperRight);
				// Four-point style inverts the choice, so its bar and leader use the side away
				// from the anchor.
				if (callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
				{
					leftSide = !leftSide;
				}
				accentBar = new PolylineClass();
				IPointCollection barPoints = (IPointCollection)accentBar;
				if (leftSide)
				{
					// Underline style adds the box corner on the anchor's end of the bar, bending
					// the bar along the box edge; on equal distances it is the lower corner.
					if (callout.Style == esriLineCalloutStyle.esriLCSUnderline && toLowerLeft <= toUpperLeft)
					{
						barPoints.AddPoint(lowerLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
					barPoints.AddPoint(gapLowerLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					barPoints.AddPoint(gapUpperLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					if (callout.Style == esriLineCalloutStyle.esriLCSUnderline && toUpperLeft < toLowerLeft)
					{
						barPoints.AddPoint(upperLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
				}
				else
				{
					if (callout.Style == esriLineCalloutStyle.esriLCSUnderline && toLowerRight <= toUpperRight)
					{
						barPoints.AddPoint(lowerRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
					barPoints.AddPoint(gapLowerRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					barPoints.AddPoint(gapUpperRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					if (callout.Style == esriLineCalloutStyle.esriLCSUnderline && toUpperRight < toLowerRight)
					{
						barPoints.AddPoint(upperRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
				}
				accentBar.SpatialReference = display.DisplayTransformation.SpatialReference;
				((ITopologicalOperator)accentBar).Simplify();
				// The leader always starts at the anchor and ends on the chosen side.
				leader = new PolylineClass();
				IPointCollection leaderPoints = (IPointCollection)leader;
				leaderPoints.AddPoint(anchor.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				Vector2D leftMiddle = (gapLowerLeft + gapUpperLeft).Scale(0.5);
				Vector2D rightMiddle = (gapLowerRight + gapUpperRight).Scale(0.5);
				// These three styles end at the middle of the gap side; three- and four-point
				// first add an elbow one indent outward from that middle, and four-point adds a
				// point one indent outward from the nearer corner before it, with ties going to
				// the upper corner.
				if (callout.Style == esriLineCalloutStyle.esriLCSMidpoint || callout.Style == esriLineCalloutStyle.esriLCSThreePoint || callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
				{
					if (leftSide)
					{
						if (callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
						{
							if (toLowerLeft < toUpperLeft)
							{
								leaderPoints.AddPoint(gapLowerLeft.MoveByPolar(-indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
							}
							else
							{
								leaderPoints.AddPoint(gapUpperLeft.MoveByPolar(-indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
							}
						}
						if (callout.Style == esriLineCalloutStyle.esriLCSThreePoint || callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
						{
							leaderPoints.AddPoint(leftMiddle.MoveByPolar(-indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
						}
						leaderPoints.AddPoint(leftMiddle.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
					else
					{
						if (callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
						{
							if (toLowerRight < toUpperRight)
							{
								leaderPoints.AddPoint(gapLowerRight.MoveByPolar(indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
							}
							else
							{
								leaderPoints.AddPoint(gapUpperRight.MoveByPolar(indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
							}
						}
						if (callout.Style == esriLineCalloutStyle.esriLCSThreePoint || callout.Style == esriLineCalloutStyle.esriLCSFourPoint)
						{
							leaderPoints.AddPoint(rightMiddle.MoveByPolar(indent, angle).ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
						}
						leaderPoints.AddPoint(rightMiddle.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
				}
				else if (leftSide)
				{
					// Other styles run straight to the nearer gap corner on the chosen side; on
					// equal distances the upper corner is used.
					if (toLowerLeft < toUpperLeft)
					{
						leaderPoints.AddPoint(gapLowerLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
					else
					{
						leaderPoints.AddPoint(gapUpperLeft.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
					}
				}
				else if (toLowerRight < toUpperRight)
				{
					leaderPoints.AddPoint(gapLowerRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				}
				else
				{
					leaderPoints.AddPoint(gapUpperRight.ToPoint(), ref MapHelpers.MissingValue, ref MapHelpers.MissingValue);
				}
				dropLeader = false;
				// The leader is replaced by an empty polyline when the anchor lies inside the box
				// or the leader's ends are closer than the scaled leader tolerance.
				double leaderTolerance = callout.LeaderTolerance * display.GetDisplayUnitScale();
				if (((IPointCollection)leader).PointCount < 2)
				{
					dropLeader = true;
				}
				else if (((IRelationalOperator)textBox).Contains((IGeometry)anchor.ToPoint()))
				{
					dropLeader = true;
				}
				else
				{
					IPoint firstPoint = ((IPointCollection)leader).get_Point(0);
					IPoint lastPoint = ((IPointCollection)leader).get_Point(((IPointCollection)leader).PointCount - 1);
					if (((IProximityOperator)firstPoint).ReturnDistance((IGeometry)lastPoint) < leaderTolerance)
					{
						dropLeader = true;
					}
				}
				if (dropLeader)
				{
					leader = new PolylineClass();
				}
				leader.SpatialReference = display.DisplayTransformation.SpatialReference;
				((ITopologicalOperator)leader).Simplify();
				succeeded = true;
			}
			catch
			{
				leader = null;
				accentBar = null;
				textBox = null;
				succeeded = false;
			}
			return succeeded;
		}
	}
}
