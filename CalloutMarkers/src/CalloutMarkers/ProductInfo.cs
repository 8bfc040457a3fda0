/*
 * Supplies product constants and paths that are computed once when the type initializes. Static
 * readonly fields initialize in textual order. AppDataFolder must therefore stay above
 * UserDataFolder, and EntryAssemblyPath must stay above AssemblyDirectory. The build date is read
 * from the link timestamp in the executing assembly's PE header.
 */
using System;
using System.IO;
using System.Reflection;
using Dalsatra.SmartExporter.Properties;

namespace CalloutMarkers
{
	internal static class ProductInfo
	{
		public const string Version = "2024.1";

		public const string ArcGisMajorVersion = "10";

		public const string CompanyName = "Brightfield Geodata";

		public const string Copyright = "Copyright © Brightfield Geodata";

		public const string Website = "www.brightfield.example";

		public const string SupportEmail = "support@brightfield.example";

		public const string ProductName = "SmartExporter";

		public const string CultureName = "en-US";

		public static readonly DateTime BuildDate = ReadBuildDate();

		public static readonly string AppDataFolder =
			Path.Combine(
				Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				"Brightfield Geodata",
				Resources.ExportFormatNamePrefix
			);

		public static readonly string UserDataFolder = Path.Combine(AppDataFolder, "Export.config");

		/// <summary>
		/// GetEntryAssembly returns null when an unmanaged process hosts the code, so in that case
		/// the executing assembly's location is used instead.
		/// </summary>
		public static readonly string EntryAssemblyPath = Assembly.GetEntryAssembly() != null ?
		Assembly.GetEntryAssembly().Location :
		Assembly.GetExecutingAssembly().Location;

		public static readonly string AssemblyDirectory = Path.GetDirectoryName(EntryAssemblyPath);

		private static DateTime ReadBuildDate()
		{
			try
			{
				using (var fileStream = new FileStream(Assembly.GetExecutingAssembly().Location, FileMode.Open, FileAccess.Read))
				{
					var array = new byte[2048];
					fileStream.Read(array, 0, 2048);
					// Offset 60 holds the offset of the PE header, and the header's timestamp
					// (seconds since 1970) sits 8 bytes past it. If the header lies beyond the
					// 2048 bytes read, the read throws and the catch supplies January 1 of the
					// current year.
					int peHeaderOffset = BitConverter.ToInt32(array, 60);
					int linkTime = BitConverter.ToInt32(array, peHeaderOffset + 8);
					var dateTime = new DateTime(1970, 1, 1, 0, 0, 0);
					dateTime = dateTime.AddSeconds(linkTime);
					return dateTime.AddHours(-8.0);
				}
			}
			catch (Exception)
			{
				return new DateTime(DateTime.UtcNow.Year, 1, 1);
			}
		}
	}
}
