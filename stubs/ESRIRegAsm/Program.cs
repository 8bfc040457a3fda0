// Stand-in for the ArcGIS host's registrar program: ESRIRegAsm.exe "<assembly path>" /codebase [/u].
// It loads the assembly and, for each public COM-visible class, calls its [ComRegisterFunction] method
// (with /u its [ComUnregisterFunction] method) with the class's key, HKEY_CLASSES_ROOT\CLSID\{guid}.
// Exits 0, or -1 when the assembly cannot be loaded or registered.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace ESRIRegAsm
{
	static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length == 0)
			{
				Console.Error.WriteLine("usage: ESRIRegAsm.exe \"<assembly path>\" /codebase [/u]");
				return -1;
			}
			try
			{
				string path = args[0];
				bool unregister = args.Skip(1).Contains("/u", StringComparer.OrdinalIgnoreCase);
				Type function = unregister ? typeof(ComUnregisterFunctionAttribute) : typeof(ComRegisterFunctionAttribute);
				foreach (Type type in Assembly.LoadFrom(path).GetExportedTypes())
				{
					ComVisibleAttribute visible = type.GetCustomAttribute<ComVisibleAttribute>() ?? type.Assembly.GetCustomAttribute<ComVisibleAttribute>();
					if (!type.IsClass || type.IsAbstract || visible?.Value == false)
						continue;
					string key = @"HKEY_CLASSES_ROOT\CLSID\" + type.GUID.ToString("B").ToUpperInvariant();
					foreach (MethodInfo method in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (method.IsDefined(function, false))
							method.Invoke(null, new object[] { key });
				}
				Console.WriteLine((unregister ? "Unregistered " : "Registered ") + path);
				return 0;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e.GetBaseException().Message);
				return -1;
			}
		}
	}
}
