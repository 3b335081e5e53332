/*
 * Routes mouse input from the chart's drawing surface to graphic tools. Each toolbar button is
 * bound to one tool by its Name; checking a button makes its tool current, unchecks the other
 * bound buttons and applies the tool's cursor. Default tools, registered per mouse button, get
 * down, move and up events first whenever they accept them; otherwise the current tool receives
 * them. Wheel, click and double click go only to the current tool. Events are subscribed on the
 * first AssociateToolAndButton call, and Dispose unsubscribes and drops all references.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Tools
{
    public class ToolsManager
    {
        private readonly List<ToolStripButton> m_buttons = new List<ToolStripButton>();
        /// <summary>
        /// Keyed by button Name, so bound buttons need distinct names; Dictionary.Add throws on a
        /// duplicate.
        /// </summary>
        private readonly Dictionary<string, GraphicControlTool> m_toolsByButtonName = new Dictionary<string, GraphicControlTool>();
        /// <summary>
        /// Holds at most one default tool per mouse button; AddDefaultTool throws when a second one
        /// is added for the same button.
        /// </summary>
        private readonly Dictionary<MouseButtons, GraphicControlTool> m_defaultTools = new Dictionary<MouseButtons, GraphicControlTool>();

        protected FogChart m_mainDrawingControl;

        private Control m_drawingContainerControl;
        private GraphicControlTool m_currentTool;

        public ToolsManager(FogChart mainDrawingControl)
        {
            m_mainDrawingControl = mainDrawingControl;
            m_drawingContainerControl = m_mainDrawingControl.DrawSurface;
        }

        private bool m_initiaized = false;
        /// <summary>
        /// Subscribes to the surface's mouse events only once, however many tools are associated;
        /// until the first association, no events are handled.
        /// </summary>
        private void InitializeIfActual()
        {
            if (m_initiaized)
            {
                return;
            }

            m_initiaized = true;
            SubscribeToEvents();
        }

        #region Events
        protected virtual void SubscribeToEvents()
        {
            m_drawingContainerControl.MouseClick += OnParentControlMouseClick;
            m_drawingContainerControl.MouseDoubleClick += OnParentControlMouseDoubleClick;
            m_drawingContainerControl.MouseDown += OnParentControlMouseDown;
            m_drawingContainerControl.MouseMove += OnParentControlMouseMove;
            m_drawingContainerControl.MouseUp += OnParentControlMouseUp;
            m_drawingContainerControl.MouseWheel += OnParentControlMouseWheel;
        }

        protected virtual void UnsubscribeFromEvents()
        {
            m_drawingContainerControl.MouseClick -= OnParentControlMouseClick;
            m_drawingContainerControl.MouseDoubleClick -= OnParentControlMouseDoubleClick;
            m_drawingContainerControl.MouseDown -= OnParentControlMouseDown;
            m_drawingContainerControl.MouseMove -= OnParentControlMouseMove;
            m_drawingContainerControl.MouseUp -= OnParentControlMouseUp;
            m_drawingContainerControl.MouseWheel -= OnParentControlMouseWheel;
        }
        #endregion;

        #region Properties
        public FogChartToolCode Mode
        {
            set
            {
                // A mode with no bound tool is ignored, and the checked button and current tool
                // stay as they were.
                if (!m_toolsByButtonName.Values.Any(t => t.Mode == value))
                {
                    return;
                }

                foreach (ToolStripButton toolItem in m_buttons)
                {
                    GraphicControlTool tool = m_toolsByButtonName[toolItem.Name];

                    // Assigning Checked raises CheckedChanged, so OnButtonCheckedChanged also runs
                    // for each button whose state changes here.
                    toolItem.Checked = tool.Mode == value;

                    if (tool.Mode == value)
                    {
                        toolItem.Checked = true;
                        m_currentTool = tool;
                        m_drawingContainerControl.Cursor = m_currentTool.Cursor;
                    }
                    else
                    {
                        toolItem.Checked = false;
                    }
                }

                m_drawingContainerControl.Cursor = m_currentTool.Cursor;
            }
        }

        public virtual void AssociateToolAndButton(GraphicControlTool tool, ToolStripButton button)
        {
            InitializeIfActual();

            // Gives the tool access to the chart, which PanGraphicControlTool, for example, uses
            // to redraw during a drag.
            tool.MainDrawingControl = m_mainDrawingControl;

            // The name is registered before the button is added or subscribed, so a duplicate name
            // throws with neither list changed.
            m_toolsByButtonName.Add(button.Name, tool);
            m_buttons.Add(button);

            button.CheckedChanged += OnButtonCheckedChanged;
        }

        public void AddDefaultTool(GraphicControlTool tool, MouseButtons button)
        {
            m_defaultTools.Add(button, tool);
        }

        /// <summary>
        /// Builds a new list on each call, so changes to the returned list do not affect the
        /// registered tools.
        /// </summary>
        public IList<GraphicControlTool> Tools => new List<GraphicControlTool>(m_toolsByButtonName.Values);
        #endregion;

        public void Dispose()
        {
            // Handlers are removed before the references are cleared, because unsubscribing needs
            // m_drawingContainerControl.
            if (m_drawingContainerControl != null)
            {
                UnsubscribeFromEvents();
            }

            m_toolsByButtonName.Clear();
            m_buttons.Clear();
            m_defaultTools.Clear();
            m_mainDrawingControl = null;
            m_drawingContainerControl = null;
            m_currentTool = null;
        }
        private void OnButtonCheckedChanged(object sender, System.EventArgs e)
        {
            if (sender is ToolStripButton button)
            {
                if (button.Checked)
                {
                    if (!button.Enabled)
                    {
                        // A disabled button is unchecked again and its tool is not made current.
                        button.Checked = false;
                        return;
                    }

                    // TryGetValue sets m_currentTool to null when the button was never bound; in
                    // that case no other button is unchecked and the cursor is left unchanged.
                    if (m_toolsByButtonName.TryGetValue(button.Name, out m_currentTool))
                    {
                        foreach (ToolStripButton toolButton in m_buttons)
                        {
                            // Unchecking the other buttons re-enters this handler through the else
                            // branch, which leaves m_currentTool alone because it already holds
                            // the newly chosen tool.
                            toolButton.Checked = toolButton.Name == button.Name;
                        }

                        m_drawingContainerControl.Cursor = m_currentTool.Cursor;
                    }
                }
                else
                {
                    if (m_toolsByButtonName.TryGetValue(button.Name, out GraphicControlTool tool))
                    {
                        // Clears the current tool only when that tool's own button is unchecked,
                        // so unchecking another button does not drop it.
                        if (m_currentTool == tool)
                        {
                            m_currentTool = null;
                        }
                    }
                }
            }
        }

        protected void OnParentControlMouseWheel(object sender, MouseEventArgs e)
        {
            m_currentTool?.OnMouseWheel(sender as Control, e);
        }

        protected void OnParentControlMouseUp(object sender, MouseEventArgs e)
        {
            // Ignored unless the surface still holds the mouse capture, so the release goes to no
            // tool otherwise.
            if (!m_drawingContainerControl.Capture)
            {
                return;
            }

            // A default tool registered for the released button takes precedence when it accepts
            // the event, and the current tool is then not called.
            if (m_defaultTools.TryGetValue(e.Button, out GraphicControlTool tool) &&
                tool.AcceptMouseEvent(sender, e, MouseEventType.MouseUpDown))
            {
                tool.OnMouseUp(sender as Control, e);
                return;
            }

            m_currentTool?.OnMouseUp(sender as Control, e);
        }

        protected void OnParentControlMouseMove(object sender, MouseEventArgs e)
        {
            // There is no capture check for moves. With no button held, e.Button is None, so the
            // current tool gets the move unless a default tool is registered for None.
            if (m_defaultTools.TryGetValue(e.Button, out GraphicControlTool tool) && tool.AcceptMouseEvent(sender, e, MouseEventType.MouseUpDown))
            {
                tool.OnMouseMove(sender as Control, e);
                return;
            }

            m_currentTool?.OnMouseMove(sender as Control, e);
        }

        protected void OnParentControlMouseDown(object sender, MouseEventArgs e)
        {
            if (m_defaultTools.TryGetValue(e.Button, out GraphicControlTool tool) && tool.AcceptMouseEvent(sender, e, MouseEventType.MouseUpDown))
            {
                tool.OnMouseDown(sender as Control, e);
                return;
            }

            m_currentTool?.OnMouseDown(sender as Control, e);
        }

        protected void OnParentControlMouseDoubleClick(object sender, MouseEventArgs e)
        {
            m_currentTool?.OnMouseDoubleClick(sender as Control, e);
        }

        protected void OnParentControlMouseClick(object sender, MouseEventArgs e)
        {
            m_currentTool?.OnMouseClick(sender as Control, e);
        }
    }
}
