/*
 * Draws network edges as labeled diagram links that switch between a standard look and a colored
 * ("eingefaerbt") look, in normal or high document scale, and that can be briefly highlighted.
 * After construction, Init sets pens and a color, builds the context menu handler and sets the
 * tooltip. Every actual pen color change is reported to the Netzansicht view, first as the old
 * color given up and then as the new one received. A highlight is cleared on the first tick of a
 * one-second WinForms timer, and on the third tick any coloring that was switched off for it is
 * restored. DiagramLinkKosim chooses its pen and arrowhead from link values: element type,
 * transport mode and backflow risk.
 */
using System.Drawing;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Viewer.ManagerInterface;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
  /// <summary>
  /// Base link for the network view; m_istEingefaerbt and the view's IsStateHighDocScale flag
  /// together choose one of four pen widths.
  /// </summary>
  public class DiagramLink : GoLabeledLink, IEvdaniaNetzElementEinfaerbbar, IResetColor, IEvdaniaNetzansichtLSLink, IDiagramVisibleElement
  {
    protected readonly Evdania.Gui.Controls.FesteProduktabhaengeEinstellung festeProdEinst;
    protected readonly string m_Art;
    protected readonly string m_Name;
    protected readonly int m_ElementtypNummer;
    private DiagramMenuHandler menu;
    protected string stdTooltipText;
    /// <summary>
    /// Color that SwitchOn_Einfaerbung restores; it is set by ResetColor and by
    /// SwitchOff_Einfaerbung.
    /// </summary>
    private Color PenColorOld;
    /// <summary>
    /// Holds the einfaerben argument of the last SetPenWidthAndStyle call, so it records whether
    /// the colored width is in use.
    /// </summary>
    private bool m_istEingefaerbt;
    protected readonly NetzansichtView m_view;
    protected Evdania.Viewer.Core.Pfeildarstellung _pfeildarstellung;
    /// <summary>
    /// Set only when SwitchOff_Einfaerbung really reset the pen, so SwitchOn_Einfaerbung restores a
    /// color only after such a switch-off.
    /// </summary>
    private bool m_isEinfaerbungTempOff;
    private System.Windows.Forms.Timer m_Timer;
    /// <summary>
    /// SetHighlightCm_Off clears a highlight only while HighlightPenColor equals this color.
    /// </summary>
    protected readonly Color m_HightlightPenColor_Cm = Color.LightBlue;
    /// <summary>
    /// Records that the link was colored when a highlight began, so timer_Tick can switch the
    /// coloring back on.
    /// </summary>
    private bool m_IsEingefaerbtVorHighlight;
    private int m_TimeCounter;
    public string Art { get { return m_Art; } }
    public string Name { get { return m_Name; } }
    public int ElementtypNummer { get { return m_ElementtypNummer; } }
    public DiagramMenuHandler MenueHandler { get { return menu; } }
    public string StandardTooltipText { get { return stdTooltipText; } }
    public DiagramLink(NetzansichtView view, int elementtypNummer, string art, string name)
    {
      m_Art = art;
      m_Name = name;
      m_view = view;
      festeProdEinst = view.FesteEinstellungen;
      m_ElementtypNummer = elementtypNummer;
    }
    /// <summary>
    /// InitPens and InitBasics run before ResetColor, so subclass setup is in place when the pen is
    /// reset to the settings color with standard width, and that color is stored as PenColorOld.
    /// </summary>
    internal void Init(System.Collections.Generic.List<System.Xml.XmlNode> diagramme, System.Collections.Generic.List<MenuInfoNode> infos)
    {
      InitPens();
      InitBasics();
      ResetColor();
      menu = new DiagramMenuHandler(m_ElementtypNummer, m_Name, diagramme, infos);
      // A link whose name is in the database's edge color table gets that color and the colored
      // width, while PenColorOld keeps the settings color from ResetColor.
      if (Core.ViewerManager.Manager.AktuelleDatenbank.DictKantenFarbe.ContainsKey(m_Name))
      {
        PenColor = Core.ViewerManager.Manager.AktuelleDatenbank.DictKantenFarbe[m_Name].EvdaniaColor.GetColor();
        SetPenWidthAndStyle(true);
      }
      UpdateTooltipText();
    }
    protected virtual void InitBasics() { }
    protected virtual void InitPens() { }
    protected virtual void UpdateTooltipText()
    {
      // For example, art "Haltung" and name "H1" give the tooltip "Haltung: H1".
      stdTooltipText = m_Art + ": " + m_Name;
      ToolTipText = stdTooltipText;
    }
    public void ResetMenueHandler(System.Collections.Generic.List<System.Xml.XmlNode> diagramme, System.Collections.Generic.List<MenuInfoNode> infos)
    {
      menu = new DiagramMenuHandler(m_ElementtypNummer, m_Name, diagramme, infos);
    }
    internal void SetLabeltext(Font fontKante)
    {
      // Replaces any existing middle label with a new dim gray text that shows the link name.
      MidLabel = new GoText
      {
        Text = m_Name,
        Font = fontKante,
        TextColor = Color.DimGray
      };
      SetTextcolor();
    }
    public virtual void UpdateKantenDisplayOptions()
    {
    }
    private void SetTextcolor()
    {
      if (MidLabel != null)
        (MidLabel as GoText).TextColor = Color.DimGray;
    }
    public void ResetColor()
    {
      // The reset color is stored as PenColorOld afterwards, so a later SwitchOn_Einfaerbung
      // restores this color.
      ResetColorInNetzansicht();
      PenColorOld = PenColor;
    }
    private void ResetColorInNetzansicht()
    {
      Color farbeVonEinstellungen = GetFarbeVonEinstellungen();
      // The view is told only when the color really changes; the standard width is applied in
      // every case, which marks the link as not colored.
      if (PenColor != farbeVonEinstellungen)
      {
        if (Core.ViewerManager.Manager.Netzansicht != null)
          ((NetzansichtView)Core.ViewerManager.Manager.Netzansicht).InfoFarbeAufgegeben(this);
        PenColor = farbeVonEinstellungen;
        if (Core.ViewerManager.Manager.Netzansicht != null)
          ((NetzansichtView)Core.ViewerManager.Manager.Netzansicht).InfoFarbeErhalten(this);
      }
      SetPenWidthAndStyle(false);
      SetTextcolor();
    }
    /// <summary>
    /// Sets the color and the colored pen width, which marks the link as colored even when the
    /// color is already the same.
    /// </summary>
    public void SetColor(Color farbe)
    {
      if (PenColor != farbe)
      {
        if (Core.ViewerManager.Manager.Netzansicht != null)
          ((NetzansichtView)Core.ViewerManager.Manager.Netzansicht).InfoFarbeAufgegeben(this);
        PenColor = farbe;
        if (Core.ViewerManager.Manager.Netzansicht != null)
          ((NetzansichtView)Core.ViewerManager.Manager.Netzansicht).InfoFarbeErhalten(this);
      }
      SetPenWidthAndStyle(true);
      SetTextcolor();
    }
    public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
    {
      // Does nothing unless the link is colored. With suppressChangeInNetzansicht true, only the
      // current color is remembered; the flag stays unset, so SwitchOn_Einfaerbung will not
      // restore it.
      if (!m_istEingefaerbt) return;
      PenColorOld = PenColor;
      if (!suppressChangeInNetzansicht)
      {
        m_isEinfaerbungTempOff = true;
        ResetColorInNetzansicht();
      }
    }
    public void SwitchOn_Einfaerbung()
    {
      if (m_isEinfaerbungTempOff)
      {
        m_isEinfaerbungTempOff = false;
        // SetColor applies the colored width again, so the link counts as colored afterwards.
        SetColor(PenColorOld);
      }
    }
    public void SwitchOff_DisplayStateHighDocScale()
    {
      // The width comes from m_view.IsStateHighDocScale, so the view state must already be changed
      // before this call; the arrowhead returns to its standard sizes.
      SetPenWidthAndStyle(m_istEingefaerbt);
      if (_pfeildarstellung != null)
      {
        ToArrowLength = _pfeildarstellung.ArrowLengthStandard;
        ToArrowShaftLength = _pfeildarstellung.ArrowShaftLengthStandard;
        ToArrowWidth = _pfeildarstellung.ArrowWidthStandard;
      }
    }
    public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
    {
      // With suppressChangeInNetzansicht true, neither the width nor the arrow sizes change.
      if (suppressChangeInNetzansicht) return;
      SetPenWidthAndStyle(m_istEingefaerbt);
      if (_pfeildarstellung != null)
      {
        ToArrow = false;
        ToArrowLength = _pfeildarstellung.ArrowLengthHighDocScale;
        ToArrowShaftLength = _pfeildarstellung.ArrowShaftLengthHighDocScale;
        ToArrowWidth = _pfeildarstellung.ArrowWidthHighDocScale;
        ToArrow = true;
      }
    }
    public override GoContextMenu GetContextMenu(GoView view)
    {
      return menu.GetContextMenu(view);
    }
    /// <summary>
    /// Scans the whole document linearly and returns the first DiagramLink with that name, or null
    /// when none matches.
    /// </summary>
    public static DiagramLink FindLink(string name, GoDocument document)
    {
      foreach (GoObject o in document)
      {
        if (o is DiagramLink && ((o as DiagramLink).Name == name))
        {
          return o as DiagramLink;
        }
      }
      return null;
    }
    public static GoObject FindGoObject(string name, GoDocument document)
    {
      return FindLink(name, document);
    }
    public string GetNetzElementToolTip(GoView view)
    {
      return GetToolTip(view);
    }
    public void SetNetzElementToolTip(string tooltipText)
    {
      ToolTipText = tooltipText;
    }
    public void ResetTooptip()
    {
      UpdateTooltipText();
    }
    protected System.Drawing.PointF GetKoordinateSenkrechtAufMittelpunkt(double dDistanz, bool bRight)
    {
      System.Drawing.PointF result = new System.Drawing.PointF();
      // When either port or its object is missing, the result stays at (0, 0).
      if (FromPort != null && FromPort.GoObject != null &&
          ToPort != null && ToPort.GoObject != null)
      {
        double dX1 = FromPort.GoObject.Location.X;
        double dY1 = FromPort.GoObject.Location.Y;
        double dX2 = ToPort.GoObject.Location.X;
        double dY2 = ToPort.GoObject.Location.Y;
        // The helper gets the port objects' locations in the order X1, X2, Y1, Y2, not as two
        // point pairs.
        result = Extran.Database.HelperClass.CalcKoordinateSenkrechtAufHaltungsMittelpunkt(dDistanz, bRight, dX1, dX2, dY1, dY2);
      }
      return result;
    }
    /// <summary>
    /// Picks colored or standard width, and in high document scale uses one third of it. For
    /// example, a KanteWidth of 3 gives 1 in high document scale. PenWidth is assigned only when it
    /// differs by more than 0.01.
    /// </summary>
    private void SetPenWidthAndStyle(bool einfaerben)
    {
      m_istEingefaerbt = einfaerben;
      float width;
      if (einfaerben)
      {
        if (m_view.IsStateHighDocScale)
        {
          width = GetPenWidthEingefaerbt_HighDocScale();
        }
        else
        {
          width = GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer();
        }
      }
      else
      {
        if (m_view.IsStateHighDocScale)
        {
          width = GetPenWidthStandard_HighDocScale();
        }
        else
        {
          width = GetPenWidthStandard_VonEinstellungen();
        }
      }
      if (System.Math.Abs(width - PenWidth) > 0.01)
      {
        PenWidth = width;
      }
    }
    /// <summary>
    /// Default standard color is black; subclasses override it to give another color.
    /// </summary>
    protected virtual Color GetFarbeVonEinstellungen()
    {
      return Color.Black;
    }
    private float GetPenWidthStandard_VonEinstellungen()
    {
      return festeProdEinst.KanteWidth;
    }
    private float GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer()
    {
      return Core.ViewerManager.Manager.ViewManager.EinfaerbungKanteWidth;
    }
    private float GetPenWidthStandard_HighDocScale()
    {
      return GetPenWidthStandard_VonEinstellungen() / 3;
    }
    private float GetPenWidthEingefaerbt_HighDocScale()
    {
      return GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer() / 3;
    }
    public IEvdaniaNetzansichtLSNode FromEvdaniaNode { get { return (FromNode as IViewerNode)?.NodeDaten as IEvdaniaNetzansichtLSNode; } }
    public IEvdaniaNetzansichtLSNode ToEvdaniaNode { get { return (ToNode as IViewerNode)?.NodeDaten as IEvdaniaNetzansichtLSNode; } }
    public bool IstRohr
    {
      get
      {
        // Only element type number 0 counts as a pipe.
        if (ElementtypNummer == 0) return true;
        return false;
      }
    }
    public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink)
    {
      // Compares references, so only the same link object is equal.
      return this == otherLink;
    }

    private void SetHighlightCm_On()
    {
      // Does nothing while a highlight is already on. The timer is created once and reused, and
      // resetting the counter starts the three-tick window again.
      if (Highlight)
        return;
      if (m_Timer == null)
      {
        m_Timer = new System.Windows.Forms.Timer();
        m_Timer.Interval = 1000; // Zeit 1 Sekunde
        m_Timer.Tick += new System.EventHandler(timer_Tick);
      }
      m_TimeCounter = 0;
      m_Timer.Start();
      Highlight = true;
    }
    private void SetHighlightCm_Off()
    {
      if (!Highlight || HighlightPenColor != m_HightlightPenColor_Cm)
        return;

      Highlight = false;
    }
    /// <summary>
    /// Each tick tries to clear the highlight. On the third tick the coloring is restored, unless
    /// the database has coloring switched off for now, and then the timer stops.
    /// </summary>
    private void timer_Tick(object sender, System.EventArgs e)
    {
      m_TimeCounter++;
      SetHighlightCm_Off();
      if (m_TimeCounter > 2)
      {
        if (m_IsEingefaerbtVorHighlight && !Core.ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
          this.SwitchOn_Einfaerbung();


        if (m_Timer != null)
          m_Timer.Stop();
      }
    }

    public void HandleHighlightningInNetzansicht(bool doHighlight)
    {
      if (doHighlight)
      {
        // A colored link has its coloring switched off visibly first, so the highlight is not
        // covered by the colored pen.
        if (m_istEingefaerbt)
        {
          m_IsEingefaerbtVorHighlight = m_istEingefaerbt;
          SwitchOff_Einfaerbung(false);
        }

        this.SetHighlightCm_On();
      }
      else
      {
        SetHighlightCm_Off();
      }
    }
  }
  /// <summary>
  /// Kosim link whose pen and arrowhead are set in the constructor from KosimLinkValues; Id comes
  /// from those values.
  /// </summary>
  public class DiagramLinkKosim : DiagramLink
  {
    private KosimLinkValues _values;
    public int Id { get { return _values.Id; } }
    public DiagramLinkKosim(NetzansichtView view, int elementtypNummer, string art, string name
      , KosimLinkValues values
      )
      : base(view, elementtypNummer, art, name)
    {
      _values = values;

      // A centered middle label that cannot be selected; Scale makes the link stretch its points
      // when a port moves.
      GoText label = new GoText();
      label.Alignment = GoObject.MiddleCenter;
      label.Selectable = false;
      MidLabel = label;
      this.AdjustingStyle = GoLinkAdjustingStyle.Scale;

      RealLink.ToArrow = true;
      ToArrow = true;


      // The switch uses _values.ElementtypNummer, not the number passed to the base. Haltung and
      // Transportstrecke get a blue pen of width 3, with an open arrowhead for retention and a
      // filled one for translation. Any other transport mode keeps the default pen.
      switch (_values.ElementtypNummer)
      {
        case KosimViewerLink_ElementtypNummer.Haltung:
        case KosimViewerLink_ElementtypNummer.Transportstrecke:
          Highlight = true;
          ToArrowWidth = 12;
          SuspendsUpdates = false;
          switch (_values.Transportmodus)
          {
            case TransportmodusKind.Retention:
              Pen = GetActivePen();
              ToArrowFilled = false;
              break;
            case TransportmodusKind.RetentionMitRueckstau:
              Pen = GetPenRueckstau();
              ToArrowFilled = false;
              break;
            case TransportmodusKind.Translation:
              Pen = GetActivePen();
              ToArrowFilled = true;
              break;
          }
          break;
        // A Verknuepfung gets a thin blue pen, a small filled arrowhead and no highlight pen.
        case KosimViewerLink_ElementtypNummer.Verknuepfung:
          Pen = GetPenVerknuepfung();
          Highlight = false; HighlightPen = null;
          ToArrowWidth = 4;
          ToArrowFilled = true;
          SuspendsUpdates = false;
          ToArrowFilled = true;
          break;
      }
      // Backflow risk replaces any pen chosen above with the dashed pen and marks the target node.
      // The target is looked up by IdZiel in the view's document, so it is marked only if it is
      // already there.
      if (_values.Rueckstaugefaehrdet)
      {
        Pen = GetPenRueckstau();
        KosimViewerNode toNode = FindKosimViewerNode(_values.IdZiel, view.Document);
        if (toNode != null)
        {
          toNode.SetRueckstau();
        }
      }
    }
    private Pen GetPenVerknuepfung()
    {
      return new Pen(Color.Blue, 1);
    }
    private Pen GetPenRueckstau()
    {
      // GDI+ scales dash lengths by the pen width, so at width 3 the pattern draws 18-unit dashes
      // with 9-unit gaps.
      Pen redPen = new Pen(Color.Blue, 3);
      redPen.Brush = Brushes.Blue;
      redPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
      redPen.DashPattern = new float[] { 6.0F, 3.0F };
      return redPen;
    }
    /// <summary>
    /// Linear scan that returns the first node with a matching Id, or null.
    /// </summary>
    public static KosimViewerNode FindKosimViewerNode(int id, GoDocument document)
    {
      foreach (GoObject o in document)
      {
        if (o is KosimViewerNode && ((o as KosimViewerNode).Id == id))
        {
          return (KosimViewerNode)o;
        }
      }
      return null;
    }
    private Pen GetActivePen()
    {
      return new Pen(Color.Blue, 3);
    }
    /// <summary>
    /// Empty overrides, so the hooks in Init add nothing for Kosim links; the constructor has
    /// already set the pens.
    /// </summary>
    protected override void InitPens()
    {
    }
    protected override void InitBasics()
    {
    }
  }
}
