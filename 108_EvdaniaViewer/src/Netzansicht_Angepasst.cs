using Evdania.Gui.Controls;
using Northwoods.Go;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer
{
  /// <summary>
  /// Betrifft Dateien GoView.cs und GoViewMouse.cs:
  /// 2019-08-27:
  /// - Ergänzungen im Zusammenhang mit: 
  ///   - ListeZoomVerlaufChanged
  ///   - Regeln fürs pannen/zoomen mit Maus
  ///   - iwG-Picking nach Linien wenn mehrere Objekte getroffen werden
  /// 
  /// 2019-10-17:
  /// - Ergänzungen um Hintergrundinformationen auf Basis der Mausposition (iwG-Picking: Layers)
  /// 
  /// </summary>
  public class NetzansichtView : GoView, IEvdaniaLaengsschnittNetzansicht
  {

    #region Anpassen von GoView
    #region Members
    private ImageList imageListEinzeleinleiterIcons;
    private System.ComponentModel.IContainer components;

    private NetzansichtToolZooming toolZoomer = null;
    private NetzansichtToolPanning toolPan = null;
    private ViewToolEvent viewToolStartedEvt;
    private ViewToolEvent viewToolStoppedEvt;

    /// <summary>
    /// aktuelles Netzansichtstool
    /// </summary>
    private ENetzansichtTool currentNetzansichtTool;
    /// <summary>
    /// Tool welches suspended ist, 
    /// wenn mit der rechten Maustaste das Kontextmenue aufgerufen wurde.
    /// </summary>
    internal ESuspendedViewTool suspendedNetzansichtTool;

    /// <summary>
    /// Koordinaten welche vorher angezoomt waren
    /// </summary>
    private Stack<DocumentPositionSize> zoomVerlauf;
    /// <summary>
    /// Koordinaten welche vorher rauszoomt waren
    /// </summary>
    private Stack<DocumentPositionSize> zoomVerlaufVorwaerts;
    private EventHandler listeZoomVerlaufChanged;

    /// <summary>
    /// rechte Maustaste wurde geklickt
    /// </summary>
    private bool isMouseRightDown;
    /// <summary>
    /// Dokumentkoordinaten des letzten Rechtsklicks
    /// </summary>
    private PointF mouseCoordDoc;
    /// <summary>
    /// verhindert rekursives Aendern der Selektion
    /// </summary>
    private bool isChangeGoSelectionRunning;
    #endregion

    #region Events
    /// <summary>
    /// Netzansichtstool gestarted, z.B. Zoomen irgendwie
    /// </summary>
    public ViewToolEvent ViewToolStartedEvent
    {
      get { return this.viewToolStartedEvt; }
      set { this.viewToolStartedEvt = value; }
    }
    /// <summary>
    /// Netzansichtstool gestoppt, z.B. irgendwie genzoomt
    /// </summary>
    public ViewToolEvent ViewToolStoppedEvent
    {
      get { return this.viewToolStoppedEvt; }
      set { this.viewToolStoppedEvt = value; }
    }
    #endregion

    #region Properties
    /// <summary>
    /// gibt true zurueck, wenn Liste Zoomverlauf den Initialwert hat (Initialwert = 1 Objekt)
    /// </summary>
    public bool IsZoomSkaleVerlaufLeer
    {
      // A count of one still counts as empty, because the bottom entry is the current view. Going
      // back needs a second entry below it.
      get { return this.zoomVerlauf == null ||
          !(zoomVerlauf.Count > 1); }
    }
    /// <summary>
    /// gibt true zurueck, wenn es keine Objekte in ZoomVerlauf-Vorwaerts gibt
    /// </summary>
    public bool IsZoomSkaleVerlaufVorwaertsLeer
    {
      get { return this.zoomVerlaufVorwaerts == null || 
          !(this.zoomVerlaufVorwaerts.Count > 0); }
    }
    /// <summary>
    /// Event wird gerufen, wenn sich an der Liste Zoomscales etwas aendert
    /// </summary>
    public EventHandler ListeZoomVerlaufChanged
    {
      get { return listeZoomVerlaufChanged; }
      set { this.listeZoomVerlaufChanged = value; }
    }


    #endregion

    /// <summary>
    /// Constructor
    /// </summary>
    public NetzansichtView()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Hilfsfunktion
    /// </summary>
    /// <param name="resetZoomScaleLists">gibt an 
    /// welche nach resetting neue Werte bekommen soll
    /// </param>
    public void InitNetzansichtView(bool resetZoomScaleLists)
    {
      // Passing false keeps the existing back-history; either way the history-changed handler is
      // raised so that bound buttons can refresh their enabled state.
      if (resetZoomScaleLists)
      {
        this.zoomVerlauf = new Stack<DocumentPositionSize>();
      }
      if (this.listeZoomVerlaufChanged != null)
        this.listeZoomVerlaufChanged(this, null);
    }
    
    #region changed Go-Funktionen
    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public override void DoMouseMove()
    {
      // While the default rubber-band tool is active, the next mouse move switches to zooming once
      // the main form's zoom button is on. The mouse move itself is then not forwarded.
      if (Tool is GoToolRubberBanding)
      {
        // fuers Rubber-Banding soll das Tool per Knopfdruck moeglich sein.
        // nach dem mit Zoomen-Button das Zoom-Tool eingeschaltet wird
        // und man nun im Anzeigebereich ist
        // dann wird der Zoomtoolstatus im aktiven MainForm geprueft
        if (Program.MainForm.IsZoomToolOn &&
          !(Tool is NetzansichtToolZooming))
        {
          this.SetToolZooming();
        }
        else
        {
          base.DoMouseMove();
        }
      }
      else
      {
        // == case sonstiges Tool
        base.DoMouseMove();
      }
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public void SetToolZooming()
    {
      // A new zoom tool is created on every switch. It is modal only when the tool being replaced
      // is not the rubber-band tool.
      if (this.Tool == toolZoomer)
        return;
      this.toolZoomer = new NetzansichtToolZooming(this);
      if (!(this.Tool is GoToolRubberBanding))
        toolZoomer.Modal = true;
      this.Tool = toolZoomer;
      this.currentNetzansichtTool = ENetzansichtTool.RubberbandZoom;
      // Any explicit tool switch ends a right-click suspension.
      this.suspendedNetzansichtTool = ESuspendedViewTool.None;
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public void SetToolPan()
    {
      if (this.Tool == toolPan)
        return;
      if (this.toolPan == null)
        this.toolPan = new NetzansichtToolPanning(this);
      
      this.Tool = toolPan;
      this.currentNetzansichtTool = ENetzansichtTool.Pan;
      this.suspendedNetzansichtTool = ESuspendedViewTool.None;
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    public void SetToolDefault()
    {
      if (this.Tool == DefaultTool)
        return;
      Tool = DefaultTool;
      this.currentNetzansichtTool = ENetzansichtTool.Default;
      this.suspendedNetzansichtTool = ESuspendedViewTool.None;
    }

    /// <summary>
    /// zoom in
    /// </summary>
    internal void ExecuteZoomIn()
    {
      // Dividing by 0.9 raises the scale by about 11 percent per step. Example: scale 1.0 becomes
      // about 1.111, and LimitDocScale caps it at 100.
      float preZoom = 0.9F;
      float newScale = DocScale / preZoom;
      // das gefaellt mir so gar nicht
      float next = (float)(newScale*100 / 100);
      // berechne neue Positionen
      RescaleWithCenter(next, 
        this.ConvertViewToDoc(new Point((int)(Size.Width / 2f),
          (int)(Size.Height / 2f))));
      // aktuelle Skalierung merken
      this.RememberZoomScaleStatus(true);
    }

    /// <summary>
    /// Zoom out
    /// </summary>
    internal void ExecuteZoomOut()
    {
      // Multiplying by 0.9 lowers the scale by 10 percent per step, so one zoom out does not
      // exactly undo one zoom in (1.0 becomes 1.111, then 0.9999). The lower cap is 0.01.
      float preZoom = 0.9F;
      float newScale = DocScale * preZoom;
      // das bezieht sich doch wirklich aufs ganze Netz? oder nur auf die Knoten?
      float next = (float) (newScale *100/100);
      // berechne neue Positionen
      this.RescaleWithCenter(
        next, 
        ConvertViewToDoc(new Point((int)(Size.Width / 2f),
          (int)(Size.Height / 2f))));
      // aktuelle Skalierung merken
      this.RememberZoomScaleStatus(true);
    }

    /// <summary>
    /// zooms so that all objects are visible.
    /// extranet: berechnet aktuelle Bounds; setzt Scale und Skalierung neu 
    /// und speichert den aktuellen Bearbeitungsverlauf des Netzansicht-Zooms
    /// </summary>
    internal void ExecuteZoomToFit()
    {
      // After RescaleToFit, a scale of at least 1 with a document smaller than the panel is
      // enlarged to fill the panel. Example: a 800x600 panel with 400x200 bounds gives min(2, 3) =
      // 2.
      RescaleToFit();
      Document.Bounds = ComputeDocumentBounds();
      // Do not rescale to fit when you already see everything from
      // the designed diagram when looking at original scale (= 1).

      /* kleiner scale = viel zoomen  
       * -> scale = 1 bedeutet 100% skalierung (eigentlich scale panel size / bounds of document oder so ähnlich
         
       */
      if (DocScale >= 1f &&
        this.Size.Width > Document.Bounds.Width &&
        this.Size.Height > Document.Bounds.Height)
      {
        float bx = this.Size.Width / Document.Bounds.Width;
        float by = this.Size.Height / Document.Bounds.Height;
        DocScale = Math.Min(bx, by);
      }
      // set values for restoring zoom scale with F5
      this.RememberZoomScaleStatus(true);
    }

    /// <summary>
    /// GoView
    /// </summary>
    public override float LimitDocScale(float s)
    {
      float result = s;
      // extend this value to have another restriction on zooming...
      float minScale = 0.01F;
      // so weit kann ich reinzoomen**
      float maxScale = 100F;
      // Every scale request is clamped to the range 0.01 to 100, including the ones from the
      // history and from zooming in and out.
      if (s < minScale)
      {
        result = minScale;
      }
      else if (s > maxScale)
      {
        result = maxScale;
      }
      return result;
    }
    #endregion

    /// <summary>
    /// speichert aktuelle Koords in Netzansicht
    /// </summary>
    internal void RememberZoomScaleStatus(bool isNeuerStatus)
    {
      // set values for restoring zoom scale with F5
      // speichere DocPosition und DocScale vom letzten Zoomen
      if (this.zoomVerlauf.Count > 0)
      {
        // A state equal to the top entry (same position and scale) is not pushed again, so
        // repeated calls without movement add no back steps.
        DocumentPositionSize tmp = this.zoomVerlauf.Peek();
        if (this.DocPosition.X == tmp.DocPosition.X &&
          this.DocPosition.Y == tmp.DocPosition.Y &&
          this.DocScale == tmp.DocScale)
          return;
      }
      // This dereferences zoomVerlauf, so InitNetzansichtView(true) must have run before any zoom,
      // pan or history call.
      this.zoomVerlauf.Push(new
          DocumentPositionSize(new PointF(this.DocPosition.X,
          this.DocPosition.Y), this.DocScale));

      // Only a new user action clears the forward stack. Restoring a state passes false so the
      // forward entries survive and stepping forward keeps working.
      if(isNeuerStatus)
        this.zoomVerlaufVorwaerts = new Stack<DocumentPositionSize>();
      if (this.listeZoomVerlaufChanged != null)
        this.listeZoomVerlaufChanged(this, null);
    }

    /// <summary>
    /// vor dem Zoomen angezoomte Zustaende in Listen schreiben 
    /// -> stelle vorherigen Zoom wieder her
    /// </summary>
    public void SetLastZoomScaleStatus()
    {
      if (this.zoomVerlauf.Count > 0)
      {
        this.Cursor = Cursors.WaitCursor;
        // sichere den aktuellen anzeigestatus, damit man zw. den verlaeufen
        // hin und her springen kann
        DocumentPositionSize tmp = this.zoomVerlauf.Pop();
        this.zoomVerlaufVorwaerts.Push(tmp);
        // With only one entry, that same entry is restored, so the view stays put and the entry
        // moves onto both stacks.
        if (this.zoomVerlauf.Count > 0)
          tmp = this.zoomVerlauf.Pop();

        SetZoomScaleInNetzansicht(tmp);
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// vor dem Zoomen angezoomte Zustaende in Listen schreiben 
    /// -> stelle naechste Zustaende wieder her
    /// </summary>
    public void SetNextZoomScaleStatus()
    {
      if (this.zoomVerlaufVorwaerts.Count > 0)
      {
        this.Cursor = Cursors.WaitCursor;
        // The popped state is pushed back onto zoomVerlauf by RememberZoomScaleStatus(false), so
        // stepping forward and then back again is symmetric.
        DocumentPositionSize tmp = this.zoomVerlaufVorwaerts.Pop();
        SetZoomScaleInNetzansicht(tmp);
        this.Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Anzeige des Zoomzustandes in Netzansicht
    /// </summary>
    /// <param name="status">gewünschter Anzeigezustand</param>
    private void SetZoomScaleInNetzansicht(DocumentPositionSize status)
    {
      this.DocScale = status.DocScale;
      this.DocPosition = status.DocPosition;
      this.RememberZoomScaleStatus(false);
    }

    /// <summary>
    /// Mouse-Click-Event wird bei Mouse Up ausgefuehrt, Context-Menus werden damit freigegeben
    /// </summary>
    /// <param name="e">MouseEventArgs</param>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      // rechte Maustaste gedrueckt
      if (e.Button == MouseButtons.Right)
      {
        // The right-click flag and position are read by OnObjectGotSelection and by the suspend
        // handling in OnMouseUp. They must be set before those run.
        this.isMouseRightDown = true;
        this.mouseCoordDoc = new PointF();
        this.mouseCoordDoc = this.ConvertViewToDoc(
          new Point(e.X, e.Y));
      }

      // -> geh zu OnMouseUp()
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    /// <param name="e"></param>
    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);

      // wenn Pan-Tool oder Zoom-Tool suspendiert wurden
      // und man eine Kante oder den Link auf einem Knoten auswaehlen moechte
      // wechsle zurueck...
      // danach wird OnObjectGotSelection aufgerufen
      // wenn mehrere Objekte getroffen werden um ihnen Prioritaeten zu zuteilen
      // erst Knoten, danach Linien
      if (e.Button == MouseButtons.Right && 
        this.isMouseRightDown)
      {
        this.isMouseRightDown = false;
      }

      // speziell Rechtsklick im Suspendmodus behandeln
      if (e.Button == MouseButtons.Right &&
        this.suspendedNetzansichtTool != ESuspendedViewTool.None)
      {
        // finde das Objekt (PickObject() wird in GoView geaendert)
        GoObject picked = PickObject(true, true, this.mouseCoordDoc,
          true);

        // rechte Maustaste mit suspended Pantool
        if (picked != null)
        {
          // dehole uebergeordneten DiagramNode aus dem downcasteten 
          // GoTextObject
          if (picked is GoText)
            picked = picked.Parent;

          // zeige die Kontextmenus ordentlich an (hier)
          this.Selection.Add(picked);

          if (picked is DiagramLink)
            (picked as DiagramLink).GetContextMenu(this).Show(this, 
              new Point(e.X, e.Y));
          else if (picked is DiagramNode)
            (picked as DiagramNode).GetContextMenu(this).Show(this, 
              new Point(e.X, e.Y));
          else if (picked is DiagramEel)
            (picked as DiagramEel).GetContextMenu(this).Show(this, 
              new Point(e.X, e.Y));
        }

        // resetten zum zuletzt aktivierten Tool im Mode Viewer
        if (this.suspendedNetzansichtTool == ESuspendedViewTool.Pan)
          this.SetToolPan();
        else if (this.suspendedNetzansichtTool == 
          ESuspendedViewTool.Zoom)
          this.SetToolZooming();

      }
    }

    /// <summary>
    /// aus Go geaendert
    /// </summary>
    /// <param name="evt">MouseEventArgs</param>
    protected override void OnMouseMove(MouseEventArgs evt)
    {
      base.OnMouseMove(evt);

      // A moving mouse re-activates the tool that was chosen last, which ends any suspension the
      // moment the pointer moves.
      if (this.currentNetzansichtTool == ENetzansichtTool.Pan)
      {
        if (!(this.Tool is NetzansichtToolPanning))
          this.SetToolPan();
      }
      else if (
        this.currentNetzansichtTool == ENetzansichtTool.RubberbandZoom)
      {
        if (!(this.Tool is NetzansichtToolZooming))
          this.SetToolZooming();
      }
      else if (this.currentNetzansichtTool != ENetzansichtTool.Default)
      {
        this.SetToolDefault();
      }
    }

    /// <summary>
    /// aus Go geaendert
    /// 
    /// Picking: immer ausgewaehlt: Scale unter dem Zoommaß = immer Links
    /// 
    /// The selection has changed.
    /// </summary>
    /// <param name="evt"></param>
    protected override void OnObjectGotSelection(
      GoSelectionEventArgs evt)
    {
      base.OnObjectGotSelection(evt);

      // Widening the selection only happens for right clicks. isChangeGoSelectionRunning stops the
      // Selection.Add calls below from re-entering this handler.
      if (!isMouseRightDown)
        return;
      if (isChangeGoSelectionRunning)
        return;

      // hilfsweise, ich kann momentan
      // keine copy of the go collection machen...
      // delete alle MyDebugGoRectangles
      List<GoObject> delListObj = new List<GoObject>();
      // The debug rectangles are gathered first and removed afterwards, because removing them
      // while looping over the layer would change the collection being enumerated.
      foreach (GoObject go in this.Layers.Top)
      {
        if (go is MyDebugGoRectangle)
          delListObj.Add(go);
      }
      foreach (GoObject go in delListObj)
      {
        this.Layers.Top.Remove(go);
      }

      if (this.Selection.Count == 0)
        return;

      // grenzwert fuer Picking-Bereich
      float d = 2;
      // picke im Bereich rundherum 
      RectangleF rect0 = new RectangleF(
            new PointF(mouseCoordDoc.X - d, mouseCoordDoc.Y - d),
            new SizeF(2*d, 2*d));
      // Hintergrundinformation: Picking funktioniert linksraendig 
      // vom angeklickten Punkt

      // pick all within a rect; first component is "exact test"
      IGoCollection picks = this.PickObjectsInRectangle(true, true,
        rect0, GoPickInRectangleStyle.SelectableOnlyIntersects,
        null, 999);

      if (picks.Count <= 1)
        return;

      this.isChangeGoSelectionRunning = true;

      // min. 2 pics
      Type typeSel = this.Selection.Primary.GetType();

      foreach (GoObject go in picks)
      {
        bool b = false;
        if (go.GetType().Equals(typeSel))
          b = true;
        else if (go is GoLabeledLink &&
          (go as GoLabeledLink).SelectionObject.GetType().Equals(typeSel))
          b = true;
        else if (this.Selection.Primary != null &&
          this.Selection.Primary is GoText &&
          (this.Selection.Primary as GoText).Parent.Equals(go))
          b = true;

        if (b)
        {
          // The overlap area with the primary selection is divided by the candidate's own area,
          // and the candidate is added when that share is at least 80 percent. Example: bounds of
          // 10x10 that overlap by 9x9 give 0.81, so it is added. A candidate with no area divides
          // by zero; the result is infinity or NaN, and the candidate is added only when the
          // result is infinity.
          float flaecheRect0 = go.Bounds.Size.Height * 
            go.Bounds.Size.Width;
          float xl = Math.Max(go.Bounds.Left,
            this.Selection.Primary.Bounds.Left);
          float xr = Math.Min(go.Bounds.Right,
            this.Selection.Primary.Bounds.Right);
          float yo = Math.Max(go.Bounds.Top,
            this.Selection.Primary.Bounds.Top);
          float yu = Math.Min(go.Bounds.Bottom,
            this.Selection.Primary.Bounds.Bottom);

          float deltaX = xr - xl;
          // The subtraction runs top minus bottom, so deltaY is negative, and Math.Abs makes the
          // area positive again. Boxes that do not overlap can also come out positive here.
          float deltaY = yo - yu;
          float currentArea = Math.Abs(deltaY * deltaX);

          if (!(currentArea / flaecheRect0 < 0.8F))
            // hier wird vorher doch das reselected
            this.Selection.Add(go);
        }
      }
      
      this.isChangeGoSelectionRunning = false;
    }

    /// <summary>
    /// Handler
    /// 
    /// aus Go geaendert
    /// </summary>
    /// <param name="evt"></param>
    public override void DoObjectEnterLeave(GoObject from, GoObject to, GoInputEventArgs evt)
    {
      base.DoObjectEnterLeave(from, to, evt);

      // When the pointer leaves every object, a suspended tool is resumed.
      if (suspendedNetzansichtTool != ESuspendedViewTool.None && 
        to == null)
      {
        // resetten zum zuletzt aktivierten Tool im Mode Viewer
        if (suspendedNetzansichtTool == ESuspendedViewTool.Pan)
          this.SetToolPan();
        else if (suspendedNetzansichtTool == ESuspendedViewTool.Zoom)
          this.SetToolZooming();
      }
    }

    /// <summary>
    /// Look if object is selectable by the user. <para/>
    /// All links must have non-zero-length.
    /// </summary>
    /// <param name="netzObj">Abgefragtes Go-Document-Objekt</param>
    /// <returns>true wenn das Objekt selektierbar ist</returns>
    public static bool GetIsSelectable(GoObject netzObj)
    {
      // Links are selectable only while they are visible, have both end nodes, and both end nodes
      // are visible.
      bool isSelectable = netzObj.Visible;

      if (netzObj.Visible)
      {
        if (netzObj is GoLabeledLink || netzObj is IGoLink)
        {
          IGoNode from, to;
          from = null;
          to = null;

          if (netzObj is GoLabeledLink)
          {
            GoLabeledLink tmp = netzObj as GoLabeledLink;
            from = tmp.FromNode;
            to = tmp.ToNode;
          }
          else if (netzObj is IGoLink)
          {
            IGoLink tmp = netzObj as IGoLink;
            from = tmp.FromNode;
            to = tmp.ToNode;
          }
          
          if (from == null || to == null)
          {
            // link without connections should not be visible (set attribute
            // to false)
            isSelectable = false;
          }
          else if (from != null && from.GoObject.Visible == false)
          {
            // set to false if Link has no visible connections
            // if a node is hidden links are hidden (set attribute 
            // to false)
            // this behaviour is very important in TransientView.
            // Touching the polygon of the node where the 
            // navigation head of a transient window at Ganglinienauswertung
            // is placed returns wrong result.
            isSelectable = false;
          }
          else if (to != null && to.GoObject.Visible == false)
          {
            isSelectable = false;
          }
        }
      }

      return isSelectable;
    }

    /// <summary>
    /// Handle DoubleClick with GoEvent on objects listed with it's parent
    /// </summary>
    /// <param name="evt"></param>
    protected override void OnObjectDoubleClicked(GoObjectEventArgs evt)
    {
      base.OnObjectDoubleClicked(evt);

      if (evt.GoObject is GoPort && evt.GoObject.Parent is DiagramNode)
      {
        ((DiagramNode)(evt.GoObject.Parent)).MenueHandler.ShowInfofenster();
        return;
      }

      if (evt.GoObject is GoLink && evt.GoObject.Parent is DiagramLink)
      {
        ((DiagramLink)(evt.GoObject.Parent)).
          MenueHandler.ShowInfofenster();
        return;
      }

      if (evt.GoObject is GoPort && evt.GoObject.Parent is DiagramEel)
      {
        ((DiagramEel)(evt.GoObject.Parent)).MenueHandler.ShowInfofenster();
        return;
      }
    }
    #endregion

    #region Netzansicht iWG Tooltipps
    /// <summary>
    /// handler of a GoView, implemented in IEvdaniaLaengsschnittNetzansicht
    /// </summary>
    /// <param name="evt"></param>
    /// <returns></returns>
    public override bool DoMouseOver(GoInputEventArgs evt)
    {
      // Layers are: eel|node|link, all of them have
      // a tooltip --> build a collection ordered and run
      // in DoToolTipObject(new GoShape())     time by time
      // this.EnableToolTips
      IGoCollection coll = this.PickObjectsInRectangle(true, true,
        new RectangleF(new PointF(evt.DocPoint.X, evt.DocPoint.Y),
        new SizeF(1, 1)),
        GoPickInRectangleStyle.Intersects, null, 10);

      // build a list of items following the priority:
      // eelementEinl --> node --> link
      // exhaust the collection as much as it gets items
      List<IEvdaniaNetzElement> list = new List<IEvdaniaNetzElement>();
      // The picks are walked backwards, and a label stands in for its parent element. Duplicates
      // are not removed.
      foreach (GoObject go in coll.Backwards)
      {
        if (go is IEvdaniaNetzElement)
          list.Add(go as IEvdaniaNetzElement);
        else if (go is GoText && go.Parent is IEvdaniaNetzElement)
          list.Add(go.Parent as IEvdaniaNetzElement);
      }
      
      // With two or more elements, their tooltips are joined line by line and shown on the last
      // element in the list. That element's standard text is restored right after the tooltip is
      // shown. With one element or none, the base handling runs.
      if (list.Count > 1)
      {
        #region Tooltip aus allen gepickten Netzelementen zusammensetzen
        string strTTip = "";
        IEvdaniaNetzElement currNetzElem = null;
        foreach (IEvdaniaNetzElement netzElem in list)
        {
          // show each tooltip in separated rows
          // read the tooltip of each netz element
          string ttpiece = 
            netzElem.GetNetzElementToolTip(this);

          if (!String.IsNullOrEmpty(ttpiece))
          {
            if (strTTip.Length > 0)
              strTTip += "\n";
            strTTip += ttpiece;
          }
          currNetzElem = netzElem;
        }
        if (currNetzElem != null)
        {
          currNetzElem.
            SetNetzElementToolTip(strTTip);
          this.DoToolTipObject(currNetzElem);

          // reset normal tooltip
          currNetzElem.SetNetzElementToolTip(
            currNetzElem.StandardTooltipText);
        }
        return true;
        #endregion Tooltip aus allen gepickten Netzelementen zusammensetzen
      }
      else
        return base.DoMouseOver(evt);
    }
    #endregion
    
    /// <summary>
    /// Handler
    /// </summary>
    private void DoToolTipObject(IEvdaniaNetzElement netzElem)
    {
      this.DoToolTipObject(netzElem as GoObject);
    }

    #region gemäß IEvdaniaLaengsschnittNetzansicht
    /// <summary>
    /// gibt den Viewer zurueck.
    /// Methode um GUI zugreifen zu können
    /// </summary>
    public Form Hauptformular
    {
      get { return Program.MainForm; }
    }

    public List<string> ListeNetzansichtNodes
    {
      get
      {
        List<string> result = new List<string>();
        foreach (GoObject go in this.Document)
        {
          if(go is DiagramNode)
          {
            DiagramNode node = go as DiagramNode;
            result.Add(node.Name);
          }
        }
        return result;
      }
    }

    public void NetzansichtClearSelection()
    {
      this.Selection.Clear();
    }

    public string DatenbankName
    {
      get
      {
        return Program.MainForm.aktuelleDatenbank.Basename;
      }
    }

    public void ShowLaengsschnitt(TypLaengsschnitt laengsschnittDefintion)
    {
      LaengsschnittLauncher launcher = new LaengsschnittLauncher(
        laengsschnittDefintion);
      UcShowLaengsschnitt ucShowLaengsschnitt = new UcShowLaengsschnitt(
        Program.MainForm, launcher,
        new System.IO.FileInfo(Program.MainForm.aktuelleDatenbank.Dateiname),
        Program.MainForm.aktuelleDatenbank.CurrentMode.Programmname);
      ucShowLaengsschnitt.PlaceOnTabPage();
    }

    public bool CheckIsDbAvailable()
    {
      if (Program.MainForm.aktuelleDatenbank.DB == null ||
        !Program.MainForm.aktuelleDatenbank.DB.IsOpen)
      {
        return false;
      }
      return true;
    }


    public string GetSelectedNetzansichtNodeName()
    {
      string result = "";
      // Returns the name of the first selected DiagramNode, or an empty string when none is
      // selected.
      foreach (GoObject selected in this.Selection)
      {
        if (selected is DiagramNode)
        {
          DiagramNode tmp = selected as DiagramNode;
          result = tmp.Name;
          break;
        }
      }
      return result;
    }

    public void SelectLinksInNetzansicht(List<string> listeLinks)
    {
      DiagramLink.SelectList(listeLinks, this);
    }

    public void DeSelectLinksInNetzansicht(List<string> listeLinks)
    {
      DiagramLink.DeSelectList(listeLinks, this);
    }

    public void DeSelectAllLinksInNetzansicht()
    {
      this.Cursor = Cursors.WaitCursor;
      List<string> listeLinks = new List<string>();
      foreach (GoObject go in this.Document)
      {
        if (go is DiagramLink)
          listeLinks.Add((go as DiagramLink).Name);
      }
      DiagramLink.DeSelectList(listeLinks, this);
      this.Cursor = Cursors.Default;
    }

    public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
    {
      return DiagramLink.FindLink(linkName, this.Document);
    }

    public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
    {
      return DiagramNode.FindNode(nodeName, this.Document);
    }

    public List<string> GetAllOtherLinksOfNode(
      IEvdaniaNetzansichtLSNode node, 
      IEvdaniaNetzansichtLSLink linkKnown)
    {
      return DiagramNode.GetAlleAnderenKanten(node as DiagramNode, 
        linkKnown as DiagramLink);
    }

    public bool SaveProjEinstPathInDB(string fileName,
      Projekteinstellung projEinstellgLaengsschnitt)
    {
      // The file must pass the extension check and exist. The settings path is then stored in the
      // database relative to the database directory, and the in-memory database state is updated
      // to match.
      if (Projekteinstellung.ValidateDateiname(fileName,
        HelperClassLaengsschnitt.FileExtension))
      {
        if (!System.IO.File.Exists(fileName))
        {
          MessageBox.Show("Datei existiert nicht");
          return false;
        }

        System.IO.FileInfo fi = new System.IO.FileInfo(fileName);

        // Code copied from Evdania.Extran.Database.ProjektEinstellDatei.cs
        string relPath = Evdania.Extran.Database.HelperClass.
          GetRelativpfad(
          Program.MainForm.AktuelleDatenbank.DB.DatabaseDirectory,
          fileName);
        string path = System.IO.Path.Combine(relPath, fi.Name);
        ProjektEinstellDateiViewer.SaveProjEinstellDateipfadInDB(
          fi.Name, path);
        Program.MainForm.AktuelleDatenbank.RelPathLaengsschnittdatei = path;
        Program.MainForm.AktuelleDatenbank.ProjEinstLaengsschnitt =
          projEinstellgLaengsschnitt;
      }
      else
      {
        return false;
      }
      return true;
    }

    public void DeleteProjEinstPathInDB(string relDateipfad)
    {
      ProjektEinstellDateiViewer.DeleteProjEinstellgDateipfadInDB(relDateipfad);
      return;
    }

    /// <summary>
    /// Check if a working projeinst file is in DB at the moment.
    /// </summary>
    /// <returns></returns>
    public string GetIsRelDateipfadLaengsschnittdateiValid()
    {
      // An empty string means valid or not set. Otherwise the result is a resource text naming the
      // problem: either the file is missing or it fails to load.
      if (string.IsNullOrEmpty(
        Program.MainForm.AktuelleDatenbank.RelPathLaengsschnittdatei))
        return "";

      // code copied from Evdania.Viewer.ProjektEinstellung.cs
      string absPath = Evdania.Extran.Database.HelperClass.
        GetAbsolutenDateipfad(
        Program.MainForm.AktuelleDatenbank.DB.DatabaseDirectory,
        Program.MainForm.AktuelleDatenbank.RelPathLaengsschnittdatei);

      System.IO.FileInfo fileInfo = new System.IO.FileInfo(absPath);

      if (!System.IO.File.Exists(fileInfo.FullName))
      {
        return Properties.Resources.LS_RelDateipfadInvalidPrelimErr;
      }

      Exception exc = null;
      Projekteinstellung tmp = null;
      Projekteinstellung.LoadFromFile(absPath, out tmp, out exc);
      if (exc == null)
      {
        // no exception
        // RelPath valid
        return "";
      }
      else
      {
        return Properties.Resources.LS_RelDateipfadInvalid;
      }
    }
    #endregion

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources =
        new System.ComponentModel.ComponentResourceManager(typeof(NetzansichtView));
      this.imageListEinzeleinleiterIcons = new ImageList(this.components);
      this.SuspendLayout();
      // 
      // imageListEinzeleinleiterIcons
      // 
      this.imageListEinzeleinleiterIcons.ImageStream =
        ((ImageListStreamer)(resources.GetObject("imageListEinzeleinleiterIcons.ImageStream")));
      this.imageListEinzeleinleiterIcons.TransparentColor = Color.Transparent;
      this.imageListEinzeleinleiterIcons.Images.SetKeyName(0, "Haus40x40.png");
      this.imageListEinzeleinleiterIcons.Images.SetKeyName(1, "Gewerbe40x40.png");
      this.imageListEinzeleinleiterIcons.Images.SetKeyName(2, "Industrie42x42.png");
      this.imageListEinzeleinleiterIcons.Images.SetKeyName(3, "Regen40x40.gif");
      // 
      // NetzansichtView
      // 
      this.ImageList = this.imageListEinzeleinleiterIcons;
      this.ResumeLayout(false);
    }
  }

  #region added class Member MyRectangle
  /// <summary>
  /// Debug class
  /// </summary>
  public class MyDebugGoRectangle : GoRectangle
  {
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="rect">RectangleF</param>
    /// <param name="color">Color</param>
    public MyDebugGoRectangle(RectangleF rect, Color color)
    {
      this.Pen = new Pen(color, 0.5f);
      this.Position = rect.Location;
      this.Size = rect.Size;
    }
  }
  #endregion
}
