/*
 * Gives a ListView the Explorer visual theme and native double buffering at construction. It calls
 * the theme API on the control's handle and sets an extended list-view style through a window
 * message.
 */
using System.Runtime.InteropServices;

namespace System.Windows.Forms
{
	public class AeroListView : ListView
	{
		#region Métodos Win32 API de C#.
		[DllImport("uxtheme", CharSet = CharSet.Unicode)]
		public extern static Int32 SetWindowTheme(IntPtr hWnd, String textSubAppName, String textSubIdList);
		
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		internal static extern Int32 SendMessage(IntPtr hWnd, UInt32 Msg, Int32 wParam, Int32 lParam);
		#endregion Métodos Win32 API de C#.
		
		public AeroListView()
		{
			try {
				// Reading Handle forces the native window to be created. Any exception from these
				// calls is swallowed, so the control still works without the theme.
				SetWindowTheme(this.Handle, "explorer", null);
				
				const int LVS_EX_DOUBLEBUFFER = 0x00010000;
				const uint LVM_SETEXTENDEDLISTVIEWSTYLE = 0x1036;
				// The same flag is passed as both mask and value, so only double buffering is
				// switched on and the other extended styles are left unchanged.
				SendMessage(this.Handle, LVM_SETEXTENDEDLISTVIEWSTYLE, LVS_EX_DOUBLEBUFFER, LVS_EX_DOUBLEBUFFER);
			} catch {
			}
		}
	}
}
