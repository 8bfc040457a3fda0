/*
 * Reads and writes string values under the current user's registry hive. In each key path, the
 * text after the last backslash is the value name and the text before it is the subkey: "A\\B\\C"
 * means value "C" in key "A\\B".
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace CalloutMarkers
{
	internal static class RegistrySettings
	{
		public const string RegistryBasePath = "Software\\Northwind Cartography\\SmartExporterG2\\";

		/// <summary>
		/// Any problem, including a missing key or value, a non-string value or a path without a
		/// backslash, returns defaultValue.
		/// </summary>
		public static string ReadRegistryValue(string keyPath, string defaultValue)
		{
			try
			{
				int separator = keyPath.LastIndexOf('\\');
				string name = keyPath.Substring(separator + 1);
				keyPath = keyPath.Substring(0, separator);
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath);
				if (registryKey == null)
				{
					throw new IOException();
				}
				try
				{
					object value = registryKey.GetValue(name);
					if (value == null)
					{
						return defaultValue;
					}
					return (string)value;
				}
				finally
				{
					registryKey.Close();
				}
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// Unlike the read, a failure here throws to the caller. A missing subkey is created before
		/// the value is written.
		/// </summary>
		public static void WriteRegistryValue(string keyPath, string value)
		{
			int separator = keyPath.LastIndexOf('\\');
			string name = keyPath.Substring(separator + 1);
			keyPath = keyPath.Substring(0, separator);
			RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(keyPath, writable: true);
			if (registryKey == null && (registryKey = Registry.CurrentUser.CreateSubKey(keyPath)) == null)
			{
				return;
			}
			registryKey.SetValue(name, value);
			registryKey.Close();
		}
	}
}
