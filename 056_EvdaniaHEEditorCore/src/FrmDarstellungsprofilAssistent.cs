/*
 * Builds a display profile for the network view from the values entered in this dialog and stores
 * it as a new DarstellungsprofilDO. The constructor fills the controls from product settings. The
 * execute button runs Execute, which validates the name and every numeric field, creates the
 * entity and fills its content with the string from GetPresentationProfileContent. That method
 * gathers one layer per element type and applies font size, zoom limits, colours, widths and line
 * categories through the Add and Set helpers. It then serialises the whole set through the current
 * view's layer manager.
 */
using DotSpatial.Data;
using DotSpatial.Projections;
using DotSpatial.Serialization;
using DotSpatial.Symbology;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using Evdania.Gis.Editor;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Modal assistant form. Closing returns OK once at least one profile was created in this
    /// session, otherwise Cancel.
    /// </summary>
    public class FrmDarstellungsprofilAssistent : FrmBasis
    {
        /// <summary>
        /// Set by Execute only after a profile entity has been filled and is never reset, so one
        /// success makes btnClose_Click report OK even if later attempts fail.
        /// </summary>
        private bool m_hasCalcuated;
        /// <summary>
        /// Source of new entities and of the by-name lookup used for the duplicate check; it comes
        /// from the constructor argument.
        /// </summary>
        private EvdaniaSystem extranSystem = null;
        
        //Eigenschaft "rbKanteStrichtypStandard.Checked" ist 'true', wenn keine Einfärbung der Kan-
        //te nach Planungsstatus= nach Vorgabe (d.h. gemäß Definition aus Landeseinstellung) gewünscht ist.
        //Alternativ kann dann der Strichtyp nach Planungsstatus codiert werden

        private Dictionary<EPlanungsstatus, EStrichtyp> m_dictionaryDefinierteStrichtypen;

        /// <summary>
        /// Container for designer components such as imageList1; it is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox gbTransportelemente;
        private System.Windows.Forms.CheckBox chkSchriftfarbeKante;
        /// <summary>
        /// When checked, each regulator link layer gets its letter bitmap at 45 percent of the
        /// line; the designer starts it checked.
        /// </summary>
        private System.Windows.Forms.CheckBox cbShowKennzeichenSpezTransportelems;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lbStrichtypStdDurchgezogen;
        private System.Windows.Forms.Label lbStrichtypDurchgezogen;
        private System.Windows.Forms.Button btnKanteStrichtypEdit;
        private System.Windows.Forms.RadioButton rbKanteStrichtypPlanungsstatus;
        private System.Windows.Forms.RadioButton rbKanteStrichtypStandard;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The three Kanalart labels double as colour storage: their BackColor is the colour used
        /// for the Mischwasser, Regenwasser and Schmutzwasser categories, set from settings and
        /// from the colour dialog.
        /// </summary>
        private System.Windows.Forms.Label lbColSchmutzwasser;
        private System.Windows.Forms.Label lbColRegenwasser;
        private System.Windows.Forms.Label lbColMischwasser;
        private System.Windows.Forms.Button btnKanteFKanalartEdit;
        private System.Windows.Forms.RadioButton rbKanteFKanalart;
        private System.Windows.Forms.RadioButton rbKanteFStandard;
        /// <summary>
        /// Pipe colour for the Haltung layer and for the Planungsstatus-only categories; it is
        /// disabled while colouring by Kanalart is selected.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKanteF0;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Shared colour for all seven regulator link layers (GSAuslass, Drossel, HRegler, QRegler,
        /// Schieber, Wehr, Pumpe).
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKanteFRest;
        private Evdania.Gui.Controls.NumericTextBox tbKanteWidth;
        private System.Windows.Forms.Label lbKanteWidth;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox gbSchachtelemente;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenVersickerungselement;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.CheckBox chkSchriftfarbeKnoten;
        private System.Windows.Forms.Label label8;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenAuslass;
        private Evdania.Gui.Controls.NumericTextBox tbKnotenSize;
        private System.Windows.Forms.CheckBox chkUmrandung;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenFRest;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenSpeicherschacht;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbKnotenSize;
        private System.Windows.Forms.GroupBox gbDynamischeSichtbarkeit;
        private System.Windows.Forms.Label lbZoomLimitOtherLabels;
        private System.Windows.Forms.Label lbZoomLimitAreaLabels;
        private System.Windows.Forms.Label lbZoomLimitEdgeLabels;
        private System.Windows.Forms.Label lbZoomLimitNodeLabels;
        private System.Windows.Forms.Label lbZoomLimitOthers;
        private System.Windows.Forms.Label lbZoomLimitAreas;
        private System.Windows.Forms.Label lbZoomLimitNodes;
        private Evdania.Gui.Controls.NumericTextBox numZoomLevelOtherLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLevelAreaLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitEgdeLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitNodeLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitOthers;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitAreas;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitNodes;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox gbGeneralProperties;
        private System.Windows.Forms.Label lbSchriftgroesse;
        private Evdania.Gui.Controls.NumericTextBox numSchriftgroesse;
        /// <summary>
        /// This box and tbKanteWidthEingefaerbt are validated and written to the entity's own
        /// fields, but they are not used when the layers are built here.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox tbKnotenSizeEingefaerbt;
        private System.Windows.Forms.Label lbKnotenSizeEingefaerbt;
        private Evdania.Gui.Controls.NumericTextBox tbKanteWidthEingefaerbt;
        private System.Windows.Forms.Label lbKanteWidthEingefaerbt;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtKommentar;

        /// <summary>
        /// InitializeComponent has to run first because every control field is null until it does;
        /// the settings values then replace the designer defaults.
        /// </summary>
        public FrmDarstellungsprofilAssistent(EvdaniaSystem evdaniaSystem)
        {
            extranSystem = evdaniaSystem;
            
            InitializeComponent();

            // Default line style per planning status. All six statuses get a key, which
            // AddPlanungsstatusCategories relies on because it reads each one by indexer and a
            // missing key would throw. The same dictionary instance is handed to the line-style
            // dialog, so changes made to it there are used by later builds.
            m_dictionaryDefinierteStrichtypen = new Dictionary<EPlanungsstatus, EStrichtyp>
            {
                { EPlanungsstatus.KeineAngabe, EStrichtyp.Durchgezogen },
                { EPlanungsstatus.Vorhanden, EStrichtyp.Durchgezogen },
                { EPlanungsstatus.Fiktiv, EStrichtyp.Gepunktet },
                { EPlanungsstatus.AusserBetrieb, EStrichtyp.Gestrichelt },
                { EPlanungsstatus.Geplant, EStrichtyp.Durchgezogen },
                { EPlanungsstatus.Verfuellt, EStrichtyp.Gepunktet },
            };

            // Product settings supply the initial colours, sizes, text height and link font-colour
            // option, overriding the designer values such as the Magenta, Blue and Brown Kanalart
            // label colours.
            FesteProduktabhaengeEinstellung einstellung = new FesteProduktabhaengeEinstellung(Evdania.HE_Editor.Core.Properties.Settings.Default);
            colPickerKnotenFRest.Color = einstellung.KnotenFarbeRest;
            colPickerKnotenSpeicherschacht.Color = einstellung.KnotenFarbeSpeicherschacht;
            colPickerKnotenAuslass.Color = einstellung.KnotenFarbeAuslass;
            colPickerKnotenVersickerungselement.Color = einstellung.KnotenFarbeVersickerungselement;
            // Settings values are converted to decimal for the numeric boxes; Execute converts the
            // coloured sizes back to double.
            tbKnotenSize.DecimalValue = Convert.ToDecimal(einstellung.KnotenSize);
            tbKnotenSizeEingefaerbt.DecimalValue = Convert.ToDecimal(einstellung.KnotenSizeEingefaerbt);
            tbKanteWidth.DecimalValue = Convert.ToDecimal(einstellung.KanteWidth);
            tbKanteWidthEingefaerbt.DecimalValue = Convert.ToDecimal(einstellung.KanteWidthEingefaerbt);
            colPickerKanteF0.Color = einstellung.KanteFarbe0;
            colPickerKanteFRest.Color = einstellung.KanteFarbeRest;
            lbColMischwasser.BackColor = einstellung.KanteFarbeMW;
            lbColRegenwasser.BackColor = einstellung.KanteFarbeRW;
            lbColSchmutzwasser.BackColor = einstellung.KanteFarbeSW;
            numSchriftgroesse.DecimalValue = Convert.ToDecimal(einstellung.TextHeight);
            // The link font-colour check box takes the setting named KanteNachKanalartEinfaerben;
            // the Kanalart radio button itself is not set here and keeps its designer default.
            chkSchriftfarbeKante.Checked = einstellung.KanteNachKanalartEinfaerben;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // OK tells the caller that at least one profile was created during this dialog
            // session.
            DialogResult = m_hasCalcuated ? DialogResult.OK : DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.AssistentDarstellungsprofil);
        }

        /// <summary>
        /// Runs Execute under a wait cursor. Validation errors show their own message; any other
        /// exception shows a generic message and is logged. The finally block restores the cursor
        /// on every path.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                Execute();
            }
            catch (EvdaniaValidationException ex)
            {
                MessageBox.Show(this, ex.Message, Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Unknown error", Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Evdania.IO.Logger.Log.Message(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Validation runs before CreateEntity, so invalid input creates no entity.
        /// </summary>
        private void Execute()
        {
            String name = txtName.Text;
            String kommentar = txtKommentar.Text;

            // The name read above is checked again inside ValidateParameters, which reads txtName
            // itself.
            ValidateParameters();
            
            //Erstellt einen neuen DarstellungsprofilDO für die Datenbank.
            DarstellungsprofilDO darstellungsprofil = extranSystem.CreateEntity<DarstellungsprofilDO>();
            darstellungsprofil.Name = name;
            darstellungsprofil.Kommentar = kommentar;
            darstellungsprofil.Inhalt = GetPresentationProfileContent().ToCharArray(); //speichert den erzeugten string als Darstellungsprofilinhalt-Objekt ab (siehe DarstellungsprofilDO.cs)
            // The coloured node size and link width are stored as separate fields beside the
            // content string; validation has already required both to be greater than zero.
            darstellungsprofil.KnotenSizeEingefaerbt = Convert.ToDouble(tbKnotenSizeEingefaerbt.DecimalValue);
            darstellungsprofil.KanteWidthEingefaerbt = Convert.ToDouble(tbKanteWidthEingefaerbt.DecimalValue);
            // Only reached when every step above succeeded; an exception leaves the flag
            // unchanged.
            m_hasCalcuated = true;

            MessageBox.Show(this, Resources.AktionErfolgreich, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Throws EvdaniaValidationException for the first problem found: an empty name, a profile
        /// with that name already present, or a numeric box that is empty, cannot be read, or is
        /// not greater than zero. The dictionary below holds all twelve numeric boxes of the form,
        /// so every value later read in GetPresentationProfileContent and Execute has passed these
        /// checks.
        /// </summary>
        private void ValidateParameters()
        {
            String name = txtName.Text;

            if (String.IsNullOrEmpty(name))
            {
                throw new EvdaniaValidationException(Evdania.HE_Editor.Core.Properties.Resources.NameEingeben);
            }

            // Profile names must be unique: a hit from GetByName rejects the input, and the
            // message shows the name.
            if (extranSystem.GetByName<DarstellungsprofilDO>(name) != null)
            {
                throw new EvdaniaValidationException(String.Format(Resources.DarstellungsprofilMitNameExistiertBereits, name));
            }

            //Gruppenüberschrift
            string gbdyn = gbDynamischeSichtbarkeit.Text;
            //Trennzeichen zwischen Gruppenüberschrift und Text des Label-Objekted
            string sep = " / ";

            //Wörterbuch mit
            //Key: jeweiliges TextBox-Feld
            //Value: String mit Gruppenüberschrift + Text des Label-Objekts
            Dictionary<NumericTextBox, String> dictValidateElements = new Dictionary<NumericTextBox, String>
            {
                { numSchriftgroesse,                gbGeneralProperties.Text + sep + lbSchriftgroesse.Text            },
                { numZoomLevelAreaLabels,           gbdyn + sep + lbZoomLimitAreaLabels.Text                    },
                { numZoomLevelOtherLabels,          gbdyn + sep + lbZoomLimitOtherLabels.Text                   },
                { numZoomLimitAreas,                gbdyn + sep + lbZoomLimitAreas.Text                         },
                { numZoomLimitEgdeLabels,           gbdyn + sep + lbZoomLimitEdgeLabels.Text                    },
                { numZoomLimitNodeLabels,           gbdyn + sep + lbZoomLimitNodeLabels.Text                    },
                { numZoomLimitNodes,                gbdyn + sep + lbZoomLimitNodes.Text                         },
                { numZoomLimitOthers,               gbdyn + sep + lbZoomLimitOthers.Text                        },
                { tbKanteWidth,                     gbTransportelemente.Text + sep + lbKanteWidth.Text          },
                { tbKanteWidthEingefaerbt,          gbTransportelemente.Text + sep + lbKanteWidthEingefaerbt.Text},
                { tbKnotenSize,                     gbSchachtelemente.Text + sep + lbKnotenSize.Text            },
                { tbKnotenSizeEingefaerbt,          gbSchachtelemente.Text + sep + lbKnotenSizeEingefaerbt.Text }
            };

            // Each message names the field as group title, " / ", label text; for example, a
            // font-size error names the general group's title followed by the font-size label's
            // text. The loop stops at the first failing box.
            foreach (KeyValuePair<NumericTextBox, String> keyPair in dictValidateElements)
            {
                NumericTextBox txtBox = keyPair.Key;
                String errMsgText = String.Empty;
                if (dictValidateElements.ContainsKey(txtBox))
                {
                    errMsgText = dictValidateElements[txtBox];
                }
                if (String.IsNullOrEmpty(txtBox.Text))
                {
                    throw new EvdaniaValidationException(String.Format(Resources.FrmDarstellungsprofileAssistentKeineEingabe, errMsgText));
                }
                decimal? value;
                try
                {
                    // Reading DecimalValue may throw on text it cannot parse; that case becomes a
                    // validation message quoting the raw text and the field name.
                    value = txtBox.DecimalValue;
                }
                catch (Exception)
                {
                    throw new EvdaniaValidationException(String.Format(Resources.FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig, txtBox.Text, errMsgText));
                }
                // A missing value, zero and negative values are rejected: 0.5 passes, 0 fails.
                if (!value.HasValue || value <= 0)
                {
                    throw new EvdaniaValidationException(String.Format(Resources.MussGroesserSeinAls, errMsgText, "0"));
                }
            }
        }

        /// <summary>
        /// Collects the layers in a HashSet, so a layer instance added twice counts once. Each
        /// layer is configured from the form, and the method returns the layer manager's string
        /// form of the whole set. Area and non-link element layers reuse the view's existing layer
        /// for a type when there is one and build a new one otherwise; link and node layers are
        /// always built new.
        /// </summary>
        private String GetPresentationProfileContent()
        {
            HashSet<EvdaniaFeatureLayer> features = new HashSet<EvdaniaFeatureLayer>();
            // The cast throws if the current view is not a EvdaniaView. btnExecute_Click then
            // reports it as an unknown error and logs it.
            EvdaniaLayerManager layerManager = ((EvdaniaView)EditorManager.Manager.NetzansichtOwner.GetView()).LayerManager;

            // Read once and passed to every regulator link call; the Haltung call passes false
            // instead.
            bool showSymbolsSpecOfTransportElems = cbShowKennzeichenSpezTransportelems.Checked;

            #region FlachenElemente

            #region Einzelflaeche

            // Einzelflaeche, Einzugsflaeche and Flurstueck share the area zoom limit and the
            // area-label limit.
            EvdaniaFeatureLayer einzelflaecheLayer = layerManager.GetLayer<FlaecheDO>();
            if (einzelflaecheLayer == null)
                einzelflaecheLayer = new EinzelflaecheLayer(Evdania.Gis.UI.Properties.Resources.Einzelflaeche, Color.AntiqueWhite, typeof(FlaecheDO), layerManager);

            EvdaniaFeatureLayer flaeche = einzelflaecheLayer;
            SetSchriftgroesse(flaeche);
            flaeche.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            flaeche.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            features.Add(flaeche);

            #endregion

            #region Einzugsflaeche

            EvdaniaFeatureLayer einzugsflaecheLayer = layerManager.GetLayer<GipsEinzugsflaecheDO>();
            if (einzugsflaecheLayer == null)
                einzugsflaecheLayer = new EinzugsflaecheLayer(Evdania.Gis.UI.Properties.Resources.Einzugsflaeche, Color.AntiqueWhite, typeof(GipsEinzugsflaecheDO), layerManager);

            EvdaniaFeatureLayer einzugsFlaeche = einzugsflaecheLayer;
            SetSchriftgroesse(einzugsFlaeche);
            einzugsFlaeche.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            einzugsFlaeche.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            features.Add(einzugsFlaeche);

            #endregion

            #region Flurstueck

            EvdaniaFeatureLayer flurstueckLayer = layerManager.GetLayer<FlurstueckDO>();
            if (flurstueckLayer == null)
                flurstueckLayer = new FlurstueckLayer(Evdania.Gis.UI.Properties.Resources.Flurstueck, Color.Gray, typeof(FlurstueckDO), layerManager);

            EvdaniaFeatureLayer flurstueck = flurstueckLayer;
            SetSchriftgroesse(flurstueck);
            flurstueck.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            flurstueck.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            features.Add(flurstueck);

            #endregion

            #endregion

            #region regler

            #region Einzeleinleiter

            // The Einzeleinleiter, Regenwasserbehandlung, Regenschreiber, Aussengebiet and Bauwerk
            // layers use the "others" limits through SetDefaultDynamicVisibility.
            EvdaniaFeatureLayer einzeleinleiterLayer = layerManager.GetLayer<EinzeleinleiterDO>();
            if (einzeleinleiterLayer == null)
                einzeleinleiterLayer = new EinzeleinleiterLayer(layerManager);

            EvdaniaFeatureLayer einzeleinleiter = einzeleinleiterLayer;
            SetSchriftgroesse(einzeleinleiter);
            SetDefaultDynamicVisibility(einzeleinleiter);
            features.Add(einzeleinleiter);

            #endregion

            #region Regenwasserbehandlung

            EvdaniaFeatureLayer regenwasserbehandlungLayer = layerManager.GetLayer<RegenwasserbehandlungDO>();
            if (regenwasserbehandlungLayer == null)
                regenwasserbehandlungLayer = new RegenwasserbehandlungLayer(layerManager);

            EvdaniaFeatureLayer regenwasserbehandlung = regenwasserbehandlungLayer;
            SetSchriftgroesse(regenwasserbehandlung);
            SetDefaultDynamicVisibility(regenwasserbehandlung);
            features.Add(regenwasserbehandlung);

            #endregion

            #region Regenschreiber

            EvdaniaFeatureLayer regenschreiberLayer = layerManager.GetLayer<RegenschreiberDO>();
            if (regenschreiberLayer == null)
                regenschreiberLayer = new NodeLayer(Evdania.Gis.UI.Properties.Resources.Regenschreiber, Color.Black, typeof(RegenschreiberDO), layerManager);

            EvdaniaFeatureLayer regenschreiber = regenschreiberLayer;
            SetSchriftgroesse(regenschreiber);
            SetDefaultDynamicVisibility(regenschreiber);
            features.Add(regenschreiber);

            #endregion

            #region Aussengebiet

            EvdaniaFeatureLayer aussengebietLayer = layerManager.GetLayer<AussengebietDO>();
            if (aussengebietLayer == null)
                aussengebietLayer = new AussengebietLayer(Evdania.Gis.UI.Properties.Resources.Aussengebiet, Color.Black, layerManager);

            EvdaniaFeatureLayer aussengebiet = aussengebietLayer;
            SetSchriftgroesse(aussengebiet);
            SetDefaultDynamicVisibility(aussengebiet);
            features.Add(aussengebiet);

            #endregion

            #region Bauwerk

            EvdaniaFeatureLayer bauwerkLayer = layerManager.GetLayer<BauwerkDO>();
            if (bauwerkLayer == null)
                bauwerkLayer = new BauwerkLayer(Evdania.Gis.UI.Properties.Resources.Bauwerk, Color.FromArgb(40, 0, 128, 192), typeof(BauwerkDO), layerManager);

            EvdaniaFeatureLayer bauwerk = bauwerkLayer;
            SetSchriftgroesse(bauwerk);
            SetDefaultDynamicVisibility(bauwerk);
            features.Add(bauwerk);

            #endregion

            #region Notiz

            // Notiz gets only the font size; no zoom limits are set for it.
            EvdaniaFeatureLayer notizLayer = layerManager.GetLayer<NotizDO>();
            if (notizLayer == null)
                notizLayer = new NotizLayer(layerManager);

            EvdaniaFeatureLayer notiz = notizLayer;
            SetSchriftgroesse(notiz);
            features.Add(notiz);

            #endregion

            #region AddLinkLayer

            // Each regulator type gets its own link layer in the shared rest colour with its
            // letter bitmap, and all of these calls request the triangle.
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.GSAuslass, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_G, true, typeof(GrundSeitenauslassDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Drossel, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_D, true, typeof(DrosselDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.HRegler, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_H, true, typeof(HReglerDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.QRegler, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_Q, true, typeof(QReglerDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Schieber, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_S, true, typeof(SchieberDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Wehr, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_W, true, typeof(WehrDO));
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Pumpe, colPickerKanteFRest.Color, showSymbolsSpecOfTransportElems, Evdania.Gis.UI.Properties.Resources.Buchstabe_P, true, typeof(PumpeDO));
            // Haltung is the only layer that can get categories by Kanalart or Planungsstatus,
            // because AddLinkLayer checks for RohrDO. It uses the pipe colour and never a letter
            // symbol.
            AddLinkLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Haltung, colPickerKanteF0.Color, false, null, true, typeof(RohrDO));
            #endregion

            #region AddNodeLayer
            // Node layers take their colour from the matching picker; plain Schacht uses the rest
            // colour.
            AddNodeLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Auslassschacht, colPickerKnotenAuslass.Color, typeof(AuslassDO));
            AddNodeLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Versickerungselement, colPickerKnotenVersickerungselement.Color, typeof(VersickerungselementDO));
            AddNodeLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Speicherschacht, colPickerKnotenSpeicherschacht.Color, typeof(SpeicherschachtDO));
            AddNodeLayer(features, layerManager, Evdania.Gis.UI.Properties.Resources.Schacht, colPickerKnotenFRest.Color, typeof(SchachtDO));
            #endregion

            #endregion

            // Every collected layer is switched visible before serialisation, whatever its state
            // in the view.
            foreach (EvdaniaFeatureLayer layer in features)
            {
                layer.Layer.IsVisible = true;
            }

            // The selection symbolizer is set on each layer in a second pass, after all layers
            // have been made visible.
            foreach (EvdaniaFeatureLayer layer in features)
            {
                layer.SetSelectionSymbolizer();
            }

            return layerManager.GetLayerDefinitionAsString(features, true);
        }

        /// <summary>
        /// Builds a new LinkLayer for one element type and adds it to the list. Font size and the
        /// edge-label zoom limit always apply, and the label takes the layer colour when
        /// chkSchriftfarbeKante is checked. The line is then styled either through categories
        /// (Haltung with a non-standard option) or through the single symbolizer's width and
        /// optional triangle.
        /// </summary>
        private void AddLinkLayer(HashSet<EvdaniaFeatureLayer> liste, EvdaniaLayerManager layerManager, String name, Color color, bool showSymbolSpezTransportElem, Bitmap bitmap, bool addTriangleDecoration, Type type)
        {
            LinkLayer linkLayer = new LinkLayer(name, color, null, type, layerManager);

            SetSchriftgroesse(linkLayer);
            SetTransportElementVisibility(linkLayer);
            if (chkSchriftfarbeKante.Checked)
            {
                linkLayer.Layer.LabelLayer.Symbolizer.FontColor = color;
            }
            // The link width is read once per call and used both for the plain symbolizer and for
            // every category built below.
            double breiteKante = (double)tbKanteWidth.DecimalValue;
            
            //ist entweder die Option "Nach Kanalart" oder die Option "Nach Planungsstatus" ausgewählt, dann...
            if (type == typeof(RohrDO) && (rbKanteFKanalart.Checked || rbKanteStrichtypPlanungsstatus.Checked))
            {
                // Existing categories are cleared first so only the ones built below remain; the
                // cast assumes the layer's symbology is a LineScheme.
                linkLayer.Layer.Symbology.ClearCategories();
                LineScheme lineScheme = (LineScheme)linkLayer.Layer.Symbology;

                //Einfärbung nach Kanalart
                if (rbKanteFKanalart.Checked && !rbKanteStrichtypPlanungsstatus.Checked)
                {
                    // Kanalart only: three solid categories, one per Kanalart, each filtered on
                    // Kanalart alone.
                    AddHaltungCategory(lineScheme, (int)EKanalart.Mischwasser, null, lbColMischwasser.BackColor, DashStyle.Solid, breiteKante, Resources.Mischwasser, addTriangleDecoration);
                    AddHaltungCategory(lineScheme, (int)EKanalart.Regenwasser, null, lbColRegenwasser.BackColor, DashStyle.Solid, breiteKante, Resources.Regenwasser, addTriangleDecoration);
                    AddHaltungCategory(lineScheme, (int)EKanalart.Schmutzwasser, null, lbColSchmutzwasser.BackColor, DashStyle.Solid, breiteKante, Resources.Schmutzwasser, addTriangleDecoration);
                }
                //Einfärbung nach Planungsstatus ohne Berücksichtigung der Kanalart
                else if (!rbKanteFKanalart.Checked && rbKanteStrichtypPlanungsstatus.Checked)
                {
                    // Planungsstatus only: six categories in the single pipe colour, with no
                    // Kanalart filter and no legend prefix.
                    Color pipeColor = colPickerKanteF0.Color;
                    AddPlanungsstatusCategories(lineScheme, pipeColor, breiteKante, null, String.Empty, addTriangleDecoration);
                }
                //Einfärbung nach Kanalart + Planungsstatus
                else
                {
                    // Both options checked: six status categories per Kanalart, eighteen in all,
                    // each filtered on Kanalart and status and labelled as Kanalart / status.
                    AddPlanungsstatusCategories(lineScheme, lbColMischwasser.BackColor, breiteKante, EKanalart.Mischwasser, Resources.Mischwasser, addTriangleDecoration);
                    AddPlanungsstatusCategories(lineScheme, lbColRegenwasser.BackColor, breiteKante, EKanalart.Regenwasser, Resources.Regenwasser, addTriangleDecoration);
                    AddPlanungsstatusCategories(lineScheme, lbColSchmutzwasser.BackColor, breiteKante, EKanalart.Schmutzwasser, Resources.Schmutzwasser, addTriangleDecoration);
                }
            }
            else
            {
                ((LineSymbolizer)linkLayer.Layer.Symbolizer).SetWidth(breiteKante);
                // The triangle is added only when the first stroke is a cartographic stroke; a
                // symbolizer without strokes stays plain. When the letter symbol is shown at 45
                // percent, the arrow goes to 55 instead of 50, so the two are placed apart.
                if (addTriangleDecoration)
                {
                    if (((LineSymbolizer)linkLayer.Layer.Symbolizer).Strokes.Count > 0)
                    {
                        ICartographicStroke stroke = ((LineSymbolizer)linkLayer.Layer.Symbolizer).Strokes[0] as ICartographicStroke;
                        if (stroke != null)
                        {
                            DecorateLineStrokeWithTriangleArrow(stroke, showSymbolSpezTransportElem ? 55 : 50);
                        }
                    }
                    
                }
            }
                        
            //Null-Abfrage (hier: Definition eines Transportelements ohne Symbol)
            if (showSymbolSpezTransportElem)
            {
                // Letter marker: one bitmap symbol of size 10 at 45 percent of the line, kept
                // upright instead of rotating with the line.
                LineDecoration deco = new LineDecoration();
                deco.Symbol = new PointSymbolizer(bitmap, 10);
                deco.PercentualPosition = 45;
                deco.NumSymbols = 1;
                deco.RotateWithLine = false;
                deco.FlipFirst = false;

                (((LineSymbolizer)linkLayer.Layer.Symbolizer).Strokes[0] as ICartographicStroke)?.Decorations.Add(deco);
            }

            liste.Add(linkLayer);
        }

        /// <summary>
        /// Builds a new NodeLayer in the given colour, applies the font size and the node zoom
        /// limits, and sizes the symbol as a square from tbKnotenSize; for example, 8 gives 8 x 8.
        /// </summary>
        private void AddNodeLayer(HashSet<EvdaniaFeatureLayer> liste, EvdaniaLayerManager layerManager, String name, Color color, Type type)
        {
            NodeLayer nodeLayer = new NodeLayer(name, color, type, layerManager);
            
            SetSchriftgroesse(nodeLayer);
            SetNodeElementVisibility(nodeLayer);
                        
            // When Umrandung is unchecked, the outline is removed by making it transparent with
            // width 0.
            if (!chkUmrandung.Checked)
            {
                nodeLayer.Layer.Symbolizer.SetOutline(Color.Transparent, 0);
            }

            double breite = (double)tbKnotenSize.DecimalValue;
            ((PointSymbolizer)nodeLayer.Layer.Symbolizer).SetSize(new Size2D(breite, breite));

            if (chkSchriftfarbeKnoten.Checked)
            {
                nodeLayer.Layer.LabelLayer.Symbolizer.FontColor = color;
            }

            // If the symbology is a point scheme, each category's symbolizer gets the same square
            // size, so categories match the layer symbol.
            if (nodeLayer.Layer.Symbology is PointScheme pointScheme)
            {
                foreach (IPointCategory cat in pointScheme.Categories)
                {
                    cat.Symbolizer.SetSize(new Size2D(breite, breite));
                }
            }

            liste.Add(nodeLayer);
        }

        /// <summary>
        /// Applies the "others" layer limit and the "other labels" limit.
        /// </summary>
        private void SetDefaultDynamicVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetDynamicVisibility((double)numZoomLimitOthers.DecimalValue);
            layer.SetLabelDynamicVisibility((double)numZoomLevelOtherLabels.DecimalValue);
        }

        /// <summary>
        /// Link layers get only the edge-label limit; no layer zoom limit is set here.
        /// </summary>
        private void SetTransportElementVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetLabelDynamicVisibility((double)numZoomLimitEgdeLabels.DecimalValue);
        }

        /// <summary>
        /// The font size is converted from the decimal box to float for the label symbolizer.
        /// </summary>
        private void SetSchriftgroesse(EvdaniaFeatureLayer layer)
        {
            layer.Layer.LabelLayer.Symbolizer.FontSize = (float)numSchriftgroesse.DecimalValue;
        }

        /// <summary>
        /// Node layers get both the node limit and the node-label limit.
        /// </summary>
        private void SetNodeElementVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetDynamicVisibility((double)numZoomLimitNodes.DecimalValue);
            layer.SetLabelDynamicVisibility((double)numZoomLimitNodeLabels.DecimalValue);
        }

        /// <summary>
        /// Adds one line category with a flat-capped stroke of the given colour, width and dash
        /// style, optionally with a triangle at 50 percent. The filter depends on which keys are
        /// given: with Kanalart k only it is "[Kanalart] = k AND [Visible] = true", with status p
        /// only it is "[PlStatus] = p AND [Visible] = true", with both it combines them, and with
        /// neither only the visibility test remains. The status goes into the filter as its integer
        /// value.
        /// </summary>
        private void AddHaltungCategory(LineScheme schema, int? kanalart, EPlanungsstatus? planungsstatus, Color color, DashStyle dashStyle, double width, String text, bool addTriangleDecoration)
        {
            CartographicStroke stroke = new CartographicStroke(color)
            {
                Width = width,
                StartCap = LineCap.Flat,
                EndCap = LineCap.Flat,
                DashStyle = dashStyle
            };
            ICartographicStroke s = stroke;

            if (addTriangleDecoration)
            {
                DecorateLineStrokeWithTriangleArrow(s, 50);
            }

            LineCategory category = new LineCategory(new LineSymbolizer(new ICartographicStroke[] { s }));

            if (kanalart.HasValue && !planungsstatus.HasValue)
                category.FilterExpression = String.Format("[Kanalart] = {0} AND [Visible] = true", kanalart);
            else if (!kanalart.HasValue && planungsstatus.HasValue)
                category.FilterExpression = String.Format("[PlStatus] = {0} AND [Visible] = true", (int)planungsstatus.Value);
            else if (kanalart.HasValue && planungsstatus.HasValue)
                category.FilterExpression = String.Format("[Kanalart] = {0} AND [PlStatus] = {1} AND [Visible] = true", kanalart, (int)planungsstatus.Value);
            else
                category.FilterExpression = "[Visible] = true";

            category.LegendText = text;

            schema.AddCategory(category);
        }

        /// <summary>
        /// Opens the Kanalart colour dialog with the current label colours. The three label
        /// BackColors, which AddLinkLayer reads, are replaced only when the dialog returns OK.
        /// </summary>
        private void btnKanteFKanalartEdit_Click(object sender, EventArgs e)
        {
            FrmEinstellungNetzansichtKanalartFarben frmEinstellungNetzansichtKanalartFarben = new FrmEinstellungNetzansichtKanalartFarben(lbColMischwasser.BackColor, lbColRegenwasser.BackColor, lbColSchmutzwasser.BackColor, Icon);
            if (frmEinstellungNetzansichtKanalartFarben.ShowDialog(this) == DialogResult.OK)
            {
                lbColMischwasser.BackColor = frmEinstellungNetzansichtKanalartFarben.GetColorMischwasser();
                lbColRegenwasser.BackColor = frmEinstellungNetzansichtKanalartFarben.GetColorRegenwasser();
                lbColSchmutzwasser.BackColor = frmEinstellungNetzansichtKanalartFarben.GetColorSchmutzwasser();
            }
        }

        /// <summary>
        /// Passes the shared status-to-line-style dictionary; the dialog's result is not checked
        /// here.
        /// </summary>
        private void btnKanteStrichtypEdit_Click(object sender, EventArgs e)
        {
            FrmPlanungsstatusStrichtyp frmPlanungsstatusStrichtypen = new FrmPlanungsstatusStrichtyp(m_dictionaryDefinierteStrichtypen, Icon);
            frmPlanungsstatusStrichtypen.ShowDialog(this);
        }

        /// <summary>
        /// Maps the line style enum to a GDI+ dash style; any value not listed falls back to Solid.
        /// </summary>
        private System.Drawing.Drawing2D.DashStyle StrichtypToDashStyle(EStrichtyp strichtyp)
        {
            switch (strichtyp)
            {
                case EStrichtyp.Durchgezogen:
                    return System.Drawing.Drawing2D.DashStyle.Solid;

                case EStrichtyp.Gepunktet:
                    return System.Drawing.Drawing2D.DashStyle.Dot;

                case EStrichtyp.Gestrichelt:
                    return System.Drawing.Drawing2D.DashStyle.Dash;

                default:
                    //in diesem Fall: EStrichtyp durchgezogen
                    return System.Drawing.Drawing2D.DashStyle.Solid;
            }
        }

        /// <summary>
        /// Adds six categories, one per planning status, each with the dash style taken from the
        /// dictionary. A non-empty Kanalart description gets " / " appended and becomes the legend
        /// prefix; null or empty gives no prefix. A null Kanalart leaves the filter on status
        /// alone.
        /// </summary>
        private void AddPlanungsstatusCategories(LineScheme lineScheme, Color pipeColor, double width, EKanalart? kanalart, string beschreibungKanalart, bool addTriangleDecoration)
        {
            if (!String.IsNullOrEmpty(beschreibungKanalart))
            {
                beschreibungKanalart = beschreibungKanalart + " / ";
            }
            else
            {
                beschreibungKanalart = String.Empty;
            }

            // The six categories are always added in this order: KeineAngabe, Vorhanden, Geplant, Fiktiv, AusserBetrieb, Verfuellt.
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.KeineAngabe, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.KeineAngabe]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanungsstatusKeineAngabe, addTriangleDecoration);
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.Vorhanden, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.Vorhanden]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanungsstatusVorhanden, addTriangleDecoration);
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.Geplant, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.Geplant]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanungsstatusGeplant, addTriangleDecoration);
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.Fiktiv, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.Fiktiv]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanugnsstatusFiktiv, addTriangleDecoration);
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.AusserBetrieb, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.AusserBetrieb]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanungsstatusAusserBetrieb, addTriangleDecoration);
            AddHaltungCategory(lineScheme, (int?)kanalart, EPlanungsstatus.Verfuellt, pipeColor, StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[EPlanungsstatus.Verfuellt]), width, beschreibungKanalart + Evdania.HE_Editor.Core.Properties.Resources.PlanungsstatusVerfuellt, addTriangleDecoration);
        }

        /// <summary>
        /// The colour labels and their edit button are enabled only while Kanalart colouring is
        /// selected; the single pipe colour picker is enabled only otherwise.
        /// </summary>
        private void rbKanteFKanalart_CheckedChanged(object sender, EventArgs e)
        {
            lbColMischwasser.Enabled = lbColRegenwasser.Enabled = lbColSchmutzwasser.Enabled = btnKanteFKanalartEdit.Enabled = rbKanteFKanalart.Checked;
            colPickerKanteF0.Enabled = !rbKanteFKanalart.Checked;
        }

        /// <summary>
        /// The edit button and lbStrichtypDurchgezogen follow the Planungsstatus option;
        /// lbStrichtypStdDurchgezogen does the opposite.
        /// </summary>
        private void rbKanteStrichtypPlanungsstatus_CheckedChanged(object sender, EventArgs e)
        {
            btnKanteStrichtypEdit.Enabled = lbStrichtypDurchgezogen.Enabled = rbKanteStrichtypPlanungsstatus.Checked;
            lbStrichtypStdDurchgezogen.Enabled = !rbKanteStrichtypPlanungsstatus.Checked;
        }

        /// <summary>
        /// Adds one filled triangle of 17 x 17 pixels in the stroke's colour, without outline, at
        /// the given percentage along the line. RotateWithLine makes it follow the line direction,
        /// and both FlipAll and FlipFirst are set.
        /// </summary>
        private void DecorateLineStrokeWithTriangleArrow(ICartographicStroke stroke, int percentualPosition)
        {
            SimpleSymbol pointSimpleSymbol = new SimpleSymbol
            {
                Angle = 0,
                Color = stroke.Color,
                Offset = new Position2D(0.0, 0.0),
                Opacity = 1.0f,
                OutlineColor = System.Drawing.Color.Black,
                OutlineOpacity = 0.0f,
                OutlineWidth = 1.0,
                UseOutline = false,
                PointShape = PointShape.Triangle,
                Size = new Size2D(17, 17)
            };
            ISymbol pointSymbol = pointSimpleSymbol;

            PointSymbolizer pointSymbolizer = new PointSymbolizer
            {
                ScaleMode = ScaleMode.Symbolic,
                Units = GraphicsUnit.Pixel,
                Smoothing = true
            };
            // The new symbolizer's symbol list is cleared before the triangle is added, so the
            // triangle is its only symbol.
            pointSymbolizer.Symbols.Clear();
            pointSymbolizer.Symbols.Add(pointSymbol);

            LineDecoration deco = new LineDecoration()
            {
                NumSymbols = 1,
                PercentualPosition = percentualPosition,
                FlipAll = true,
                FlipFirst = true,
                Offset = 0,
                RotateWithLine = true,
                Symbol = pointSymbolizer
            };
            stroke.Decorations.Add(deco);
        }

        /// <summary>
        /// Disposes the designer container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Defaults that affect the logic: both standard radio buttons start
        /// checked, so a build without changes uses plain line styling, and the letter-symbol and
        /// outline check boxes start checked. Every colour set here for the pickers and Kanalart
        /// labels is overwritten by the constructor afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDarstellungsprofilAssistent));
            btnExecute = new System.Windows.Forms.Button();
            btnClose = new System.Windows.Forms.Button();
            btnHelp = new System.Windows.Forms.Button();
            txtName = new System.Windows.Forms.TextBox();
            lblName = new System.Windows.Forms.Label();
            gbTransportelemente = new System.Windows.Forms.GroupBox();
            tbKanteWidthEingefaerbt = new Evdania.Gui.Controls.NumericTextBox();
            lbKanteWidthEingefaerbt = new System.Windows.Forms.Label();
            chkSchriftfarbeKante = new System.Windows.Forms.CheckBox();
            cbShowKennzeichenSpezTransportelems = new System.Windows.Forms.CheckBox();
            panel2 = new System.Windows.Forms.Panel();
            lbStrichtypStdDurchgezogen = new System.Windows.Forms.Label();
            imageList1 = new System.Windows.Forms.ImageList(components);
            lbStrichtypDurchgezogen = new System.Windows.Forms.Label();
            btnKanteStrichtypEdit = new System.Windows.Forms.Button();
            rbKanteStrichtypPlanungsstatus = new System.Windows.Forms.RadioButton();
            rbKanteStrichtypStandard = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            lbColSchmutzwasser = new System.Windows.Forms.Label();
            lbColRegenwasser = new System.Windows.Forms.Label();
            lbColMischwasser = new System.Windows.Forms.Label();
            btnKanteFKanalartEdit = new System.Windows.Forms.Button();
            rbKanteFKanalart = new System.Windows.Forms.RadioButton();
            rbKanteFStandard = new System.Windows.Forms.RadioButton();
            colPickerKanteF0 = new Evdania.Gui.Controls.CtrlColorPicker();
            label13 = new System.Windows.Forms.Label();
            colPickerKanteFRest = new Evdania.Gui.Controls.CtrlColorPicker();
            tbKanteWidth = new Evdania.Gui.Controls.NumericTextBox();
            lbKanteWidth = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            gbSchachtelemente = new System.Windows.Forms.GroupBox();
            tbKnotenSizeEingefaerbt = new Evdania.Gui.Controls.NumericTextBox();
            lbKnotenSizeEingefaerbt = new System.Windows.Forms.Label();
            colPickerKnotenVersickerungselement = new Evdania.Gui.Controls.CtrlColorPicker();
            label10 = new System.Windows.Forms.Label();
            chkSchriftfarbeKnoten = new System.Windows.Forms.CheckBox();
            label8 = new System.Windows.Forms.Label();
            colPickerKnotenAuslass = new Evdania.Gui.Controls.CtrlColorPicker();
            tbKnotenSize = new Evdania.Gui.Controls.NumericTextBox();
            chkUmrandung = new System.Windows.Forms.CheckBox();
            colPickerKnotenFRest = new Evdania.Gui.Controls.CtrlColorPicker();
            colPickerKnotenSpeicherschacht = new Evdania.Gui.Controls.CtrlColorPicker();
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lbKnotenSize = new System.Windows.Forms.Label();
            gbDynamischeSichtbarkeit = new System.Windows.Forms.GroupBox();
            label27 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            lbZoomLimitOtherLabels = new System.Windows.Forms.Label();
            lbZoomLimitAreaLabels = new System.Windows.Forms.Label();
            lbZoomLimitEdgeLabels = new System.Windows.Forms.Label();
            lbZoomLimitNodeLabels = new System.Windows.Forms.Label();
            lbZoomLimitOthers = new System.Windows.Forms.Label();
            lbZoomLimitAreas = new System.Windows.Forms.Label();
            lbZoomLimitNodes = new System.Windows.Forms.Label();
            numZoomLevelOtherLabels = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLevelAreaLabels = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLimitEgdeLabels = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLimitNodeLabels = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLimitOthers = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLimitAreas = new Evdania.Gui.Controls.NumericTextBox();
            numZoomLimitNodes = new Evdania.Gui.Controls.NumericTextBox();
            label9 = new System.Windows.Forms.Label();
            gbGeneralProperties = new System.Windows.Forms.GroupBox();
            lbSchriftgroesse = new System.Windows.Forms.Label();
            numSchriftgroesse = new Evdania.Gui.Controls.NumericTextBox();
            label3 = new System.Windows.Forms.Label();
            txtKommentar = new System.Windows.Forms.TextBox();
            gbTransportelemente.SuspendLayout();
            panel2.SuspendLayout();
            panel1.SuspendLayout();
            gbSchachtelemente.SuspendLayout();
            gbDynamischeSichtbarkeit.SuspendLayout();
            gbGeneralProperties.SuspendLayout();
            SuspendLayout();
            // 
            // btnExecute
            // 
            resources.ApplyResources(btnExecute, "btnExecute");
            btnExecute.Name = "btnExecute";
            btnExecute.UseVisualStyleBackColor = true;
            btnExecute.Click += new System.EventHandler(btnExecute_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(btnClose, "btnClose");
            btnClose.Name = "btnClose";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new System.EventHandler(btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(btnHelp, "btnHelp");
            btnHelp.Name = "btnHelp";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new System.EventHandler(btnHelp_Click);
            // 
            // txtName
            // 
            resources.ApplyResources(txtName, "txtName");
            txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(lblName, "lblName");
            lblName.Name = "lblName";
            // 
            // gbTransportelemente
            // 
            gbTransportelemente.Controls.Add(tbKanteWidthEingefaerbt);
            gbTransportelemente.Controls.Add(lbKanteWidthEingefaerbt);
            gbTransportelemente.Controls.Add(chkSchriftfarbeKante);
            gbTransportelemente.Controls.Add(cbShowKennzeichenSpezTransportelems);
            gbTransportelemente.Controls.Add(panel2);
            gbTransportelemente.Controls.Add(panel1);
            gbTransportelemente.Controls.Add(label13);
            gbTransportelemente.Controls.Add(colPickerKanteFRest);
            gbTransportelemente.Controls.Add(tbKanteWidth);
            gbTransportelemente.Controls.Add(lbKanteWidth);
            gbTransportelemente.Controls.Add(label4);
            gbTransportelemente.Controls.Add(label5);
            resources.ApplyResources(gbTransportelemente, "gbTransportelemente");
            gbTransportelemente.Name = "gbTransportelemente";
            gbTransportelemente.TabStop = false;
            // 
            // tbKanteWidthEingefaerbt
            // 
            tbKanteWidthEingefaerbt.AllowDigits = true;
            tbKanteWidthEingefaerbt.AllowGroupSeperator = false;
            tbKanteWidthEingefaerbt.AllowNegativ = false;
            resources.ApplyResources(tbKanteWidthEingefaerbt, "tbKanteWidthEingefaerbt");
            tbKanteWidthEingefaerbt.Name = "tbKanteWidthEingefaerbt";
            // 
            // lbKanteWidthEingefaerbt
            // 
            resources.ApplyResources(lbKanteWidthEingefaerbt, "lbKanteWidthEingefaerbt");
            lbKanteWidthEingefaerbt.Name = "lbKanteWidthEingefaerbt";
            // 
            // chkSchriftfarbeKante
            // 
            resources.ApplyResources(chkSchriftfarbeKante, "chkSchriftfarbeKante");
            chkSchriftfarbeKante.Name = "chkSchriftfarbeKante";
            chkSchriftfarbeKante.UseVisualStyleBackColor = true;
            // 
            // cbShowKennzeichenSpezTransportelems
            // 
            resources.ApplyResources(cbShowKennzeichenSpezTransportelems, "cbShowKennzeichenSpezTransportelems");
            cbShowKennzeichenSpezTransportelems.Checked = true;
            cbShowKennzeichenSpezTransportelems.CheckState = System.Windows.Forms.CheckState.Checked;
            cbShowKennzeichenSpezTransportelems.Name = "cbShowKennzeichenSpezTransportelems";
            cbShowKennzeichenSpezTransportelems.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            panel2.Controls.Add(lbStrichtypStdDurchgezogen);
            panel2.Controls.Add(lbStrichtypDurchgezogen);
            panel2.Controls.Add(btnKanteStrichtypEdit);
            panel2.Controls.Add(rbKanteStrichtypPlanungsstatus);
            panel2.Controls.Add(rbKanteStrichtypStandard);
            resources.ApplyResources(panel2, "panel2");
            panel2.Name = "panel2";
            // 
            // lbStrichtypStdDurchgezogen
            // 
            lbStrichtypStdDurchgezogen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(lbStrichtypStdDurchgezogen, "lbStrichtypStdDurchgezogen");
            lbStrichtypStdDurchgezogen.ImageList = imageList1;
            lbStrichtypStdDurchgezogen.Name = "lbStrichtypStdDurchgezogen";
            // 
            // imageList1
            // 
            imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "durchgezogen_cut.png");
            imageList1.Images.SetKeyName(1, "dreiVarianten.png");
            // 
            // lbStrichtypDurchgezogen
            // 
            lbStrichtypDurchgezogen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(lbStrichtypDurchgezogen, "lbStrichtypDurchgezogen");
            lbStrichtypDurchgezogen.ImageList = imageList1;
            lbStrichtypDurchgezogen.Name = "lbStrichtypDurchgezogen";
            // 
            // btnKanteStrichtypEdit
            // 
            resources.ApplyResources(btnKanteStrichtypEdit, "btnKanteStrichtypEdit");
            btnKanteStrichtypEdit.Name = "btnKanteStrichtypEdit";
            btnKanteStrichtypEdit.UseVisualStyleBackColor = true;
            btnKanteStrichtypEdit.Click += new System.EventHandler(btnKanteStrichtypEdit_Click);
            // 
            // rbKanteStrichtypPlanungsstatus
            // 
            resources.ApplyResources(rbKanteStrichtypPlanungsstatus, "rbKanteStrichtypPlanungsstatus");
            rbKanteStrichtypPlanungsstatus.Name = "rbKanteStrichtypPlanungsstatus";
            rbKanteStrichtypPlanungsstatus.UseVisualStyleBackColor = true;
            rbKanteStrichtypPlanungsstatus.CheckedChanged += new System.EventHandler(rbKanteStrichtypPlanungsstatus_CheckedChanged);
            // 
            // rbKanteStrichtypStandard
            // 
            resources.ApplyResources(rbKanteStrichtypStandard, "rbKanteStrichtypStandard");
            rbKanteStrichtypStandard.Checked = true;
            rbKanteStrichtypStandard.Name = "rbKanteStrichtypStandard";
            rbKanteStrichtypStandard.TabStop = true;
            rbKanteStrichtypStandard.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            panel1.Controls.Add(lbColSchmutzwasser);
            panel1.Controls.Add(lbColRegenwasser);
            panel1.Controls.Add(lbColMischwasser);
            panel1.Controls.Add(btnKanteFKanalartEdit);
            panel1.Controls.Add(rbKanteFKanalart);
            panel1.Controls.Add(rbKanteFStandard);
            panel1.Controls.Add(colPickerKanteF0);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // lbColSchmutzwasser
            // 
            lbColSchmutzwasser.BackColor = System.Drawing.Color.Brown;
            lbColSchmutzwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(lbColSchmutzwasser, "lbColSchmutzwasser");
            lbColSchmutzwasser.Name = "lbColSchmutzwasser";
            // 
            // lbColRegenwasser
            // 
            lbColRegenwasser.BackColor = System.Drawing.Color.Blue;
            lbColRegenwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(lbColRegenwasser, "lbColRegenwasser");
            lbColRegenwasser.Name = "lbColRegenwasser";
            // 
            // lbColMischwasser
            // 
            lbColMischwasser.BackColor = System.Drawing.Color.Magenta;
            lbColMischwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(lbColMischwasser, "lbColMischwasser");
            lbColMischwasser.Name = "lbColMischwasser";
            // 
            // btnKanteFKanalartEdit
            // 
            resources.ApplyResources(btnKanteFKanalartEdit, "btnKanteFKanalartEdit");
            btnKanteFKanalartEdit.Name = "btnKanteFKanalartEdit";
            btnKanteFKanalartEdit.UseVisualStyleBackColor = true;
            btnKanteFKanalartEdit.Click += new System.EventHandler(btnKanteFKanalartEdit_Click);
            // 
            // rbKanteFKanalart
            // 
            resources.ApplyResources(rbKanteFKanalart, "rbKanteFKanalart");
            rbKanteFKanalart.Name = "rbKanteFKanalart";
            rbKanteFKanalart.UseVisualStyleBackColor = true;
            rbKanteFKanalart.CheckedChanged += new System.EventHandler(rbKanteFKanalart_CheckedChanged);
            // 
            // rbKanteFStandard
            // 
            resources.ApplyResources(rbKanteFStandard, "rbKanteFStandard");
            rbKanteFStandard.Checked = true;
            rbKanteFStandard.Name = "rbKanteFStandard";
            rbKanteFStandard.TabStop = true;
            rbKanteFStandard.UseVisualStyleBackColor = true;
            // 
            // colPickerKanteF0
            // 
            colPickerKanteF0.ByLayer = false;
            colPickerKanteF0.Color = System.Drawing.Color.DimGray;
            colPickerKanteF0.ColorIndex = -1;
            resources.ApplyResources(colPickerKanteF0, "colPickerKanteF0");
            colPickerKanteF0.Name = "colPickerKanteF0";
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // colPickerKanteFRest
            // 
            colPickerKanteFRest.ByLayer = false;
            colPickerKanteFRest.Color = System.Drawing.Color.Red;
            colPickerKanteFRest.ColorIndex = -1;
            resources.ApplyResources(colPickerKanteFRest, "colPickerKanteFRest");
            colPickerKanteFRest.Name = "colPickerKanteFRest";
            // 
            // tbKanteWidth
            // 
            tbKanteWidth.AllowDigits = true;
            tbKanteWidth.AllowGroupSeperator = false;
            tbKanteWidth.AllowNegativ = false;
            resources.ApplyResources(tbKanteWidth, "tbKanteWidth");
            tbKanteWidth.Name = "tbKanteWidth";
            // 
            // lbKanteWidth
            // 
            resources.ApplyResources(lbKanteWidth, "lbKanteWidth");
            lbKanteWidth.Name = "lbKanteWidth";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // gbSchachtelemente
            // 
            gbSchachtelemente.Controls.Add(tbKnotenSizeEingefaerbt);
            gbSchachtelemente.Controls.Add(lbKnotenSizeEingefaerbt);
            gbSchachtelemente.Controls.Add(colPickerKnotenVersickerungselement);
            gbSchachtelemente.Controls.Add(label10);
            gbSchachtelemente.Controls.Add(chkSchriftfarbeKnoten);
            gbSchachtelemente.Controls.Add(label8);
            gbSchachtelemente.Controls.Add(colPickerKnotenAuslass);
            gbSchachtelemente.Controls.Add(tbKnotenSize);
            gbSchachtelemente.Controls.Add(chkUmrandung);
            gbSchachtelemente.Controls.Add(colPickerKnotenFRest);
            gbSchachtelemente.Controls.Add(colPickerKnotenSpeicherschacht);
            gbSchachtelemente.Controls.Add(label2);
            gbSchachtelemente.Controls.Add(label1);
            gbSchachtelemente.Controls.Add(lbKnotenSize);
            resources.ApplyResources(gbSchachtelemente, "gbSchachtelemente");
            gbSchachtelemente.Name = "gbSchachtelemente";
            gbSchachtelemente.TabStop = false;
            // 
            // tbKnotenSizeEingefaerbt
            // 
            tbKnotenSizeEingefaerbt.AllowDigits = true;
            tbKnotenSizeEingefaerbt.AllowGroupSeperator = false;
            tbKnotenSizeEingefaerbt.AllowNegativ = false;
            resources.ApplyResources(tbKnotenSizeEingefaerbt, "tbKnotenSizeEingefaerbt");
            tbKnotenSizeEingefaerbt.Name = "tbKnotenSizeEingefaerbt";
            // 
            // lbKnotenSizeEingefaerbt
            // 
            resources.ApplyResources(lbKnotenSizeEingefaerbt, "lbKnotenSizeEingefaerbt");
            lbKnotenSizeEingefaerbt.Name = "lbKnotenSizeEingefaerbt";
            // 
            // colPickerKnotenVersickerungselement
            // 
            colPickerKnotenVersickerungselement.ByLayer = false;
            colPickerKnotenVersickerungselement.Color = System.Drawing.Color.Lime;
            colPickerKnotenVersickerungselement.ColorIndex = -1;
            resources.ApplyResources(colPickerKnotenVersickerungselement, "colPickerKnotenVersickerungselement");
            colPickerKnotenVersickerungselement.Name = "colPickerKnotenVersickerungselement";
            // 
            // label10
            // 
            resources.ApplyResources(label10, "label10");
            label10.Name = "label10";
            // 
            // chkSchriftfarbeKnoten
            // 
            resources.ApplyResources(chkSchriftfarbeKnoten, "chkSchriftfarbeKnoten");
            chkSchriftfarbeKnoten.Name = "chkSchriftfarbeKnoten";
            chkSchriftfarbeKnoten.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // colPickerKnotenAuslass
            // 
            colPickerKnotenAuslass.ByLayer = false;
            colPickerKnotenAuslass.Color = System.Drawing.Color.DarkOrange;
            colPickerKnotenAuslass.ColorIndex = -1;
            resources.ApplyResources(colPickerKnotenAuslass, "colPickerKnotenAuslass");
            colPickerKnotenAuslass.Name = "colPickerKnotenAuslass";
            // 
            // tbKnotenSize
            // 
            tbKnotenSize.AllowDigits = false;
            tbKnotenSize.AllowGroupSeperator = false;
            tbKnotenSize.AllowNegativ = false;
            resources.ApplyResources(tbKnotenSize, "tbKnotenSize");
            tbKnotenSize.Name = "tbKnotenSize";
            // 
            // chkUmrandung
            // 
            chkUmrandung.Checked = true;
            chkUmrandung.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(chkUmrandung, "chkUmrandung");
            chkUmrandung.Name = "chkUmrandung";
            chkUmrandung.UseVisualStyleBackColor = true;
            // 
            // colPickerKnotenFRest
            // 
            colPickerKnotenFRest.ByLayer = false;
            colPickerKnotenFRest.Color = System.Drawing.Color.Aquamarine;
            colPickerKnotenFRest.ColorIndex = -1;
            resources.ApplyResources(colPickerKnotenFRest, "colPickerKnotenFRest");
            colPickerKnotenFRest.Name = "colPickerKnotenFRest";
            // 
            // colPickerKnotenSpeicherschacht
            // 
            colPickerKnotenSpeicherschacht.ByLayer = false;
            colPickerKnotenSpeicherschacht.Color = System.Drawing.Color.Magenta;
            colPickerKnotenSpeicherschacht.ColorIndex = -1;
            resources.ApplyResources(colPickerKnotenSpeicherschacht, "colPickerKnotenSpeicherschacht");
            colPickerKnotenSpeicherschacht.Name = "colPickerKnotenSpeicherschacht";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lbKnotenSize
            // 
            resources.ApplyResources(lbKnotenSize, "lbKnotenSize");
            lbKnotenSize.Name = "lbKnotenSize";
            // 
            // gbDynamischeSichtbarkeit
            // 
            gbDynamischeSichtbarkeit.Controls.Add(label27);
            gbDynamischeSichtbarkeit.Controls.Add(label26);
            gbDynamischeSichtbarkeit.Controls.Add(label25);
            gbDynamischeSichtbarkeit.Controls.Add(label24);
            gbDynamischeSichtbarkeit.Controls.Add(label23);
            gbDynamischeSichtbarkeit.Controls.Add(label12);
            gbDynamischeSichtbarkeit.Controls.Add(label7);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitOtherLabels);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitAreaLabels);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitEdgeLabels);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitNodeLabels);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitOthers);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitAreas);
            gbDynamischeSichtbarkeit.Controls.Add(lbZoomLimitNodes);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLevelOtherLabels);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLevelAreaLabels);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLimitEgdeLabels);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLimitNodeLabels);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLimitOthers);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLimitAreas);
            gbDynamischeSichtbarkeit.Controls.Add(numZoomLimitNodes);
            gbDynamischeSichtbarkeit.Controls.Add(label9);
            resources.ApplyResources(gbDynamischeSichtbarkeit, "gbDynamischeSichtbarkeit");
            gbDynamischeSichtbarkeit.Name = "gbDynamischeSichtbarkeit";
            gbDynamischeSichtbarkeit.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(label27, "label27");
            label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(label26, "label26");
            label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(label25, "label25");
            label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(label24, "label24");
            label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(label23, "label23");
            label23.Name = "label23";
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // lbZoomLimitOtherLabels
            // 
            resources.ApplyResources(lbZoomLimitOtherLabels, "lbZoomLimitOtherLabels");
            lbZoomLimitOtherLabels.Name = "lbZoomLimitOtherLabels";
            // 
            // lbZoomLimitAreaLabels
            // 
            resources.ApplyResources(lbZoomLimitAreaLabels, "lbZoomLimitAreaLabels");
            lbZoomLimitAreaLabels.Name = "lbZoomLimitAreaLabels";
            // 
            // lbZoomLimitEdgeLabels
            // 
            resources.ApplyResources(lbZoomLimitEdgeLabels, "lbZoomLimitEdgeLabels");
            lbZoomLimitEdgeLabels.Name = "lbZoomLimitEdgeLabels";
            // 
            // lbZoomLimitNodeLabels
            // 
            resources.ApplyResources(lbZoomLimitNodeLabels, "lbZoomLimitNodeLabels");
            lbZoomLimitNodeLabels.Name = "lbZoomLimitNodeLabels";
            // 
            // lbZoomLimitOthers
            // 
            resources.ApplyResources(lbZoomLimitOthers, "lbZoomLimitOthers");
            lbZoomLimitOthers.Name = "lbZoomLimitOthers";
            // 
            // lbZoomLimitAreas
            // 
            resources.ApplyResources(lbZoomLimitAreas, "lbZoomLimitAreas");
            lbZoomLimitAreas.Name = "lbZoomLimitAreas";
            // 
            // lbZoomLimitNodes
            // 
            resources.ApplyResources(lbZoomLimitNodes, "lbZoomLimitNodes");
            lbZoomLimitNodes.Name = "lbZoomLimitNodes";
            // 
            // numZoomLevelOtherLabels
            // 
            numZoomLevelOtherLabels.AllowDigits = false;
            numZoomLevelOtherLabels.AllowGroupSeperator = false;
            numZoomLevelOtherLabels.AllowNegativ = false;
            resources.ApplyResources(numZoomLevelOtherLabels, "numZoomLevelOtherLabels");
            numZoomLevelOtherLabels.Name = "numZoomLevelOtherLabels";
            // 
            // numZoomLevelAreaLabels
            // 
            numZoomLevelAreaLabels.AllowDigits = false;
            numZoomLevelAreaLabels.AllowGroupSeperator = false;
            numZoomLevelAreaLabels.AllowNegativ = false;
            resources.ApplyResources(numZoomLevelAreaLabels, "numZoomLevelAreaLabels");
            numZoomLevelAreaLabels.Name = "numZoomLevelAreaLabels";
            // 
            // numZoomLimitEgdeLabels
            // 
            numZoomLimitEgdeLabels.AllowDigits = false;
            numZoomLimitEgdeLabels.AllowGroupSeperator = false;
            numZoomLimitEgdeLabels.AllowNegativ = false;
            resources.ApplyResources(numZoomLimitEgdeLabels, "numZoomLimitEgdeLabels");
            numZoomLimitEgdeLabels.Name = "numZoomLimitEgdeLabels";
            // 
            // numZoomLimitNodeLabels
            // 
            numZoomLimitNodeLabels.AllowDigits = false;
            numZoomLimitNodeLabels.AllowGroupSeperator = false;
            numZoomLimitNodeLabels.AllowNegativ = false;
            resources.ApplyResources(numZoomLimitNodeLabels, "numZoomLimitNodeLabels");
            numZoomLimitNodeLabels.Name = "numZoomLimitNodeLabels";
            // 
            // numZoomLimitOthers
            // 
            numZoomLimitOthers.AllowDigits = false;
            numZoomLimitOthers.AllowGroupSeperator = false;
            numZoomLimitOthers.AllowNegativ = false;
            resources.ApplyResources(numZoomLimitOthers, "numZoomLimitOthers");
            numZoomLimitOthers.Name = "numZoomLimitOthers";
            // 
            // numZoomLimitAreas
            // 
            numZoomLimitAreas.AllowDigits = false;
            numZoomLimitAreas.AllowGroupSeperator = false;
            numZoomLimitAreas.AllowNegativ = false;
            resources.ApplyResources(numZoomLimitAreas, "numZoomLimitAreas");
            numZoomLimitAreas.Name = "numZoomLimitAreas";
            // 
            // numZoomLimitNodes
            // 
            numZoomLimitNodes.AllowDigits = false;
            numZoomLimitNodes.AllowGroupSeperator = false;
            numZoomLimitNodes.AllowNegativ = false;
            resources.ApplyResources(numZoomLimitNodes, "numZoomLimitNodes");
            numZoomLimitNodes.Name = "numZoomLimitNodes";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // gbGeneralProperties
            // 
            gbGeneralProperties.Controls.Add(lbSchriftgroesse);
            gbGeneralProperties.Controls.Add(numSchriftgroesse);
            resources.ApplyResources(gbGeneralProperties, "gbGeneralProperties");
            gbGeneralProperties.Name = "gbGeneralProperties";
            gbGeneralProperties.TabStop = false;
            // 
            // lbSchriftgroesse
            // 
            resources.ApplyResources(lbSchriftgroesse, "lbSchriftgroesse");
            lbSchriftgroesse.Name = "lbSchriftgroesse";
            // 
            // numSchriftgroesse
            // 
            numSchriftgroesse.AllowDigits = false;
            numSchriftgroesse.AllowGroupSeperator = false;
            numSchriftgroesse.AllowNegativ = false;
            resources.ApplyResources(numSchriftgroesse, "numSchriftgroesse");
            numSchriftgroesse.Name = "numSchriftgroesse";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // txtKommentar
            // 
            resources.ApplyResources(txtKommentar, "txtKommentar");
            txtKommentar.Name = "txtKommentar";
            // 
            // FrmDarstellungsprofilAssistent
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(label3);
            Controls.Add(txtKommentar);
            Controls.Add(gbGeneralProperties);
            Controls.Add(gbDynamischeSichtbarkeit);
            Controls.Add(gbTransportelemente);
            Controls.Add(gbSchachtelemente);
            Controls.Add(lblName);
            Controls.Add(txtName);
            Controls.Add(btnHelp);
            Controls.Add(btnClose);
            Controls.Add(btnExecute);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmDarstellungsprofilAssistent";
            gbTransportelemente.ResumeLayout(false);
            gbTransportelemente.PerformLayout();
            panel2.ResumeLayout(false);
            panel2.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            gbSchachtelemente.ResumeLayout(false);
            gbSchachtelemente.PerformLayout();
            gbDynamischeSichtbarkeit.ResumeLayout(false);
            gbDynamischeSichtbarkeit.PerformLayout();
            gbGeneralProperties.ResumeLayout(false);
            gbGeneralProperties.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
