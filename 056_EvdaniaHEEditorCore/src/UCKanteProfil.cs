/*
 * Edits the cross-section profile of one pipe edge: its profile type, up to four geometry values,
 * an optional special-profile reference and the roughness approach, and it shows the full-flow
 * results. EntityChanged hands in the entity, and the private setter moves the PropertyChanged
 * subscription to it. be_PropertyChanged then reruns Init, the roughness setup and the tooltip
 * refresh, depending on which property changed. Init decides from Profiltyp which geometry fields
 * are editable and how Geometrie2 is labelled, clears unused slope values on the entity, and then
 * colors the fields. A profile image is drawn on demand for the picture box tooltip and for a
 * clipboard copy, and two buttons start the full-flow calculation or open a curve dialog.
 */
using C1.Win.SuperTooltip;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Evdania.Extran.Simulation;
using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Ansichtskomponente für die Eigenschaften einer Kante | Detail Profil
    /// </summary>
    public class UCKanteProfil : EvdaniaControlContainer
    {
        #region Instanzvariable
        /// <summary>
        /// Ausgewählte Entität
        /// </summary>
        private BusinessEntity _currentEntity;
        #endregion

        #region Properties

        /// <summary>
        /// Gibt den angezeigten Querschnitt (Pro) wieder
        /// </summary>
        public EvdaniaUserControl UcQuerschnitt
        {
            // Exposes the three full-flow result fields so that code outside this control can
            // reach them.
            get { return ucQuerschnitt; }
        }

        /// <summary>
        /// Übergibt das Control des Volllfülldurchflusses (Pro)
        /// </summary>
        public EvdaniaUserControl UcDurchflussVollfuellung
        {
            get { return ucDurchflussVollfuellung; }
        }

        /// <summary>
        /// Übergibt das Control der Volllfüllgeschwindigkeit (Pro)
        /// </summary>
        public EvdaniaUserControl UcGeschwindigkeitVollfuellung
        {
            get { return ucGeschwindigkeitVollfuellung; }
        }
        /// <summary>
        /// InternalCurrentEntity
        /// </summary>
        private BusinessEntity InternalCurrentEntity
        {
            get
            {
                return _currentEntity;
            }

            // Detaching from the old entity before attaching to the new one keeps exactly one
            // subscription, even when the same entity is assigned again, and stops a previous
            // entity from driving this view.
            set
            {
                // Überschreibe Wert in der Form des PropertyChanged für Refresh
                if (_currentEntity != null)
                    _currentEntity.PropertyChanged -= new PropertyChangedEventHandler(be_PropertyChanged);

                _currentEntity = value;
                
                // Überschreibe Wert in der Form des PropertyChanged für Refresh
                if (_currentEntity != null)
                    _currentEntity.PropertyChanged += new PropertyChangedEventHandler(be_PropertyChanged);
            }
        }

        #endregion

        #region Konstruktor / Destruktor
        /// <summary>
        /// Konstruktor
        /// </summary>
        public UCKanteProfil()
        {
            InitializeComponent();
            // Set after InitializeComponent, so it overrides whatever visibility the designer
            // resources applied to the button.
            btnKennlinie.Visible = true;
        }

        /// <summary>
        /// Öffnet alle initialen Eingabefelder
        /// </summary>
        private void Init()
        {
            // The cast to RohrDO is not null-checked, so Init must only run while a RohrDO is
            // current; both callers reach it only with a non-null entity.
            RohrDO currentKante = InternalCurrentEntity as RohrDO;

            // Geometrie1 (height) starts enabled for every type; only the special-profile branch
            // below may disable it again.
            ucGeometrie1.Enabled = true;
            
            if (currentKante.Profiltyp == EProfiltyp.Sonderprofil || currentKante.Profiltyp == EProfiltyp.SONDERPROFIL_S || currentKante.Profiltyp == EProfiltyp.Sonderprofil_neu)
            {
                // Sonderprofil
                ucSonderprofilbezeichnung.Enabled = true;

                // Beim Sonderprofil wird Geometrie2 anders verwendet als gewöhnlich
                ucGeometrie2.Enabled = false;
                ucGeometrie3.Enabled = false;
                ucGeometrie4.Enabled = false;
                
                // Restores the width label and unit here, because an earlier Init for ST_VENANT
                // may have relabelled this field as a unitless roughness.
                ucGeometrie2.DisplayName = Resources.Profilbreite;
                ucGeometrie2.KeineEinheit = false;

                if (currentKante.Profiltyp == EProfiltyp.SONDERPROFIL_S || currentKante.Profiltyp == EProfiltyp.Sonderprofil_neu)
                {
                    // For these two special types all four geometry fields end up disabled, so the
                    // profile is defined only by the selected special-profile reference.
                    ucGeometrie1.Enabled = false;
                }
                else if (currentKante.SonderprofilbezeichnungRef != null)
                {
                    // nicht normiert => read only
                    ucGeometrie1.Enabled = currentKante.SonderprofilbezeichnungRef.Normiert;

                    if (!currentKante.SonderprofilbezeichnungRef.Normiert)
                    {
                        // nur verwendet => Initialisierung aus Sonderprotypbezeichnung
                        currentKante.Geometrie1 = currentKante.SonderprofilbezeichnungRef.Profilhoehe;
                        currentKante.Geometrie2 = currentKante.SonderprofilbezeichnungRef.Profilbreite;
                    }
                }
            }
            else
            {
                // kein Sonderprofil
                ucSonderprofilbezeichnung.Enabled = false;

                // Freiform is the only type that enables Geometrie2, 3 and 4 at once.
                bool istFreigeformt = currentKante.Profiltyp == EProfiltyp.Freiform;
                ucGeometrie3.Enabled = istFreigeformt;
                ucGeometrie4.Enabled = istFreigeformt;

                ucGeometrie2.Enabled = istFreigeformt;

                // Freiform has already enabled fields 2 to 4. The list below decides Geometrie2
                // and, for three profile types, Geometrie3 for every other type. Geometrie4 stays
                // disabled for all of them.
                if (!istFreigeformt)
                {
                    // Nur Rechteck, Trapez, Prinz-S, St-Venant und NKanal haben mehr als einen Wert
                    if (currentKante.Profiltyp == EProfiltyp.Rechteck
                        || currentKante.Profiltyp == EProfiltyp.Trapez
                        || currentKante.Profiltyp == EProfiltyp.PRINZ_S
                        || currentKante.Profiltyp == EProfiltyp.ST_VENANT
                        || currentKante.Profiltyp == EProfiltyp.RechteckOffen
                        || currentKante.Profiltyp == EProfiltyp.Trapez
                        || currentKante.Profiltyp == EProfiltyp.EIFORM
                        || currentKante.Profiltyp == EProfiltyp.USprofil
                        || currentKante.Profiltyp == EProfiltyp.NKANAL
                        || currentKante.Profiltyp == EProfiltyp.UNDEFINIERT_O)
                    {
                        ucGeometrie2.Enabled = true;
                    }
                    else if (currentKante.Profiltyp == EProfiltyp.MAULPROFIL
                               || currentKante.Profiltyp == EProfiltyp.EIPROFIL
                               || currentKante.Profiltyp == EProfiltyp.EUPROFIL)
                    {
                        ucGeometrie2.Enabled = true;
                        ucGeometrie3.Enabled = true;
                    }
                    else
                    {
                        // Any type not in the two lists above keeps only the height field
                        // editable.
                        ucGeometrie2.Enabled = false;
                    }
                }

                if (currentKante.Profiltyp == EProfiltyp.ST_VENANT)
                {
                    // Bei ST_VENANT-Profil wird Breite als Rauheit gewertet
                    ucGeometrie2.DisplayName = Resources.RauheitC;
                    // These colors are not final: the SetBackColor calls at the end of Init assign
                    // BackColor again, based only on each field's Enabled state.
                    ucGeometrie2.BackColor = EvdaniaUserControl.NotOptionalColor;
                    ucGeometrie2.KeineEinheit = true;
                }
                else
                {
                    ucGeometrie2.DisplayName = Resources.Profilbreite;
                    ucGeometrie2.KeineEinheit = false;

                    if (currentKante.Profiltyp == EProfiltyp.PRINZ_S)
                    {
                        ucGeometrie2.BackColor = EvdaniaUserControl.NotOptionalColor;
                    }
                    else
                    {
                        ucGeometrie2.BackColor = Color.FromKnownColor(KnownColor.Window);
                    }
                }
            }

            // werden die Neigungen nicht verwendet, müssen sie leer sein, da sie von Datenbank
            // eine Default-Wert gesetzt wird
            if (currentKante.Profiltyp != EProfiltyp.UNDEFINIERT_O)
            {
                // Example: for Rechteck both slope fields are disabled, so Geometrie3 and
                // Geometrie4 become null; for MAULPROFIL Geometrie3 stays enabled and keeps its
                // value, while Geometrie4 is cleared.
                if (!ucGeometrie3.Enabled)
                    currentKante.Geometrie3 = null;
                if (!ucGeometrie4.Enabled)
                    currentKante.Geometrie4 = null;
            }

            InitRauigkeitsbeitwertUnit();

            InitSonderprofilRefCombo();

            SetProfilTooltip();

            // Runs last, after every Enabled flag is decided, so each field's background matches
            // its final state.
            SetBackColor(ucGeometrie1);
            SetBackColor(ucGeometrie2);
            SetBackColor(ucGeometrie3);
            SetBackColor(ucGeometrie4);
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Going through the property setter detaches be_PropertyChanged from the entity
                // before the control is released.
                this.InternalCurrentEntity = null;

                components?.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methoden

        /// <summary>
        /// Übergibt dem UserControl die neue Entität und baut die Ansicht neu auf.
        /// </summary>
        /// <param name="be">Neue Daten</param>
        public void EntityChanged(BusinessEntity be)
        {
            // The setter runs first, so the handler already listens to the new entity while the
            // view is rebuilt below.
            InternalCurrentEntity = be;

            if (be != null)
            {
                // The combo filter is set before Init, so the special-profile field offers the
                // right entities for the new profile type.
                InitSonderprofilRefCombo();

                Init();

                InitRauheitsbeiwert();

                btnKennlinie.Enabled = btnReCalc.Enabled = true;
            }
            else
            {
                // With no entity, the roughness group and both buttons are disabled, so no handler
                // runs against a null entity from these controls.
                gbRauheit.Enabled = btnKennlinie.Enabled = btnReCalc.Enabled = false;
            }

            // Also called when the entity is null: GetProfilImage then returns null, and the
            // previous tooltip image is cleared.
            SetProfilTooltip();
        }

        #endregion

        #region Event-Handler

        /// <summary>
        /// Ändert sich der Profiltyp, müssen die Steuerelemente neu aufgebaut werden.
        /// Änderungen an Business Entity Eigenschaften führen zu einem Aufruf von PropertyChanged.
        /// Ein geworfenes PropertyChangedEvent wird hier abgefangen.
        /// Auf dem Profiltyp und der Sonderprofilbezeichnung hängt die Ansicht der Steuerelemente ab.
        /// </summary>
        /// <param name="sender">
        /// Das Objekt, das das Event ausgelöst hat.
        /// </param>
        /// <param name="e">
        /// Das PropertyChangedEvent, das aufgetreten ist.
        /// </param>
        private void be_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A type change can switch between plain and open special profiles, so the combo
            // filter is refreshed before the view is rebuilt.
            if (e.PropertyName == "Profiltyp")
            {
                this.InitSonderprofilRefCombo();
            }

            if (e.PropertyName == "Profiltyp" || e.PropertyName == "Sonderprofilbezeichnung")
            {
                Init();

                InitRauheitsbeiwert();
            }
            else if (e.PropertyName == "Rauigkeitsansatz")
            {
                // Only the roughness display and radio state depend on the approach, so the full
                // Init is skipped here.
                InitRauigkeitsbeitwertUnit();
                
                InitRauheitsbeiwert();
            }

            // Geometry changes alter the drawn profile, so the tooltip image is rebuilt. Init has
            // already refreshed it whenever Init ran above.
            if (e.PropertyName == "Profiltyp" || e.PropertyName == "SonderprofilbezeichnungRef" || e.PropertyName == "Geometrie1MM" || e.PropertyName == "Geometrie2MM")
            {
                SetProfilTooltip();
            }
        }

        /// <summary>
        /// Berechnet und Zeigt den Querschnitt und den Durchfluss bei Vollfüllung eines Rohres in der Grafischen Darstellung an.
        /// </summary>
        /// <param name="sender">
        /// Das Objekt, das das Event ausgelöst hat.
        /// </param>
        /// <param name="e">
        /// Die Event-Argumente, wenn das Event auslöst.
        /// </param>
        private void btnReCalc_Click(object sender, EventArgs e)
        {
            ExtranSimulationManager esm = new ExtranSimulationManager();
            try
            {
                // Only an ExtranSystem owns a full-flow calculator; for any other system the click
                // does nothing, and a missing calculator is skipped by the null-conditional call.
                if (InternalCurrentEntity.EvdaniaSystem is ExtranSystem extranSystem)
                {
                    extranSystem.RohrFullCalculator?.CalcFull(InternalCurrentEntity as RohrDO);  
                }
            }
            catch (Exception exc)
            {
                // Any calculation error is shown to the user as a message box and does not leave
                // this handler.
                MessageBox.Show(this, exc.Message);
            }
        }

        /// <summary>
        /// Chooses by profile type whether the roughness group is editable and which radio button
        /// reflects the entity's roughness approach.
        /// </summary>
        private void InitRauheitsbeiwert()
        {
            if (InternalCurrentEntity != null)
            {
                RohrDO currentKante = InternalCurrentEntity as RohrDO;

                if (currentKante.Profiltyp == EProfiltyp.Sonderprofil_neu ||
                    currentKante.Profiltyp == EProfiltyp.SONDERPROFIL_S)
                {
                    gbRauheit.Enabled = false;
                    ucRauhigkeitAnzeigeM13S.BackColor = ucRauhigkeitAnzeigeMM.BackColor = Color.FromKnownColor(KnownColor.Window);
                    // These two special types are forced to the approach stored as false, and the
                    // group is disabled, so the user cannot switch it back here.
                    currentKante.Rauigkeitsansatz = false; 

                    if (currentKante.Rauigkeitsansatz)
                    {
                        rdPrantlColebrook.Checked = true;
                    }
                    else
                    {
                        rdManningStrickler.Checked = true;
                    }
                }
                else if (currentKante.Profiltyp == EProfiltyp.ST_VENANT)
                {
                    // For ST_VENANT the width field already carries the roughness (see Init), so
                    // the separate roughness group is disabled and the entity's approach is left
                    // unchanged.
                    gbRauheit.Enabled = false;
                    ucRauhigkeitAnzeigeM13S.BackColor = ucRauhigkeitAnzeigeMM.BackColor = Color.FromKnownColor(KnownColor.Window);
                }
                else
                {
                    gbRauheit.Enabled = true;
                    // Editable roughness fields get the required-input color; checking a radio
                    // button here also writes the approach back through
                    // rdPrantlColebrook_CheckedChanged.
                    ucRauhigkeitAnzeigeM13S.BackColor = ucRauhigkeitAnzeigeMM.BackColor = EvdaniaUserControl.NotOptionalColor;

                    if (currentKante.Rauigkeitsansatz)
                    {
                        rdPrantlColebrook.Checked = true;
                    }
                    else
                    {
                        rdManningStrickler.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Initialisiert RauigkeitsbeitwertUnit
        /// </summary>
        private void InitRauigkeitsbeitwertUnit()
        {
            if (InternalCurrentEntity != null)
            {
                RohrDO currentKante = InternalCurrentEntity as RohrDO;
                // Exactly one of the two roughness displays is visible: the one bound to
                // RauhigkeitAnzeigeMM when the flag is true, otherwise the one bound to
                // RauhigkeitAnzeigeM13S.
                ucRauhigkeitAnzeigeMM.Visible = currentKante.Rauigkeitsansatz;
                ucRauhigkeitAnzeigeM13S.Visible = !currentKante.Rauigkeitsansatz;
            }
        }

        /// <summary>
        /// Initialisiert SonderprofilRefCombo anhand Profiltypus
        /// </summary>
        private void InitSonderprofilRefCombo()
        {
            // Entities that are not KanteProfilDO leave the combo filter untouched.
            if (!(InternalCurrentEntity is KanteProfilDO kanteProfil))
            {
                return;
            }

            // There is no default case, so for any other profile type the filter set for an
            // earlier type stays in place.
            switch (kanteProfil.Profiltyp)
            {
                case EProfiltyp.Sonderprofil:
                    {
                        // Compares exact runtime types, so subclasses of SonderprofilDO are not
                        // listed.
                        ucSonderprofilbezeichnung.RefCombo_EntityInListCondition =
                            // gibt nur Sonderprofile
                            (ent) => ent.GetType() == typeof(SonderprofilDO);

                        break;
                    }
                case EProfiltyp.Sonderprofil_neu:
                case EProfiltyp.SONDERPROFIL_S:
                    {
                        // Lists only entities whose exact type is OffenesSonderprofilDO and whose
                        // CheckNKanal returns true.
                        ucSonderprofilbezeichnung.RefCombo_EntityInListCondition = 
                            // gibt nur OffeneSonderprofile vom Typ NKanal
                            (ent) => ent.GetType() == typeof(OffenesSonderprofilDO) && ((OffenesSonderprofilDO) ent)?.CheckNKanal() == true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Behandelt den EnabledChanged-Event der Eingabefelder, indem sie ihre Hintergrundfarbe setzt.
        /// Steht hier nur um weniger Code zu schreiben. Hier wird die Background des UserControl ändert.
        /// </summary>
        /// <param name="sender">
        /// Das Objekt, das das Event ausgelöst hat.
        /// </param>
        /// <param name="e">
        /// Die Event-Argumente, wenn das Event auslöst.
        /// </param>
        private void uc_EnabledChanged(object sender, EventArgs e)
        {
            // Wired to the EnabledChanged events of the four geometry fields, so their control
            // color follows every Enabled change, including the ones made in Init.
            if (!(sender is EvdaniaUserControl uc))
            {
                return;
            }

            if (uc.Enabled)
            {
                uc.SetControlBackColor(EvdaniaUserControl.NotOptionalColor);
            }
            else
            {
                uc.SetControlBackColor(Color.FromKnownColor(KnownColor.Window));
            }
        }

        /// <summary>
        /// Prinzip Colebrook Checkbox State
        /// </summary>
        private void rdPrantlColebrook_CheckedChanged(object sender, EventArgs e)
        {           
            // CheckedChanged also fires when the button is unchecked because its partner was
            // selected, so this one handler stores both choices: checked means true, unchecked
            // means false.
            if (!(InternalCurrentEntity is RohrDO cu))
            {
                return;
            }

            cu.Rauigkeitsansatz = rdPrantlColebrook.Checked;
        }

        /// <summary>
        /// Erstellt eine Rauheitskennlinie mit aktuellen Werten.
        /// Kennlinie wird in einer neue Form gezeichnet.
        /// </summary>
        private void btnKennlinie_Click(object sender, EventArgs e)
        {
            if (!(InternalCurrentEntity is RohrDO cu))
            {
                return;
            }
            // The dialog is modal and receives the current RohrDO, so it works with the values
            // shown at the moment of the click.
            Form frm = new FrmKennlinie(cu);
            frm.Icon = FindForm().Icon;
            frm.ShowDialog();
        }

        /// <summary>
        /// Vergibt nach Eingabe des Profiltyp (über SonProfiltyp oder Profiltyp) und der Profilhöhe und Profilbreite (Geometrie1 und Geometrie2) die Hintergrundfarben
        /// </summary>
        /// <param name="uc">Eingabefeld, dessen Hintergrundfarbe gesetzt wird</param>
        private void SetBackColor(EvdaniaUserControl uc)
        {
            Color defaultColor = Color.FromKnownColor(KnownColor.Window);
            // Builds an opaque color with the same red, green and blue values as the system Window
            // color; for a white window this is (255, 255, 255).
            Color newDarkColor = Color.FromArgb(defaultColor.R, defaultColor.G, defaultColor.B);
            
            // Falls das Control enabled ist, gibt es den Hintergrund der NotOptionalColor, ansonsten die voreingestellte Farbe.
            if (uc.Enabled)
            {
                uc.BackColor = EvdaniaUserControl.NotOptionalColor;
            }
            else
            {
                uc.BackColor = newDarkColor;
            }
        }

        /// <summary>
        /// Setzt für das Profil den Tooltip basierend auf den aktuellen Input-Parametern
        /// </summary>
        private void SetProfilTooltip()
        {
            // The old tooltip is cleared first, so a failed or missing image leaves no stale
            // picture behind.
            c1SuperTooltip1.SetToolTip(pictureboxProfil, null);

            Bitmap tooltipBitmap = this.GetProfilImage();

            if (tooltipBitmap == null)
            {
               return;
            }

            // The bitmap is embedded as PNG in a base64 data URI, so the tooltip's HTML needs no
            // file on disk.
            string base64Image = Base64Convert.FromBitmap(tooltipBitmap, ImageFormat.Png);

            // The img tag uses the bitmap's own pixel size; a 200 by 150 bitmap gives width='200'
            // height='150'.
            string tooltipHtmlElement = string.Format("<img src='data:image/png;base64,{0}' width='{1}' height='{2}'/>", base64Image, tooltipBitmap.Width, tooltipBitmap.Height);

            c1SuperTooltip1.SetToolTip(pictureboxProfil, tooltipHtmlElement);
        }

        /// <summary>
        /// Kopiert das Profil als Image in die Zwischenablage
        /// </summary>
        /// <param name="sender">Sender des Events</param>
        /// <param name="e">Event-Argumente</param>
        private void pictureboxProfil_Click(object sender, EventArgs e)
        {
            // Builds a fresh image on each click, so the copy reflects the current geometry even
            // if the tooltip was built earlier.
            Bitmap tooltipBitmap = this.GetProfilImage();

            if (tooltipBitmap == null)
            {
                return;
            }

            // Abfrage mit Bestätigung 
            if (MessageBox.Show(Resources.UcKanteProfil_ProfilgrafikKopieren, Resources.Information, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The image reaches the clipboard only after the user confirms with Yes.
                Clipboard.SetImage(tooltipBitmap);
            }
        }

        /// <summary>
        /// Erzeugt das Profilbild mit einer bestimmten Pixelgröße aus einer RohrDO.
        /// Holt die Punktkollektion und die anderen Informationen für das Eigene Laden des Bildes.
        /// </summary>
        /// <returns> Gibt eine Bitmap zurück.</returns>
        private Bitmap GetProfilImage()
        {
            // Any exception while building the polygon or the image becomes a null result; callers
            // treat null as no image available.
            try
            {
                if (!(InternalCurrentEntity is KanteProfilDO kanteProfil))
                {
                    return null;
                }

                var polygon = SchachtSchnittProfileHelper.GetCrossSectionPolygon(kanteProfil);
                bool isOpenCrossSection = kanteProfil.IsOpenCrossSection();
                
                // Passes the type, the polygon, whether the section is open, the short code from
                // the numeric type value, and height and width in mm as display text.
                return ProfileHelper.CrossSectionImage(kanteProfil.Profiltyp, polygon, isOpenCrossSection, ProfileHelper.Kuerzel((int)kanteProfil.Profiltyp), kanteProfil.GetProfilHoeheMM().ToString(), kanteProfil.GetProfilBreiteMM().ToString(), true);
            }
            catch
            {
                return null;
            }
        }

        private void ucRauhigkeitAnzeigeM13S_Load(object sender, EventArgs e)
        {
        }

        #endregion

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Owns the tooltips and reference labels created with it; Dispose releases it together
        /// with them.
        /// </summary>
        private IContainer components;
        private EvdaniaUserControl ucProfiltyp;
        /// <summary>
        /// Geometrie1 and Geometrie2 are bound to the MM properties, Geometrie3 and Geometrie4 to
        /// the plain slope properties, as set in InitializeComponent.
        /// </summary>
        private EvdaniaUserControl ucGeometrie1;
        private EvdaniaUserControl ucGeometrie2;
        private EvdaniaUserControl ucGeometrie3;
        private EvdaniaUserControl ucGeometrie4;
        private EvdaniaUserControl ucSonderprofilbezeichnung;
        private Button btnReCalc;
        /// <summary>
        /// The three full-flow result fields are bound to RohrDO values and have TabStop turned
        /// off.
        /// </summary>
        private EvdaniaUserControl ucQuerschnitt;
        private EvdaniaUserControl ucGeschwindigkeitVollfuellung;
        private EvdaniaUserControl ucDurchflussVollfuellung;
        private ToolTip toolTip1;
        private EvdaniaUserControl ucRauhigkeitAnzeigeMM;
        /// <summary>
        /// Both radio buttons sit in gbRauheit, so selecting one clears the other; only this one
        /// has a CheckedChanged handler.
        /// </summary>
        private RadioButton rdPrantlColebrook;
        private RadioButton rdManningStrickler;
        private GroupBox gbRauheit;
        private EvdaniaUserControl evdaniaUserControl1;
        private Button btnKennlinie;
        /// <summary>
        /// Each name label and unit label references one of the three result fields by its control
        /// name.
        /// </summary>
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name1;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name2;
        private EvdaniaRefLabel_Name evdaniaRefLabel_Name3;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit1;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit2;
        private EvdaniaRefLabel_Unit evdaniaRefLabel_Unit3;
        private EvdaniaUserControl ucAnzahl;
        private EvdaniaUserControl ucRauhigkeitAnzeigeM13S;
        /// <summary>
        /// Shows the HTML tooltip with the embedded profile image on pictureboxProfil.
        /// </summary>
        private C1SuperTooltip c1SuperTooltip1;
        private PictureBox pictureboxProfil;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCKanteProfil));
            this.ucSonderprofilbezeichnung = new EvdaniaUserControl();
            this.ucGeometrie4 = new EvdaniaUserControl();
            this.ucGeometrie3 = new EvdaniaUserControl();
            this.ucGeometrie2 = new EvdaniaUserControl();
            this.ucGeometrie1 = new EvdaniaUserControl();
            this.ucProfiltyp = new EvdaniaUserControl();
            this.btnReCalc = new Button();
            this.ucQuerschnitt = new EvdaniaUserControl();
            this.ucGeschwindigkeitVollfuellung = new EvdaniaUserControl();
            this.ucDurchflussVollfuellung = new EvdaniaUserControl();
            this.toolTip1 = new ToolTip(this.components);
            this.ucRauhigkeitAnzeigeMM = new EvdaniaUserControl();
            this.rdPrantlColebrook = new RadioButton();
            this.rdManningStrickler = new RadioButton();
            this.gbRauheit = new GroupBox();
            this.ucRauhigkeitAnzeigeM13S = new EvdaniaUserControl();
            this.evdaniaUserControl1 = new EvdaniaUserControl();
            this.btnKennlinie = new Button();
            this.evdaniaRefLabel_Name1 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Name2 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Name3 = new EvdaniaRefLabel_Name(this.components);
            this.evdaniaRefLabel_Unit1 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Unit2 = new EvdaniaRefLabel_Unit(this.components);
            this.evdaniaRefLabel_Unit3 = new EvdaniaRefLabel_Unit(this.components);
            this.ucAnzahl = new EvdaniaUserControl();
            this.c1SuperTooltip1 = new C1SuperTooltip(this.components);
            this.pictureboxProfil = new PictureBox();
            this.gbRauheit.SuspendLayout();
            ((ISupportInitialize)this.pictureboxProfil).BeginInit();
            this.SuspendLayout();
            // 
            // ucSonderprofilbezeichnung
            // 
            this.ucSonderprofilbezeichnung.ControlPosition = 140;
            this.ucSonderprofilbezeichnung.DataClass = "RohrDO";
            this.ucSonderprofilbezeichnung.DataMember = "Sonderprofilbezeichnung";
            resources.ApplyResources(this.ucSonderprofilbezeichnung, "ucSonderprofilbezeichnung");
            this.ucSonderprofilbezeichnung.DisplayNameLabel = "Sonderprofilbezeichnung";
            this.ucSonderprofilbezeichnung.FillComboWithChild = true;
            this.ucSonderprofilbezeichnung.GesamteBreite = false;
            this.ucSonderprofilbezeichnung.IndexDataControl = 1;
            this.ucSonderprofilbezeichnung.IstDateinameExport = false;
            this.ucSonderprofilbezeichnung.IstDateinameImport = false;
            this.ucSonderprofilbezeichnung.IstVerzeichnis = false;
            this.ucSonderprofilbezeichnung.Isy_DisplayMember = "WertBedeutung";
            this.ucSonderprofilbezeichnung.Isy_Nullable = true;
            this.ucSonderprofilbezeichnung.Isy_TypeName = null;
            this.ucSonderprofilbezeichnung.Isy_ValueMember = null;
            this.ucSonderprofilbezeichnung.KeineEinheit = false;
            this.ucSonderprofilbezeichnung.Multiline = false;
            this.ucSonderprofilbezeichnung.Name = "ucSonderprofilbezeichnung";
            this.ucSonderprofilbezeichnung.RefCombo_EntityInListCondition = null;
            this.ucSonderprofilbezeichnung.ReferenzAlsCombobox = true;
            this.ucSonderprofilbezeichnung.ReferenzAlsComboboxNullable = false;
            this.ucSonderprofilbezeichnung.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucSonderprofilbezeichnung.StringAlsCombobox = false;
            this.ucSonderprofilbezeichnung.UseCompatibleTextRendering = false;
            // 
            // ucGeometrie4
            // 
            this.ucGeometrie4.ControlPosition = 140;
            this.ucGeometrie4.DataClass = "RohrDO";
            this.ucGeometrie4.DataMember = "Geometrie4";
            resources.ApplyResources(this.ucGeometrie4, "ucGeometrie4");
            this.ucGeometrie4.DisplayNameLabel = "Neigung rechts";
            this.ucGeometrie4.FillComboWithChild = false;
            this.ucGeometrie4.GesamteBreite = false;
            this.ucGeometrie4.IndexDataControl = 1;
            this.ucGeometrie4.IstDateinameExport = false;
            this.ucGeometrie4.IstDateinameImport = false;
            this.ucGeometrie4.IstVerzeichnis = false;
            this.ucGeometrie4.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie4.Isy_Nullable = true;
            this.ucGeometrie4.Isy_TypeName = null;
            this.ucGeometrie4.Isy_ValueMember = null;
            this.ucGeometrie4.KeineEinheit = false;
            this.ucGeometrie4.Multiline = false;
            this.ucGeometrie4.Name = "ucGeometrie4";
            this.ucGeometrie4.RefCombo_EntityInListCondition = null;
            this.ucGeometrie4.ReferenzAlsCombobox = false;
            this.ucGeometrie4.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie4.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucGeometrie4.StringAlsCombobox = false;
            this.ucGeometrie4.UseCompatibleTextRendering = false;
            this.ucGeometrie4.EnabledChanged += new EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie3
            // 
            this.ucGeometrie3.ControlPosition = 140;
            this.ucGeometrie3.DataClass = "RohrDO";
            this.ucGeometrie3.DataMember = "Geometrie3";
            resources.ApplyResources(this.ucGeometrie3, "ucGeometrie3");
            this.ucGeometrie3.DisplayNameLabel = "Neigung links";
            this.ucGeometrie3.FillComboWithChild = false;
            this.ucGeometrie3.GesamteBreite = false;
            this.ucGeometrie3.IndexDataControl = 1;
            this.ucGeometrie3.IstDateinameExport = false;
            this.ucGeometrie3.IstDateinameImport = false;
            this.ucGeometrie3.IstVerzeichnis = false;
            this.ucGeometrie3.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie3.Isy_Nullable = true;
            this.ucGeometrie3.Isy_TypeName = null;
            this.ucGeometrie3.Isy_ValueMember = null;
            this.ucGeometrie3.KeineEinheit = false;
            this.ucGeometrie3.Multiline = false;
            this.ucGeometrie3.Name = "ucGeometrie3";
            this.ucGeometrie3.RefCombo_EntityInListCondition = null;
            this.ucGeometrie3.ReferenzAlsCombobox = false;
            this.ucGeometrie3.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie3.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucGeometrie3.StringAlsCombobox = false;
            this.ucGeometrie3.UseCompatibleTextRendering = false;
            this.ucGeometrie3.EnabledChanged += new EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie2
            // 
            this.ucGeometrie2.ControlPosition = 140;
            this.ucGeometrie2.DataClass = "RohrDO";
            this.ucGeometrie2.DataMember = "Geometrie2MM";
            resources.ApplyResources(this.ucGeometrie2, "ucGeometrie2");
            this.ucGeometrie2.DisplayNameLabel = "Profilbreite";
            this.ucGeometrie2.FillComboWithChild = false;
            this.ucGeometrie2.GesamteBreite = false;
            this.ucGeometrie2.IndexDataControl = 1;
            this.ucGeometrie2.IstDateinameExport = false;
            this.ucGeometrie2.IstDateinameImport = false;
            this.ucGeometrie2.IstVerzeichnis = false;
            this.ucGeometrie2.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie2.Isy_Nullable = true;
            this.ucGeometrie2.Isy_TypeName = null;
            this.ucGeometrie2.Isy_ValueMember = null;
            this.ucGeometrie2.KeineEinheit = false;
            this.ucGeometrie2.Multiline = false;
            this.ucGeometrie2.Name = "ucGeometrie2";
            this.ucGeometrie2.RefCombo_EntityInListCondition = null;
            this.ucGeometrie2.ReferenzAlsCombobox = false;
            this.ucGeometrie2.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie2.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucGeometrie2.StringAlsCombobox = false;
            this.ucGeometrie2.UseCompatibleTextRendering = false;
            this.ucGeometrie2.EnabledChanged += new EventHandler(this.uc_EnabledChanged);
            // 
            // ucGeometrie1
            // 
            this.ucGeometrie1.ControlPosition = 140;
            this.ucGeometrie1.DataClass = "RohrDO";
            this.ucGeometrie1.DataMember = "Geometrie1MM";
            resources.ApplyResources(this.ucGeometrie1, "ucGeometrie1");
            this.ucGeometrie1.DisplayNameLabel = "Profilhöhe";
            this.ucGeometrie1.FillComboWithChild = false;
            this.ucGeometrie1.GesamteBreite = false;
            this.ucGeometrie1.IndexDataControl = 1;
            this.ucGeometrie1.IstDateinameExport = false;
            this.ucGeometrie1.IstDateinameImport = false;
            this.ucGeometrie1.IstVerzeichnis = false;
            this.ucGeometrie1.Isy_DisplayMember = "WertBedeutung";
            this.ucGeometrie1.Isy_Nullable = true;
            this.ucGeometrie1.Isy_TypeName = null;
            this.ucGeometrie1.Isy_ValueMember = null;
            this.ucGeometrie1.KeineEinheit = false;
            this.ucGeometrie1.Multiline = false;
            this.ucGeometrie1.Name = "ucGeometrie1";
            this.ucGeometrie1.RefCombo_EntityInListCondition = null;
            this.ucGeometrie1.ReferenzAlsCombobox = false;
            this.ucGeometrie1.ReferenzAlsComboboxNullable = false;
            this.ucGeometrie1.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucGeometrie1.StringAlsCombobox = false;
            this.ucGeometrie1.UseCompatibleTextRendering = false;
            this.ucGeometrie1.EnabledChanged += new EventHandler(this.uc_EnabledChanged);
            // 
            // ucProfiltyp
            // 
            this.ucProfiltyp.ControlPosition = 140;
            this.ucProfiltyp.DataClass = "RohrDO";
            this.ucProfiltyp.DataMember = "Profiltyp";
            resources.ApplyResources(this.ucProfiltyp, "ucProfiltyp");
            this.ucProfiltyp.DisplayNameLabel = "Profiltyp";
            this.ucProfiltyp.FillComboWithChild = false;
            this.ucProfiltyp.GesamteBreite = false;
            this.ucProfiltyp.IndexDataControl = 1;
            this.ucProfiltyp.IstDateinameExport = false;
            this.ucProfiltyp.IstDateinameImport = false;
            this.ucProfiltyp.IstVerzeichnis = false;
            this.ucProfiltyp.Isy_DisplayMember = "WertBedeutung";
            this.ucProfiltyp.Isy_Nullable = true;
            this.ucProfiltyp.Isy_TypeName = null;
            this.ucProfiltyp.Isy_ValueMember = null;
            this.ucProfiltyp.KeineEinheit = true;
            this.ucProfiltyp.Multiline = false;
            this.ucProfiltyp.Name = "ucProfiltyp";
            this.ucProfiltyp.RefCombo_EntityInListCondition = null;
            this.ucProfiltyp.ReferenzAlsCombobox = true;
            this.ucProfiltyp.ReferenzAlsComboboxNullable = false;
            this.ucProfiltyp.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucProfiltyp.StringAlsCombobox = false;
            this.ucProfiltyp.UseCompatibleTextRendering = false;
            // 
            // btnReCalc
            // 
            resources.ApplyResources(this.btnReCalc, "btnReCalc");
            this.btnReCalc.Name = "btnReCalc";
            this.toolTip1.SetToolTip(this.btnReCalc, resources.GetString("btnReCalc.ToolTip"));
            this.btnReCalc.UseVisualStyleBackColor = true;
            this.btnReCalc.Click += new EventHandler(this.btnReCalc_Click);
            // 
            // ucQuerschnitt
            // 
            this.ucQuerschnitt.ControlPosition = 140;
            this.ucQuerschnitt.DataClass = "RohrDO";
            this.ucQuerschnitt.DataMember = "Querschnitt";
            resources.ApplyResources(this.ucQuerschnitt, "ucQuerschnitt");
            this.ucQuerschnitt.DisplayNameLabel = "Querschnitt A";
            this.ucQuerschnitt.FillComboWithChild = false;
            this.ucQuerschnitt.GesamteBreite = true;
            this.ucQuerschnitt.IndexDataControl = 1;
            this.ucQuerschnitt.IstDateinameExport = false;
            this.ucQuerschnitt.IstDateinameImport = false;
            this.ucQuerschnitt.IstVerzeichnis = false;
            this.ucQuerschnitt.Isy_DisplayMember = "WertBedeutung";
            this.ucQuerschnitt.Isy_Nullable = true;
            this.ucQuerschnitt.Isy_TypeName = null;
            this.ucQuerschnitt.Isy_ValueMember = null;
            this.ucQuerschnitt.KeineEinheit = false;
            this.ucQuerschnitt.Multiline = false;
            this.ucQuerschnitt.Name = "ucQuerschnitt";
            this.ucQuerschnitt.RefCombo_EntityInListCondition = null;
            this.ucQuerschnitt.ReferenzAlsCombobox = false;
            this.ucQuerschnitt.ReferenzAlsComboboxNullable = false;
            this.ucQuerschnitt.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucQuerschnitt.StringAlsCombobox = false;
            this.ucQuerschnitt.TabStop = false;
            this.ucQuerschnitt.UseCompatibleTextRendering = false;
            // 
            // ucGeschwindigkeitVollfuellung
            // 
            this.ucGeschwindigkeitVollfuellung.ControlPosition = 140;
            this.ucGeschwindigkeitVollfuellung.DataClass = "RohrDO";
            this.ucGeschwindigkeitVollfuellung.DataMember = "GeschwindigkeitVollfuellung";
            resources.ApplyResources(this.ucGeschwindigkeitVollfuellung, "ucGeschwindigkeitVollfuellung");
            this.ucGeschwindigkeitVollfuellung.DisplayNameLabel = "Geschwindigkeit Vvoll";
            this.ucGeschwindigkeitVollfuellung.FillComboWithChild = false;
            this.ucGeschwindigkeitVollfuellung.GesamteBreite = true;
            this.ucGeschwindigkeitVollfuellung.IndexDataControl = 1;
            this.ucGeschwindigkeitVollfuellung.IstDateinameExport = false;
            this.ucGeschwindigkeitVollfuellung.IstDateinameImport = false;
            this.ucGeschwindigkeitVollfuellung.IstVerzeichnis = false;
            this.ucGeschwindigkeitVollfuellung.Isy_DisplayMember = "WertBedeutung";
            this.ucGeschwindigkeitVollfuellung.Isy_Nullable = true;
            this.ucGeschwindigkeitVollfuellung.Isy_TypeName = null;
            this.ucGeschwindigkeitVollfuellung.Isy_ValueMember = null;
            this.ucGeschwindigkeitVollfuellung.KeineEinheit = false;
            this.ucGeschwindigkeitVollfuellung.Multiline = false;
            this.ucGeschwindigkeitVollfuellung.Name = "ucGeschwindigkeitVollfuellung";
            this.ucGeschwindigkeitVollfuellung.RefCombo_EntityInListCondition = null;
            this.ucGeschwindigkeitVollfuellung.ReferenzAlsCombobox = false;
            this.ucGeschwindigkeitVollfuellung.ReferenzAlsComboboxNullable = false;
            this.ucGeschwindigkeitVollfuellung.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucGeschwindigkeitVollfuellung.StringAlsCombobox = false;
            this.ucGeschwindigkeitVollfuellung.TabStop = false;
            this.ucGeschwindigkeitVollfuellung.UseCompatibleTextRendering = false;
            // 
            // ucDurchflussVollfuellung
            // 
            this.ucDurchflussVollfuellung.ControlPosition = 140;
            this.ucDurchflussVollfuellung.DataClass = "RohrDO";
            this.ucDurchflussVollfuellung.DataMember = "DurchflussVollfuellung";
            resources.ApplyResources(this.ucDurchflussVollfuellung, "ucDurchflussVollfuellung");
            this.ucDurchflussVollfuellung.DisplayNameLabel = "Durchfluss Qvoll";
            this.ucDurchflussVollfuellung.FillComboWithChild = false;
            this.ucDurchflussVollfuellung.GesamteBreite = true;
            this.ucDurchflussVollfuellung.IndexDataControl = 1;
            this.ucDurchflussVollfuellung.IstDateinameExport = false;
            this.ucDurchflussVollfuellung.IstDateinameImport = false;
            this.ucDurchflussVollfuellung.IstVerzeichnis = false;
            this.ucDurchflussVollfuellung.Isy_DisplayMember = "WertBedeutung";
            this.ucDurchflussVollfuellung.Isy_Nullable = true;
            this.ucDurchflussVollfuellung.Isy_TypeName = null;
            this.ucDurchflussVollfuellung.Isy_ValueMember = null;
            this.ucDurchflussVollfuellung.KeineEinheit = false;
            this.ucDurchflussVollfuellung.Multiline = false;
            this.ucDurchflussVollfuellung.Name = "ucDurchflussVollfuellung";
            this.ucDurchflussVollfuellung.RefCombo_EntityInListCondition = null;
            this.ucDurchflussVollfuellung.ReferenzAlsCombobox = false;
            this.ucDurchflussVollfuellung.ReferenzAlsComboboxNullable = false;
            this.ucDurchflussVollfuellung.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucDurchflussVollfuellung.StringAlsCombobox = false;
            this.ucDurchflussVollfuellung.TabStop = false;
            this.ucDurchflussVollfuellung.UseCompatibleTextRendering = false;
            // 
            // ucRauhigkeitAnzeigeMM
            // 
            this.ucRauhigkeitAnzeigeMM.DataClass = "RohrDO";
            this.ucRauhigkeitAnzeigeMM.DataMember = "RauhigkeitAnzeigeMM";
            resources.ApplyResources(this.ucRauhigkeitAnzeigeMM, "ucRauhigkeitAnzeigeMM");
            this.ucRauhigkeitAnzeigeMM.DisplayNameLabel = "Rauheitsbeiwert";
            this.ucRauhigkeitAnzeigeMM.FillComboWithChild = false;
            this.ucRauhigkeitAnzeigeMM.GesamteBreite = false;
            this.ucRauhigkeitAnzeigeMM.IndexDataControl = 3;
            this.ucRauhigkeitAnzeigeMM.IstDateinameExport = false;
            this.ucRauhigkeitAnzeigeMM.IstDateinameImport = false;
            this.ucRauhigkeitAnzeigeMM.IstVerzeichnis = false;
            this.ucRauhigkeitAnzeigeMM.Isy_DisplayMember = "WertBedeutung";
            this.ucRauhigkeitAnzeigeMM.Isy_Nullable = true;
            this.ucRauhigkeitAnzeigeMM.Isy_TypeName = null;
            this.ucRauhigkeitAnzeigeMM.Isy_ValueMember = null;
            this.ucRauhigkeitAnzeigeMM.KeineEinheit = false;
            this.ucRauhigkeitAnzeigeMM.Multiline = false;
            this.ucRauhigkeitAnzeigeMM.Name = "ucRauhigkeitAnzeigeMM";
            this.ucRauhigkeitAnzeigeMM.RefCombo_EntityInListCondition = null;
            this.ucRauhigkeitAnzeigeMM.ReferenzAlsCombobox = false;
            this.ucRauhigkeitAnzeigeMM.ReferenzAlsComboboxNullable = false;
            this.ucRauhigkeitAnzeigeMM.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucRauhigkeitAnzeigeMM.StringAlsCombobox = false;
            this.ucRauhigkeitAnzeigeMM.UseCompatibleTextRendering = false;
            // 
            // rdPrantlColebrook
            // 
            resources.ApplyResources(this.rdPrantlColebrook, "rdPrantlColebrook");
            this.rdPrantlColebrook.Name = "rdPrantlColebrook";
            this.rdPrantlColebrook.TabStop = true;
            this.rdPrantlColebrook.UseVisualStyleBackColor = true;
            this.rdPrantlColebrook.CheckedChanged += new EventHandler(this.rdPrantlColebrook_CheckedChanged);
            // 
            // rdManningStrickler
            // 
            resources.ApplyResources(this.rdManningStrickler, "rdManningStrickler");
            this.rdManningStrickler.Name = "rdManningStrickler";
            this.rdManningStrickler.TabStop = true;
            this.rdManningStrickler.UseVisualStyleBackColor = true;
            // 
            // gbRauheit
            // 
            this.gbRauheit.Controls.Add(this.ucRauhigkeitAnzeigeM13S);
            this.gbRauheit.Controls.Add(this.rdManningStrickler);
            this.gbRauheit.Controls.Add(this.ucRauhigkeitAnzeigeMM);
            this.gbRauheit.Controls.Add(this.rdPrantlColebrook);
            resources.ApplyResources(this.gbRauheit, "gbRauheit");
            this.gbRauheit.Name = "gbRauheit";
            this.gbRauheit.TabStop = false;
            // 
            // ucRauhigkeitAnzeigeM13S
            // 
            this.ucRauhigkeitAnzeigeM13S.DataClass = "RohrDO";
            this.ucRauhigkeitAnzeigeM13S.DataMember = "RauhigkeitAnzeigeM13S";
            resources.ApplyResources(this.ucRauhigkeitAnzeigeM13S, "ucRauhigkeitAnzeigeM13S");
            this.ucRauhigkeitAnzeigeM13S.DisplayNameLabel = "Rauheitsbeiwert";
            this.ucRauhigkeitAnzeigeM13S.FillComboWithChild = false;
            this.ucRauhigkeitAnzeigeM13S.GesamteBreite = false;
            this.ucRauhigkeitAnzeigeM13S.IndexDataControl = 3;
            this.ucRauhigkeitAnzeigeM13S.IstDateinameExport = false;
            this.ucRauhigkeitAnzeigeM13S.IstDateinameImport = false;
            this.ucRauhigkeitAnzeigeM13S.IstVerzeichnis = false;
            this.ucRauhigkeitAnzeigeM13S.Isy_DisplayMember = "WertBedeutung";
            this.ucRauhigkeitAnzeigeM13S.Isy_Nullable = true;
            this.ucRauhigkeitAnzeigeM13S.Isy_TypeName = null;
            this.ucRauhigkeitAnzeigeM13S.Isy_ValueMember = null;
            this.ucRauhigkeitAnzeigeM13S.KeineEinheit = false;
            this.ucRauhigkeitAnzeigeM13S.Multiline = false;
            this.ucRauhigkeitAnzeigeM13S.Name = "ucRauhigkeitAnzeigeM13S";
            this.ucRauhigkeitAnzeigeM13S.RefCombo_EntityInListCondition = null;
            this.ucRauhigkeitAnzeigeM13S.ReferenzAlsCombobox = false;
            this.ucRauhigkeitAnzeigeM13S.ReferenzAlsComboboxNullable = false;
            this.ucRauhigkeitAnzeigeM13S.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucRauhigkeitAnzeigeM13S.StringAlsCombobox = false;
            this.ucRauhigkeitAnzeigeM13S.UseCompatibleTextRendering = false;
            this.ucRauhigkeitAnzeigeM13S.Load += new EventHandler(this.ucRauhigkeitAnzeigeM13S_Load);
            // 
            // evdaniaUserControl1
            // 
            this.evdaniaUserControl1.ControlPosition = 140;
            this.evdaniaUserControl1.DataClass = "RohrDO";
            this.evdaniaUserControl1.DataMember = "Materialart";
            resources.ApplyResources(this.evdaniaUserControl1, "evdaniaUserControl1");
            this.evdaniaUserControl1.DisplayNameLabel = "Materialart";
            this.evdaniaUserControl1.FillComboWithChild = false;
            this.evdaniaUserControl1.GesamteBreite = false;
            this.evdaniaUserControl1.IndexDataControl = 1;
            this.evdaniaUserControl1.IstDateinameExport = false;
            this.evdaniaUserControl1.IstDateinameImport = false;
            this.evdaniaUserControl1.IstVerzeichnis = false;
            this.evdaniaUserControl1.Isy_DisplayMember = "WertBedeutung";
            this.evdaniaUserControl1.Isy_Nullable = true;
            this.evdaniaUserControl1.Isy_TypeName = null;
            this.evdaniaUserControl1.Isy_ValueMember = null;
            this.evdaniaUserControl1.KeineEinheit = false;
            this.evdaniaUserControl1.Multiline = false;
            this.evdaniaUserControl1.Name = "evdaniaUserControl1";
            this.evdaniaUserControl1.RefCombo_EntityInListCondition = null;
            this.evdaniaUserControl1.ReferenzAlsCombobox = false;
            this.evdaniaUserControl1.ReferenzAlsComboboxNullable = false;
            this.evdaniaUserControl1.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.evdaniaUserControl1.StringAlsCombobox = false;
            this.evdaniaUserControl1.UseCompatibleTextRendering = false;
            // 
            // btnKennlinie
            // 
            resources.ApplyResources(this.btnKennlinie, "btnKennlinie");
            this.btnKennlinie.Name = "btnKennlinie";
            this.btnKennlinie.UseVisualStyleBackColor = true;
            this.btnKennlinie.Click += new EventHandler(this.btnKennlinie_Click);
            // 
            // evdaniaRefLabel_Name1
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name1, "evdaniaRefLabel_Name1");
            this.evdaniaRefLabel_Name1.DataClass = "RohrDO";
            this.evdaniaRefLabel_Name1.DataMember = "DurchflussVollfuellung";
            this.evdaniaRefLabel_Name1.Name = "evdaniaRefLabel_Name1";
            this.evdaniaRefLabel_Name1.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name1.ReferencedUserUncontol = "ucDurchflussVollfuellung";
            // 
            // evdaniaRefLabel_Name2
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name2, "evdaniaRefLabel_Name2");
            this.evdaniaRefLabel_Name2.DataClass = "RohrDO";
            this.evdaniaRefLabel_Name2.DataMember = "GeschwindigkeitVollfuellung";
            this.evdaniaRefLabel_Name2.Name = "evdaniaRefLabel_Name2";
            this.evdaniaRefLabel_Name2.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name2.ReferencedUserUncontol = "ucGeschwindigkeitVollfuellung";
            // 
            // evdaniaRefLabel_Name3
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Name3, "evdaniaRefLabel_Name3");
            this.evdaniaRefLabel_Name3.DataClass = "RohrDO";
            this.evdaniaRefLabel_Name3.DataMember = "Querschnitt";
            this.evdaniaRefLabel_Name3.Name = "evdaniaRefLabel_Name3";
            this.evdaniaRefLabel_Name3.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Name3.ReferencedUserUncontol = "ucQuerschnitt";
            // 
            // evdaniaRefLabel_Unit1
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit1, "evdaniaRefLabel_Unit1");
            this.evdaniaRefLabel_Unit1.DataClass = "RohrDO";
            this.evdaniaRefLabel_Unit1.DataMember = "DurchflussVollfuellung";
            this.evdaniaRefLabel_Unit1.Name = "evdaniaRefLabel_Unit1";
            this.evdaniaRefLabel_Unit1.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit1.ReferencedUserUncontol = "ucDurchflussVollfuellung";
            // 
            // evdaniaRefLabel_Unit2
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit2, "evdaniaRefLabel_Unit2");
            this.evdaniaRefLabel_Unit2.DataClass = "RohrDO";
            this.evdaniaRefLabel_Unit2.DataMember = "GeschwindigkeitVollfuellung";
            this.evdaniaRefLabel_Unit2.Name = "evdaniaRefLabel_Unit2";
            this.evdaniaRefLabel_Unit2.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit2.ReferencedUserUncontol = "ucGeschwindigkeitVollfuellung";
            // 
            // evdaniaRefLabel_Unit3
            // 
            resources.ApplyResources(this.evdaniaRefLabel_Unit3, "evdaniaRefLabel_Unit3");
            this.evdaniaRefLabel_Unit3.DataClass = "RohrDO";
            this.evdaniaRefLabel_Unit3.DataMember = "Querschnitt";
            this.evdaniaRefLabel_Unit3.Name = "evdaniaRefLabel_Unit3";
            this.evdaniaRefLabel_Unit3.NameEvdaniaComponent = null;
            this.evdaniaRefLabel_Unit3.ReferencedUserUncontol = "ucQuerschnitt";
            // 
            // ucAnzahl
            // 
            this.ucAnzahl.ControlPosition = 140;
            this.ucAnzahl.DataClass = "RohrDO";
            this.ucAnzahl.DataMember = "Anzahl";
            resources.ApplyResources(this.ucAnzahl, "ucAnzahl");
            this.ucAnzahl.DisplayNameLabel = "Anzahl Rohre";
            this.ucAnzahl.FillComboWithChild = false;
            this.ucAnzahl.GesamteBreite = false;
            this.ucAnzahl.IndexDataControl = 1;
            this.ucAnzahl.IstDateinameExport = false;
            this.ucAnzahl.IstDateinameImport = false;
            this.ucAnzahl.IstVerzeichnis = false;
            this.ucAnzahl.Isy_DisplayMember = "WertBedeutung";
            this.ucAnzahl.Isy_Nullable = true;
            this.ucAnzahl.Isy_TypeName = null;
            this.ucAnzahl.Isy_ValueMember = null;
            this.ucAnzahl.KeineEinheit = false;
            this.ucAnzahl.Multiline = false;
            this.ucAnzahl.Name = "ucAnzahl";
            this.ucAnzahl.RefCombo_EntityInListCondition = null;
            this.ucAnzahl.ReferenzAlsCombobox = false;
            this.ucAnzahl.ReferenzAlsComboboxNullable = false;
            this.ucAnzahl.ScrollbarsBeiTextfeld = ScrollBars.None;
            this.ucAnzahl.StringAlsCombobox = false;
            this.ucAnzahl.UseCompatibleTextRendering = false;
            // 
            // c1SuperTooltip1
            // 
            this.c1SuperTooltip1.Font = new Font("Tahoma", 8F);
            this.c1SuperTooltip1.RightToLeft = RightToLeft.Inherit;
            // 
            // pictureboxProfil
            // 
            this.pictureboxProfil.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureboxProfil, "pictureboxProfil");
            this.pictureboxProfil.Name = "pictureboxProfil";
            this.pictureboxProfil.TabStop = false;
            this.pictureboxProfil.Click += new EventHandler(this.pictureboxProfil_Click);
            // 
            // UCKanteProfil
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.pictureboxProfil);
            this.Controls.Add(this.ucAnzahl);
            this.Controls.Add(this.evdaniaRefLabel_Unit3);
            this.Controls.Add(this.evdaniaRefLabel_Unit2);
            this.Controls.Add(this.evdaniaRefLabel_Unit1);
            this.Controls.Add(this.evdaniaRefLabel_Name3);
            this.Controls.Add(this.evdaniaRefLabel_Name2);
            this.Controls.Add(this.evdaniaRefLabel_Name1);
            this.Controls.Add(this.btnKennlinie);
            this.Controls.Add(this.evdaniaUserControl1);
            this.Controls.Add(this.gbRauheit);
            this.Controls.Add(this.ucQuerschnitt);
            this.Controls.Add(this.ucGeschwindigkeitVollfuellung);
            this.Controls.Add(this.ucDurchflussVollfuellung);
            this.Controls.Add(this.btnReCalc);
            this.Controls.Add(this.ucSonderprofilbezeichnung);
            this.Controls.Add(this.ucGeometrie4);
            this.Controls.Add(this.ucGeometrie3);
            this.Controls.Add(this.ucGeometrie2);
            this.Controls.Add(this.ucGeometrie1);
            this.Controls.Add(this.ucProfiltyp);
            resources.ApplyResources(this, "$this");
            this.Name = "UCKanteProfil";
            this.gbRauheit.ResumeLayout(false);
            this.gbRauheit.PerformLayout();
            ((ISupportInitialize)this.pictureboxProfil).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
