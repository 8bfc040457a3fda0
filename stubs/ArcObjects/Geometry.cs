// Stand-in for the ArcGIS host's ESRI.ArcGIS.Geometry assembly (not the real library): plain managed
// geometry with only the members that the plug-in and the other stand-ins call, doing the math for real.
// Clip operations (Intersect, Difference, QueryClipped) return copies: the stand-in's clip regions hold
// the whole drawing. No curves exist here, so Densify leaves shapes as they are.
using System;
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.esriSystem;

namespace ESRI.ArcGIS.Geometry
{
	public enum esriGeometryType
	{
		esriGeometryNull = 0, esriGeometryPoint = 1, esriGeometryMultipoint = 2, esriGeometryPolyline = 3,
		esriGeometryPolygon = 4, esriGeometryEnvelope = 5, esriGeometryPath = 6, esriGeometryRing = 11, esriGeometryLine = 13
	}

	public enum esriGeometryDimension
	{
		esriGeometryNoDimension = 0, esriGeometry0Dimension = 1, esriGeometry1Dimension = 2, esriGeometry2Dimension = 4
	}

	public enum esriSegmentExtension
	{
		esriNoExtension = 0
	}

	public interface ISpatialReference
	{
	}

	public interface IGeometry
	{
		esriGeometryType GeometryType { get; }
		ISpatialReference SpatialReference { get; set; }
		bool IsEmpty { get; }
		IEnvelope Envelope { get; }
		void SetEmpty();
	}

	public interface IPoint : IGeometry
	{
		double X { get; set; }
		double Y { get; set; }
		void PutCoords(double x, double y);
	}

	public interface IEnvelope : IGeometry
	{
		double XMin { get; }
		double YMin { get; }
		double XMax { get; }
		double YMax { get; }
		double Width { get; }
		double Height { get; }
		IPoint LowerLeft { get; }
		IPoint UpperLeft { get; }
		IPoint UpperRight { get; }
		IPoint LowerRight { get; }
		void PutCoords(double xMin, double yMin, double xMax, double yMax);
		void Expand(double dx, double dy, bool asRatio);
		void Union(IEnvelope inEnvelope);
	}

	public interface ICurve : IGeometry
	{
		double Length { get; }
		IPoint FromPoint { get; }
		IPoint ToPoint { get; }
		void QueryTangent(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine tangent);
	}

	public interface ISegment : ICurve
	{
	}

	public interface ILine : ISegment
	{
		double Angle { get; }
		void PutCoords(IPoint from, IPoint to);
	}

	public interface IPath : ICurve
	{
	}

	public interface IRing : ICurve
	{
		void Close();
	}

	public interface IPolycurve : ICurve
	{
		void Densify(double maxSegmentLength, double maxDeviation);
	}

	public interface IPolyline : IPolycurve
	{
	}

	public interface IPolygon : IPolycurve
	{
		void Close();
	}

	public interface IMultipoint : IGeometry
	{
	}

	public interface IPointCollection
	{
		int PointCount { get; }
		IPoint get_Point(int i);
		void AddPoint(IPoint inPoint, ref object before, ref object after);
	}

	public interface ISegmentCollection
	{
		int SegmentCount { get; }
		ISegment get_Segment(int i);
		void HasNonLinearSegments(ref bool nonLinearSegments);
		void AddSegmentCollection(ISegmentCollection segments);
	}

	public interface IGeometryCollection
	{
		int GeometryCount { get; }
		IGeometry get_Geometry(int index);
		void AddGeometry(IGeometry inGeometry, ref object before, ref object after);
	}

