/*
 * Finds the first child window of a given class under a parent handle and, when its tab control
 * message reports more than one tab, deletes the last tab. Any error is swallowed, so a missing
 * window or an invalid handle leaves things unchanged.
 */
using System.Runtime.InteropServices;
using Strings;

namespace CalloutMarkers
{
	internal static class NativeWindowOps
	{
		private const int TabControlFirst = 4864;

		private const int TabDeleteItem = 4872;

		private const int TabGetItemCount = 4868;

		[DllImport("user32.dll", EntryPoint = "FindWindowEx")]
		private static extern int FindWindowEx(int hwndparent, int hwndchildafter, string lpszClass, string lpszWindow);

		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(int hwnd, uint wMsg, int wParam, int lParam);

		public static void TryDeleteLastTab(int hwnd)
		{
			try
			{
				int tabControl = FindWindowEx(hwnd, 0, StringTable.StringEntry072(), null);
				if (tabControl != 0)
				{
					int tabCount = SendMessage(tabControl, TabGetItemCount, 0, 0);
					// Deleting happens only when two or more tabs exist, so at least one tab
					// always remains. The index passed is count minus one.
					if (tabCount > 1)
					{
						SendMessage(tabControl, TabDeleteItem, tabCount - 1, 0);
					}
				}
			}
			catch
			{
			}
		}
	}
}
