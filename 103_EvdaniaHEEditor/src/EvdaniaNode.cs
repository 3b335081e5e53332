/*
 * Draws a KnotenDO as a basic graph node in an EvdaniaView and keeps it in step with that data
 * object. The constructor subscribes to the object's PropertyChanged, and Init then sets the
 * label, tooltip, context menu, colour and location; Dispose removes the subscription. Colour
 * changes go through SetColor or ResetColor, which report the old and new colour to the view and
 * resize the node: a coloured node takes KnotenSizeEingefaerbt, an uncoloured one KnotenSize, each
 * divided by four when the view is in its high-doc-scale state. Highlighting either doubles the
 * shape size or inverts the outline, and a one-second timer clears it and later restores the
 * colouring.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Properties;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
    public class EvdaniaNode : GoBasicNode, IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement, IEvdaniaNetzansichtLSNode, IEvdaniaKoordinatenObj
    {
        /// <summary>
        /// Set by Init only when UserObject is not null; GetContextMenu dereferences it, so Init
        /// must run before a context menu is requested.
        /// </summary>
        private ViewContextMenuHandler menu;
        private readonly EvdaniaView netzansicht;

        /// <summary>
        /// Shared by every node as the "no outline" pen; IsHighlighted_basedOnUmrandung detects a
        /// missing outline by comparing Pen against this exact instance.
        /// </summary>
        private static readonly Pen emptyPen = new Pen(Color.Empty);

        /// <summary>
        /// Static, so one text height and one label font are shared by all nodes; only labels
        /// created after a change pick up the new font object.
        /// </summary>
        private static float textHeight;
        /// <summary>
        /// Below this DocScale, and while the view reports a performance issue, child layout is
        /// skipped and resizing takes the fast path.
        /// </summary>
        public static float DocScaleLimitForIgnoringDetails = 0.7f;
        private static Font fontLabel = new Font("Arial", 2);

        private string stdTooltipText;
        /// <summary>
        /// Remembers the last applied fill so SwitchOn_Einfaerbung can reapply it after a temporary
        /// switch-off.
        /// </summary>
        private Color BrushColorOld;

        public ViewContextMenuHandler ContextMenuHandler
        {
            get
            {
                return menu;
            }
        }

        public static float TextHeight
        {
            get
            {
                return textHeight;
            }
            set
            {
                // The font is rebuilt only on a real change; the rebuilt font is italic, unlike
                // the initial one.
                if (value != textHeight)
                {
                    textHeight = value;
                    fontLabel = new Font("Arial", textHeight, FontStyle.Italic);
                }
            }
        }

        public string ObjektName
        {
            get
            {
                // Returns an empty string when UserObject is null or not a KnotenDO.
                if (UserObject != null && UserObject is KnotenDO)
                {
                    return (UserObject as KnotenDO).Name;
                }
                return "";
            }
        }

        public string KlassenName
        {
            get
            {
                if (UserObject != null && UserObject is KnotenDO)
                {
                    return (UserObject as KnotenDO).Objektart;
                }
                return "";
            }
        }

        public string StandardTooltipText
        {
            get
            {
                return stdTooltipText;
            }
        }

        /// <summary>
        /// Only stores the view and subscribes to changes; the node is not usable until Init has
        /// been called.
        /// </summary>
        public EvdaniaNode(EvdaniaView netzansicht, KnotenDO knotenObj)
        {
            this.netzansicht = netzansicht;
            knotenObj.PropertyChanged += entity_PropertyChanged;
        }

        internal void Init(KnotenDO knotenObj, double xKoordinate, double yKoordinate)
        {
            AutoRescales = true;

            // Copies the current fill into the fore colour before any colouring is applied.
            Shape.BrushForeColor = Shape.BrushColor;

            Port.Style = GoPortStyle.None;

            // The pens must exist before UpdatePen, reached through the colouring calls below,
            // selects one of them.
            InitPens();

            if (!netzansicht.Einstellungen.KnotenMitUmrandung)
            {
                Pen = emptyPen;
            }

            Label = new GoText { Text = knotenObj.Name, Font = fontLabel };

            // UserObject must be set before UpdateTooltipText, the menu and the colour logic,
            // because all of them read it.
            UserFlags = knotenObj.Id;
            UserObject = knotenObj;
            UpdateTooltipText();

            // Create context menu for node
            if (UserObject != null)
            {
                menu = new ViewContextMenuHandler(UserObject as BusinessEntity);
            }

            // Stays true when the object has no stored colour; a stored ARGB value is applied with
            // SetColor (coloured size), otherwise ResetColor applies the settings colour at the
            // standard size.
            var isFarbdatenVorhanden = true;
            if (UserObject != null)
            {
                if (knotenObj.Color.HasValue)
                {
                    SetColor(Color.FromArgb(knotenObj.Color.Value));
                    isFarbdatenVorhanden = false;
                }
            }

            if (isFarbdatenVorhanden)
            {
                ResetColor();
            }

            // Location is set last, so it overrides any position SetSizeAkkurat derived from the
            // object's coordinates during the colour calls.
            Location = new PointF((float)xKoordinate, (float)yKoordinate);
        }

        /// <summary>
        /// Unsubscribing stops further updates and releases the data object's reference to this
        /// node through its event.
        /// </summary>
        public void Dispose()
        {
            if (UserObject is KnotenDO)
            {
                (UserObject as KnotenDO).PropertyChanged -= entity_PropertyChanged;
            }
        }

        private void InitPens()
        {
            // Outline width is 1 normally and 0.25 in the high-doc-scale state.
            m_PenStandard = new Pen(Color.Black, 1);
            m_PenHighDocScale = new Pen(Color.Black, (float)0.25);
        }

        /// <summary>
        /// Delegates to the handler created in Init.
        /// </summary>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            return menu.GetContextMenu(view);
        }

        private void entity_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is KnotenDO)) { return; }
            // Colour notifications are ignored, so only SetColor and ResetColor change the fill;
            // any other property refreshes the label and, at the end, the tooltip.
            if (e.PropertyName == "Color" || e.PropertyName == "ColorIndex") { return; }
            var knotenObj = sender as KnotenDO;

            Label.Text = knotenObj.Name;

            // Any property name containing "Koordinate" triggers a move, and only when both
            // coordinates are non-null.
            if (e.PropertyName.Contains("Koordinate"))
            {
                if (knotenObj.XKoordinate != null && knotenObj.YKoordinate != null)
                {
                    // Real coordinates are converted into view space before placement; the view
                    // then rechecks the net extent and raises NetExtentCouldBeChangedEvent if it
                    // has a subscriber.
                    Location = EvdaniaView.ConvertRealCoord2FakeCoord(
                        new PointF((float)knotenObj.XKoordinate, (float)knotenObj.YKoordinate));

                    netzansicht.CheckNetzausdehnung();
                    if (netzansicht.NetExtentCouldBeChangedEvent != null)
                    {
                        netzansicht.NetExtentCouldBeChangedEvent();
                    }

                    #region Ausblendung von 0-Koordinaten
                    // A node hidden because of zero coordinates is shown again, with its links,
                    // only when both coordinates rounded to four decimals are non-zero; for
                    // example X = 0.00004 rounds to 0 and keeps it hidden, as does X = 5 with Y =
                    // 0.
                    if (netzansicht.Ignoriere0Koordinaten)
                    {
                        if (!Visible)
                        {
                            var knotenX =
                                Math.Round((double)knotenObj.XKoordinate,
                                4, MidpointRounding.AwayFromZero);
                            var knotenY =
                                Math.Round((double)knotenObj.YKoordinate,
                                4, MidpointRounding.AwayFromZero);
                            if (knotenX != 0 && knotenY != 0)
                            {
                                Visible = true;
                                foreach (EvdaniaLink link in Port.Links)
                                {
                                    link.Visible = true;
                                }
                            }
                        }
                    }
                    #endregion

                    // Connected links refresh their display after the node has moved.
                    foreach (var kante in ListIthwLinks)
                    {
                        (kante as EvdaniaLink).UpdateKantenDisplayOptions();
                    }
                }
            }
            UpdateTooltipText();
        }

        /// <summary>
        /// Builds "Objektart: Name" plus height lines that depend on the subtype; double.MaxValue
        /// marks an unset height and prints as an empty value, and N03 gives three decimals, for
        /// example 12.3456 becomes 12.346 with culture-dependent separators.
        /// </summary>
        private void UpdateTooltipText()
        {
            if (UserObject == null)
            {
                return;
            }
            if (!(UserObject is KnotenDO))
            {
                return;
            }

            var knotenObj = UserObject as KnotenDO;
            stdTooltipText = knotenObj.Objektart + ": " + knotenObj.Name;

            var schacht = knotenObj as SchachtDO;
            if (schacht != null)
            {
                var deckelhoehe = schacht.Deckelhoehe;
                var sohlhoehe = schacht.Sohlhoehe;
                // The pressure-tight cover line is added only when DruckdichterDeckel is set.
                if (schacht.DruckdichterDeckel)
                {
                    stdTooltipText += "\n  " + Resources.Druckdicht_AbkFuerTooltip;
                }
                stdTooltipText += "\n  " + Resources.Deckelhoehe_AbkFuerTooltip + "  "
                                  + (deckelhoehe != double.MaxValue ? deckelhoehe.ToString("N03") : "") + " "
                                  + knotenObj.GetUnit("Deckelhoehe")
                                  + "\n  " + Resources.Sohlhoehe_AbkFuerTooltip + "  "
                                  + (sohlhoehe != double.MaxValue ? sohlhoehe.ToString("N03") : "") + " "
                                  + knotenObj.GetUnit("Sohlhoehe");
            }
            else
            {
                var gelaendehoehe = knotenObj.Gelaendehoehe;
                var sohlhoehe = knotenObj.Sohlhoehe;
                stdTooltipText += "\n  " + Resources.Gelaendehoehe_AbkFuerTooltip + "  "
                                  + (gelaendehoehe != double.MaxValue ? gelaendehoehe.ToString("N03") : "") + " "
                                  + knotenObj.GetUnit("Gelaendehoehe")
                                  + "\n  " + Resources.Sohlhoehe_AbkFuerTooltip + "  "
                                  + (sohlhoehe != double.MaxValue ? sohlhoehe.ToString("N03") : "") + " "
                                  + knotenObj.GetUnit("Sohlhoehe");

                // Speicherschacht objects add VolumenVollfuellung, where null prints as 0.000.
                if (knotenObj is SpeicherschachtDO)
                {
                    var speicherschacht = knotenObj as SpeicherschachtDO;
                    stdTooltipText += "\n  " + Resources.Vollfuellung_AbkFuerTooltip + "  "
                                      + speicherschacht.VolumenVollfuellung.GetValueOrDefault().ToString("N03") + " "
                                      + knotenObj.GetUnit("VolumenVollfuellung");
                }
                else if (knotenObj is AuslassDO)
                {
                    // Depth is Gelaendehoehe minus Sohlhoehe to two decimals with a fixed " m"
                    // unit; for example 105.5 − 103.25 gives "2.25 m".
                    var auslass = knotenObj as AuslassDO;
                    stdTooltipText += "\n  " + Resources.Tiefe_AbkFuerTooltip + "  "
                                      + (auslass.Gelaendehoehe - auslass.Sohlhoehe).ToString("N02") + " m";
                }
            }

            // StandardTooltipText keeps this built text even after SetNetzElementToolTip overrides
            // ToolTipText.
            ToolTipText = stdTooltipText;
        }

        /// <summary>
        /// Restores the settings colour at the standard size, clears the colour stored on the
        /// ElementDO, and records the new fill; if that clear raises a Color or ColorIndex change,
        /// entity_PropertyChanged ignores it.
        /// </summary>
        public void ResetColor()
        {
            ResetColorInNetzansicht();

            var me = UserObject as ElementDO;
            if (me != null)
            {
                me.SetColor(null);
            }

            BrushColorOld = Shape.BrushColor;
        }

        /// <summary>
        /// The view is told the old colour is released before the fill changes and the new one is
        /// taken afterwards, so its colour bookkeeping stays paired; SetSize(false) then marks the
        /// node as uncoloured.
        /// </summary>
        private void ResetColorInNetzansicht()
        {
            #region AlteFarbe abgeben
            if (netzansicht != null)
            {
                netzansicht.InfoFarbeAufgegeben(this);
            }
            #endregion

            Shape.BrushColor = GetFarbeAusEinstellungen();

            #region NeueFarbe holen
            if (netzansicht != null)
            {
                netzansicht.InfoFarbeErhalten(this);
            }
            #endregion

            SetSize(false);
        }

        private Color GetFarbeAusEinstellungen()
        {
            // The class index is 2 for AuslassDO and 1 for SpeicherschachtDO, tested in that
            // order, and 0 for every other object, including a null one.
            int knotenKlasse;
            if (UserObject is AuslassDO)
            {
                knotenKlasse = 2;
            }
            else if (UserObject is SpeicherschachtDO)
            {
                knotenKlasse = 1;
            }
            else
            {
                knotenKlasse = 0;
            }

            return netzansicht.Einstellungen.getKnotenFarbe(knotenKlasse);
        }

        /// <summary>
        /// Same release-and-acquire pairing as ResetColorInNetzansicht, but SetSize(true) switches
        /// to the coloured size.
        /// </summary>
        public void SetColor(Color farbe)
        {
            #region AlteFarbe abgeben
            if (netzansicht != null)
            {
                netzansicht.InfoFarbeAufgegeben(this);
            }
            #endregion

            Shape.BrushColor = farbe;

            #region NeueFarbe holen
            if (netzansicht != null)
            {
                netzansicht.InfoFarbeErhalten(this);
            }
            #endregion

            SetSize(true);

            BrushColorOld = Shape.BrushColor;
        }

        /// <summary>
        /// Set only through SetSize(bool); it selects the size set and is saved before
        /// highlighting.
        /// </summary>
        bool m_istEingefaerbt;
        /// <summary>
        /// True only after a non-suppressed SwitchOff_Einfaerbung, which lets SwitchOn_Einfaerbung
        /// know there is something to restore.
        /// </summary>
        bool m_isEinfaerbungTempOff;

        Pen m_PenStandard;
        Pen m_PenHighDocScale;

        /// <summary>
        /// Created lazily on the first highlight and reused afterwards.
        /// </summary>
        Timer m_Timer;
        bool m_IsEingefaerbtVorHighlight;
        int m_TimeCounter;

        /// <summary>
        /// Does nothing unless the node is coloured. With suppressChangeInNetzansicht true, it only
        /// saves the fill and the node stays coloured, so a later SwitchOn_Einfaerbung does
        /// nothing; otherwise the node shows the settings colour while the colour stored on the
        /// object is left untouched.
        /// </summary>
        public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
        {
            if (m_istEingefaerbt == false) { return; }

            BrushColorOld = Shape.BrushColor;

            if (!suppressChangeInNetzansicht)
            {
                m_isEinfaerbungTempOff = true;
                ResetColorInNetzansicht();
            }
        }

        /// <summary>
        /// Reapplies BrushColorOld through SetColor, which also restores the coloured size and the
        /// view bookkeeping.
        /// </summary>
        public void SwitchOn_Einfaerbung()
        {
            // Nur das Einfaerben reaktivieren.
            if (m_isEinfaerbungTempOff)
            {
                m_isEinfaerbungTempOff = false;
                SetColor(BrushColorOld);
            }
        }

        public void SwitchOff_DisplayStateHighDocScale()
        {
            // Recomputes the size so it matches the view's current IsStateHighDocScale value.
            SetSize(m_istEingefaerbt);
        }

        public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
        {
            // With suppression on, the size is left as it is.
            if (suppressChangeInNetzansicht) { return; }
            SetSize(m_istEingefaerbt);
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }

        /// <summary>
        /// Zeichnungsoptionen
        /// </summary>
        /// <param name="einfaerben">true: mit Farbeinfaerbung / false: mit Standardfarbe</param>
        private void SetSize(bool einfaerben)
        {
            // Must be stored before the size is computed, because GetCurrentStandardSize reads it.
            m_istEingefaerbt = einfaerben;

            float groesse = GetCurrentStandardSize();

            SetSize(groesse);
        }

        /// <summary>
        /// Chooses among four sizes, coloured or standard, each either from settings or at a
        /// quarter of that in the high-doc-scale state; for example KnotenSize 8 gives 8 normally
        /// and 2 zoomed out.
        /// </summary>
        private float GetCurrentStandardSize()
        {
            float groesse;

            if (m_istEingefaerbt)
            {
                if (netzansicht.IsStateHighDocScale)
                {
                    groesse = GetSizeEingefaerbt_HighDocScale();
                }
                else
                {
                    groesse = GetSizeEingefaerbt_VonEinstellungen();
                }
            }
            else
            {
                if (netzansicht.IsStateHighDocScale)
                {
                    groesse = GetSizeStandard_HighDocScale();
                }
                else
                {
                    groesse = GetSizeStandard_VonEinstellungen();
                }
            }

            return groesse;
        }

        /// <summary>
        /// Fast resizing is allowed only when no database view update and no redraw is running, the
        /// view reports a performance issue, and DocScale is under the limit, for example 0.5 &lt;
        /// 0.7.
        /// </summary>
        private bool GetDarfSchnellzeichnen()
        {
            return ( ! netzansicht.MainForm.IsUpdateDatabaseAnsichtRunning)
                && ( ! netzansicht.IsNeuzeichnenRunning)
                && netzansicht.HavePerformanceIssue
                && (netzansicht.DocScale < DocScaleLimitForIgnoringDetails);
        }

        private void SetSize(float size)
        {
            // Widths within 0.01 of the target skip the resize, but the pen is updated in every
            // case.
            if (Math.Abs(Shape.Size.Width - size) > 0.01)
            {
                if (GetDarfSchnellzeichnen())
                {
                    SetSizeSchnell(size);
                }
                else
                {
                    SetSizeAkkurat(size);
                }
            }

            UpdatePen();
        }

        /// <summary>
        /// When the object has both coordinates, the node is moved to the converted position if
        /// Location differs from the object's raw coordinates by more than 0.01 on either axis.
        /// </summary>
        private void SetSizeAkkurat(float size)
        {
            var hatKoordinaten = false;
            var knoten = UserObject as KnotenDO;
            if (knoten != null)
            {
                if (knoten.XKoordinate != null && knoten.YKoordinate != null)
                {
                    hatKoordinaten = true;
                }
            }

            if (hatKoordinaten)
            {
                Shape.Size = new SizeF(size, size);
                if ((Math.Abs((double)knoten.XKoordinate - Location.X) > 0.01) ||
                    (Math.Abs((double)knoten.YKoordinate - Location.Y) > 0.01))
                {
                    Location = EvdaniaView.ConvertRealCoord2FakeCoord(
                        new PointF((float)knoten.XKoordinate, (float)knoten.YKoordinate));
                }
            }
            else
            {
                // Without coordinates, the current location is saved and restored so the resize
                // does not move the node.
                var loc = Location;
                Shape.Size = new SizeF(size, size);
                Location = loc;
            }
        }
        /// <summary>
        /// Fast path that resizes through the library while keeping the location, with no
        /// coordinate check.
        /// </summary>
        private void SetSizeSchnell(float size)
        {
            Shape.SetSizeKeepingLocation(new SizeF(size, size));
        }

        public override void LayoutChildren(GoObject childchanged)
        {
            // Under the same zoom and performance conditions as fast drawing, child layout is
            // skipped entirely, so the label is not repositioned.
            if ((netzansicht != null)
                && netzansicht.HavePerformanceIssue
                && (netzansicht.DocScale < DocScaleLimitForIgnoringDetails))
            {
                // nicht allzu wichtig
            }
            else
            {
                base.LayoutChildren(childchanged);
            }
        }

        private void UpdatePen()
        {
            // The outline setting wins over zoom state; with the outline on, the width follows
            // IsStateHighDocScale.
            if (!netzansicht.Einstellungen.KnotenMitUmrandung)
            {
                Pen = emptyPen;
                return;
            }

            Pen =
                (netzansicht.IsStateHighDocScale)
                ?
                (m_PenHighDocScale)
                :
                (m_PenStandard);
        }
        /// <summary>
        /// Same pen choice, but driven by an explicit flag so that highlighting can invert the
        /// outline setting.
        /// </summary>
        private void UpdatePen(bool mitUmrandung)
        {
            if (!mitUmrandung)
            {
                Pen = emptyPen;
                return;
            }

            Pen =
                (netzansicht.IsStateHighDocScale)
                ?
                (m_PenHighDocScale)
                :
                (m_PenStandard);
        }

        private float GetSizeStandard_VonEinstellungen()
        {
            return netzansicht.Einstellungen.KnotenSize;
        }
        private float GetSizeStandard_HighDocScale()
        {
            // A quarter of the configured size, for example 8 becomes 2.
            return GetSizeStandard_VonEinstellungen() / 4;
        }
        private float GetSizeEingefaerbt_VonEinstellungen()
        {
            return netzansicht.Einstellungen.KnotenSizeEingefaerbt;
        }
        private float GetSizeEingefaerbt_HighDocScale()
        {
            return GetSizeEingefaerbt_VonEinstellungen() / 4;
        }

        #region IEvdaniaNetzansichtLSNode Member

        public string Name
        {
            get
            {
                return ObjektName;
            }
        }

        public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get
            {
                // A new list is built on each call, holding only the links that implement
                // IEvdaniaNetzansichtLSLink.
                var liste = new List<IEvdaniaNetzansichtLSLink>();
                foreach (GoLabeledLink kante in Links)
                {
                    if (kante is IEvdaniaNetzansichtLSLink)
                    {
                        liste.Add(kante as IEvdaniaNetzansichtLSLink);
                    }
                }
                return liste;
            }
        }

        public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
        {
            // Reference equality: true only for the very same node object.
            return this == otherNode;
        }

        #endregion

        #region highlight
        private void SetHighlight_On()
        {
            // Does nothing if the node already appears highlighted.
            if (Highlight == true) { return; }

            if (m_Timer == null)
            {
                m_Timer = new Timer();
                m_Timer.Interval = 1 * 1000; // [ms]
                m_Timer.Tick += timer_Tick;
            }

            // Resetting the counter restarts the three-tick restore cycle when the node is
            // highlighted again.
            m_TimeCounter = 0;

            m_Timer.Start();

            // Clears the selection handles before marking the node.
            netzansicht.Selection.RemoveAllSelectionHandles();
            Highlight = true;
        }

        private void SetHighlight_Off()
        {
            if (Highlight == false) { return; }

            Highlight = false;
        }

        /// <summary>
        /// The first tick, one second in, clears the highlight; on the third tick (counter 3 &gt;
        /// 2) colouring is restored if the node was coloured before and the view has not switched
        /// colouring off, and the timer stops.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            m_TimeCounter++;

            SetHighlight_Off();

            if (m_TimeCounter > 2) // [s]
            {
                if (m_IsEingefaerbtVorHighlight)
                {
                    if (!netzansicht.IsEinfaerbungenOff)
                    {
                        SwitchOn_Einfaerbung();
                    }
                }

                if (m_Timer != null)
                {
                    m_Timer.Stop();
                }
            }
        }

        public void HandleHighlightningInNetzansicht(bool doHighlight)
        {
            if (doHighlight)
            {
                // Coloured nodes switch their colouring off first, so the highlight is based on
                // the standard size and the colour can be restored by the timer.
                if (m_istEingefaerbt)
                {
                    m_IsEingefaerbtVorHighlight = m_istEingefaerbt;

                    SwitchOff_Einfaerbung(false);
                }
                SetHighlight_On();
            }
            else
            {
                SetHighlight_Off();
            }
        }

        /// <summary>
        /// Standard sizes above 1 are highlighted by doubling the size, smaller ones by inverting
        /// the outline; for example a standard size of 0.5 uses the outline.
        /// </summary>
        private bool Highlight
        {
            get
            {
                var init = false;
                var currSize = GetCurrentStandardSize();
                if (currSize > 1)
                {
                    init = IsHighlighted_basedOnSize();
                }
                else
                {
                    init = IsHighlighted_basedOnUmrandung();
                }
                
                return init;
            }
            set
            {
                var currSize = GetCurrentStandardSize();
                if (currSize > 1)
                {
                    SetHighligted_switchingSize(value, currSize);
                }
                else
                {
                    SetHighligted_switchingUmrandung(value);
                }
            }
        }

        private void SetHighligted_switchingSize(bool value, float stdSize)
        {
            float size;
            if (value)
            {
                // For example a standard size of 4 grows to 8, and turning it off goes back to 4.
                size = stdSize * 2; // zum Markieren Größe verdoppeln
            }
            else
            {
                size = stdSize;
            }
            SetSize(size);
        }

        private void SetHighligted_switchingUmrandung(bool setHighligtOn)
        {
            bool mitUmrandung;
            if (setHighligtOn)
            {
                // Highlighting shows the opposite of the configured outline setting, and turning
                // it off restores that setting.
                mitUmrandung = ! netzansicht.Einstellungen.KnotenMitUmrandung;
            }
            else
            {
                mitUmrandung = netzansicht.Einstellungen.KnotenMitUmrandung;
            }
            UpdatePen(mitUmrandung);
        }

        private bool IsHighlighted_basedOnSize()
        {
            var size = GetCurrentStandardSize() * 2; // zum Markieren Größe verdoppeln
            // Counts as highlighted when the width is within 0.01 of double the standard size.
            return Math.Abs(Shape.Size.Width - size) < 0.01;
        }

        private bool IsHighlighted_basedOnUmrandung()
        {
            var highlight = false;
            var hatUmrandung = (Pen != emptyPen);
            // Counts as highlighted when the actual outline presence differs from the configured
            // setting.
            if (netzansicht.Einstellungen.KnotenMitUmrandung != hatUmrandung)
            {
                highlight = true;
            }
            return highlight;
        }
        #endregion
    }
}
