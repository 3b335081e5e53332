/*
 * Provides static help helpers: it keeps the help file path, opens help through WinForms Help, and
 * afterwards queues a resize of the help viewer onto the parent control's message loop. The resize
 * enumerates the windows of every thread in the current process and moves those whose class is "HH
 * Parent". It also builds language-specific help file names and formats the assembly version.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

namespace FenbeFen;

internal class Help
{
	private delegate bool EnumThreadWndProc(nint hWnd, nint lp);

	private static string m_helpfile = "";

	public static string HelpFile
	{
		get
		{
			return m_helpfile;
		}
		set
		{
			m_helpfile = value;
		}
	}

	[DllImport("user32.dll")]
	private static extern bool EnumThreadWindows(int tid, EnumThreadWndProc callback, nint lp);

	[DllImport("user32.dll")]
	private static extern int GetClassName(nint hWnd, StringBuilder buffer, int buflen);

	[DllImport("user32.dll")]
	private static extern bool MoveWindow(nint hWnd, int x, int y, int w, int h, bool repaint);

	public static void MoveHelpWindow(Rectangle rc)
	{
		// Returning true continues the enumeration; after moving a matching window it returns
		// false, which stops the search on that thread.
		EnumThreadWndProc callback = delegate(nint hWnd, nint lp)
		{
			StringBuilder stringBuilder = new StringBuilder(260);
			GetClassName(hWnd, stringBuilder, stringBuilder.Capacity);
			if (stringBuilder.ToString() != "HH Parent")
			{
				return true;
			}
			MoveWindow(hWnd, rc.Left, rc.Top, rc.Width, rc.Height, repaint: false);
			return false;
		};
		foreach (ProcessThread thread in Process.GetCurrentProcess().Threads)
		{
			EnumThreadWindows(thread.Id, callback, IntPtr.Zero);
		}
	}

	public static string GenLocalizedFilename(string strHelpFile, string Country)
	{
		// Anything other than "de" or a "de-" culture gets ".en" before the extension, e.g.
		// "Hilfe.chm" with "fr" gives "Hilfe.en.chm". Only the file name is kept, so any directory
		// is dropped, while German input is returned unchanged.
		if (string.Compare(Country, "de") != 0 && !Country.Contains("de-"))
		{
			return $"{Path.GetFileNameWithoutExtension(strHelpFile)}.{"en"}{Path.GetExtension(strHelpFile)}";
		}
		return strHelpFile;
	}

	public static void ShowHelp(Control parent, HelpNavigator helpNavigator, string helpTopicId)
	{
		System.Windows.Forms.Help.ShowHelp(parent, m_helpfile, helpNavigator, helpTopicId);
		TryIncreaseHelpWindowSize(parent);
	}

	public static void ShowHelp(Control parent, HelpNavigator helpNavigator)
	{
		System.Windows.Forms.Help.ShowHelp(parent, m_helpfile, helpNavigator);
		TryIncreaseHelpWindowSize(parent);
	}

	public static string Version()
	{
		Version version = Assembly.GetExecutingAssembly().GetName().Version;
		// Only three parts are used, e.g. 2.1.5; the revision number is left out.
		return $"{version.Major}.{version.Minor}.{version.Build}";
	}

	private static void TryIncreaseHelpWindowSize(Control parent)
	{
		try
		{
			// BeginInvoke defers the move until after ShowHelp returns, to the fixed bounds
			// 1100×850 at the screen origin; an exception from BeginInvoke is ignored.
			parent.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
			{
				MoveHelpWindow(new Rectangle(0, 0, 1100, 850));
			}));
		}
		catch
		{
		}
	}
}
