/*
 * Wraps a raw window handle as an IWin32Window so that a native window can serve as the owner of
 * WinForms dialogs.
 */
using System;
using System.Windows.Forms;

namespace CalloutMarkers
{
	internal class WindowHandle : IWin32Window
	{
		private IntPtr handle;

		public WindowHandle(IntPtr windowHandle)
		{
			SetHandle(windowHandle);
		}

		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

		private void SetHandle(IntPtr windowHandle)
		{
			handle = windowHandle;
		}
	}
}
