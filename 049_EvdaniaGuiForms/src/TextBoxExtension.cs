/*
 * Sets a text box's tab spacing through the Win32 EM_SETTABSTOPS message.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
	public static class TextBoxExtension
	{
		private const int EM_SETTABSTOPS = 203;

		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		private static extern IntPtr SendMessage(IntPtr h, int msg, int wParam, int[] lParam);

		public static void SetTabStopWidth(this TextBox textbox, int width)
		{
			// One tab stop is sent. The message measures in dialog units, a quarter of an average
			// character, so width counts characters.
			SendMessage(textbox.Handle, EM_SETTABSTOPS, 1, new int[1] { width * 4 });
		}
	}
}
