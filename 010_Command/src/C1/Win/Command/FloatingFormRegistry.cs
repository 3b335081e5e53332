/*
 * Keeps two hashtables in step, one from each dock to a C1Stack of its floating forms and one from
 * each form back to its dock. AddForm first removes the form from any earlier dock, so a form
 * belongs to at most one dock and the Add on the reverse table does not meet a duplicate key.
 * RemoveAllForms clears every form of a dock from both tables. The two lookup methods return the
 * first child control of each matching form, skipping forms that have none, either for one dock or
 * for all forms of one owner across every dock.
 */
#pragma warning disable 1591
namespace C1.Win.Command
{
	using System.Collections;
	using System.Drawing.Design;
	using System.Security;
	using System.Windows.Forms;

	/// <summary>
	/// Keeps track of the floating windows of each command dock.
	/// </summary>
	internal class FloatingFormRegistry 
	{
		private Hashtable	m_Dock2Forms	= new Hashtable();
		private Hashtable	m_Forms2Dock	= new Hashtable();

		public void AddForm(C1.Win.Command.C1CommandDock dock, FloatingBarForm float_form)
		{
			this.RemoveForm(float_form);

			C1Stack stack_of_floaters = m_Dock2Forms[dock] as C1Stack;
			if (stack_of_floaters == null)
			{
				stack_of_floaters = new C1Stack();
				m_Dock2Forms.Add(dock, stack_of_floaters);
			}
			stack_of_floaters.Push(float_form);

			m_Forms2Dock.Add(float_form, dock);
		}

		public void RemoveForm(FloatingBarForm float_form)
		{
			// A form not registered yields null, so removing it does nothing.
			C1.Win.Command.C1CommandDock dock_id = m_Forms2Dock[float_form] as C1.Win.Command.C1CommandDock;
			if (dock_id != null)
			{
				(m_Dock2Forms[dock_id] as C1Stack).Remove(float_form);
				m_Forms2Dock.Remove(float_form);
			}
		}

		public void RemoveAllForms(C1.Win.Command.C1CommandDock dock)
		{
			// need to be removed from hash #71903
			C1Stack c = m_Dock2Forms[dock] as C1Stack;
			if (c != null)
			{
				for (int i = c.Count - 1; i >= 0; i--)
				{
					FloatingBarForm floatingform = (FloatingBarForm)c[i];
					m_Forms2Dock.Remove(floatingform);
				}
				c.Clear();
				m_Dock2Forms.Remove(dock);
			}
		}

		public C1Stack GetFormChildControls(C1.Win.Command.C1CommandDock dock)
		{
			C1Stack temp = new C1Stack();

			C1Stack c = m_Dock2Forms[dock] as C1Stack;
			if (c == null)
				return temp;

			foreach (FloatingBarForm ff in c)
			{
				if (ff.Controls.Count > 0)
				{
					temp.Push(ff.Controls[0]);
				}
			}

			return temp;
		}

		public C1Stack GetFormChildControlsForForm(Form frmMain)
		{
			C1Stack temp = new C1Stack();

			foreach (FloatingBarForm ff in m_Forms2Dock.Keys)
			{
				if (ff.OwnerForm == frmMain && ff.Controls.Count > 0)
				{
					temp.Push(ff.Controls[0]);
				}
			}

			return temp;
		}
	}
}
#pragma warning restore 1591
