using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Properties;
using Northwoods.Go;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Evdania.HE_Editor
{
  /// <summary>Repräsentiert die Darstellung einer Kante.</summary>
  ///
  /// <category>EvdaniaEditor</category>
  /// <seealso cref="IEvdaniaNetzElement"/>
  /// <seealso cref="IEvdaniaNetzElementEinfaerbbar"/>
  /// <seealso cref="ViewContextMenuHandler"/>
  /// <seealso cref="EvdaniaView"/>
  /// <seealso cref="EvdaniaNode"/>
  public class EvdaniaLink : GoLabeledLink, IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement, IEvdaniaNetzansichtLSLink
  {
    #region Private members

    private ViewContextMenuHandler menu;
    private readonly EvdaniaView netzansicht;
    private static float textHeight;
    private static Katalogdefinition katalog;
    private string stdTooltipText;
    private Color PenColorOld;
    private bool m_istEingefaerbt;
    private GoIconicNode m_spezTransportelementIcon;
    private const float ArrowLengthStandard = 2.5f;
    private const float ArrowShaftLengthStandard = 2.5f;
    private const float ArrowWidthStandard = 1.5f;
    private const float ArrowLengthHighDocScale = 1.5f;
    private const float ArrowShaftLengthHighDocScale = 1.5f;
    private const float ArrowWidthHighDocScale = 1.0f;
    private bool m_isEinfaerbungTempOff;
    private Timer m_Timer;
    private bool m_IsEingefaerbtVorHighlight;
    private int m_TimeCounter;
    private readonly Color m_HightlightPenColor_Cm = Color.LightBlue;
    private readonly Color m_HightlightPenColor_Ls = Color.Black;
    private static Font fontLabel = new Font("Arial", 2f, FontStyle.Italic);

    #endregion Private members

    #region Constructors

    /// <summary>Konstruktor: Initialisiert die Daten</summary>
    ///
    /// <methodType>Constructor</methodType>
    ///
    /// <param name="netzansicht">
    ///   Zu Grunde liegende Netzansicht
    /// </param>
    /// <param name="kanteObj">
    ///   Datenobjekt der Kante
    /// </param>
    public EvdaniaLink(EvdaniaView netzansicht, KanteDO kanteObj)
    {
      this.netzansicht = netzansicht;
      // Linktype
      ToArrow = true;
      ToArrowLength = ArrowLengthStandard;
      ToArrowShaftLength = ArrowShaftLengthStandard;
      ToArrowWidth = ArrowWidthStandard;
      InitPens();

      // Eigenschaftsänderung in Business Daten verfolgen
      kanteObj.PropertyChanged += entity_PropertyChanged;
    }

    #endregion

    #region Initialization

    /// <summary>
    /// Initialisiert die Kante mit den Ports, Userdaten und erstellt TooltipText, ContextMenu
    /// </summary>
    /// <param name="kanteObj">Kante Datenobjekt</param>
    /// <param name="portOben">Port des SchachtOben, der die Kante mit dem Schachtsymbol verbindet (einzige Hauptverantwortung der Kante für die Verknüpfung)</param>
    /// <param name="portUnten">Port des SchachtUnten, der in diesem Moment zur Verfügung steht (im InitializationVorgang der Netzansicht lässt sich nicht die Kante mit zucker Unterkante verknüpfen. Das kann/soll der SchachtUnten tun)</param>
    internal void Init(KanteDO kanteObj, GoPort portOben, GoPort portUnten)
    {
      FromPort = portOben;

      // Auch Linien verarbeiten, bei denen der SchachtOben und der SchachtUnten identisch sind
      if (portOben != portUnten)
      {
        ToPort = portUnten;  // Eine Links kann auch mit null am Port enden (wird dann sichtbar, sodald auch Schacht unten verknüpft wird)
      }

      //integer Wert der Datenbank für die ID
      UserFlags = kanteObj.Id;

      UserObject = kanteObj;

      SetLabeltext();

      UpdateTooltipText();

      // Farbe und Tooltip
      bool resetColor = true;
      // UserObject was set just above, so this test only fails for a null kanteObj.
      if (UserObject != null)
      {
        menu = new ViewContextMenuHandler(UserObject as Business.Framework.BusinessEntity);
        // A stored colour takes precedence; only links without one get the colour from the
        // settings.
        if (kanteObj.Color.HasValue)
        {
          SetColor(Color.FromArgb(kanteObj.Color.Value));
          resetColor = false;
        }
      }
      if (resetColor)
      {
        ResetColor();
      }
    }

    #endregion

    #region Properties

    /// <summary>Kontextmenü behandeln</summary>
    /// 
    /// <value>
    /// Kontextmenübehandler
    /// </value>
    public ViewContextMenuHandler ContextMenuHandler
    {
      get
      {
        return this.menu;
      }
    }

    /// <summary>Höhe des Label</summary>
    ///
    /// <value>
    /// Höhe des Label
    /// </value>
    /// 
    /// <methodType>Property</methodType>
    public static float TextHeight
    {
      get
      {
        return EvdaniaLink.textHeight;
      }
      set
      {
        // A new font is made only when the height changes by more than 0.01. Labels created
        // earlier keep their old font.
        if (Math.Abs(value - EvdaniaLink.textHeight) > 0.01)
        {
          EvdaniaLink.textHeight = value;
          EvdaniaLink.fontLabel = new Font("Arial", EvdaniaLink.textHeight, FontStyle.Italic);
        }
      }
    }

    /// <summary>Katalogdefinition Property</summary>
    /// 
    /// <value>
    /// Katalogdefinition Property
    /// </value>
    /// <methodType>Property</methodType>
    public static Katalogdefinition Katalog
    {
      get
      {
        return EvdaniaLink.katalog;
      }

      set
      {
        EvdaniaLink.katalog = value;
      }
    }

    /// <summary>Setzt Sichtbarkeit des Kantenlabels</summary>
    /// 
    /// <value>
    /// Sichtbarkeit des Kantenlabels
    /// </value>
    /// <methodType>Set</methodType>
    public bool IsLableVisible
    {
      set
      {
        this.MidLabel.Visible = value;
      }
    }

    /// <summary>
    /// Beinhaltet den Namen der Kante.
    /// </summary>
    /// <value>Name der Kante.</value>
    public string ObjektName
    {
      get
      {
        string name = "";
        if (this.UserObject != null && this.UserObject is KanteDO)
        {
          name = ((UserObject as KanteDO).Name);
        }
        return name;
      }
    }

    /// <summary>
    /// Beinhaltet den Datenbanknamen der Kante für den Tooltip.
    /// </summary>
    /// <value>Datenbankname ohne Unterklassen (z.B. "Einfacher Schacht" ohne "Ausnahmekotenschacht")</value>
    public string KlassenName
    {
      get
      {
        string klassenName = "";
        if (this.UserObject != null && this.UserObject is KanteDO)
        {
          klassenName = (UserObject as KanteDO).Objektart;
        }
        return klassenName;
      }
    }

    /// <summary>Datenbankknotenname plus Typ</summary>
    /// 
    /// <value>
    /// Datenbankknotenname plus Typ
    /// </value>
    /// 
    /// <methodType>Property</methodType>
    public string StandardTooltipText
    {
      get
      {
        return this.stdTooltipText;
      }
    }

    #endregion

    #region Destructor

    /// <summary>Kante löschen</summary>
    /// 
    /// <methodType>Destructor</methodType>
    internal void Dispose()
    {
      if (this.UserObject is KanteDO)
      {
        (this.UserObject as KanteDO).PropertyChanged -= this.entity_PropertyChanged;

        // Both ports are released only for links backed by a KanteDO, so other links stay
        // connected.
        this.ToPort = null;
        this.FromPort = null;
      }
    }

    #endregion Destructor

    #region Display init

    /// <summary>Pen initialisieren</summary>
    /// 
    /// <methodType>Init</methodType>
    private void InitPens()
    {
      // Highlight Stift
      this.HighlightPen = new Pen(Brushes.Black, 2);
      this.HighlightPenColor = this.m_HightlightPenColor_Cm;
    }

    /// <summary>Labeltext setzen</summary>
    /// 
    /// <methodType>Set</methodType>
    private void SetLabeltext()
    {
      if (this.UserObject == null)
      {
        return;
      }
      //Initialisierung des linkLabels
      GoText linkLabel = new GoText() { Text = (this.UserObject as KanteDO).Name, Font = fontLabel, TextColor = Color.DimGray };
      this.MidLabel = linkLabel;
      // The new label replaces the old one and takes its visibility from the current main-form
      // setting.
      MidLabel.Visible = netzansicht.MainForm.ShowKantenlabel;
    }

    /// <summary>Sorgt dafür, dass die Icons (falls verwendet) aktualisiert werden, je nach ShowSymbolKnotenart und ShowSymbolSpezTransportElem</summary>
    public void UpdateKantenDisplayOptions()
    {
      if (this.UserObject == null)
      {
        return;
      }

      #region Spezielle-Transportelement-Icon

      if (IsSpeziellesTransportElement)
      {
        // Wichtig Reihenfolge: zuerst Icon überprüfen (falls gesetzt, entfernen), dann wieder bei Bedarf neu aufbauen
        if (this.Contains(this.m_spezTransportelementIcon))
        {
          this.Remove(this.m_spezTransportelementIcon);
        }

        if (netzansicht.Einstellungen.ShowSymbolSpezTransportElem)
        {
          int myImageIndex = this.GetImageIndexForSpeziellesTransportArt();

          // -1 means there is no image for this type. Every type in IsSpeziellesTransportElement
          // has an index from 0 to 6.
          if (myImageIndex > -1)
          {
            this.m_spezTransportelementIcon = new GoIconicNode();
            this.m_spezTransportelementIcon.Initialize(this.netzansicht.imageListTransportelement, myImageIndex, this.Name);
            float knotenSize = netzansicht.Einstellungen.KnotenSize;
            this.m_spezTransportelementIcon.Size = new SizeF(knotenSize, knotenSize);
            this.m_spezTransportelementIcon.Label.Font = fontLabel;
            this.m_spezTransportelementIcon.Label.Visible = false;
            this.m_spezTransportelementIcon.Selectable = false;

            this.Add(this.m_spezTransportelementIcon);
            // Icon wird nicht an Kanten-Linien-Mitte platziert (weil das für Pumpen oder Wehre immer die Mitte des Saugrüssels bzw. senkrecht zur Wehrkamne ist), sondern komplett senkrecht zu den Schächten (oben und unten)
            PointF mitte = ((KanteDO)this.UserObject).GetKoordinateSenkrechtAufMittelpunkt(0, true);
            this.m_spezTransportelementIcon.Location = EvdaniaView.ConvertRealCoord2FakeCoord(new PointF(mitte.X, mitte.Y));
          }
        }
      }

      #endregion Spezielle-Transportelement-Icon
    }

    #endregion Display init

    #region GetContextMenu

    /// <summary>
    /// Liest das Konstruktmenü des Links aus.
    /// </summary>
    /// <param name="view">aktuellen View beinhaltet den Link</param>
    /// <returns>Kontexmenü des Links</returns>
    public override GoContextMenu GetContextMenu(GoView view)
    {
      // menu is set only in Init when UserObject is not null; before that this throws
      // NullReferenceException.
      return menu.GetContextMenu(view);
    }

    #endregion GetContextMenu

    #region Display update

    /// <summary>Wird von Objekt das Event "OnPropertyChanged" durch Änderung einer Eigenschaft aufgerufen</summary>
    /// 
    /// <param name="sender">
    /// Objekt, von dem das Event ausgelöst wurde
    /// </param>
    /// <param name="e">
    /// Argumente des Events
    /// </param>
    /// 
    /// <methodType>Event</methodType>
    private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (!(sender is KanteDO))
      {
        return;
      }

      // Colour changes are handled by SetColor and ResetColor themselves; ignoring them here stops
      // ResetColor, which writes the colour back to the data object, from re-entering this
      // handler.
      if (e.PropertyName == "Color" || e.PropertyName == "ColorIndex")
      {
        return;
      }

      var kanteObj = (KanteDO)sender;

      if (e.PropertyName == "Name")
      {
        this.SetLabeltext();
      }

      UpdateKantenDisplayOptions();

      // wenn SchachtUnten geändert wurde
      if (e.PropertyName.Contains("SchachtUnten") || e.PropertyName.Contains("undefinedReference"))
      {
        // und der SchachtUntenRef definiert ist
        KnotenDO schachtUnten = kanteObj.SchachtUntenRef;
        if (schachtUnten != null)
        {
          // dann auch den entsprechenden Knoten bzw. den entsprechenden Port der KnotenGeomtrie finden
          EvdaniaNode schachtUntenGeo;
          if (this.netzansicht.TryGetViewNode(schachtUnten, out schachtUntenGeo))
          {
            var schachtUntenGeoPort = schachtUntenGeo.Port;
            // und dauerhaft neu zuweisen
            if (schachtUntenGeoPort != null)
            {
              this.ToPort = schachtUntenGeoPort;
              // The link is added to the link layer only when both manholes are set; otherwise it
              // stays outside the diagram until the other end is connected.
              if (this.Layer == null && null != kanteObj.SchachtObenRef)
              {
                this.netzansicht.AddToLinkLayer(this);
              }
            }
          }
        }
        else
        {
          this.ToPort = null;
          // Removing a link that is not in the layer may throw; that case is ignored on purpose,
          // because the link is removed either way.
          try
          {
            this.netzansicht.RemoveFromLinkLayer(this);
          }
          catch
          {
          }
        }
      }

      // wenn SchachtOben geändert wurde
      if (e.PropertyName.Contains("SchachtOben") || e.PropertyName.Contains("undefinedReference"))
      {
        // und der SchachtObenRef definiert ist
        KnotenDO schachtOben = kanteObj.SchachtObenRef;
        if (schachtOben != null)
        {
          // dann auch den entsprechenden Knoten bzw. den entsprechenden Port der KnotenGeomtrie finden
          EvdaniaNode schachtObenGeo;
          if (this.netzansicht.TryGetViewNode(schachtOben, out schachtObenGeo))
          {
            var schachtObenGeoPort = schachtObenGeo.Port;
            // und dauerhaft neu zuweisen
            if (schachtObenGeoPort != null)
            {
              this.FromPort = schachtObenGeoPort;

              if (this.Layer == null && null != kanteObj.SchachtUntenRef)
              {
                this.netzansicht.AddToLinkLayer(this);
              }
            }
          }
        }
        else
        {
          this.FromPort = null;
          try
          {
            this.netzansicht.RemoveFromLinkLayer(this);
          }
          catch
          {
          }
        }
      }

      this.UpdateTooltipText();

      // Only a change of channel type resets the colour, which also throws away a colour the user
      // chose.
      if (e.PropertyName.Contains("Kanalart"))
      {
        this.ResetColor();
      }

      // Strichtyp kann sich ändern, wenn Planungsstatus sich ändert und Einstellung "nach Planungsstatus" steht. Also immer neu prüfen, auch wenn grad "Alle Einfärbungen aus" ist
      if (e.PropertyName.Contains("Planungsstatus"))
      {
        SetLineStyle();
      }

      // Sichtbarkeit neu anpassen, wenn man wieder eine Unterkante abkoppelt, stattdessen wieder
      // an OW hängt oder wenn man z.B. neue Schächte bzw. Kanten hinzufügt
      if (this.FromPort == null || this.ToPort == null)
      {
        this.Visible = false;
      }
      else
      {
        this.Visible = true;
      }
    }

    /// <summary>Aktualisiert den Tooltiptext</summary>
    /// 
    /// <methodType>Update-Method</methodType>
    private void UpdateTooltipText()
    {
      if (!(this.UserObject is KanteDO))
      {
        return;
      }

      #region Mouse Tooltip

      KanteDO kante = this.UserObject as KanteDO;
      stdTooltipText = kante.Objektart + ": " + kante.Name;

      if (kante is KanteProfilDO)
      {
        if (kante is RohrDO || kante is GrundSeitenauslassDO || kante is SchieberDO)
        {
          KanteProfilDO kanteP = kante as KanteProfilDO;
          stdTooltipText += "\n  " + Resources.Profiltyp_AbkFuerTooltip + " " + this.GetDisplayName<EProfiltyp>(kanteP, "Profiltyp");

          if (kanteP.Profiltyp == EProfiltyp.Halbprofil)
          {
            stdTooltipText += "\n  " + Resources.Profilhoehe_AbkFuerTooltip + " " + kanteP.Geometrie1MM.ToString("N00") + " " + kante.GetUnit("Geometrie1MM");

            if (kanteP.Geometrie2MM.HasValue)
            {
              stdTooltipText += "\n  " + Resources.Profilbreite_AbkFuerTooltip + " " + kanteP.Geometrie2MM.Value.ToString("N00") + " " + kante.GetUnit("Geometrie2MM");
            }
            else
            {
              stdTooltipText += "\n  " + Resources.Profilbreite_AbkFuerTooltip + " - " + kante.GetUnit("Geometrie2MM");
            }
          }
          else
          {
            stdTooltipText += "\n  " + Resources.Profilhoehe_AbkFuerTooltip + " " + kanteP.Geometrie1MM.ToString("N00") + " " + kante.GetUnit("Geometrie1MM");
          }
        }
      }

      // Regulators are pipe subtypes but show their maximum values instead of the gradient.
      if (kante is RohrDO && !(kante is HReglerDO || kante is QReglerDO))
      {
        stdTooltipText += "\n  " + Resources.Gefaelle_AbkFuerTooltip + " " + (kante as RohrDO).Gefaelle.ToString("N02") + " " + kante.GetUnit("Gefaelle");
      }
      else if (kante is WehrDO)
      {
        WehrDO wehr = kante as WehrDO;
        string WTyp = this.GetDisplayName<EWehr>(wehr, "Typ");

        stdTooltipText += "\n  " + Resources.WTyp_AbkFuerTooltip + " " + WTyp +
                    "\n  " + Resources.SchwellenH_AbkFuerTooltip + " " + wehr.Schwellenhoehe.ToString("N02") + " " + kante.GetUnit("Schwellenhoehe") +
                    "\n  " + Resources.SchwellenL_AbkFuerTooltip + " " + wehr.Schwellenlaenge.ToString("N02") + " " + kante.GetUnit("Schwellenlaenge") +
                    "\n  " + Resources.OW_AbkFuerTooltip + " " + wehr.Geometrie1MM.ToString() + " m";
      }
      else if (kante is PumpeDO)
      {
        PumpeDO pumpe = kante as PumpeDO;
        string PTyp = this.GetDisplayName<EPumpentyp>(pumpe, "Typ");

        stdTooltipText += "\n  " + Resources.TYP_AbkFuerTooltip + ": " + PTyp;
      }
      else if (kante is GrundSeitenauslassDO)
      {
        GrundSeitenauslassDO grundsA = kante as GrundSeitenauslassDO;
        stdTooltipText += "\n  " + Resources.TYP_AbkFuerTooltip + " " + this.GetDisplayName<EProfiltypGS>(grundsA, "Typ");
        stdTooltipText += "\n  " + Resources.HoheUnterkante_AbkFuerTooltip + " " + grundsA.Geometrie1 + " m";
        // Both lines use the same label resource; the first shows Geometrie1 and the second the
        // height of the lower edge.
        stdTooltipText += "\n  " + Resources.HoheUnterkante_AbkFuerTooltip + " " + grundsA.HoeheUnterkante.ToString("N03") + " " + grundsA.GetUnit("HoeheUnterkante");
      }
      else if (kante is SchieberDO)
      {
        SchieberDO schieber = kante as SchieberDO;
        stdTooltipText += "\n  " + Resources.MaximaleHub_AbkFuerTooltip + " " + schieber.MaximaleHubhoehe.ToString("N03") + " " + schieber.GetUnit("MaximaleHubhoehe");
        // When there is no maximum opening width, 0 is shown.
        stdTooltipText += "\n  " + Resources.MaxOW_AbkFuerTooltip + " " + schieber.GetMaxOeffnungsweite().GetValueOrDefault().ToString("N03") + " m";
      }
      else if (kante is QReglerDO)
      {
        QReglerDO qRegler = kante as QReglerDO;
        stdTooltipText += "\n  " + Resources.MaxQ_AbkFuerTooltip + " " + qRegler.Maximum.ToString("N03") + " " + qRegler.GetUnit("Maximum");
        // When there is no maximum return flow, 0 is shown.
        stdTooltipText += "\n  " + Resources.MaxQR_AbkFuerTooltip + " " + qRegler.MaxRueckfluss.GetValueOrDefault().ToString("N03") + " " + qRegler.GetUnit("MaxRueckfluss");
      }
      else if (kante is HReglerDO)
      {
        HReglerDO hRegler = kante as HReglerDO;
        stdTooltipText += "\n  " + Resources.MaxH_AbkFuerTooltip + " " + hRegler.Maximum.ToString("N03") + " " + hRegler.GetUnit("Maximum");
      }

      ToolTipText = stdTooltipText;
      #endregion
    }

    /// <summary>Listenwert des Enum in String umandeln</summary>
    /// 
    /// <typeparam name="T">
    /// Typ des Enums
    /// </typeparam>
    /// <param name="entity">
    /// Datenobjekt, aus dem der Enumwert ausgelesen wird
    /// </param>
    /// <param name="property">
    /// Eigenschaft, die ausgelesen wird
    /// </param>
    /// <returns>
    /// Erhaltener String
    /// </returns>
    /// 
    /// <methodType>Convert-Method</methodType>
    private string GetDisplayName<T>(EvdaniaObjektDO entity, string property)
    {
      System.Reflection.PropertyInfo propertyInfo = entity.GetType().GetProperty(property);
      // Reads the property by name with reflection; the property must exist and must be of type T.
      T value = (T)propertyInfo.GetValue(entity, null);

      try
      {
        Type enumType = propertyInfo.PropertyType;

        List<TypEnumWertepaar> enumWertepaar = null;

        // The catalogue is looked up by enum type name and value. If nothing matches, or the
        // lookup throws (for example with no catalogue set), the plain enum name is returned.
        if (enumType.IsEnum)
        {
          foreach (TypEnum e in katalog.Enum)
          {
            if (e.Name == enumType.Name)
            {
              enumWertepaar = e.Wertepaar;
              break;
            }
          }

          if (enumWertepaar != null)
          {
            foreach (TypEnumWertepaar t in enumWertepaar)
            {
              if (t.Wert == Convert.ToInt32(value))
              {
                return t.DisplayName;
              }
            }
          }
        }
      }
      catch (Exception)
      {
      }

      return value.ToString();
    }

    /// <summary>Setzt die Kanteneinfaerbung auf Originalfarbe und sorgt dafür, dass die Farbe auch abgespeichert wird</summary>
    public void ResetColor()
    {
      // WICHTIG: nicht "Color" verwenden sondern PenColor
      this.ResetColorInNetzansicht();
      // Unlike ResetColorInNetzansicht, this also clears the stored colour on the data object. The
      // resulting PropertyChanged for "Color" is ignored by entity_PropertyChanged, so there is no
      // loop.
      ElementDO element = this.UserObject as ElementDO;
      if (element != null)
      {
        element.SetColor(null);  // Color auf null stellen
      }
      // The settings colour becomes the colour to restore, so a later SwitchOn_Einfaerbung does
      // not bring back the removed colouring.
      this.PenColorOld = this.PenColor;
    }

    /// <summary>Setzt die Kanteneinfaerbung auf Originalfarbe ohne sie abzuspeichern</summary>
    /// <remarks>
    /// Trick 17 (zur Geschwindigkeitsverbesserung):
    /// Beim Aufruf des Events durch Setzen der Farbe (= Hineinladen der Farbe)
    /// wird gemerkt, obj grade in der Netzansicht die Farbe geändert wird
    /// (bsw. Kanteneinfaerbung mit Button ausschalten)
    /// In diesem Fall darf das Zuweisen nicht in der Datenbank gespeichert werden,
    /// da die Eigenschaft ja noch nicht geändert worden ist
    /// Außerdem würde man die eigentliche (in das Datenobjekt hineingeladene Farbe) zerstören
    /// </remarks>
    /// 
    /// <methodType>Set</methodType>
    private void ResetColorInNetzansicht()
    {
      if (this.netzansicht != null)
      {
        this.netzansicht.InfoFarbeAufgegeben(this);  // MUSS vor Änderung der Farbe ausgeführt werden!!! sonst geht Einfärbung in   Datenbank verloren
      }
      this.PenColor = this.GetFarbeVonEinstellungen();
      if (this.netzansicht != null)
      {
        this.netzansicht.InfoFarbeErhalten(this);
      }
      this.SetPenWidthAndStyle(false);
    }

    /// <summary>Setzt den Linientyp an</summary>
    private void SetLineStyle()
    {
      DashStyle ds = this.GetLinientyp_VonEinstellungen();
      try
      {
        // Setting DashStyle can throw ArgumentException on a pen that cannot be changed; the catch
        // then clones the pen and sets the style on the editable copy.
        if (ds != base.Pen.DashStyle)
        {
          base.Pen.DashStyle = ds;
        }
      }
      catch (ArgumentException)
      {
        // The clone replaces the base pen so later changes go to a pen owned by this link.
        base.Pen = base.Pen.Clone() as Pen;
        if (base.Pen != null)
        {
          base.Pen.DashStyle = ds;
        }
      }
    }

    /// <summary>Setzt die Kantenfarbe</summary>
    /// 
    /// <param name="farbe">
    /// gewünschte Einfaerbung der Kante
    /// </param>
    public void SetColor(Color farbe)
    {
      if (this.netzansicht != null)
      {
        this.netzansicht.InfoFarbeAufgegeben(this);  // MUSS vor Änderung der Farbe ausgeführt werden!!! sonst geht Einfärbung in   Datenbank verloren
      }
      this.PenColor = farbe;
      if (this.netzansicht != null)
      {
        this.netzansicht.InfoFarbeErhalten(this);
      }
      // Passing true marks the link as coloured and uses the wider coloured pen.
      this.SetPenWidthAndStyle(true);
      // Stored so the colour can be restored after a temporary switch-off for printing or
      // highlighting.
      this.PenColorOld = farbe;
    }

    /// <summary>Schaltet öffentlich alle Kanteneinfaerbungen aus (Voraussetzung für Print)</summary>
    /// <param name="suppressChangeInNetzansicht">
    /// Flag, das beim Einlesen von Eigenschaften aus der Datenbank die Veraenderung/das
    /// Ereignis des Event "PropertyChanged", das eigentlich dann ausgelöst wird, unterdrückt
    /// </param>
    /// <remarks>
    /// Trick 17 (zur Geschwindigkeitsverbesserung):
    /// Einfaerbung wird beim Datenbankeinlesen nur optisch ausgeschaltet, aber nicht in das Datenobjekt
    /// geladen.
    /// obj es beim Einlesen
    /// der schon registrierten Werte während der (Visualisierungs-)Laufzeit geschieht,
    /// das Event "PropertyChanged" auslöst, das eigentlich dann ausgelöst wird, unterdrückt
    /// </remarks>
    /// 
    /// <methodType>Switch</methodType>
    public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
    {
      // A link that is not coloured has nothing to switch off; PenColorOld and the temp-off flag
      // stay as they are.
      if (!this.m_istEingefaerbt)
      {
        return;
      }

      // PenColorOld takes the current colour even when suppressChangeInNetzansicht is true, but
      // only the branch below sets the temp-off flag, so SwitchOn_Einfaerbung restores the colour
      // only after a visible switch-off.
      this.PenColorOld = this.PenColor;
      if (!suppressChangeInNetzansicht)
      {
        this.m_isEinfaerbungTempOff = true;
        this.ResetColorInNetzansicht();
      }
    }

    /// <summary>Schaltet öffentlich alle Kanteneinfaerbungen wieder ein (z.B. für Ende Print)</summary>
    /// 
    /// <methodType>Switch</methodType>
    public void SwitchOn_Einfaerbung()
    {
      // Restores the colour only after SwitchOff_Einfaerbung(false), and clears the flag first so
      // a second call does nothing.
      if (m_isEinfaerbungTempOff)
      {
        m_isEinfaerbungTempOff = false;
        SetColor(this.PenColorOld);
      }
    }

    /// <summary>Wird aufgerufen, wenn auf Modell der ganzen Strecke geschwitch werden soll</summary>
    /// 
    /// <methodType>Switch</methodType>
    public void SwitchOff_DisplayStateHighDocScale()
    {
      this.SetPenWidthAndStyle(this.m_istEingefaerbt);

      base.ToArrowLength = ArrowLengthStandard;
      base.ToArrowShaftLength = ArrowShaftLengthStandard;
      base.ToArrowWidth = ArrowWidthStandard;
    }

    /// <summary>Wird aufgerufen, wenn auf Modell der ganzen Strecke geschwitch werden soll</summary>
    /// 
    /// <param name="suppressChangeInNetzansicht">
    /// Flag, das beim Einlesen von Eigenschaften aus der Datenbank die Veraenderung/das
    /// Ereignis des Event "PropertyChanged", das eigentlich dann ausgelöst wird, unterdrückt
    /// </param>
    /// 
    /// <methodType>Switch</methodType>
    public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
    {
      // eingefärbte Kanten dürfen während des Druckvorgangs in unkenntlich werden, also ist hier nichts zu tun, deshalb bereits zurück
      if (suppressChangeInNetzansicht)
      {
        return;
      }

      this.SetPenWidthAndStyle(this.m_istEingefaerbt);

      base.ToArrowLength = ArrowLengthHighDocScale;
      base.ToArrowShaftLength = ArrowShaftLengthHighDocScale;
      base.ToArrowWidth = ArrowWidthHighDocScale;
    }

    #endregion

    #region Property Eigenschaftsdialog: Query

    /// <summary>Liest den Kanten-Namen aus</summary>
    public string Name
    {
      get
      {
        return this.ObjektName;
      }
    }

    /// <summary>Knoten am FromPort der Kante erhalten</summary>
    /// 
    /// <value>
    /// Knoten am FromPort der Kante
    /// </value>
    /// 
    /// <methodType>Property</methodType>
    public IEvdaniaNetzansichtLSNode FromEvdaniaNode
    {
      get
      {
        return (this.FromNode as EvdaniaNode);
      }
    }

    /// <summary>Knoten am ToPort der Kante erhalten</summary>
    /// 
    /// <value>
    /// Knoten am ToPort der Kante
    /// </value>
    /// 
    /// <methodType>Property</methodType>
    public IEvdaniaNetzansichtLSNode ToEvdaniaNode
    {
      get
      {
        return (this.ToNode as EvdaniaNode);
      }
    }

    /// <summary>Pruefung auf Eigenschaftsparameter</summary>
    /// 
    /// <param name="otherLink">
    /// Link, der mit der Kante verglichen werden kann
    /// </param>
    /// <returns>
    /// Wahrheitswert
    /// </returns>
    /// 
    /// <methodType>Comparison</methodType>
    public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink)
    {
      // Compares by reference: only the same link instance counts as equal.
      bool res = (this == otherLink);

      return res;
    }

    /// <summary>
    /// Erhalte den StandardToolTipText
    /// </summary>
    /// <param name="view">zu Grunde liegender View</param>
    /// <returns></returns>
    public string GetNetzElementToolTip(GoView view)
    {
      return this.GetToolTip(view);
    }

    /// <summary>
    /// Setze den StandardToolTip des NetzElements zurück. Der eigentliche Standard-Text muss immer beim Aufruf der Methode bereits fertig zusammengebaut sein!!!
    /// </summary>
    /// <param name="tooltipText">Toolip-Text, der bloß noch durchgezogen wird</param>
    public void SetNetzElementToolTip(string tooltipText)
    {
      this.ToolTipText = tooltipText;
    }

    public override bool Selectable
    {
      get
      {
        bool selectable = base.Selectable;
        bool ohneUnterkante = false;

        if (selectable && this.Visible)
        {
          if (this.UserObject is KanteDO)
          {
            KanteDO kante = this.UserObject as KanteDO;
            // A link is selectable only when both manholes exist and have X and Y coordinates;
            // links with an open or unplaced end are never selectable.
            if (kante.SchachtObenRef != null && kante.SchachtObenRef.XKoordinate.HasValue && kante.SchachtObenRef.YKoordinate.HasValue && kante.SchachtUntenRef != null && kante.SchachtUntenRef.XKoordinate.HasValue && kante.SchachtUntenRef.YKoordinate.HasValue)
            {
              ohneUnterkante = true;
            }
          }
        }

        return (ohneUnterkante && selectable);
      }

      set
      {
        base.Selectable = value;
      }
    }

    #endregion

    #region Private Methods

    /// <summary>Pen-Falls SchwarzFlag für ausgeschaltete Kanteneinfaerbungen: löschen (weil das Pen-
    /// Element beim Datenbankeinlesen nicht in den PenColorOld abgelegt werden kann, das bloß gelesen werden kann).</summary>
    /// 
    /// <param name="einfaerben">
    /// Flag, das angibt, ob die Kante gerade in der Netzansicht eingefaerbt wird (True),
    /// oder so zurueckgestellt wird, dass kein Einfaerben mehr in der Netzansicht angezeigt wird (False)
    /// </param>
    /// 
    /// <methodType>Set-Method</methodType>
    private void SetPenWidthAndStyle(bool einfaerben)
    {
      this.m_istEingefaerbt = einfaerben;

      float penWidth;

      // Breite Pen: ggf. für verschobene Werke korrigieren
      // Problem: die Einstellungen ergeben Werte, die auf den originalen Koordinaten des
      // Netzes basieren. In der Bildschirmdarstellung sind aber die Koordinaten kleiner
      // (Werke rücken näher zusammen!), verglichen mit den Originalwerten der Einstellungen
      // => hier muss ein Skalierungsfaktor eingebaut werden
      // Achtung: die Berechnung der Blaheit hat auch hier keine Bedeutung
      if (einfaerben)
      {
        if (this.netzansicht.IsStateHighDocScale)
        {
          penWidth = this.GetPenWidthEingefaerbt_HighDocScale();
        }
        else
        {
          penWidth = this.GetPenWidthEingefaerbt_VonEinstellungen();
        }
      }
      else
      {
        if (this.netzansicht.IsStateHighDocScale)
        {
          penWidth = this.GetPenWidthStandard_HighDocScale();
        }
        else
        {
          penWidth = this.GetPenWidthStandard_VonEinstellungen();
        }
      }
      // Only changes of more than 0.01 are written, so redrawing is not triggered for equal
      // widths.
      if (Math.Abs(penWidth - base.PenWidth) > 0.01)
      {
        base.PenWidth = penWidth;
      }
      // The line style is checked again each time the width is set, so a change of planning status
      // shows even while all colourings are switched off.
      this.SetLineStyle();
    }

    /// <summary>
    /// Liest die Einstellungen aus und bestimmt anhand den gewünschten Einfärbung
    /// </summary>
    /// <returns>Farbangabe in color</returns>
    private Color GetFarbeVonEinstellungen()
    {
      Color GewaehlteFarbe;

      if (this.IsSpeziellesTransportElement)
      {
        // Special transport elements take the non-channel colour even when they are RohrDO
        // subtypes, so this check must come before the RohrDO check.
        GewaehlteFarbe = netzansicht.Einstellungen.getKantenFarbe(false, string.Empty);
      }
      else if (this.UserObject is RohrDO)
      {
        GewaehlteFarbe = netzansicht.Einstellungen.getKantenFarbe(true, (this.UserObject as RohrDO).Kanalart.ToString());
      }
      else
      {
        GewaehlteFarbe = netzansicht.Einstellungen.getKantenFarbe(false, string.Empty);
      }

      return GewaehlteFarbe;
    }

    /// <summary>
    /// Erhalte Breite für nicht-eingefärbten Pen aus den Einstellungen
    /// </summary>
    /// <returns>Pen-Breite</returns>
    private float GetPenWidthStandard_VonEinstellungen()
    {
      return netzansicht.Einstellungen.KanteWidth;
    }

    /// <summary>
    /// Erhalte Breite für eingefärbten Pen aus den Einstellungen
    /// </summary>
    /// <returns>Pen-Breite</returns>
    private float GetPenWidthEingefaerbt_VonEinstellungen()
    {
      return netzansicht.Einstellungen.KanteWidthEingefaerbt;
    }

    /// <summary>
    /// Erhalte Breite für nicht-eingefärbten Pen aus den Einstellungen und passt abh. von Skalierung des Bildes an
    /// </summary>
    /// <returns>Pen-Breite</returns>
    /// 
    /// <methodType>Special Get-Method</methodType>
    /// 
    /// <remarks>
    /// Problem: die Einstellungen ergeben Werte, die auf den originalen Koordinaten des
    /// Netzes basieren. In der Bildschirmdarstellung sind aber die Koordinaten kleiner
    /// Achtung: die Berechnung der Blaheit hat auch hier keine Bedeutung
    /// </remarks>
    private float GetPenWidthStandard_HighDocScale()
    {
      // In the high document scale the settings width is divided by 3, for example a width of 0.9
      // becomes 0.3.
      return GetPenWidthStandard_VonEinstellungen() / 3.0f;
    }

    /// <summary>
    /// Erhalte Breite für eingefärbten Pen aus den Einstellungen und passt abh. von Skalierung des Bildes an
    /// </summary>
    /// <returns>Pen-Breite</returns>
    /// 
    /// <methodType>Special Get-Method</methodType>
    /// 
    /// <remarks>
    /// Problem: die Einstellungen ergeben Werte, die auf den originalen Koordinaten des
    /// Netzes basieren. In der Bildschirmdarstellung sind aber die Koordinaten kleiner
    /// Achtung: die Berechnung der Blaheit hat auch hier keine Bedeutung
    /// </remarks>
    private float GetPenWidthEingefaerbt_HighDocScale()
    {
      return GetPenWidthEingefaerbt_VonEinstellungen() / 3.0f;
    }

    /// <summary>
    /// Holt den gewünschten Linientyp anhand den Einstellungen
    /// </summary>
    /// <returns>DashStyle</returns>
    private DashStyle GetLinientyp_VonEinstellungen()
    {
      DashStyle ds = DashStyle.Solid;

      if (netzansicht.Einstellungen.KanteStrichtypNachPlanungsstatus)
      {
        var kante = this.UserObject as KanteDO;
        if (kante != null)
        {
          // Only "Punkt" and "Strichpunkt" map to a dashed style; any other stroke type, and any
          // link without a KanteDO, is drawn solid.
          EStrichtyp streuTypPlanungsstatus = netzansicht.Einstellungen.GetStrichtypFuerPlanungsstatus(kante.Planungsstatus.ToString());

          if (streuTypPlanungsstatus.Equals(EStrichtyp.Punkt))
          {
            ds = DashStyle.Dot;
          }
          else if (streuTypPlanungsstatus.Equals(EStrichtyp.Strichpunkt))
          {
            // Strichpunkt is drawn as DashStyle.Dash, not DashDot.
            ds = DashStyle.Dash;
          }
          else
          {
            ds = DashStyle.Solid;
          }
        }
      }
      return ds;
    }

    /// <summary>ermittelt, ob es sich um ein Link handelt, für das es ein Symbol gibt:  Pumpe, Wehr, Schieber, Grund- und Seitenauslass, Drossel, Regler (Q und H-Regler). Für all diese Link-Typen wird dann das spez. Icon hinzugefügt</summary>
    private bool IsSpeziellesTransportElement
    {
      get
      {
        if (UserObject is PumpeDO
         || UserObject is DrosselDO
         || UserObject is QReglerDO
         || UserObject is HReglerDO
         || UserObject is GrundSeitenauslassDO
         || UserObject is WehrDO
         || UserObject is SchieberDO)
        {
          return true;
        }
        return false;
      }
    }


    /// <summary>Indexnummer zurueckliefern</summary>
    /// <returns>Indexnummer (falls Kante ein SpezTransportElement ist)</returns>
    private int GetImageIndexForSpeziellesTransportArt()
    {
      int imageIndexSpez = -1;

      if (UserObject is PumpeDO) imageIndexSpez = 0;
      else if (UserObject is WehrDO) imageIndexSpez = 1;
      else if (UserObject is SchieberDO) imageIndexSpez = 2;
      else if (UserObject is GrundSeitenauslassDO) imageIndexSpez = 3;
      else if (UserObject is QReglerDO) imageIndexSpez = 4;
      else if (UserObject is HReglerDO) imageIndexSpez = 5;
      else if (UserObject is DrosselDO) imageIndexSpez = 6;

      return imageIndexSpez;
    }

    #region private methods Highlightning or Transparency

    /// <summary>
    /// setzt Eigenschaften für Highlighting
    /// </summary>
    private void SetHighlightCm_On()
    {
      // A second highlight request while one is showing neither restarts the timer nor resets the
      // counter, so the first request's timing still applies.
      if (this.Highlight)
      {
        // wenn schon gehighlightet, soll der Highlight-Ablauf abgebrochen werden
        return;
      }

      // The timer is created once and reused; later highlights only reset the counter and restart
      // it, so the Tick handler is attached exactly once.
      if (m_Timer == null)
      {
        m_Timer = new Timer { Interval = 1000 };
        m_Timer.Tick += timer_Tick;
      }

      m_TimeCounter = 0;
      m_Timer.Start();

      this.Highlight = true;
    }

    /// <summary>
    /// setzt Eigenschaften für Highlighting aus
    /// </summary>
    private void SetHighlightCm_Off()
    {
      // nur das eigene Highlighting (Farbe Cm) wird ausgeschaltet
      if (!this.Highlight || this.HighlightPenColor != m_HightlightPenColor_Cm)
      {
        return;
      }

      this.Highlight = false;
    }

    private void timer_Tick(object sender, EventArgs e)
    {
      m_TimeCounter++;
      // Called on every tick but returns early when the highlight is already off or uses the
      // longitudinal-section colour, so a longitudinal-section highlight set meanwhile is never
      // cleared here.
      SetHighlightCm_Off();

      // The timer ticks every 1000 ms, so the counter passes 2 on the third tick, about three
      // seconds after the highlight starts; only then is any colouring that was switched off for
      // the highlight restored and the timer stopped.
      if (m_TimeCounter > 2)
      {
        if (this.m_IsEingefaerbtVorHighlight && !this.netzansicht.IsEinfaerbungenOff)
        {
          this.SwitchOn_Einfaerbung();
        }

        if (m_Timer != null)
        {
          m_Timer.Stop();
        }
      }
    }

    #endregion

    #endregion

    #region IEvdaniaNetzElementEinfaerbbar Members

    // Kein JavaDoc-Kommentar, wegen hier möglicher Vererbung!
    public void HandleHighlightningInNetzansicht(bool doHighlight)
    {
      if (doHighlight)
      {
        if (this.m_istEingefaerbt)
        {
          // Remembered so the timer can switch the colouring back on after the highlight; it is
          // only ever set to true here and is never cleared in this class, so a later highlight of
          // an uncoloured link may still restore the colour.
          this.m_IsEingefaerbtVorHighlight = this.m_istEingefaerbt;
          // Passing false sets the temporary-off flag, which SwitchOn_Einfaerbung needs in order
          // to restore PenColorOld.
          this.SwitchOff_Einfaerbung(false);
        }
        this.SetHighlightCm_On();
      }
      else
      {
        this.SetHighlightCm_Off();
      }
    }

    #endregion


    /// <summary>Kante der LS-Ansicht behandeln</summary>
    /// 
    /// <methodType>Get-Method</methodType>
    /// 
    /// <returns>
    /// Indikator für Behandlung als LS-Ansicht-Kante
    /// </returns>
    public bool IstRohr
    {
      get
      {
        return (this.UserObject is RohrDO);
      }
    }

    #region Einschaltung Highlight im Laengsschnitt voruebergehend fuer Hauptlinien Colour Coding Schacht mode
    internal void SetHighlightForLaengsschnitt_On()
    {
      // The colour is changed before Highlight is switched on, so the highlight appears in the
      // longitudinal-section colour straight away.
      this.HighlightPenColor = this.m_HightlightPenColor_Ls;
      this.Highlight = true;
    }
    internal void SetHighlightForLaengsschnitt_Off()
    {
      this.Highlight = false;
      // The colour is set back to the one SetHighlightCm_Off checks for; without this, later
      // highlights from HandleHighlightningInNetzansicht would use the wrong colour and could no
      // longer be switched off.
      this.HighlightPenColor = this.m_HightlightPenColor_Cm;
    }
    #endregion
  }
}
