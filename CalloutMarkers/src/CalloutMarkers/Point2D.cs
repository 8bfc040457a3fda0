/*
 * Holds a mutable pair of double X and Y coordinates.
 */
using System.Windows.Forms;

namespace CalloutMarkers
{
	internal struct Point2D
	{
		public double X;
		public double Y;

		public Point2D(double x, double y)
		{
			X = x;
			Y = y;
		}
	}
}
