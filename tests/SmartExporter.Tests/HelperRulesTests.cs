/*
 * Pins down small helpers with fixed inputs and expected outputs: Vector2D geometry and equality,
 * ResourceHelper's name splitting, escaping and combo box filling, registry reads, name sanitizing
 * and the licence check.
 */
using System;
using System.Windows.Forms;
using CalloutMarkers;
using Xunit;

namespace SmartExporter.Tests
{
	[Collection("Running application")]
	public class HelperRulesTests
	{
		[Fact]
		public void Vector2DMovesRotatesAndComparesExactly()
		{
			var point = new Vector2D(3, 1);
			// PivotBack mirrors through the pivot: (2·1−3, 2·1−1) = (−1, 1); PivotRight turns the
			// offset (0, 1) from (3, 0) a quarter turn clockwise to (1, 0), giving (4, 0).
			Assert.Equal(new Vector2D(-1, 1), point.PivotBack(new Vector2D(1, 1)));
			Assert.Equal(new Vector2D(4, 0), point.PivotRight(new Vector2D(3, 0)));
			Assert.Equal(new Vector2D(5, 1), point.MoveByPolar(2, 0));
			Assert.Equal(new Vector2D(4, 3), point.AddXY(1, 2));
			Vector2D rotated = new Vector2D(2, 0).RotateAround(Math.PI / 2, new Vector2D(1, 0));
			// The offset (1, 0) turned a quarter turn counter-clockwise is (0, 1), and adding the
			// centre gives (1, 1); cos(π/2) is not exactly 0 in doubles, so only 12 digits are
			// compared.
			Assert.Equal(1, rotated.X, 12);
			Assert.Equal(1, rotated.Y, 12);
			// Equality is exact, so 0.1 + 0.2, which is not exactly 0.3 in doubles, gives a
			// different vector.
			Assert.NotEqual(new Vector2D(0.1 + 0.2, 0), new Vector2D(0.3, 0));
			Assert.True((Vector2D)null == null);
			Assert.False(point == null);
			// The angle between is not normalised: 170° to -170° gives -340°.
			double a = 170 * Math.PI / 180;
			Assert.Equal(-340 * Math.PI / 180, new Vector2D(0, 0).AngleBetween(new Vector2D(Math.Cos(a), Math.Sin(a)), new Vector2D(Math.Cos(-a), Math.Sin(-a))), 9);
		}

		[Fact]
		public void ResourceHelperSplitsNamesEscapesTextAndFillsLists()
		{
			// The underscore adds a second space, and digits stay joined to the word before them.
			Assert.Equal("DXF HQ  Mode", ResourceHelper.SplitPascalCase("DxfHq_Mode"));
			Assert.Equal("Auto Cad2013", ResourceHelper.SplitPascalCase("AutoCad2013"));
			// A space becomes an underscore followed by its code, 0020, in four hex digits.
			Assert.Equal("a_0020b", ResourceHelper.EscapeNonAlphanumeric("a b"));
			Assert.Equal(ResourceHelper.EscapeNonAlphanumeric("\u0120"), ResourceHelper.EscapeNonAlphanumeric(" "));

			using (var comboBox = new ComboBox())
			{
				ResourceHelper.FillComboBox(comboBox, new[] { 1, 2, 1 }, 1);
				// With the value held twice the later item is selected, and a value that is not
				// held selects index 0.
				Assert.Equal(2, comboBox.SelectedIndex);
				ResourceHelper.FillComboBox(comboBox, new[] { 1, 2 }, 7);
				Assert.Equal(0, comboBox.SelectedIndex);
			}
		}

		[Fact]
		public void RegistrySettingsReadFallsBackToTheDefault()
		{
			Assert.Equal("fallback", RegistrySettings.ReadRegistryValue("NoBackslash", "fallback"));
			Assert.Equal("fallback", RegistrySettings.ReadRegistryValue("Software\\SmartExporterTests\\" + Guid.NewGuid().ToString("N") + "\\Value", "fallback"));
		}

		[Fact]
		public void SanitizeNameCapsLengthAndFallsBackForEmptyNames()
		{
			string fallback = SymbolExportHelper.SanitizeName(null);
			Assert.False(string.IsNullOrEmpty(fallback));
			Assert.Equal(fallback, SymbolExportHelper.SanitizeName("   "));
			Assert.Equal(200, SymbolExportHelper.SanitizeName(new string('a', 300)).Length);
			Assert.Equal("Roads", SymbolExportHelper.SanitizeName(" Roads "));
		}

		[Fact]
		public void LicenseManagerRefusesAnyCode()
		{
			LicenseManager.Activate("0123456789abcdef0123456789abcdef");
			Assert.False(LicenseManager.IsLicensed());
			Assert.True(LicenseManager.GetKeyMaterial().Length >= 10);
		}
	}
}
