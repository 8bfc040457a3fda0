// Working replacement for the netDxf library (not the real library): table entries and their collections.
using System;
using System.Collections.Generic;

namespace netDxf.Tables
{
	public abstract class TableObject
	{
		protected TableObject(string name)
		{
			Name = name;
		}

		internal string Name { get; }
	}

	public sealed class Layer : TableObject
	{
		public Layer(string name) : base(name)
		{
		}
	}

	public sealed class TextStyle : TableObject
	{
		public TextStyle(string name, string font) : base(name)
		{
			Font = font;
		}

		internal string Font { get; }
	}

	public sealed class LineType : TableObject
	{
		public LineType(string name) : base(name)
		{
		}

		public List<double> Segments { get; } = new List<double>();

		public static LineType Continuous { get; } = new LineType("Continuous");

		public static LineType Dashed { get; } = Pattern("DASHED", 0.5, -0.25);

		public static LineType Dot { get; } = Pattern("DOT", 0.0, -0.25);

		public static LineType DashDot { get; } = Pattern("DASHDOT", 0.5, -0.25, 0.0, -0.25);

		private static LineType Pattern(string name, params double[] segments)
		{
			LineType lineType = new LineType(name);
			lineType.Segments.AddRange(segments);
			return lineType;
		}
	}

	public sealed class VPort
	{
		public double ViewHeight { get; set; } = 1.0;

		public Vector2 ViewCenter { get; set; }
	}

	public sealed class TableObjects<T> where T : TableObject
	{
		internal readonly List<T> Items;

		internal TableObjects(params T[] defaults)
		{
			Items = new List<T>(defaults);
		}

		public int Count => Items.Count;

		public int MaxCapacity => short.MaxValue;

		// Names are case-insensitive in DXF, so an entry named like one already held is not added again.
		public void Add(T item)
		{
			// netDxf's Add returns the entry already held under that name, but this one returns
			// nothing.
			if (Items.Exists(i => string.Equals(i.Name, item.Name, StringComparison.OrdinalIgnoreCase)))
				return;
			if (Items.Count >= MaxCapacity)
				throw new InvalidOperationException("The table is full.");
			Items.Add(item);
		}
	}
}
