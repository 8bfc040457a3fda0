/*
 * Reads manifest resources, turns identifiers and values into display text, and fills combo boxes.
 * Resources are looked up by a fixed namespace prefix followed by the given name. FillComboBox
 * uses SplitPascalCase to build each item's label. DecodeBase64Text chains Base64 decoding,
 * DecodeBytes and UTF-8.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace CalloutMarkers
{
	internal static class ResourceHelper
	{
		public static byte[] ReadEmbeddedResource(string name)
		{
			using (Stream read = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dalsatra.SmartExporter.resources." + name))
			{
				if (read == null)
					throw new IOException("The manifest resource could not be read: " + name);
				byte[] buffer = new byte[read.Length];
				read.Read(buffer, 0, buffer.Length);
				return buffer;
			}
		}

		/// <summary>
		/// Each uppercase A–Z after the first character gets a leading space, and each underscore
		/// becomes a space. So ExportAllPages becomes Export All Pages, and DxfFile becomes Dxf
		/// File, which the replacements below turn into DXF File.
		/// </summary>
		public static string SplitPascalCase(string input)
		{
			string text = "";
			for (int i = 0; i < input.Length; i++)
			{
				char c = input[i];
				if (c == '_')
				{
					text += " ";
				}
				else
				{
					if (text == "" || c < 'A' || c > 'Z')
					{
						text += c;
					}
					else
					{
						text = text + " " + c;
					}
				}
			}
			text = text.Replace("Dxf", "DXF");
			text = text.Replace("Hq", "HQ");
			text = text.Replace("(ft au us)", "(ft)");
			text = text.Replace("(km (squared))", "(sq km)");
			text = text.Replace("(mi (statute))", "(mi)");
			text = text.Replace("(yd us)", "(yd)");
			text = text.Replace("(mi au us)", "(mi)");
			return text;
		}

		public static string GetBuildStamp()
		{
			return "PDF Print Version No. " + ProductInfo.BuildDate.ToString("yyyyMMdd", DateTimeFormatInfo.InvariantInfo) + "R2";
		}

		public static Font CreateUiFont(bool bold)
		{
			return new Font("Courier New", 8.25f, (!bold) ? FontStyle.Regular : FontStyle.Bold, GraphicsUnit.Point, 0);
		}

		/// <summary>
		/// Letters and digits pass through unchanged. Any other character becomes an underscore
		/// followed by the low byte of its code as four hex digits, so a space turns into _0020.
		/// </summary>
		public static string EscapeNonAlphanumeric(string input)
		{
			string text = "";
			string text2 = input;
			for (int i = 0; i < text2.Length; i++)
			{
				char c2 = text2[i];
				if ((c2 >= '0' && c2 <= '9') || (c2 >= 'A' && c2 <= 'Z') || (c2 >= 'a' && c2 <= 'z'))
				{
					text += c2;
				}
				else
				{
					text = text + "_" + (c2 % 256).ToString("x4");
				}
			}
			return text;
		}

		/// <summary>
		/// Works on a copy. In each byte pair, the second byte takes the first's value and the
		/// first becomes the XOR of both; an odd final byte is left alone. Every byte is then XORed
		/// with the repeating three-byte key.
		/// </summary>
		public static byte[] DecodeBytes(byte[] data)
		{
			var array = (byte[])data.Clone();
			for (int i = 0; i < array.Length - 1; i += 2)
			{
				byte b = array[i + 1];
				array[i + 1] = array[i];
				array[i] = (byte)(b ^ array[i]);
			}
			byte[] array2 = { 0x00, 0x00, 0x00 };
			for (int j = 0; j < array.Length; j++)
			{
				array[j] ^= array2[j % array2.Length];
			}
			return array;
		}

		public static string DecodeBase64Text(string encoded)
		{
			return Encoding.UTF8.GetString(DecodeBytes(Convert.FromBase64String(encoded)));
		}

		public static byte[] ReadResourceBytes(string name)
		{
			using (Stream read = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dalsatra.SmartExporter.resources." + name))
			{
				byte[] buffer = new byte[read.Length];
				read.Read(buffer, 0, buffer.Length);
				return buffer;
			}
		}

		/// <summary>
		/// Each entry is a KeyValuePair whose Key is the display label and whose Value is the item.
		/// The last item equal to selected gets selected, or the first entry if none matches.
		/// </summary>
		public static void FillComboBox<T>(ComboBox comboBox, IEnumerable<T> items, T selected)
		{
			int selectedIndex = 0;
			comboBox.Items.Clear();
			foreach (T item in items)
			{
				comboBox.Items.Add(new KeyValuePair<string, T>(SplitPascalCase(item.ToString()), item));
				if (item.Equals(selected))
				{
					selectedIndex = comboBox.Items.Count - 1;
				}
			}
			comboBox.DisplayMember = "Key";
			comboBox.ValueMember = "Value";
			comboBox.SelectedIndex = selectedIndex;
		}
	}
}
