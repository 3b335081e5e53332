/*
 * Hosts a 2D cross-section chart control. The constructor builds a SimpleXyWorkAreaAdvanced with
 * default settings and a 2D viewport, then wires the draw surface's mouse events. Each mouse event
 * is raised again as a Chart event that carries the original arguments plus the position converted
 * to physical coordinates through the viewport. Wheel zooming, and the pan and rectangle tools of
 * an assigned ToolsManager, change the work area's view. Each then calls ResizeAndRedrawContent
 * followed by DrawBitmap to show the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Evdania.Gui.Controls.CrossSectionChart.Settings;
using Evdania.Gui.Controls.CrossSectionChart.Tools;

namespace Evdania.Gui.Controls.CrossSectionChart
{
  /// <summary>
  /// Ordinary chart control for 2D
  /// </summary>
  public class SimpleXyChart : FogSingleVisualizableObjectChart, ISingleViewPortChartEvents
  {
    #region ctor, dtor, UserDefinedMethods
    public SimpleXyChart()
    {
      // WorkArea must be assigned first, because the settings and viewport lines below reach it
      // through the WorkArea property.
      WorkArea = new SimpleXyWorkAreaAdvanced();
      InitializeSettings();

      WorkArea.ViewPort = new ViewPort2D();

      DrawSurface.MouseMove += DrawSurface_MouseMove;
      DrawSurface.MouseDoubleClick += DrawSurface_MouseDoubleClick;
      DrawSurface.MouseClick += DrawSurface_MouseClick;
      DrawSurface.MouseDown += DrawSurface_MouseDown;
      DrawSurface.MouseUp += DrawSurface_MouseUp;
      DrawSurface.MouseWheel += DrawSurface_MouseWheel; 
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
      // Settings are disposed after the base control. The null checks cover a work area that is
      // unset or of another type.
      WorkArea?.Settings?.Dispose();
    }
    #endregion

    #region Events
    [Browsable(true)]
    public event ChartMouseAction ChartMouseClick;

    [Browsable(true)]
    public event ChartMouseAction ChartMouseMove;

    [Browsable(true)]
    public event ChartMouseAction ChartMouseDown;

    [Browsable(true)]
    public event ChartMouseAction ChartMouseUp;

    [Browsable(true)]
    public event ChartMouseAction ChartMouseDoubleClick;

    [Browsable(true)]
    public event ChartMouseAction ChartMouseWheel;
    #endregion

    #region Properties
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal SimpleXyWorkAreaAdvanced WorkArea
    {
      // The as-cast yields null when the base work area is unset or of another type.
      get { return base.WorkArea as SimpleXyWorkAreaAdvanced; }
      set { base.WorkArea = value; }
    }
    #endregion

    /// <summary>
    /// Used only to subscribe to its tools; it is assigned through the write-only ToolsManager
    /// property.
    /// </summary>
    private ToolsManager m_toolsManager;
    #region Public methods
    protected void InitializeSettings()
    {
      // Replaces any settings the work area had. The constructor calls this right after creating
      // the work area.
      WorkArea.Settings = new CrossSectionWorkAreaSetting();
    }
    #endregion

    #region Internal methods
    protected override void ReloadVisualRepresentation(IFogVisualizableSpecialObject objectToVisualize)
    {
      if (WorkArea != null)
      {
        WorkArea.ObjectToVisualize = objectToVisualize;
      }
    }

    protected override void ZoomWorkAreaToFullExtent()
    {
      WorkArea?.ZoomToFullExtent();
    }
    #endregion

    #region Event handlers
    private void DrawSurface_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left) // Use this event only for left mouse button clicks
        return;

      ChartMouseClick?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    private void DrawSurface_MouseWheel(object sender, MouseEventArgs e)
    {
      double[] zoomSettings = new[] { 0.8, 1.25 };
      // Example: a Delta of -240 with the usual step of 120 gives scrollValue 2 and factor 1.25^2
      // = 1.5625, and a Delta of 120 gives 0.8. A Delta smaller than one step, such as 60, gives
      // scrollValue 0 and factor 1.
      int scrollValue = Math.Abs(e.Delta / SystemInformation.MouseWheelScrollDelta);
      double koeff = Math.Pow(e.Delta > 0 ? zoomSettings[0] : zoomSettings[1], scrollValue);
      // The zoom is anchored at the cursor position in device coordinates. Content is recomputed
      // and painted before listeners are notified.
      WorkArea.Zoom(koeff, e.X, e.Y);

      ResizeAndRedrawContent();
      DrawBitmap();

      ChartMouseWheel?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    private void DrawSurface_MouseMove(object sender, MouseEventArgs e)
    {
      ChartMouseMove?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    private void DrawSurface_MouseDown(object sender, MouseEventArgs e)
    {
      // The control's own MouseDown processing runs before the chart event is raised.
      OnMouseDown(e);
      ChartMouseDown?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    private void DrawSurface_MouseUp(object sender, MouseEventArgs e)
    {
      OnMouseUp(e);
      ChartMouseUp?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    private void DrawSurface_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      ChartMouseDoubleClick?.Invoke(this, new ChartMouseEventArgs(e, WorkArea.ViewPort.ConvertToPhysical(e.Location)));
    }

    protected override Rectangle DrawAreaBound
    {
      // Falls back to a 1x1 rectangle when there is no work area.
      get { return WorkArea?.DrawArea.AreaBoundary ?? new Rectangle(0, 0, 1, 1); }
    }

    public ToolsManager ToolsManager
    {
      set
      {
        // Handlers are attached only to the tools present in Tools at the moment of assignment.
        m_toolsManager = value;

        if (m_toolsManager != null)
        {
          foreach (var tool in m_toolsManager.Tools)
          {
            if (tool is PanGraphicControlTool)
            {
              ((PanGraphicControlTool)tool).Pan += OnPanTool;
            }

            if (tool is RectangleGraphicControlTool)
            {
              ((RectangleGraphicControlTool)tool).RectangleSelected += OnRectangleSelectedTool;
            }
          }
        }
      }
    }

    private void OnRectangleSelectedTool(RectangleGraphicControlTool sender, Rectangle screenRectange)
    {
      // Without an object to show, the selection changes nothing and no redraw happens.
      if (WorkArea.ObjectToVisualize == null)
      {
        return;
      }

      // A tool in any other mode leaves the view unchanged but still triggers a redraw.
      if (sender.Mode == FogChartToolCode.ZoomIn)
      {
        WorkArea.ZoomIn(ScreenToLocalRect(screenRectange));
      }
      else if (sender.Mode == FogChartToolCode.ZoomOut)
      {
        WorkArea.ZoomOut(ScreenToLocalRect(screenRectange));
      }

      ResizeAndRedrawContent();
      DrawBitmap();
    }

    private void OnPanTool(PanGraphicControlTool sender, Point startPanPoint, Point finishPanPoint)
    {
      // The view moves by start minus finish, so dragging from (100,100) to (130,90) gives
      // (-30,10).
      Size myDelta = new Size(startPanPoint.X - finishPanPoint.X, startPanPoint.Y - finishPanPoint.Y);
      WorkArea.Translate(myDelta);

      ResizeAndRedrawContent();
      DrawBitmap();
    }
    #endregion
  }
}
