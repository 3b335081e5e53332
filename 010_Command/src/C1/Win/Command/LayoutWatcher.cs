/*
 * Registers each control at most once in a static dictionary, creating a watcher that subscribes
 * to that control's Layout event.
 */
#pragma warning disable 1591
namespace C1.Win.Command
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	internal class LayoutWatcher
	{
		internal static void Watch(Control c)
		{
			// Repeat calls for a control already registered do nothing.
			if (!ht.ContainsKey(c))
			{
				ht.Add(c , new LayoutWatcher(c));
			}
		}

		private LayoutWatcher(Control c)
		{
			if (c == null)
				throw new ArgumentNullException();

			c.Layout += new LayoutEventHandler(OnLayout);
		}

		private void OnLayout(object sender ,LayoutEventArgs e)
		{
		}

		static Dictionary<Control, LayoutWatcher> ht = new Dictionary<Control, LayoutWatcher>();
	}
}
#pragma warning restore 1591
