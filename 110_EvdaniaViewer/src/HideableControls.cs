/*
 * Groups WinForms controls and tool strip items per program so that each group can be shown or
 * hidden as one. The indexer creates an empty list the first time a program is read, so callers
 * can fill or show a list without checking for it first. The outer Show toggles every registered
 * list, while ItemsList.Show toggles only its own items.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.ProgramManagement;

namespace Evdania.Viewer
{
    /// <summary>
    /// holds per program the controls and menu items that can be shown or hidden together.
    /// </summary>
    internal sealed class HideableControls
    {
        private readonly Dictionary<EvdaniaProgram, ItemsList> _controlLists = new Dictionary<EvdaniaProgram, ItemsList>();

        public ItemsList this[EvdaniaProgram program]
        {
            get
            {
                // Reading an unknown program stores and returns a new empty list, so calling Show
                // on it does nothing instead of throwing.
                if (!_controlLists.ContainsKey(program))
                {
                    _controlLists.Add(program, new ItemsList());
                }
                return _controlLists[program];
            }
            set
            {
                // Assigning replaces the whole list, so items of the previous list for that
                // program are no longer toggled by Show.
                if (!_controlLists.ContainsKey(program))
                {
                    _controlLists.Add(program, value);
                    return;
                }
                _controlLists[program] = value;
            }
        }

        /// <summary>
        /// shows or hides the items of all programs.
        /// </summary>
        public void Show(bool visible = true)
        {
            foreach (KeyValuePair<EvdaniaProgram, ItemsList> entry in _controlLists)
            {
                entry.Value.Show(visible);
            }
        }

        /// <summary>
        /// list of controls and tool strip items.
        /// </summary>
        internal sealed class ItemsList : IEnumerable<object>
        {
            /// <summary>
            /// _objects keeps every added object in order for enumeration; only the two typed lists
            /// are used by Show.
            /// </summary>
            private readonly List<object> _objects = new List<object>();
            private readonly List<Control> _controls = new List<Control>();
            private readonly List<ToolStripItem> _menus = new List<ToolStripItem>();

            public IEnumerator<object> GetEnumerator()
            {
                return _objects.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return ((IEnumerable)_objects).GetEnumerator();
            }

            /// <summary>
            /// Together with IEnumerable, Add lets collection initializer syntax fill the list. An
            /// object that is neither a Control nor a ToolStripItem is enumerated but never shown
            /// or hidden.
            /// </summary>
            public void Add(object obj)
            {
                _objects.Add(obj);
                if (obj is Control control)
                {
                    _controls.Add(control);
                    return;
                }
                if (obj is ToolStripItem menu)
                {
                    _menus.Add(menu);
                }
            }

            public void Show(bool visible = true)
            {
                foreach (Control control in _controls)
                {
                    control.Visible = visible;
                }
                foreach (ToolStripItem menu in _menus)
                {
                    menu.Visible = visible;
                }
            }
        }
    }
}
