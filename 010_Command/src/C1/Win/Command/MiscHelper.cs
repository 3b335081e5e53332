using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace C1.Win.Command
{
	/// <summary>
	/// Miscellaneous helper methods.
	/// </summary>
	[
		EditorBrowsable(EditorBrowsableState.Never),
	]
	public class MiscHelper
	{
		/// <summary>
		/// Indicates if a string is a nil or empty
		/// </summary>
		public static bool IsEmptyString(string s)
		{
			return (s == null) || (s.Trim().Length == 0);
		}

		/// <summary>
		/// Returns the mostouter parent control.
		/// </summary>
		public static Control MasterParent(Control c)
		{
			Control master = c;

			// Stops below an MdiClient or a WPF WinFormsAdapter host so the climb stays inside the
			// MDI child or hosted tree.
			while (master.Parent != null
				&& !(master.Parent is MdiClient)
				&& master.Parent.GetType().FullName != "System.Windows.Forms.Integration.WinFormsAdapter")
			{
				master = master.Parent;
			}
			return master;
		}

		/// <summary>
		/// Returns the containing form or the mostouter parent control.
		/// </summary>
		public static Control MasterFormOrParent(Control c)
		{
			Control master = c;

			// Same climb as MasterParent but also stops at the first Form, which may be the
			// starting control itself.
			while (!(master is Form)
				&& master.Parent != null
				&& !(master.Parent is MdiClient)
				&& master.Parent.GetType().FullName != "System.Windows.Forms.Integration.WinFormsAdapter")
				master = master.Parent;

			return master;
		}

		/// <summary>
		/// Returns the C1CommandHolder for a given control.
		/// </summary>
		public static C1CommandHolder GetActiveCommandHolder(Component c)
		{
			// The focused holder wins over the holder of the component's own form.
			C1CommandHolder ch = C1CommandHolder.GetFocusedHolder();
			if (ch == null && c is Control)
			{
				Form f = ((Control)c).FindForm();
				if (f != null)
					ch = C1CommandHolder.CommandHolderByForm(f);
			}
			return ch;
		}

		/// <summary>
		/// Indicates whether setting one control as the parent of another would
		/// cause a cycle.
		/// </summary>
		/// <param name="bottom">The object from which to start searching for
		/// a cycle.  This is usually the intended new parent control.</param>
		/// <param name="toFind">The control of the pair to find in the ancestry of
		/// <i>bottom</i>.  This is usually the intended new child control.</param>
		/// <returns>true if no cycle will be detected</returns>
		public static bool CheckParentingCycle(Control bottom, Control toFind)
		{
			// A null on either side counts as no cycle. The search includes bottom itself, so
			// parenting a control to itself gives false.
			if(bottom == null || toFind == null) return true;
			for(Control working=bottom; working!=null; working=working.Parent)
			{
				if(working == toFind) return false;
			}
			return true;
		}
	}
}
