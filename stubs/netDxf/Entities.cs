// Working replacement for the netDxf library (not the real library): the drawing entities and their DXF data.
using System;
using System.Collections.Generic;
using netDxf.Tables;

namespace netDxf.Entities
{
	public enum MTextAttachmentPoint
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	public enum TextAlignment
	{
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		Middle,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight,
		BaselineLeft,
		BaselineCenter,
		BaselineRight
	}

	public abstract class EntityObject
	{
		private readonly string type;

		protected EntityObject(string type)
		{
			this.type = type;
		}

		/// <summary>
		/// Unset, the layer is null and the entity goes to layer 0 on writing, whereas netDxf gives
		/// each new entity its default layer object.
		/// </summary>
		public Layer Layer { get; set; }

		/// <summary>
		/// Unset, the colour is null and no colour codes are written, whereas netDxf gives each new
		/// entity the by-layer colour.
		/// </summary>
		public AciColor Color { get; set; }

		internal void Write(DxfWriter w, string owner)
		{
			w.Add(0, type);
			w.Add(5, w.NextHandle());
			w.Add(330, owner);
			w.Add(100, "AcDbEntity");
			w.Add(8, Layer?.Name ?? "0");
			if (this is LwPolyline polyline && polyline.LineType != null)
				w.Add(6, polyline.LineType.Name);
			if (Color != null)
			{
				w.Add(62, Color.Index);
				if (w.TrueColor)
					w.Add(420, Color.TrueColor);
			}
			WriteData(w);
		}

		internal abstract void WriteData(DxfWriter w);
	}

	public sealed class LwPolylineVertex
	{
		public LwPolylineVertex(double x, double y, double bulge)
		{
			Position = new Vector2(x, y);
			Bulge = bulge;
		}

		internal Vector2 Position { get; }

		internal double Bulge { get; }
	}

	public sealed class LwPolyline : EntityObject
	{
		private double width;

		public LwPolyline() : base("LWPOLYLINE")
		{
		}

		public List<LwPolylineVertex> Vertexes { get; } = new List<LwPolylineVertex>();

		public bool LineTypeGeneration { get; set; }

		public LineType LineType { get; set; }

		public bool IsClosed { get; set; }