	public interface ITopologicalOperator
	{
		void Simplify();
		IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension);
		IGeometry Difference(IGeometry other);
		void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry);
	}

	public interface ITopologicalOperator2 : ITopologicalOperator
	{
	}

	public interface IRelationalOperator
	{
		bool Contains(IGeometry other);
	}

	public interface IProximityOperator
	{
		double ReturnDistance(IGeometry other);
	}

	public interface ITransform2D
	{
		void Move(double dx, double dy);
		void Rotate(IPoint origin, double rotationAngle);
	}

	/// <summary>Shared planar math over the vertices of any geometry here.</summary>
	internal static class Geo
	{
		internal static PointClass Point(double x, double y, ISpatialReference spatialReference)
		{
			return new PointClass { X = x, Y = y, SpatialReference = spatialReference };
		}

		internal static PointClass Copy(IPoint p)
		{
			return Point(p.X, p.Y, p.SpatialReference);
		}

		internal static double Distance(IPoint a, IPoint b)
		{
			return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
		}

		internal static List<List<IPoint>> Parts(IGeometry g)
		{
			List<List<IPoint>> parts = new List<List<IPoint>>();
			if (g is GeometryBase b)
				parts.AddRange(b.parts);
			else if (g is IEnvelope e && !e.IsEmpty)
				parts.Add(new List<IPoint> { e.LowerLeft, e.UpperLeft, e.UpperRight, e.LowerRight, e.LowerLeft });
			else if (g is IPoint p && !p.IsEmpty)
				parts.Add(new List<IPoint> { p });
			return parts;
		}

		/// <summary>Each part's segments; a lone point is a zero-length segment, and area parts get their closing edge.</summary>
		static IEnumerable<IPoint[]> Edges(IGeometry g)
		{
			bool area = g is IPolygon || g is IRing || g is IEnvelope;
			foreach (List<IPoint> part in Parts(g))
			{
				if (part.Count == 1)
					yield return new[] { part[0], part[0] };
				for (int i = 0; i + 1 < part.Count; i++)
					yield return new[] { part[i], part[i + 1] };
				if (area && part.Count > 2)
					yield return new[] { part[part.Count - 1], part[0] };
			}
		}

		static double ToSegment(IPoint p, IPoint a, IPoint b)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y, l = dx * dx + dy * dy;
			double t = l == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / l));
			double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return Math.Sqrt(x * x + y * y);
		}

		static double Cross(IPoint o, IPoint a, IPoint b)
		{
			return (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
		}

		static double SegmentToSegment(IPoint[] s, IPoint[] t)
		{
			double d1 = Cross(t[0], t[1], s[0]), d2 = Cross(t[0], t[1], s[1]), d3 = Cross(s[0], s[1], t[0]), d4 = Cross(s[0], s[1], t[1]);
			if (d1 * d2 < 0 && d3 * d4 < 0)
				return 0;
			return Math.Min(Math.Min(ToSegment(s[0], t[0], t[1]), ToSegment(s[1], t[0], t[1])), Math.Min(ToSegment(t[0], s[0], s[1]), ToSegment(t[1], s[0], s[1])));
		}

		/// <summary>Even-odd test over every ring, so holes are outside; points on the boundary count as inside.</summary>
		static bool Inside(IPoint p, IGeometry area)
		{
			bool inside = false;
			foreach (IPoint[] e in Edges(area))
			{
				if (ToSegment(p, e[0], e[1]) < 1e-9)
					return true;
				if ((e[0].Y > p.Y) != (e[1].Y > p.Y) && p.X < e[0].X + (e[1].X - e[0].X) * (p.Y - e[0].Y) / (e[1].Y - e[0].Y))
					inside = !inside;
			}
			return inside;
		}

		/// <summary>An area contains a geometry when every vertex of it lies inside.</summary>
		internal static bool Contains(IGeometry area, IGeometry other)
		{
			List<IPoint> points = Parts(other).SelectMany(part => part).ToList();
			// Only vertices are tested, and a vertex on the boundary counts as inside, so a
			// geometry lying wholly on the area's edge is contained here; ArcObjects' Contains
			// judges the whole geometry, its edges included, and needs the interiors to meet.
			return !area.IsEmpty && points.Count > 0 && points.All(p => Inside(p, area));
		}

		/// <summary>Least distance between two geometries: 0 where they cross or one area holds a vertex of the other.</summary>
		internal static double ReturnDistance(IGeometry a, IGeometry b)
		{
			if ((a is IPolygon || a is IEnvelope) && Parts(b).SelectMany(part => part).Any(p => Inside(p, a)) ||
				(b is IPolygon || b is IEnvelope) && Parts(a).SelectMany(part => part).Any(p => Inside(p, b)))
				return 0;
			List<IPoint[]> edges = Edges(b).ToList();
			double distance = double.PositiveInfinity;
			foreach (IPoint[] e in Edges(a))
				foreach (IPoint[] f in edges)
					distance = Math.Min(distance, SegmentToSegment(e, f));
			return distance;
		}

		internal static bool Same(IPoint a, IPoint b)
		{
			return a.X.Equals(b.X) && a.Y.Equals(b.Y);
		}
	}

	public class PointClass : IPoint, IProximityOperator, IClone
	{
		public double X { get; set; } = double.NaN;
		public double Y { get; set; } = double.NaN;
		public ISpatialReference SpatialReference { get; set; }
		public esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryPoint; } }
		public bool IsEmpty { get { return double.IsNaN(X) || double.IsNaN(Y); } }

		public IEnvelope Envelope
		{
			get
			{
				EnvelopeClass envelope = new EnvelopeClass { SpatialReference = SpatialReference };
				if (!IsEmpty)
					envelope.PutCoords(X, Y, X, Y);
				return envelope;
			}
		}

		public void SetEmpty()
		{
			X = Y = double.NaN;
		}

		public void PutCoords(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double ReturnDistance(IGeometry other)
		{
			return Geo.ReturnDistance(this, other);
		}

		public IClone Clone()
		{
			return Geo.Copy(this);
		}

		public bool IsEqual(IClone other)
		{
			return other is IPoint p && Geo.Same(this, p);
		}
	}

	public class EnvelopeClass : IEnvelope, IRelationalOperator, IClone
	{
		public double XMin { get; private set; } = double.NaN;
		public double YMin { get; private set; } = double.NaN;
		public double XMax { get; private set; } = double.NaN;
		public double YMax { get; private set; } = double.NaN;
		public double Width { get { return XMax - XMin; } }
		public double Height { get { return YMax - YMin; } }
		public IPoint LowerLeft { get { return Geo.Point(XMin, YMin, SpatialReference); } }
		public IPoint UpperLeft { get { return Geo.Point(XMin, YMax, SpatialReference); } }
		public IPoint UpperRight { get { return Geo.Point(XMax, YMax, SpatialReference); } }
		public IPoint LowerRight { get { return Geo.Point(XMax, YMin, SpatialReference); } }
		public ISpatialReference SpatialReference { get; set; }
		public esriGeometryType GeometryType { get { return esriGeometryType.esriGeometryEnvelope; } }
		public bool IsEmpty { get { return double.IsNaN(XMin) || double.IsNaN(YMin) || double.IsNaN(XMax) || double.IsNaN(YMax); } }
		public IEnvelope Envelope { get { return (IEnvelope)Clone(); } }

		public void SetEmpty()
		{
			XMin = YMin = XMax = YMax = double.NaN;
		}

		public void PutCoords(double xMin, double yMin, double xMax, double yMax)
		{
			XMin = xMin;
			YMin = yMin;
			XMax = xMax;
			YMax = yMax;
		}

		/// <summary>As a ratio the sides are scaled about the centre; otherwise each side moves out by dx or dy.</summary>
		public void Expand(double dx, double dy, bool asRatio)
		{
			if (asRatio)
			{
				dx = Width * (dx - 1) / 2;
				dy = Height * (dy - 1) / 2;
			}
			PutCoords(XMin - dx, YMin - dy, XMax + dx, YMax + dy);
		}

		public void Union(IEnvelope inEnvelope)
		{
			if (inEnvelope.IsEmpty)
				return;
			if (IsEmpty)
				PutCoords(inEnvelope.XMin, inEnvelope.YMin, inEnvelope.XMax, inEnvelope.YMax);
			else
				PutCoords(Math.Min(XMin, inEnvelope.XMin), Math.Min(YMin, inEnvelope.YMin), Math.Max(XMax, inEnvelope.XMax), Math.Max(YMax, inEnvelope.YMax));
		}

		public bool Contains(IGeometry other)
		{
			return Geo.Contains(this, other);
		}

		public IClone Clone()
		{
			return new EnvelopeClass { XMin = XMin, YMin = YMin, XMax = XMax, YMax = YMax, SpatialReference = SpatialReference };
		}

		public bool IsEqual(IClone other)
		{
			return other is IEnvelope e && XMin.Equals(e.XMin) && YMin.Equals(e.YMin) && XMax.Equals(e.XMax) && YMax.Equals(e.YMax);
		}
	}

	/// <summary>
	/// Shared body of the vertex-list geometries (line, path, ring, polyline, polygon, multipoint): parts
	/// of points, each class declaring the interfaces it has. Points are kept as added; transforms replace them.
	/// </summary>
	public abstract class GeometryBase : IGeometry, IClone
	{
		internal List<List<IPoint>> parts = new List<List<IPoint>>();
		readonly esriGeometryType type;

		internal GeometryBase(esriGeometryType type)
		{
			this.type = type;
		}

		public esriGeometryType GeometryType { get { return type; } }
		public ISpatialReference SpatialReference { get; set; }
		public bool IsEmpty { get { return PointCount == 0; } }
		public int PointCount { get { return parts.Sum(part => part.Count); } }
		public int GeometryCount { get { return parts.Count; } }
		public int SegmentCount { get { return Segments().Count; } }
		public double Length { get { return Segments().Sum(s => Geo.Distance(s[0], s[1])); } }
		public IPoint FromPoint { get { return IsEmpty ? new PointClass() : parts.First(part => part.Count > 0)[0]; } }
		public IPoint ToPoint { get { return IsEmpty ? new PointClass() : parts.Last(part => part.Count > 0).Last(); } }

		public IEnvelope Envelope
		{
			get
			{
				EnvelopeClass envelope = new EnvelopeClass { SpatialReference = SpatialReference };
				List<IPoint> points = parts.SelectMany(part => part).ToList();
				if (points.Count > 0)
					envelope.PutCoords(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
				return envelope;
			}
		}

		public void SetEmpty()
		{
			parts.Clear();
		}

		public IPoint get_Point(int i)
		{
			return parts.SelectMany(part => part).ElementAt(i);
		}

		/// <summary>Appends to the last part, starting one when there is none.</summary>
		public void AddPoint(IPoint inPoint, ref object before, ref object after)
		{
			// The before and after arguments are ignored, so the point always goes to the end of
			// the last part; ArcObjects inserts it next to the vertex index that either one names.
			if (parts.Count == 0)
				parts.Add(new List<IPoint>());
			parts[parts.Count - 1].Add(inPoint);
		}

		/// <summary>Closes every part: its first point is repeated at its end when the last one differs.</summary>
		public void Close()
		{
			foreach (List<IPoint> part in parts)
				if (part.Count > 1 && !Geo.Same(part[0], part[part.Count - 1]))
					part.Add(Geo.Copy(part[0]));
		}

		List<IPoint[]> Segments()
		{
			return parts.SelectMany(part => part.Skip(1).Select((p, i) => new[] { part[i], p })).ToList();
		}

		public ISegment get_Segment(int i)
		{
			IPoint[] segment = Segments()[i];
			LineClass line = new LineClass { SpatialReference = SpatialReference };
			line.PutCoords(segment[0], segment[1]);
			return line;
		}

		public void HasNonLinearSegments(ref bool nonLinearSegments)
		{
			nonLinearSegments = false;
		}

		/// <summary>Copies the other's parts as parts of this one (a polygon's rings become a polyline's paths).</summary>
		public void AddSegmentCollection(ISegmentCollection segments)
		{
			parts.AddRange(((GeometryBase)segments).parts.Select(part => part.Select(p => (IPoint)Geo.Copy(p)).ToList()).ToList());
		}

		/// <summary>A polygon's part is a ring and a polyline's a path, sharing this geometry's points.</summary>
		public IGeometry get_Geometry(int index)
		{
			GeometryBase part = type == esriGeometryType.esriGeometryPolygon ? (GeometryBase)new RingClass() : new PathClass();
			part.parts.Add(parts[index]);
			part.SpatialReference = SpatialReference;
			return part;
		}

		public void AddGeometry(IGeometry inGeometry, ref object before, ref object after)
		{
			// Here before and after are ignored and the new parts are always appended; in
			// ArcObjects they give the index of the existing part to insert next to.
			parts.AddRange(Geo.Parts(inGeometry).Select(part => new List<IPoint>(part)).ToList());
		}

		/// <summary>
		/// ArcObjects' Densify also adds vertices so that no segment is longer than
		/// maxSegmentLength; this body ignores both arguments, so long straight segments stay
		/// whole.
		/// </summary>
		public void Densify(double maxSegmentLength, double maxDeviation)
		{
		}

		/// <summary>Polygon rings are closed; otherwise the shape stays as it is.</summary>
		public void Simplify()
		{
			// ArcObjects' Simplify also orients outer rings clockwise and holes counter-clockwise,
			// removes repeated vertices and resolves self-intersections; this stub does none of
			// that, and it leaves polylines and multipoints unchanged.
			if (type == esriGeometryType.esriGeometryPolygon)
				Close();
		}

		public IGeometry Intersect(IGeometry other, esriGeometryDimension resultDimension)
		{
			return (IGeometry)Clone();
		}

		public IGeometry Difference(IGeometry other)
		{
			return (IGeometry)Clone();
		}

		public void QueryClipped(IEnvelope clipperEnvelope, IGeometry clippedGeometry)
		{
			GeometryBase target = (GeometryBase)clippedGeometry;
			if (target != this)
			{
				target.parts = ((GeometryBase)Clone()).parts;
				target.SpatialReference = SpatialReference;
			}
		}

		public double ReturnDistance(IGeometry other)
		{
			return Geo.ReturnDistance(this, other);
		}

		public void Move(double dx, double dy)
		{
			Transform(p => Geo.Point(p.X + dx, p.Y + dy, p.SpatialReference));
		}

		/// <summary>Turns counter-clockwise by the angle in radians about the origin.</summary>
		public void Rotate(IPoint origin, double rotationAngle)
		{
			double c = Math.Cos(rotationAngle), s = Math.Sin(rotationAngle);
			Transform(p => Geo.Point(origin.X + (p.X - origin.X) * c - (p.Y - origin.Y) * s, origin.Y + (p.X - origin.X) * s + (p.Y - origin.Y) * c, p.SpatialReference));
		}

		void Transform(Func<IPoint, IPoint> transform)
		{
			foreach (List<IPoint> part in parts)
				for (int i = 0; i < part.Count; i++)
					part[i] = transform(part[i]);
		}

		/// <summary>The tangent starts at the point that far (or that ratio) along the curve, in the direction of the segment there.</summary>
		public void QueryTangent(esriSegmentExtension extension, double distanceAlongCurve, bool asRatio, double length, ILine tangent)
		{
			List<IPoint[]> segments = Segments().Where(s => Geo.Distance(s[0], s[1]) > 0).ToList();
			if (segments.Count == 0)
			{
				tangent.SetEmpty();
				return;
			}
			double distance = Math.Max(0, asRatio ? distanceAlongCurve * Length : distanceAlongCurve);
			int i = 0;
			for (; i < segments.Count - 1 && distance > Geo.Distance(segments[i][0], segments[i][1]); i++)
				distance -= Geo.Distance(segments[i][0], segments[i][1]);
			IPoint a = segments[i][0], b = segments[i][1];
			double l = Geo.Distance(a, b), dx = (b.X - a.X) / l, dy = (b.Y - a.Y) / l;
			distance = Math.Min(distance, l);
			PointClass from = Geo.Point(a.X + dx * distance, a.Y + dy * distance, SpatialReference);
			tangent.PutCoords(from, Geo.Point(from.X + dx * length, from.Y + dy * length, SpatialReference));
		}

		public IClone Clone()
		{
			GeometryBase copy = (GeometryBase)MemberwiseClone();
			copy.parts = parts.Select(part => part.Select(p => (IPoint)Geo.Copy(p)).ToList()).ToList();
			return copy;
		}

		public bool IsEqual(IClone other)
		{
			GeometryBase g = other as GeometryBase;
			return g != null && g.type == type && g.parts.Count == parts.Count &&
				parts.Zip(g.parts, (a, b) => a.Count == b.Count && a.Zip(b, Geo.Same).All(same => same)).All(same => same);
		}
	}

	public class LineClass : GeometryBase, ILine, IClone
	{
		public LineClass() : base(esriGeometryType.esriGeometryLine)
		{
		}

		public double Angle { get { return Math.Atan2(ToPoint.Y - FromPoint.Y, ToPoint.X - FromPoint.X); } }

		public void PutCoords(IPoint from, IPoint to)
		{
			parts = new List<List<IPoint>> { new List<IPoint> { from, to } };
		}
	}

	public class PathClass : GeometryBase, IPath, IPointCollection, ISegmentCollection, IClone
	{
		public PathClass() : base(esriGeometryType.esriGeometryPath)
		{
		}
	}

	public class RingClass : GeometryBase, IRing, IPointCollection, ISegmentCollection, IClone
	{
		public RingClass() : base(esriGeometryType.esriGeometryRing)
		{
		}
	}

	public class PolylineClass : GeometryBase, IPolyline, IPointCollection, ISegmentCollection, IGeometryCollection, ITopologicalOperator2, IProximityOperator, ITransform2D, IClone
	{
		public PolylineClass() : base(esriGeometryType.esriGeometryPolyline)
		{
		}
	}

	public class PolygonClass : GeometryBase, IPolygon, IPointCollection, ISegmentCollection, IGeometryCollection, ITopologicalOperator2, IRelationalOperator, IProximityOperator, ITransform2D, IClone
	{
		public PolygonClass() : base(esriGeometryType.esriGeometryPolygon)
		{
		}

		public bool Contains(IGeometry other)
		{
			return Geo.Contains(this, other);
		}
	}

	public class MultipointClass : GeometryBase, IMultipoint, IPointCollection, ITopologicalOperator2, IProximityOperator, ITransform2D, IClone
	{
		public MultipointClass() : base(esriGeometryType.esriGeometryMultipoint)
		{
		}
	}
}
