using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace C1.Win.Command
{
	/// <summary>Pseudo constructor object used only to serialize and restore some properties 
	/// of all C1DockingTab controls inside a container control.<br /><br />
	/// This object is not documented and it is intended for internal use only.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class AllDockingTabs
	{
		Form m_form;

		/// <summary>
		/// Reflectors for all C1CommandDock instances serialized in the form passed to the constructor.
		/// </summary>
		[XmlArray(IsNullable = false)]
		public C1CommandDockReflector[] CommandDocks
		{
			get;
			set;
		}

		/// <summary>
		/// Reflectors for all C1DockingTab instances serialized in the form passed to the constructor.
		/// </summary>
		[XmlArray(IsNullable = false)]
		public C1DockingTabReflector[] DockingTabs
		{
			get;
			set;
		}

		/// <summary>
		/// The default constructor
		/// </summary>
		public AllDockingTabs()
		{ }

		/// <summary>
		/// Constructs the serialization objects based on the given container control
		/// </summary>
		/// <param name="form">The form containing the docking tabs.</param>
		/// <param name="properties">Indicates which properties are to be serialized.  Each item of the array indicates a property name.
		/// A null value indicates that no extra properties are to be serialized.</param>
		internal AllDockingTabs(Form form, string[] properties)
		{
			m_form = form;

			//Store all description of all docking tabs in the given form (all of them)
			C1Stack dockingList = C1CommandDock.FindDockDescendants(m_form, typeof(C1DockingTab), typeof(C1CommandDock));
			for (int i = 0; i < dockingList.Count; )//meter iteraciones para que si removemos, no aumente
			{
				if (!C1DockingTab.IsLayoutIncluded((System.Windows.Forms.Control)dockingList[i]))
				{
					dockingList.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
			if (dockingList.Count > 0)
			{
				DockingTabs = new C1DockingTabReflector[dockingList.Count];
				//
				int i = 0;
				foreach (C1DockingTab c1visible in dockingList)
				{
					//Every non-floating docking tab must have a name in order to find its owner command dock
					//when deserializing
					//
					//It is important to do it here and not in the restore function so new C1DockingTabs created in deserialization are saved
					if (c1visible.Name == "")
					{
						c1visible.Name = "RuntimeDockingTab_" + i;
					}
					DockingTabs[i++] = new C1DockingTabReflector(c1visible, properties);
				}
			}

			//Store all description of all C1CommandDocks in the given form (all of them)
			dockingList = C1CommandDock.FindDockDescendants(m_form, typeof(C1CommandDock), null);
			for (var i = 0; i < dockingList.Count; )//meter iteraciones para que si removemos, no aumente
			{
				if (!C1DockingTab.IsLayoutIncluded((System.Windows.Forms.Control)dockingList[i]))
				{
					dockingList.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
			if (dockingList.Count > 0)
			{
				CommandDocks = new C1CommandDockReflector[dockingList.Count];
				//
				int i = 0;
				foreach (C1CommandDock cDock in dockingList)
				{
					CommandDocks[i++] = new C1CommandDockReflector(cDock, properties);
				}
			}
		}


		/// <summary>
		/// Restores the previously serialized C1DockingTab's in the given form 
		/// </summary>
		/// <param name="form">The form containing the docking tabs.</param>
		public void Restore(Form form)
		{
			form.SuspendLayout();
			//Look for existing docking tabs in the form
			Control topToolstrip = null;
			bool allDocksInTheSameToolStrip = true;
			C1Stack dockingList = C1CommandDock.FindDockDescendants(form, typeof(C1DockingTab), typeof(C1CommandDock));
			if (dockingList.Count > 0)
			{
				if (DockingTabs != null)
				{
					foreach (C1DockingTabReflector reflectedDock in DockingTabs)
					{
						if (reflectedDock != null)
							reflectedDock.RestoreInto(form);
					}
				}
			}

			dockingList = C1CommandDock.FindDockDescendants(form, typeof(C1CommandDock), null);
			if (dockingList.Count > 0 && this.CommandDocks != null)
			{
				for (int i = 0; i < this.CommandDocks.Length; i++)
				{
					C1CommandDock restoringDock = (C1CommandDock)dockingList[0];
					C1CommandDock dock = restoringDock.FindDockByIdAndName(CommandDocks[i].Id, CommandDocks[i].Name);
					if (dock == null)
					{
						dock = restoringDock.FindDockByName(CommandDocks[i].Name);
						if (dock == null)
							continue;
					}
					if (i == 0)
					{
						topToolstrip = dock.Parent;
					}
					else if (topToolstrip != dock.Parent)
					{
						allDocksInTheSameToolStrip = false;
						break;
					}
				}
				if (allDocksInTheSameToolStrip)
				{
					//docks are all at the same level  (in the same toolstrip) and we are going to restore them in a single call.
					//So we need to remember their indexes in top of the restoration so doing things like setting properties
					//we dont produce index shifts
					int topIndex = -1;
					for (int i = 0; i < this.CommandDocks.Length; i++)
					{
						C1CommandDock dock = ((C1CommandDock)dockingList[0]).FindDockByIdAndName(CommandDocks[i].Id, CommandDocks[i].Name);
						if (dock == null)
						{
							dock = ((C1CommandDock)dockingList[0]).FindDockByName(CommandDocks[i].Name);
							if (dock == null)
								continue;
						}
						Control parent = dock.Parent;
						if (i == 0)
						{
							topIndex = parent.Controls.GetChildIndex(dock);
						}
						else
						{
							parent.Controls.SetChildIndex(dock, topIndex);
						}
						topIndex++;
					}
				}

				foreach (C1CommandDockReflector reflectedCmdDock in CommandDocks)
				{
					C1CommandDock dock = ((C1CommandDock)dockingList[0]).FindDockByIdAndName(reflectedCmdDock.Id, reflectedCmdDock.Name);
					if (dock == null)
					{
						dock = ((C1CommandDock)dockingList[0]).FindDockByName(reflectedCmdDock.Name);
						if (dock == null)
							continue;
					}
					reflectedCmdDock.Restore(dock);
				}
			}
			//BUG #70396 - BandTabs don't respect the Restore order.  
			MoveMenuAndStatusStrip(form);
			form.ResumeLayout();
		}

		/// <summary>
		/// Brings ToolStrips to front.  Some controls ( like C1ReportDesigner) stop respecting the Dock.Top while serializing (everithing is Docked.Fill)
		/// so we had to put the following code to ensure that Menues and Statusstrip are at top and down respectivelly.
		/// </summary>
		/// <param name="container">Control whose direct children are searched for menues, ribbons or statusstrips.  </param>
		private void MoveMenuAndStatusStrip(Control container)
		{
			System.Collections.Generic.List<Control> fixOrderList = new System.Collections.Generic.List<Control>();
			foreach (Control c1 in container.Controls)
			{
				bool isPrincipal = c1 is C1CommandDock && ((C1CommandDock)c1).HasLeadingToolBar;
				if (c1.GetType().Name.Contains("Menu")
					|| c1.GetType().Name.Contains("Ribbon")
					|| (c1 is StatusStrip && (c1.Dock == DockStyle.Bottom || c1.Dock == DockStyle.Top))
					|| isPrincipal)
				{
					if (isPrincipal)
					{
						fixOrderList.Insert(0, c1);
					}
					else
					{
						fixOrderList.Add(c1);
					}
				}
			}
			foreach (Control c1 in fixOrderList)
			{
				c1.SendToBack();
			}
		}

		/// <summary>
		/// Determines whether the first control contains the second one.
		/// </summary>
		internal static bool ContainsControl(Control container, Control control)
		{
			if (container == null || control == null)
			{
				return false;
			}
			return container.Contains(control);
		}

		/// <summary>
		/// Search for a control with the given name.
		/// </summary>
		/// <param name="parent">The control to search within.</param>
		/// <param name="text">The Name of the control to search.</param>
		/// <param name="type">Type filter of the control to search.</param>
		/// <returns>A Control found with the text and type specified as Name and class name, inside the parent and all its children</returns>
		public static Control FindNamedControl(Control parent, string text, System.Type type)
		{
			if (MiscHelper.IsEmptyString(text))
				return null;
			Control controlFound = null;
			foreach (Control c1 in parent.Controls)
			{
				if (type.IsAssignableFrom(c1.GetType()) && c1.Name == text)
					return c1;

				// search for the control sub-controls(don't need to find sub controls in MDI Forms, because they should not be serialized,
				// they are MainForm's children)
				if (!(c1 is MdiClient) && c1.Controls.Count > 0)
					controlFound = AllDockingTabs.FindNamedControl(c1, text, type);

				if (controlFound == null && c1 is C1DockingTab)
					controlFound = ((C1DockingTab)c1).RootTabControl.FindClosedPage(text);

				if (controlFound != null)
					return controlFound;
			}
			//This control is not in the tree of visible controls, but maybe it is a floating control
			if (parent is Form)
			{
				System.Collections.IList ownedForms = ((Form)parent).OwnedForms;
				for (int i = 0; i < ownedForms.Count; i++)
				{
					if (ownedForms[i] is FloatingDockForm && ((Form)ownedForms[i]).Controls.Count == 1)
					{
						Control form = ((Form)ownedForms[i]).Controls[0];
						if (type.IsAssignableFrom(form.GetType()) && form.Name == text)
							return form;

						foreach (Control sub in form.Controls)
						{
							if (type.IsAssignableFrom(sub.GetType()) && sub.Name == text)
								return sub;
						}
					}
				}
			}
			return null;
		}
	}

}
