// Working replacement for the netDxf library (not the real library): vector, colour and version types.
using System;

namespace netDxf.Header
{
	public enum DxfVersion
	{
		AutoCad2013,
		AutoCad2010,
		AutoCad14
	}
}

namespace netDxf
{
	public struct Vector2
	{
		public Vector2(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }

		public double Y { get; set; }

		public static Vector2 Zero => new Vector2(0.0, 0.0);

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.X + b.X, a.Y + b.Y);

		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.X - b.X, a.Y - b.Y);
	}

	public sealed class AciColor
	{
		private static readonly int[] Palette = BuildPalette();

		public AciColor(byte r, byte g, byte b)
		{
			TrueColor = r << 16 | g << 8 | b;
			int best = int.MaxValue;
			for (int i = 1; i < 256; i++)
			{
				int dr = (Palette[i] >> 16) - r, dg = (Palette[i] >> 8 & 255) - g, db = (Palette[i] & 255) - b;
				if (dr * dr + dg * dg + db * db < best)
				{
					best = dr * dr + dg * dg + db * db;
					Index = i;
				}
			}
		}

		/// <summary>
		/// Index and TrueColor are internal here; netDxf's AciColor has a public Index, typed
		/// short, and public R, G and B.
		/// </summary>
		internal int TrueColor { get; }

		internal int Index { get; }

		// AutoCAD's colour index: 1-9 fixed, 10-249 24 hues in steps of 15 degrees with five
		// brightness levels at full and half saturation, 250-255 greys.
		private static int[] BuildPalette()
		{
			int[] palette = { 0, 0xFF0000, 0xFFFF00, 0x00FF00, 0x00FFFF, 0x0000FF, 0xFF00FF, 0xFFFFFF, 0x808080, 0xC0C0C0 };
			Array.Resize(ref palette, 256);
			for (int i = 10; i < 250; i++)
			{
				double v = new[] { 255, 165, 127, 76, 38 }[i % 10 / 2];
				double min = i % 2 == 1 ? v / 2 : 0.0;
				double h = (i - 10) / 10 / 4.0;
				int sector = (int)h;
				double up = min + (v - min) * (h - sector), down = v - (v - min) * (h - sector);
				double[] rgb = new[] { new[] { v, up, min }, new[] { down, v, min }, new[] { min, v, up }, new[] { min, down, v }, new[] { up, min, v }, new[] { v, min, down } }[sector];
				palette[i] = (int)rgb[0] << 16 | (int)rgb[1] << 8 | (int)rgb[2];
			}
			for (int i = 250; i < 256; i++)
			{
				int grey = (int)(51 + (i - 250) * 40.8);
				palette[i] = grey << 16 | grey << 8 | grey;
			}
			return palette;
		}
	}
}
