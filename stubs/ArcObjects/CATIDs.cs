// Stand-in for the ArcGIS host's ESRI.ArcGIS.ADF component category helpers: a registrar calls them with
// the class's key (HKEY_CLASSES_ROOT\CLSID\{guid}), and they add or remove that class under the category.
using Microsoft.Win32;

namespace ESRI.ArcGIS.ADF.CATIDs
{
	public static class Exports
	{
		public const string CategoryKey = @"Component Categories\ESRI Exports";

		public static void Register(string regKey)
		{
			Registry.ClassesRoot.CreateSubKey(CategoryKey + ClassId(regKey)).Close();
		}

		public static void Unregister(string regKey)
		{
			Registry.ClassesRoot.DeleteSubKeyTree(CategoryKey + ClassId(regKey), false);
		}

		static string ClassId(string regKey)
		{
			return regKey.Substring(regKey.LastIndexOf('\\'));
		}
	}
}