		public void SetConstantWidth(double width)
		{
			this.width = width;
		}

		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbPolyline");
			w.Add(90, Vertexes.Count);
			w.Add(70, (IsClosed ? 1 : 0) | (LineTypeGeneration ? 128 : 0));
			w.Add(43, width);
			foreach (LwPolylineVertex vertex in Vertexes)
			{
				w.Add(10, vertex.Position.X);
				w.Add(20, vertex.Position.Y);
				if (vertex.Bulge != 0.0)
					w.Add(42, vertex.Bulge);
			}
		}
	}

	public sealed class HatchPattern
	{
		private HatchPattern()
		{
		}

		public static HatchPattern Solid { get; } = new HatchPattern();
	}

	public sealed class HatchBoundaryPath
	{
		public HatchBoundaryPath(IList<EntityObject> edges)
		{
			Edges = edges;
		}

		internal IList<EntityObject> Edges { get; }
	}

	// Only solid fills exist; each boundary path is written as one closed polyline made of its
	// polyline edges' vertices.
	public sealed class Hatch : EntityObject
	{
		private readonly IList<HatchBoundaryPath> paths;
		private readonly bool associative;

		/// <summary>
		/// The pattern argument is ignored and SOLID is always written, whereas netDxf's hatch
		/// keeps and writes the pattern it is given.
		/// </summary>
		public Hatch(HatchPattern pattern, IList<HatchBoundaryPath> paths, bool associative) : base("HATCH")
		{
			this.paths = paths;
			this.associative = associative;
		}

		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbHatch");
			w.Add(10, new Vector2(0.0, 0.0));
			w.Add(210, 0.0);
			w.Add(220, 0.0);
			w.Add(230, 1.0);
			w.Add(2, "SOLID");
			w.Add(70, 1);
			w.Add(71, associative ? 1 : 0);
			w.Add(91, paths.Count);
			foreach (HatchBoundaryPath path in paths)
			{
				List<LwPolylineVertex> vertices = new List<LwPolylineVertex>();
				foreach (EntityObject edge in path.Edges)
					vertices.AddRange(((LwPolyline)edge).Vertexes);
				bool bulges = vertices.Exists(v => v.Bulge != 0.0);
				w.Add(92, 2);
				w.Add(72, bulges ? 1 : 0);
				w.Add(73, 1);
				w.Add(93, vertices.Count);
				foreach (LwPolylineVertex vertex in vertices)
				{
					w.Add(10, vertex.Position.X);
					w.Add(20, vertex.Position.Y);
					if (bulges)
						w.Add(42, vertex.Bulge);
				}
				w.Add(97, 0);
			}
			w.Add(75, 0);
			w.Add(76, 1);
			w.Add(98, 0);
		}
	}

	public sealed class Point : EntityObject
	{
		private readonly Vector2 position;

		public Point(Vector2 position) : base("POINT")
		{
			this.position = position;
		}

		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbPoint");
			w.Add(10, position);
		}
	}

	public sealed class Circle : EntityObject
	{
		private readonly Vector2 center;
		private readonly double radius;

		public Circle(Vector2 center, double radius) : base("CIRCLE")
		{
			this.center = center;
			this.radius = radius;
		}

		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbCircle");
			w.Add(10, center);
			w.Add(40, radius);
		}
	}

	public sealed class Solid : EntityObject
	{
		private readonly Vector2[] vertices;

		public Solid(Vector2 v1, Vector2 v2, Vector2 v3) : this(v1, v2, v3, v3)
		{
		}

		public Solid(Vector2 v1, Vector2 v2, Vector2 v3, Vector2 v4) : base("SOLID")
		{
			vertices = new[] { v1, v2, v3, v4 };
		}

		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbTrace");
			for (int i = 0; i < 4; i++)
				w.Add(10 + i, vertices[i]);
		}
	}

	public sealed class MText : EntityObject
	{
		private readonly Vector2 position;
		private readonly double height;
		private readonly double width;

		public MText(Vector2 position, double height, double rectangleWidth) : base("MTEXT")
		{
			this.position = position;
			this.height = height;
			width = rectangleWidth;
		}

		public MTextAttachmentPoint AttachmentPoint { get; set; }

		public TextStyle Style { get; set; }

		public double Rotation { get; set; }

		public string Value { get; set; }

		// Line breaks become \P; text past 250 characters goes out in 250-character chunks (code 3)
		// before the rest (code 1), and the rotation as the X axis direction.
		internal override void WriteData(DxfWriter w)
		{
			string text = (Value ?? "").Replace("\r\n", "\\P").Replace("\n", "\\P");
			w.Add(100, "AcDbMText");
			w.Add(10, position);
			w.Add(40, height);
			w.Add(41, width);
			w.Add(71, (int)AttachmentPoint + 1);
			w.Add(72, 1);
			for (; text.Length > 250; text = text.Substring(250))
				w.Add(3, text.Substring(0, 250));
			w.Add(1, text);
			w.Add(7, Style?.Name ?? "Standard");
			double angle = Rotation * Math.PI / 180.0;
			w.Add(11, new Vector2(Math.Cos(angle), Math.Sin(angle)));
		}
	}

	public sealed class Text : EntityObject
	{
		private readonly Vector2 position;
		private readonly double height;

		public Text(string value, Vector2 position, double height) : base("TEXT")
		{
			Value = value;
			this.position = position;
			this.height = height;
			Alignment = TextAlignment.BaselineLeft;
		}

		public TextAlignment Alignment { get; set; }

		public TextStyle Style { get; set; }

		public double Rotation { get; set; }

		public string Value { get; set; }

		// The enum runs in rows of left, centre, right from top (73 = 3) down to baseline (73 = 0).
		// Any alignment but baseline left also needs the second alignment point.
		internal override void WriteData(DxfWriter w)
		{
			w.Add(100, "AcDbText");
			w.Add(10, position);
			w.Add(40, height);
			w.Add(1, Value ?? "");
			w.Add(50, Rotation);
			w.Add(7, Style?.Name ?? "Standard");
			w.Add(72, (int)Alignment % 3);
			if (Alignment != TextAlignment.BaselineLeft)
				w.Add(11, position);
			w.Add(100, "AcDbText");
			w.Add(73, 3 - (int)Alignment / 3);
		}
	}
}
