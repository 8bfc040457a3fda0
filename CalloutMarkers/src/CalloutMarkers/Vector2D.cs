/*
 * Represents an immutable 2D point or vector. Every arithmetic, rotation and pivot method returns
 * a new instance. Equality compares coordinates exactly, with no tolerance. Angles are in radians,
 * counterclockwise from the positive X axis, as Math.Atan2 gives them. ToPoint converts the result
 * into an ArcObjects point.
 */
using System;
using ESRI.ArcGIS.Geometry;
using Strings;

namespace CalloutMarkers
{
	internal class Vector2D
	{
		public readonly double X;

		public readonly double Y;

		public Vector2D(double x, double y)
		{
			X = x;
			Y = y;
		}

		public override string ToString()
		{
			return StringTable.StringEntry070() + X + StringTable.StringEntry071() + Y + StringTable.StringEntry046();
		}

		public override bool Equals(object obj)
		{
			if (!(obj is Vector2D))
			{
				return false;
			}
			return this == (Vector2D)obj;
		}

		public override int GetHashCode()
		{
			// Equal vectors always get equal hashes, but swapped coordinates also collide: (1,2)
			// and (2,1) hash the same.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public static bool operator ==(Vector2D point1, Vector2D point2)
		{
			// Two nulls are equal and one null is not, so Equals and != are safe on null. The
			// arithmetic operators do not check for null.
			if (object.ReferenceEquals(point1, null) && object.ReferenceEquals(point2, null))
			{
				return true;
			}
			if (object.ReferenceEquals(point1, null) || object.ReferenceEquals(point2, null))
			{
				return false;
			}
			return point1.X == point2.X && point1.Y == point2.Y;
		}

		public static bool operator !=(Vector2D point1, Vector2D point2)
		{
			return !(point1 == point2);
		}

		public static Vector2D operator +(Vector2D p1, Vector2D p2)
		{
			return new Vector2D(p1.X + p2.X, p1.Y + p2.Y);
		}

		public Vector2D Add(Vector2D p1)
		{
			return new Vector2D(X + p1.X, Y + p1.Y);
		}

		public Vector2D AddXY(double x1, double y1)
		{
			return new Vector2D(X + x1, Y + y1);
		}

		public static Vector2D operator -(Vector2D p1, Vector2D p2)
		{
			return new Vector2D(p1.X - p2.X, p1.Y - p2.Y);
		}

		public Vector2D Subtract(Vector2D p1)
		{
			return new Vector2D(X - p1.X, Y - p1.Y);
		}

		public Vector2D SubtractXY(double x1, double y1)
		{
			return new Vector2D(X - x1, Y - y1);
		}

		public Vector2D Rotate(double theta)
		{
			double cos = Math.Cos(theta);
			double sin = Math.Sin(theta);
			// This is the standard counterclockwise rotation: (1,0) turned by π/2 gives about
			// (0,1).
			return new Vector2D(X * cos - Y * sin, X * sin + Y * cos);
		}

		public Vector2D RotateAround(double angle, Vector2D pFrom)
		{
			return pFrom + (this - pFrom).Rotate(angle);
		}

		public Vector2D PerpendicularRight()
		{
			// A clockwise quarter turn: (1,0) becomes (0,-1). PerpendicularLeft below is the
			// counterclockwise one.
			return new Vector2D(Y, -X);
		}

		public Vector2D PerpendicularLeft()
		{
			return new Vector2D(-Y, X);
		}

		public Vector2D Negate()
		{
			return new Vector2D(-X, -Y);
		}

		public Vector2D PivotRight(Vector2D pPoint)
		{
			return pPoint + (this - pPoint).PerpendicularRight();
		}

		public Vector2D PivotLeft(Vector2D pPoint)
		{
			return pPoint + (this - pPoint).PerpendicularLeft();
		}

		public Vector2D PivotBack(Vector2D pPoint)
		{
			// Reflects this point through pPoint: (3,1) about (1,1) gives (-1,1).
			return pPoint + (this - pPoint).Negate();
		}

		public static Vector2D operator *(Vector2D p, double s)
		{
			return new Vector2D(p.X * s, p.Y * s);
		}

		public Vector2D Scale(double s)
		{
			return new Vector2D(X * s, Y * s);
		}

		public Vector2D MoveByPolar(double r, double psi)
		{
			return new Vector2D(X + r * Math.Cos(psi), Y + r * Math.Sin(psi));
		}

		public Vector2D MoveTowards(double distance, Vector2D p)
		{
			// The direction comes from p taken as a vector from the origin, so p = (0,1) always
			// moves straight up by distance, wherever this point lies.
			return MoveByPolar(distance, p.Angle());
		}

		public double Angle()
		{
			return Math.Atan2(Y, X);
		}

		public static double Distance(Vector2D pPoint1, Vector2D pPoint2)
		{
			double dx = pPoint1.X - pPoint2.X;
			double dy = pPoint1.Y - pPoint2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		public double DistanceTo(Vector2D pPoint2)
		{
			double dx = X - pPoint2.X;
			double dy = Y - pPoint2.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}

		public double AngleBetween(Vector2D pPoint1, Vector2D pPoint2)
		{
			// The result is not normalised and lies in (-2π, 2π). Seen from the origin, p1 (1,0)
			// and p2 (0,1) give π/2.
			return (pPoint2 - this).Angle() - (pPoint1 - this).Angle();
		}

		public IPoint ToPoint()
		{
			PointClass point = new PointClass();
			point.PutCoords(X, Y);
			return point;
		}
	}
}
