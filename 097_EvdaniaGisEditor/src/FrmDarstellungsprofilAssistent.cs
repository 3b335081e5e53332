/*
 * A Windows Forms dialog that builds a new display profile for the GIS editor: the user picks
 * colours, sizes, font size and zoom limits, and the form turns them into a layer definition
 * string. Pressing Execute checks every input, collects area, other, link and node layers, applies
 * the chosen styling to each one, and serialises them through the layer manager. The result is
 * stored on a newly created DarstellungsprofilDO. The constructor seeds the controls from the
 * fixed product settings. The planning-status line-type dictionary is shared between the line-type
 * dialog and the category builder.
 */
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.IO;
using DotSpatial.Data;
using DotSpatial.Symbology;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Color = System.Drawing.Color;

namespace Evdania.Gis.Editor
{
    /// <summary>
    /// Modal wizard form; Close reports OK to its caller only if at least one profile was created
    /// while it was open.
    /// </summary>
    public class FrmDarstellungsprofilAssistent : Gui.Controls.FrmBasis
    {
        #region variables

        /// <summary>
        /// Set after a successful Execute and never reset, so running Execute once is enough for
        /// Close to return DialogResult.OK.
        /// </summary>
        private bool m_hasCalcuated;

        private readonly EvdaniaSystem extranSystem;
        /// <summary>
        /// Maps each planning status to a line type; AddPlanungsstatusCategories reads it with the
        /// indexer, so every status it uses must stay a key here.
        /// </summary>
        private Dictionary<Extran.Simulation.EPlanungsstatus, Gui.Controls.EStrichtyp> m_dictionaryDefinierteStrichtypen;

        /// <summary>
        /// Supplies existing layers to reuse and turns the assembled layer set into the stored
        /// definition string.
        /// </summary>
        private readonly EditorLayerManager m_layerManager;
        /// <summary>
        /// Default colours, sizes and flags copied into the controls once, in the constructor;
        /// later edits in the dialog are not written back to it.
        /// </summary>
        private readonly FesteProduktabhaengeEinstellung m_festeEinstellungen;

        #endregion

        #region initialize

        /// <summary>
        /// InitializeComponent must run before the control assignments below, because those
        /// controls are created there; the assignments then override the designer's default colours
        /// and values.
        /// </summary>
        public FrmDarstellungsprofilAssistent(EvdaniaSystem evdaniaSystem, EditorLayerManager layerManager, FesteProduktabhaengeEinstellung festeEinstellungen)
        {
            this.extranSystem = evdaniaSystem;
            m_layerManager = layerManager;
            m_festeEinstellungen = festeEinstellungen;
            InitializeComponent();

            // Default line types: existing, planned and unspecified pipes are solid, fictive and
            // filled pipes dotted, out-of-service pipes dashed; the line-type dialog receives this
            // same instance.
            m_dictionaryDefinierteStrichtypen = new Dictionary<EPlanungsstatus, Gui.Controls.EStrichtyp>
            {
                { Extran.Simulation.EPlanungsstatus.KeineAngabe, Gui.Controls.EStrichtyp.Durchgezogen },
                { Extran.Simulation.EPlanungsstatus.Vorhanden, Gui.Controls.EStrichtyp.Durchgezogen },
                { Extran.Simulation.EPlanungsstatus.Fiktiv, Gui.Controls.EStrichtyp.Gepunktet },
                { Extran.Simulation.EPlanungsstatus.AusserBetrieb, Gui.Controls.EStrichtyp.Gestrichelt },
                { Extran.Simulation.EPlanungsstatus.Geplant, Gui.Controls.EStrichtyp.Durchgezogen },
                { Extran.Simulation.EPlanungsstatus.Verfuellt, Gui.Controls.EStrichtyp.Gepunktet },
            };

            // Node colours come from the fixed settings and replace the designer defaults, such as
            // Aquamarine for the rest colour.
            colPickerKnotenFRest.Color = festeEinstellungen.KnotenFarbeRest;
            colPickerKnotenSpeicherschacht.Color = festeEinstellungen.KnotenFarbeSpeicherschacht;
            colPickerKnotenAuslass.Color = festeEinstellungen.KnotenFarbeAuslass;
            colPickerKnotenVersickerungselement.Color = festeEinstellungen.KnotenFarbeVersickerungselement;
            // The settings hold doubles while the numeric boxes take decimals, hence the casts;
            // the reverse casts appear in Execute and the layer builders.
            tbKnotenSize.DecimalValue = (decimal)festeEinstellungen.KnotenSize;
            tbKnotenSizeEingefaerbt.DecimalValue = (decimal)festeEinstellungen.KnotenSizeEingefaerbt;
            tbKanteWidth.DecimalValue = (decimal)festeEinstellungen.KanteWidth;
            tbKanteWidthEingefaerbt.DecimalValue = (decimal)festeEinstellungen.KanteWidthEingefaerbt;

            // Pipe colours: KanteFarbe0 for ordinary pipes, KanteFarbeRest for the other transport
            // elements, plus one label background per sewer type, whose BackColor doubles as the
            // stored colour.
            colPickerKanteF0.Color = festeEinstellungen.KanteFarbe0;
            colPickerKanteFRest.Color = festeEinstellungen.KanteFarbeRest;
            lbColMischwasser.BackColor = festeEinstellungen.KanteFarbeMW;
            lbColRegenwasser.BackColor = festeEinstellungen.KanteFarbeRW;
            lbColSchmutzwasser.BackColor = festeEinstellungen.KanteFarbeSW;
            numSchriftgroesse.DecimalValue = (decimal)festeEinstellungen.TextHeight;

            // Only the edge label-colour checkbox is seeded from the settings; the node
            // label-colour checkbox keeps its designer default.
            chkSchriftfarbeKante.Checked = festeEinstellungen.KanteNachKanalartEinfaerben;
        }

        #endregion

        /// <summary>
        /// Close does not save anything itself; it only reports whether Execute succeeded at least
        /// once.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = m_hasCalcuated ? DialogResult.OK : DialogResult.Cancel;
            this.Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for this wizard.
            EvdaniaHelp.ShowHelp(Gui.Controls.EvdaniaHelpTopicId_HystemExtran.AssistentDarstellungsprofil);
        }

        /// <summary>
        /// Wraps Execute so validation messages are shown to the user as they are, and any other
        /// exception shows a generic text and is logged.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is reset in finally, so it is restored even when validation
                // throws.
                Cursor.Current = Cursors.WaitCursor;

                Execute();
            }
            catch (EvdaniaValidationException vex)
            {
                // EvdaniaValidationException carries a user-readable message built from resources
                // in ValidateParameters.
                MessageBox.Show(this, vex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                // The unexpected exception is not shown to the user; its details go only to the
                // log.
                MessageBox.Show(this, "Unknown error", Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log.Message(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads name and comment, validates, then creates the profile entity; every numeric cast
        /// below depends on ValidateParameters having thrown for empty, unparsable or non-positive
        /// input.
        /// </summary>
        private void Execute()
        {
            string name = txtName.Text;
            string kommentar = txtKommentar.Text;

            // Must run before GetPresentationProfileContent, whose (double) casts of the nullable
            // DecimalValue would throw on a missing value.
            ValidateParameters();

            DarstellungsprofilDO darstellungsprofil = extranSystem.CreateEntity<DarstellungsprofilDO>();
            darstellungsprofil.Name = name;
            darstellungsprofil.Kommentar = kommentar;
            // The profile content is the layer definition string, held as a char array.
            darstellungsprofil.Inhalt = this.GetPresentationProfileContent().ToCharArray();
            // The two coloured sizes are stored as separate profile fields and are not part of the
            // layer definition string.
            darstellungsprofil.KnotenSizeEingefaerbt = (double)tbKnotenSizeEingefaerbt.DecimalValue;
            darstellungsprofil.KanteWidthEingefaerbt = (double)tbKanteWidthEingefaerbt.DecimalValue;
            // Set only after the entity is filled, so a throw anywhere above leaves the close
            // result unchanged.
            m_hasCalcuated = true;

            MessageBox.Show(this, Properties.Resources.AktionErfolgreich, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Throws EvdaniaValidationException on the first problem found, in this order: empty name,
        /// name already taken, then each numeric box in dictionary order.
        /// </summary>
        private void ValidateParameters()
        {
            string name = txtName.Text;

            if (string.IsNullOrEmpty(name))
            {
                throw new EvdaniaValidationException(Properties.Resources.NameEingeben);
            }

            // A non-null result means a profile with this name already exists, so a second one is
            // rejected.
            DarstellungsprofilDO checkWithName = extranSystem.GetByName<DarstellungsprofilDO>(name);
            if (checkWithName != null)
            {
                throw new EvdaniaValidationException(string.Format(Properties.Resources.DarstellungsprofilMitNameExistiertBereits, name));
            }

            // Error messages name a field as "group caption / label caption", using the visible
            // control texts, for example "general properties / font size".
            string zoomstufenGroupBoxName = gbDynamischeSichtbarkeit.Text;
            string separator = " / ";

            // Lists every numeric box that GetPresentationProfileContent or Execute reads; a new
            // numeric input must be added here, or it skips validation and its cast may throw
            // later.
            Dictionary<NumericTextBox, string> textboxToVisibleName = new Dictionary<NumericTextBox, string>
            {
                { numSchriftgroesse, gbGeneralProperties.Text + separator + lbSchriftgroesse.Text },
                { numZoomLevelAreaLabels, zoomstufenGroupBoxName + separator + lbZoomLimitAreaLabels.Text },
                { numZoomLevelOtherLabels, zoomstufenGroupBoxName + separator + lbZoomLimitOtherLabels.Text },
                { numZoomLimitAreas, zoomstufenGroupBoxName + separator + lbZoomLimitAreas.Text },
                { numZoomLimitEgdeLabels, zoomstufenGroupBoxName + separator + lbZoomLimitEdgeLabels.Text },
                { numZoomLimitNodeLabels, zoomstufenGroupBoxName + separator + lbZoomLimitNodeLabels.Text },
                { numZoomLimitNodes, zoomstufenGroupBoxName + separator + lbZoomLimitNodes.Text },
                { numZoomLimitOthers, zoomstufenGroupBoxName + separator + lbZoomLimitOthers.Text },
                { tbKanteWidth, gbTransportelemente.Text + separator + lbKanteWidth.Text },
                { tbKanteWidthEingefaerbt, gbTransportelemente.Text + separator + lbKanteWidthEingefaerbt.Text },
                { tbKnotenSize, gbSchachtelemente.Text + separator + lbKnotenSize.Text },
                { tbKnotenSizeEingefaerbt, gbSchachtelemente.Text + separator + lbKnotenSizeEingefaerbt.Text }
            };

            // Each box must be non-empty, parse into a decimal, and be strictly greater than zero;
            // 0 and negative values are rejected.
            foreach (KeyValuePair<NumericTextBox, string> kvpTextboxVisibleName in textboxToVisibleName)
            {
                NumericTextBox textBox = kvpTextboxVisibleName.Key;

                string visibleName = string.Empty;

                // The key always comes from this same dictionary, so the lookup succeeds and
                // visibleName is always set.
                if (textboxToVisibleName.ContainsKey(textBox))
                {
                    visibleName = textboxToVisibleName[textBox];
                }

                // Checked before parsing so an empty box gets its own message instead of the
                // parse-error one.
                if (string.IsNullOrEmpty(textBox.Text))
                {
                    throw new EvdaniaValidationException(string.Format(Properties.Resources.FrmDarstellungsprofileAssistentKeineEingabe, visibleName));
                }

                decimal? value;
                try
                {
                    // A parse failure from the control is turned into a validation message that
                    // quotes the bad text.
                    value = textBox.DecimalValue;
                }
                catch (Exception)
                {
                    throw new EvdaniaValidationException(string.Format(Properties.Resources.FrmDarstellungsprofileAssistentNumZeichenfolgeUngueltig, textBox.Text, visibleName));
                }

                // A null value is rejected together with zero and negatives, under the same "must
                // be greater than 0" message.
                if (!value.HasValue || value.Value <= decimal.Zero)
                {
                    throw new EvdaniaValidationException(string.Format(Properties.Resources.MussGroesserSeinAls, visibleName, "0"));
                }
            }

            // Alles ok
        }

        /// <summary>
        /// Builds the styled layer set and returns its serialised definition; area and other layers
        /// are reused from the manager when present, while link and node layers are always created
        /// new.
        /// </summary>
        private string GetPresentationProfileContent()
        {
            // Collects every layer handed to GetLayerDefinitionAsString at the end.
            HashSet<EvdaniaFeatureLayer> liste = new HashSet<EvdaniaFeatureLayer>();
            // Turns on the letter symbols on special transport elements and shifts their direction
            // arrows.
            bool showSymbolSpezTransportElem = cbShowKennzeichenSpezTransportelems.Checked;

            // Areas

            EvdaniaFeatureLayer layerEinzelflaeche = m_layerManager.GetLayer<FlaecheDO>() ?? new EinzelflaecheLayer(Resources.Einzelflaeche, Color.AntiqueWhite, typeof(FlaecheDO), m_layerManager);
            // If the manager returns a layer, that object itself receives the font size and zoom
            // limits; otherwise a new layer with a default colour is created.
            SetSchriftgroesse(layerEinzelflaeche);
            // All three area kinds share one zoom limit for the geometry and one for the labels.
            layerEinzelflaeche.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            layerEinzelflaeche.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            liste.Add(layerEinzelflaeche);

            EvdaniaFeatureLayer layerEinzugsflaeche = m_layerManager.GetLayer<GipsEinzugsflaecheDO>() ?? new EinzugsflaecheLayer(Resources.Einzugsflaeche, Color.AntiqueWhite, typeof(GipsEinzugsflaecheDO), m_layerManager);
            SetSchriftgroesse(layerEinzugsflaeche);
            layerEinzugsflaeche.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            layerEinzugsflaeche.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            liste.Add(layerEinzugsflaeche);

            EvdaniaFeatureLayer layerFlurstueck = m_layerManager.GetLayer<FlurstueckDO>() ?? new FlurstueckLayer(Resources.Flurstueck, Color.Gray, typeof(FlurstueckDO), m_layerManager);
            SetSchriftgroesse(layerFlurstueck);
            layerFlurstueck.SetDynamicVisibility((double)numZoomLimitAreas.DecimalValue);
            layerFlurstueck.SetLabelDynamicVisibility((double)numZoomLevelAreaLabels.DecimalValue);
            liste.Add(layerFlurstueck);

            // Others

            EvdaniaFeatureLayer layerEinzeleinleiter = m_layerManager.GetLayer<EinzeleinleiterDO>() ?? new EinzeleinleiterLayer(m_layerManager);
            // The other point and area layers use the shared "others" zoom limits through
            // SetDefaultDynamicVisibility.
            SetSchriftgroesse(layerEinzeleinleiter);
            SetDefaultDynamicVisibility(layerEinzeleinleiter);
            liste.Add(layerEinzeleinleiter);

            EvdaniaFeatureLayer layerRegenwasserbehandlung = m_layerManager.GetLayer<RegenwasserbehandlungDO>() ?? new RegenwasserbehandlungLayer(m_layerManager);
            SetSchriftgroesse(layerRegenwasserbehandlung);
            SetDefaultDynamicVisibility(layerRegenwasserbehandlung);
            liste.Add(layerRegenwasserbehandlung);

            EvdaniaFeatureLayer layerRegenschreiber = m_layerManager.GetLayer<RegenschreiberDO>() ?? new NodeLayer(Resources.Regenschreiber, Color.Black, typeof(RegenschreiberDO), m_layerManager);
            SetSchriftgroesse(layerRegenschreiber);
            SetDefaultDynamicVisibility(layerRegenschreiber);
            liste.Add(layerRegenschreiber);

            EvdaniaFeatureLayer layerAussengebiet = m_layerManager.GetLayer<AussengebietDO>() ?? new AussengebietLayer(Resources.Aussengebiet, Color.Black, m_layerManager);
            SetSchriftgroesse(layerAussengebiet);
            SetDefaultDynamicVisibility(layerAussengebiet);
            liste.Add(layerAussengebiet);

            EvdaniaFeatureLayer layerBauwerk = m_layerManager.GetLayer<BauwerkDO>() ?? new BauwerkLayer(Resources.Bauwerk, Color.FromArgb(40, 0, 128, 192), typeof(BauwerkDO), m_layerManager);
            SetSchriftgroesse(layerBauwerk);
            SetDefaultDynamicVisibility(layerBauwerk);
            liste.Add(layerBauwerk);

            // Notes get only the font size; no zoom limits are applied to them.
            EvdaniaFeatureLayer layerNotiz = m_layerManager.GetLayer<NotizDO>() ?? new NotizLayer(m_layerManager);
            SetSchriftgroesse(layerNotiz);
            liste.Add(layerNotiz);

            // Links - Others

            AddLinkLayer(liste, m_layerManager, Resources.GSAuslass, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_G, true, typeof(GrundSeitenauslassDO));
            // Special transport elements all use the rest colour and are marked by a letter bitmap
            // when symbols are turned on; each gets a direction arrow.
            AddLinkLayer(liste, m_layerManager, Resources.Drossel, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_D, true, typeof(DrosselDO));
            AddLinkLayer(liste, m_layerManager, Resources.HRegler, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_H, true, typeof(HReglerDO));
            AddLinkLayer(liste, m_layerManager, Resources.QRegler, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_Q, true, typeof(QReglerDO));
            AddLinkLayer(liste, m_layerManager, Resources.Schieber, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_S, true, typeof(SchieberDO));
            AddLinkLayer(liste, m_layerManager, Resources.Wehr, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_W, true, typeof(WehrDO));
            AddLinkLayer(liste, m_layerManager, Resources.Pumpe, colPickerKanteFRest.Color, showSymbolSpezTransportElem, Resources.Buchstabe_P, true, typeof(PumpeDO));

            // Links - Pipes

            AddLinkLayer(liste, m_layerManager, Resources.Haltung, colPickerKanteF0.Color, false, null, true, typeof(RohrDO));

            // Nodes

            AddNodeLayer(liste, m_layerManager, Resources.Auslassschacht, colPickerKnotenAuslass.Color, typeof(AuslassDO));
            // Each node type has its own colour picker; ordinary shafts use the rest colour.
            AddNodeLayer(liste, m_layerManager, Resources.Versickerungselement, colPickerKnotenVersickerungselement.Color, typeof(VersickerungselementDO));
           
            AddNodeLayer(liste, m_layerManager, Resources.Speicherschacht, colPickerKnotenSpeicherschacht.Color, typeof(SpeicherschachtDO));
            AddNodeLayer(liste, m_layerManager, Resources.Schacht, colPickerKnotenFRest.Color, typeof(SchachtDO));

            // Every collected layer is switched visible before serialisation, including reused
            // layers that were hidden.
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.Layer.IsVisible = true;
            }

            // Runs after the visibility loop, once every layer has its final styling.
            foreach (EvdaniaFeatureLayer layer in liste)
            {
                layer.SetSelectionSymbolizer();
            }

            // The layer set is serialised into the string stored as the profile's Inhalt.
            return m_layerManager.GetLayerDefinitionAsString(liste, true);
        }

        /// <summary>
        /// Creates a new link layer of the given type, styles it, and adds it to liste; bitmap is
        /// used only when showSymbolSpezTransportElem is true.
        /// </summary>
        private void AddLinkLayer(HashSet<EvdaniaFeatureLayer> liste, EvdaniaLayerManager layerManager, string name, Color color, bool showSymbolSpezTransportElem, Bitmap bitmap, bool addTriangleDecoration, Type type)
        {
            // The third constructor argument is passed as null here.
            LinkLayer layer = new LinkLayer(name, color, null, type, layerManager);

            SetSchriftgroesse(layer);
            this.SetTransportElementVisibility(layer);

            // With the checkbox set, labels take the line colour instead of their default font
            // colour.
            if (chkSchriftfarbeKante.Checked)
            {
                layer.Layer.LabelLayer.Symbolizer.FontColor = color;
            }

            // Validated as greater than zero, so the cast cannot fail and the width is positive.
            double kanteWidth = (double)tbKanteWidth.DecimalValue;

            // Only pipes can be styled by sewer type or planning status; every other link type,
            // and pipes with both standard options, take the single-symbolizer path.
            if (type == typeof(RohrDO) && (rbKanteFKanalart.Checked || rbKanteStrichtypPlanungsstatus.Checked))
            {
                // Removes any existing categories so that only the categories built below remain.
                layer.Layer.Symbology.ClearCategories();
                LineScheme lineScheme = (LineScheme)layer.Layer.Symbology;

                // Sewer type only: three solid categories, one per sewer type, each in its label
                // colour.
                if (rbKanteFKanalart.Checked && !rbKanteStrichtypPlanungsstatus.Checked)
                {
                    this.AddHaltungCategory(lineScheme, (int)EKanalart.Mischwasser, null, lbColMischwasser.BackColor, DashStyle.Solid, kanteWidth, Properties.Resources.Mischwasser, addTriangleDecoration);
                    this.AddHaltungCategory(lineScheme, (int)EKanalart.Regenwasser, null, lbColRegenwasser.BackColor, DashStyle.Solid, kanteWidth, Properties.Resources.Regenwasser, addTriangleDecoration);
                    this.AddHaltungCategory(lineScheme, (int)EKanalart.Schmutzwasser, null, lbColSchmutzwasser.BackColor, DashStyle.Solid, kanteWidth, Properties.Resources.Schmutzwasser, addTriangleDecoration);
                }
                else if (!rbKanteFKanalart.Checked && rbKanteStrichtypPlanungsstatus.Checked)
                {
                    // Planning status only: six categories in the ordinary pipe colour, without a
                    // sewer-type filter or legend prefix.
                    var luenettenfarbeRest = colPickerKanteF0.Color;
                    this.AddPlanungsstatusCategories(lineScheme, luenettenfarbeRest, kanteWidth, null, string.Empty, addTriangleDecoration);
                }
                else
                {
                    // Both options: 3 sewer types times 6 statuses gives 18 categories, with
                    // legends such as "Mischwasser / <status>".
                    this.AddPlanungsstatusCategories(lineScheme, lbColMischwasser.BackColor, kanteWidth, EKanalart.Mischwasser, Properties.Resources.Mischwasser, addTriangleDecoration);
                    this.AddPlanungsstatusCategories(lineScheme, lbColRegenwasser.BackColor, kanteWidth, EKanalart.Regenwasser, Properties.Resources.Regenwasser, addTriangleDecoration);
                    this.AddPlanungsstatusCategories(lineScheme, lbColSchmutzwasser.BackColor, kanteWidth, EKanalart.Schmutzwasser, Properties.Resources.Schmutzwasser, addTriangleDecoration);
                }
            }
            else
            {
                ((LineSymbolizer)layer.Layer.Symbolizer).SetWidth(kanteWidth);

                // The arrow goes only onto the first stroke, and only when that stroke is
                // cartographic.
                if (addTriangleDecoration && ((LineSymbolizer)layer.Layer.Symbolizer).Strokes.Count > 0)
                {
                    if (((LineSymbolizer)layer.Layer.Symbolizer).Strokes[0] is ICartographicStroke stroke)
                    {
                        // With letters shown, the arrow moves from 50 to 55 percent so it sits
                        // apart from the letter placed at 45 percent.
                        this.DecorateLineStrokeWithTriangleArrow(stroke, showSymbolSpezTransportElem ? 55 : 50);
                    }
                }
            }

            // Pipes always pass false here, so their null bitmap is never used.
            if (showSymbolSpezTransportElem)
            {
                LineDecoration lineDecoration = new LineDecoration();
                // The letter bitmap is drawn at size 10, once per line, and does not rotate with
                // the line.
                lineDecoration.Symbol = new PointSymbolizer(bitmap, 10.0f);
                lineDecoration.PercentualPosition = 45;
                lineDecoration.NumSymbols = 1;
                lineDecoration.RotateWithLine = false;
                lineDecoration.FlipFirst = false;

                (((LineSymbolizer)layer.Layer.Symbolizer).Strokes[0] as ICartographicStroke)?.Decorations.Add(lineDecoration);
            }

            // Added after all styling is done.
            liste.Add(layer);
        }

        /// <summary>
        /// Creates a new node layer, applies node zoom limits, outline, size and label colour, and
        /// adds it to liste.
        /// </summary>
        private void AddNodeLayer(HashSet<EvdaniaFeatureLayer> liste, EvdaniaLayerManager layerManager, string name, Color color, Type type)
        {
            NodeLayer layer = new NodeLayer(name, color, type, layerManager);
            SetSchriftgroesse(layer);
            this.SetNodeElementVisibility(layer);

            // Unchecking the outline box turns the outline transparent with zero width.
            if (!chkUmrandung.Checked)
            {
                layer.Layer.Symbolizer.SetOutline(Color.Transparent, 0);
            }

            // The same size is used for width and height, so node symbols stay square.
            double knotenSize = (double)tbKnotenSize.DecimalValue;
            ((PointSymbolizer)layer.Layer.Symbolizer).SetSize(new Size2D(knotenSize, knotenSize));

            if (chkSchriftfarbeKnoten.Checked)
            {
                layer.Layer.LabelLayer.Symbolizer.FontColor = color;
            }

            // Categories have their own symbolizers, so the size is copied to each one or
            // categorised nodes would keep their old size.
            if (layer.Layer.Symbology is PointScheme scheme)
            {
                foreach (IPointCategory cat in scheme.Categories)
                {
                    cat.Symbolizer.SetSize(new Size2D(knotenSize, knotenSize));
                }
            }

            liste.Add(layer);
        }

        /// <summary>
        /// Sets both the geometry and label zoom limits for layers in the "others" group.
        /// </summary>
        private void SetDefaultDynamicVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetDynamicVisibility((double)numZoomLimitOthers.DecimalValue);
            layer.SetLabelDynamicVisibility((double)numZoomLevelOtherLabels.DecimalValue);
        }

        /// <summary>
        /// Only label visibility is limited; the link geometry gets no zoom limit here.
        /// </summary>
        private void SetTransportElementVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetLabelDynamicVisibility((double)numZoomLimitEgdeLabels.DecimalValue);
        }

        /// <summary>
        /// Used on every layer, so the single font-size box controls all labels in the profile.
        /// </summary>
        private void SetSchriftgroesse(EvdaniaFeatureLayer layer) 
        {
            layer.Layer.LabelLayer.Symbolizer.FontSize = (float)numSchriftgroesse.DecimalValue;
        }

        /// <summary>
        /// Sets both the geometry and label zoom limits for shaft layers.
        /// </summary>
        private void SetNodeElementVisibility(EvdaniaFeatureLayer layer)
        {
            layer.SetDynamicVisibility((double)numZoomLimitNodes.DecimalValue);
            layer.SetLabelDynamicVisibility((double)numZoomLimitNodeLabels.DecimalValue);
        }

        /// <summary>
        /// Builds one pipe category with its own stroke and a filter on sewer type, planning
        /// status, both, or neither.
        /// </summary>
        private void AddHaltungCategory(LineScheme schema, int? kanalart, Extran.Simulation.EPlanungsstatus? planungsstatus, Color color, DashStyle dashStyle, double width, string text, bool addTriangleDecoration)
        {
            // Flat caps stop the line ends from overlapping at shared nodes, which matters for
            // dashed and dotted styles.
            CartographicStroke lineStroke = new CartographicStroke(color);
            lineStroke.Width = width;
            lineStroke.StartCap = LineCap.Flat;
            lineStroke.EndCap = LineCap.Flat;
            lineStroke.DashStyle = dashStyle;

            ICartographicStroke cartographicStroke = lineStroke;

            // Here the arrow always sits at 50 percent; the 55 percent shift applies only on the
            // single-symbolizer path.
            if (addTriangleDecoration)
            {
                this.DecorateLineStrokeWithTriangleArrow(cartographicStroke, 50);
            }

            LineCategory cat = new LineCategory(new LineSymbolizer(cartographicStroke));

            // For example, with kanalart 1 and no status the filter reads "[Kanalart] = 1".
            if (kanalart.HasValue && !planungsstatus.HasValue)
            {
                cat.FilterExpression = $"[Kanalart] = {kanalart}";
            }
            else if (!kanalart.HasValue && planungsstatus.HasValue)
            {
                // The status is written as its integer value, for example "[PlStatus] = 2".
                cat.FilterExpression = $"[PlStatus] = {(int)planungsstatus.Value}";
            }
            else if (kanalart.HasValue && planungsstatus.HasValue)
            {
                // The combined filter ANDs both conditions, for example "[Kanalart] = 1 AND
                // [PlStatus] = 2".
                cat.FilterExpression = $"[Kanalart] = {kanalart} AND [PlStatus] = {(int)planungsstatus.Value}";
            }
            else
            {
                // With neither value set, no filter is applied to the category.
                cat.FilterExpression = null;
            }

            // Shown in the legend; the category is appended after any categories already added.
            cat.LegendText = text;
            schema.AddCategory(cat);
        }

        /// <summary>
        /// Opens the sewer-type colour dialog; the colours are taken over only when it returns OK.
        /// </summary>
        private void btnKanteFKanalartEdit_Click(object sender, EventArgs e)
        {
            FrmEinstellungNetzansichtKanalartFarben frm = new FrmEinstellungNetzansichtKanalartFarben(lbColMischwasser.BackColor, lbColRegenwasser.BackColor, lbColSchmutzwasser.BackColor, this.Icon);
            // On cancel the three label colours stay as they were.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                this.lbColMischwasser.BackColor = frm.GetColorMischwasser();
                this.lbColRegenwasser.BackColor = frm.GetColorRegenwasser();
                this.lbColSchmutzwasser.BackColor = frm.GetColorSchmutzwasser();
            }
        }

        /// <summary>
        /// Passes the shared line-type dictionary to the dialog; any entries it changes there are
        /// read later by AddPlanungsstatusCategories. The dialog result is not checked.
        /// </summary>
        private void btnKanteStrichtypEdit_Click(object sender, EventArgs e)
        {
            // The dialog result is ignored here.
            FrmPlanungsstatusStrichtyp frm = new FrmPlanungsstatusStrichtyp(m_dictionaryDefinierteStrichtypen, this.Icon);
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Translates a line type into a GDI+ dash style.
        /// </summary>
        private DashStyle StrichtypToDashStyle(Gui.Controls.EStrichtyp strichtyp)
        {
            switch (strichtyp)
            {
                case Gui.Controls.EStrichtyp.Durchgezogen:
                // Any value not listed falls through to Solid together with Durchgezogen.
                default:
                    return DashStyle.Solid;
                case Gui.Controls.EStrichtyp.Gestrichelt:
                    return DashStyle.Dash;
                case Gui.Controls.EStrichtyp.Gepunktet:
                    return DashStyle.Dot;
            }
        }

        /// <summary>
        /// Adds one category per planning status, six in all, for the given sewer type (or none),
        /// taking each dash style from the dictionary.
        /// </summary>
        private void AddPlanungsstatusCategories(LineScheme lineScheme, Color pipeColor, double width, EKanalart? kanalart, string beschreibungKanalart, bool addTriangleDecoration)
        {
            // A non-empty description gets " / " appended so the legend reads "<sewer type> /
            // <status>"; null is turned into an empty prefix.
            if (!string.IsNullOrEmpty(beschreibungKanalart))
            {
                beschreibungKanalart += " / ";
            }
            else
            {
                beschreibungKanalart = string.Empty;
            }

            // Casting a null EKanalart? gives a null int?, so AddHaltungCategory builds a
            // status-only filter.
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.KeineAngabe, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.KeineAngabe]), width, beschreibungKanalart + Properties.Resources.PlanungsstatusKeineAngabe, addTriangleDecoration);
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.Vorhanden, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Vorhanden]), width, beschreibungKanalart + Properties.Resources.PlanungsstatusVorhanden, addTriangleDecoration);
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.Geplant, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Geplant]), width, beschreibungKanalart + Properties.Resources.PlanungsstatusGeplant, addTriangleDecoration);
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.Fiktiv, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Fiktiv]), width, beschreibungKanalart + Properties.Resources.PlanugnsstatusFiktiv, addTriangleDecoration);
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.AusserBetrieb, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.AusserBetrieb]), width, beschreibungKanalart + Properties.Resources.PlanungsstatusAusserBetrieb, addTriangleDecoration);
            this.AddHaltungCategory(lineScheme, (int?)kanalart, Extran.Simulation.EPlanungsstatus.Verfuellt, pipeColor, this.StrichtypToDashStyle(m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Verfuellt]), width, beschreibungKanalart + Properties.Resources.PlanungsstatusVerfuellt, addTriangleDecoration);
        }

        /// <summary>
        /// Enables the sewer-type colour controls while that option is selected; the ordinary pipe
        /// colour is then disabled, because that path does not read it.
        /// </summary>
        private void rbKanteFKanalart_CheckedChanged(object sender, EventArgs e)
        {
            lbColMischwasser.Enabled = lbColSchmutzwasser.Enabled = lbColRegenwasser.Enabled = btnKanteFKanalartEdit.Enabled = this.rbKanteFKanalart.Checked;

            // In the combined mode the sewer-type colours are also used, so the ordinary pipe
            // colour stays disabled there too.
            colPickerKanteF0.Enabled = !this.rbKanteFKanalart.Checked;
        }

        /// <summary>
        /// Swaps which line-type preview label is enabled and enables the edit button for the
        /// status mode.
        /// </summary>
        private void rbKanteStrichtypPlanungsstatus_CheckedChanged(object sender, EventArgs e)
        {
            btnKanteStrichtypEdit.Enabled = lbStrichtypDurchgezogen.Enabled = this.rbKanteStrichtypPlanungsstatus.Checked;
            // The standard preview is active whenever the status option is not selected.
            lbStrichtypStdDurchgezogen.Enabled = !this.rbKanteStrichtypPlanungsstatus.Checked;
        }

        /// <summary>
        /// Adds one triangle, in the stroke's colour, at the given percentage of the line; the cast
        /// to ISimpleStroke requires the stroke to implement it.
        /// </summary>
        private void DecorateLineStrokeWithTriangleArrow(ICartographicStroke stroke, int percentualPosition)
        {
            // Pixel units with symbolic scaling keep the arrow the same screen size at every zoom.
            PointSymbolizer pointSymbolizer = new PointSymbolizer()
            {
                ScaleMode = ScaleMode.Symbolic,
                Units = GraphicsUnit.Pixel,
                Smoothing = true,
            };

            // Clears whatever symbols the new symbolizer holds, so the triangle is its only
            // symbol.
            pointSymbolizer.Symbols.Clear();
            // A 17 by 17 pixel triangle without outline, fully opaque, in the line colour.
            pointSymbolizer.Symbols.Add(new SimpleSymbol()
            {
                Angle = 0d,
                Color = ((ISimpleStroke)stroke).Color,
                Offset = new Position2D(0, 0),
                Opacity = 1,
                OutlineColor = Color.Black,
                OutlineOpacity = 0,
                OutlineWidth = 1d,
                UseOutline = false,
                PointShape = PointShape.Triangle,
                Size = new Size2D(17d, 17d)
            });

            // add decorations
            LineDecoration pfeilAufL = new LineDecoration()
            {
                NumSymbols = 1,
                PercentualPosition = percentualPosition,
                FlipAll = true,
                FlipFirst = true,
                Offset = 0.0,
                RotateWithLine = true,
                Symbol = pointSymbolizer
            };

            // Appended to any decorations the stroke already has.
            stroke.Decorations.Add(pfeilAufL);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for designer components that need disposing, such as imageList1.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer components before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout; the texts and positions come from the form's resources, and
        /// the event wiring here connects the buttons and radio buttons to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDarstellungsprofilAssistent));
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.gbTransportelemente = new System.Windows.Forms.GroupBox();
            this.tbKanteWidthEingefaerbt = new Evdania.Gui.Controls.NumericTextBox();
            this.lbKanteWidthEingefaerbt = new System.Windows.Forms.Label();
            this.chkSchriftfarbeKante = new System.Windows.Forms.CheckBox();
            this.cbShowKennzeichenSpezTransportelems = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lbStrichtypStdDurchgezogen = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lbStrichtypDurchgezogen = new System.Windows.Forms.Label();
            this.btnKanteStrichtypEdit = new System.Windows.Forms.Button();
            this.rbKanteStrichtypPlanungsstatus = new System.Windows.Forms.RadioButton();
            this.rbKanteStrichtypStandard = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbColSchmutzwasser = new System.Windows.Forms.Label();
            this.lbColRegenwasser = new System.Windows.Forms.Label();
            this.lbColMischwasser = new System.Windows.Forms.Label();
            this.btnKanteFKanalartEdit = new System.Windows.Forms.Button();
            this.rbKanteFKanalart = new System.Windows.Forms.RadioButton();
            this.rbKanteFStandard = new System.Windows.Forms.RadioButton();
            this.colPickerKanteF0 = new Evdania.Gui.Controls.CtrlColorPicker();
            this.label13 = new System.Windows.Forms.Label();
            this.colPickerKanteFRest = new Evdania.Gui.Controls.CtrlColorPicker();
            this.tbKanteWidth = new Evdania.Gui.Controls.NumericTextBox();
            this.lbKanteWidth = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.gbSchachtelemente = new System.Windows.Forms.GroupBox();
            this.tbKnotenSizeEingefaerbt = new Evdania.Gui.Controls.NumericTextBox();
            this.lbKnotenSizeEingefaerbt = new System.Windows.Forms.Label();
            this.colPickerKnotenVersickerungselement = new Evdania.Gui.Controls.CtrlColorPicker();
            this.label10 = new System.Windows.Forms.Label();
            this.chkSchriftfarbeKnoten = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.colPickerKnotenAuslass = new Evdania.Gui.Controls.CtrlColorPicker();
            this.tbKnotenSize = new Evdania.Gui.Controls.NumericTextBox();
            this.chkUmrandung = new System.Windows.Forms.CheckBox();
            this.colPickerKnotenFRest = new Evdania.Gui.Controls.CtrlColorPicker();
            this.colPickerKnotenSpeicherschacht = new Evdania.Gui.Controls.CtrlColorPicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbKnotenSize = new System.Windows.Forms.Label();
            this.gbDynamischeSichtbarkeit = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbZoomLimitOtherLabels = new System.Windows.Forms.Label();
            this.lbZoomLimitAreaLabels = new System.Windows.Forms.Label();
            this.lbZoomLimitEdgeLabels = new System.Windows.Forms.Label();
            this.lbZoomLimitNodeLabels = new System.Windows.Forms.Label();
            this.lbZoomLimitOthers = new System.Windows.Forms.Label();
            this.lbZoomLimitAreas = new System.Windows.Forms.Label();
            this.lbZoomLimitNodes = new System.Windows.Forms.Label();
            this.numZoomLevelOtherLabels = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLevelAreaLabels = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLimitEgdeLabels = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLimitNodeLabels = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLimitOthers = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLimitAreas = new Evdania.Gui.Controls.NumericTextBox();
            this.numZoomLimitNodes = new Evdania.Gui.Controls.NumericTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.gbGeneralProperties = new System.Windows.Forms.GroupBox();
            this.lbSchriftgroesse = new System.Windows.Forms.Label();
            this.numSchriftgroesse = new Evdania.Gui.Controls.NumericTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtKommentar = new System.Windows.Forms.TextBox();
            this.gbTransportelemente.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbSchachtelemente.SuspendLayout();
            this.gbDynamischeSichtbarkeit.SuspendLayout();
            this.gbGeneralProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.Name = "txtName";
            // 
            // lblName
            // 
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // gbTransportelemente
            // 
            this.gbTransportelemente.Controls.Add(this.tbKanteWidthEingefaerbt);
            this.gbTransportelemente.Controls.Add(this.lbKanteWidthEingefaerbt);
            this.gbTransportelemente.Controls.Add(this.chkSchriftfarbeKante);
            this.gbTransportelemente.Controls.Add(this.cbShowKennzeichenSpezTransportelems);
            this.gbTransportelemente.Controls.Add(this.panel2);
            this.gbTransportelemente.Controls.Add(this.panel1);
            this.gbTransportelemente.Controls.Add(this.label13);
            this.gbTransportelemente.Controls.Add(this.colPickerKanteFRest);
            this.gbTransportelemente.Controls.Add(this.tbKanteWidth);
            this.gbTransportelemente.Controls.Add(this.lbKanteWidth);
            this.gbTransportelemente.Controls.Add(this.label4);
            this.gbTransportelemente.Controls.Add(this.label5);
            resources.ApplyResources(this.gbTransportelemente, "gbTransportelemente");
            this.gbTransportelemente.Name = "gbTransportelemente";
            this.gbTransportelemente.TabStop = false;
            // 
            // tbKanteWidthEingefaerbt
            // 
            this.tbKanteWidthEingefaerbt.AllowDigits = true;
            this.tbKanteWidthEingefaerbt.AllowGroupSeperator = false;
            this.tbKanteWidthEingefaerbt.AllowNegativ = false;
            resources.ApplyResources(this.tbKanteWidthEingefaerbt, "tbKanteWidthEingefaerbt");
            this.tbKanteWidthEingefaerbt.FractionalDigits = -1;
            this.tbKanteWidthEingefaerbt.Name = "tbKanteWidthEingefaerbt";
            // 
            // lbKanteWidthEingefaerbt
            // 
            resources.ApplyResources(this.lbKanteWidthEingefaerbt, "lbKanteWidthEingefaerbt");
            this.lbKanteWidthEingefaerbt.Name = "lbKanteWidthEingefaerbt";
            // 
            // chkSchriftfarbeKante
            // 
            resources.ApplyResources(this.chkSchriftfarbeKante, "chkSchriftfarbeKante");
            this.chkSchriftfarbeKante.Name = "chkSchriftfarbeKante";
            this.chkSchriftfarbeKante.UseVisualStyleBackColor = true;
            // 
            // cbShowKennzeichenSpezTransportelems
            // 
            resources.ApplyResources(this.cbShowKennzeichenSpezTransportelems, "cbShowKennzeichenSpezTransportelems");
            this.cbShowKennzeichenSpezTransportelems.Checked = true;
            this.cbShowKennzeichenSpezTransportelems.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbShowKennzeichenSpezTransportelems.Name = "cbShowKennzeichenSpezTransportelems";
            this.cbShowKennzeichenSpezTransportelems.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lbStrichtypStdDurchgezogen);
            this.panel2.Controls.Add(this.lbStrichtypDurchgezogen);
            this.panel2.Controls.Add(this.btnKanteStrichtypEdit);
            this.panel2.Controls.Add(this.rbKanteStrichtypPlanungsstatus);
            this.panel2.Controls.Add(this.rbKanteStrichtypStandard);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lbStrichtypStdDurchgezogen
            // 
            this.lbStrichtypStdDurchgezogen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbStrichtypStdDurchgezogen, "lbStrichtypStdDurchgezogen");
            this.lbStrichtypStdDurchgezogen.ImageList = this.imageList1;
            this.lbStrichtypStdDurchgezogen.Name = "lbStrichtypStdDurchgezogen";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "durchgezogen_cut.png");
            this.imageList1.Images.SetKeyName(1, "dreiVarianten.png");
            // 
            // lbStrichtypDurchgezogen
            // 
            this.lbStrichtypDurchgezogen.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lbStrichtypDurchgezogen, "lbStrichtypDurchgezogen");
            this.lbStrichtypDurchgezogen.ImageList = this.imageList1;
            this.lbStrichtypDurchgezogen.Name = "lbStrichtypDurchgezogen";
            // 
            // btnKanteStrichtypEdit
            // 
            resources.ApplyResources(this.btnKanteStrichtypEdit, "btnKanteStrichtypEdit");
            this.btnKanteStrichtypEdit.Name = "btnKanteStrichtypEdit";
            this.btnKanteStrichtypEdit.UseVisualStyleBackColor = true;
            this.btnKanteStrichtypEdit.Click += new System.EventHandler(this.btnKanteStrichtypEdit_Click);
            // 
            // rbKanteStrichtypPlanungsstatus
            // 
            resources.ApplyResources(this.rbKanteStrichtypPlanungsstatus, "rbKanteStrichtypPlanungsstatus");
            this.rbKanteStrichtypPlanungsstatus.Name = "rbKanteStrichtypPlanungsstatus";
            this.rbKanteStrichtypPlanungsstatus.UseVisualStyleBackColor = true;
            this.rbKanteStrichtypPlanungsstatus.CheckedChanged += new System.EventHandler(this.rbKanteStrichtypPlanungsstatus_CheckedChanged);
            // 
            // rbKanteStrichtypStandard
            // 
            resources.ApplyResources(this.rbKanteStrichtypStandard, "rbKanteStrichtypStandard");
            this.rbKanteStrichtypStandard.Checked = true;
            this.rbKanteStrichtypStandard.Name = "rbKanteStrichtypStandard";
            this.rbKanteStrichtypStandard.TabStop = true;
            this.rbKanteStrichtypStandard.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbColSchmutzwasser);
            this.panel1.Controls.Add(this.lbColRegenwasser);
            this.panel1.Controls.Add(this.lbColMischwasser);
            this.panel1.Controls.Add(this.btnKanteFKanalartEdit);
            this.panel1.Controls.Add(this.rbKanteFKanalart);
            this.panel1.Controls.Add(this.rbKanteFStandard);
            this.panel1.Controls.Add(this.colPickerKanteF0);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lbColSchmutzwasser
            // 
            this.lbColSchmutzwasser.BackColor = System.Drawing.Color.Brown;
            this.lbColSchmutzwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbColSchmutzwasser, "lbColSchmutzwasser");
            this.lbColSchmutzwasser.Name = "lbColSchmutzwasser";
            // 
            // lbColRegenwasser
            // 
            this.lbColRegenwasser.BackColor = System.Drawing.Color.Blue;
            this.lbColRegenwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbColRegenwasser, "lbColRegenwasser");
            this.lbColRegenwasser.Name = "lbColRegenwasser";
            // 
            // lbColMischwasser
            // 
            this.lbColMischwasser.BackColor = System.Drawing.Color.Magenta;
            this.lbColMischwasser.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbColMischwasser, "lbColMischwasser");
            this.lbColMischwasser.Name = "lbColMischwasser";
            // 
            // btnKanteFKanalartEdit
            // 
            resources.ApplyResources(this.btnKanteFKanalartEdit, "btnKanteFKanalartEdit");
            this.btnKanteFKanalartEdit.Name = "btnKanteFKanalartEdit";
            this.btnKanteFKanalartEdit.UseVisualStyleBackColor = true;
            this.btnKanteFKanalartEdit.Click += new System.EventHandler(this.btnKanteFKanalartEdit_Click);
            // 
            // rbKanteFKanalart
            // 
            resources.ApplyResources(this.rbKanteFKanalart, "rbKanteFKanalart");
            this.rbKanteFKanalart.Name = "rbKanteFKanalart";
            this.rbKanteFKanalart.UseVisualStyleBackColor = true;
            this.rbKanteFKanalart.CheckedChanged += new System.EventHandler(this.rbKanteFKanalart_CheckedChanged);
            // 
            // rbKanteFStandard
            // 
            resources.ApplyResources(this.rbKanteFStandard, "rbKanteFStandard");
            this.rbKanteFStandard.Checked = true;
            this.rbKanteFStandard.Name = "rbKanteFStandard";
            this.rbKanteFStandard.TabStop = true;
            this.rbKanteFStandard.UseVisualStyleBackColor = true;
            // 
            // colPickerKanteF0
            // 
            this.colPickerKanteF0.ByLayer = false;
            this.colPickerKanteF0.Color = System.Drawing.Color.DimGray;
            this.colPickerKanteF0.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKanteF0, "colPickerKanteF0");
            this.colPickerKanteF0.Name = "colPickerKanteF0";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // colPickerKanteFRest
            // 
            this.colPickerKanteFRest.ByLayer = false;
            this.colPickerKanteFRest.Color = System.Drawing.Color.Red;
            this.colPickerKanteFRest.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKanteFRest, "colPickerKanteFRest");
            this.colPickerKanteFRest.Name = "colPickerKanteFRest";
            // 
            // tbKanteWidth
            // 
            this.tbKanteWidth.AllowDigits = true;
            this.tbKanteWidth.AllowGroupSeperator = false;
            this.tbKanteWidth.AllowNegativ = false;
            resources.ApplyResources(this.tbKanteWidth, "tbKanteWidth");
            this.tbKanteWidth.FractionalDigits = -1;
            this.tbKanteWidth.Name = "tbKanteWidth";
            // 
            // lbKanteWidth
            // 
            resources.ApplyResources(this.lbKanteWidth, "lbKanteWidth");
            this.lbKanteWidth.Name = "lbKanteWidth";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // gbSchachtelemente
            // 
            this.gbSchachtelemente.Controls.Add(this.tbKnotenSizeEingefaerbt);
            this.gbSchachtelemente.Controls.Add(this.lbKnotenSizeEingefaerbt);
            this.gbSchachtelemente.Controls.Add(this.colPickerKnotenVersickerungselement);
            this.gbSchachtelemente.Controls.Add(this.label10);
            this.gbSchachtelemente.Controls.Add(this.chkSchriftfarbeKnoten);
            this.gbSchachtelemente.Controls.Add(this.label8);
            this.gbSchachtelemente.Controls.Add(this.colPickerKnotenAuslass);
            this.gbSchachtelemente.Controls.Add(this.tbKnotenSize);
            this.gbSchachtelemente.Controls.Add(this.chkUmrandung);
            this.gbSchachtelemente.Controls.Add(this.colPickerKnotenFRest);
            this.gbSchachtelemente.Controls.Add(this.colPickerKnotenSpeicherschacht);
            this.gbSchachtelemente.Controls.Add(this.label2);
            this.gbSchachtelemente.Controls.Add(this.label1);
            this.gbSchachtelemente.Controls.Add(this.lbKnotenSize);
            resources.ApplyResources(this.gbSchachtelemente, "gbSchachtelemente");
            this.gbSchachtelemente.Name = "gbSchachtelemente";
            this.gbSchachtelemente.TabStop = false;
            // 
            // tbKnotenSizeEingefaerbt
            // 
            this.tbKnotenSizeEingefaerbt.AllowDigits = true;
            this.tbKnotenSizeEingefaerbt.AllowGroupSeperator = false;
            this.tbKnotenSizeEingefaerbt.AllowNegativ = false;
            resources.ApplyResources(this.tbKnotenSizeEingefaerbt, "tbKnotenSizeEingefaerbt");
            this.tbKnotenSizeEingefaerbt.FractionalDigits = -1;
            this.tbKnotenSizeEingefaerbt.Name = "tbKnotenSizeEingefaerbt";
            // 
            // lbKnotenSizeEingefaerbt
            // 
            resources.ApplyResources(this.lbKnotenSizeEingefaerbt, "lbKnotenSizeEingefaerbt");
            this.lbKnotenSizeEingefaerbt.Name = "lbKnotenSizeEingefaerbt";
            // 
            // colPickerKnotenVersickerungselement
            // 
            this.colPickerKnotenVersickerungselement.ByLayer = false;
            this.colPickerKnotenVersickerungselement.Color = System.Drawing.Color.Lime;
            this.colPickerKnotenVersickerungselement.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKnotenVersickerungselement, "colPickerKnotenVersickerungselement");
            this.colPickerKnotenVersickerungselement.Name = "colPickerKnotenVersickerungselement";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // chkSchriftfarbeKnoten
            // 
            resources.ApplyResources(this.chkSchriftfarbeKnoten, "chkSchriftfarbeKnoten");
            this.chkSchriftfarbeKnoten.Name = "chkSchriftfarbeKnoten";
            this.chkSchriftfarbeKnoten.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // colPickerKnotenAuslass
            // 
            this.colPickerKnotenAuslass.ByLayer = false;
            this.colPickerKnotenAuslass.Color = System.Drawing.Color.DarkOrange;
            this.colPickerKnotenAuslass.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKnotenAuslass, "colPickerKnotenAuslass");
            this.colPickerKnotenAuslass.Name = "colPickerKnotenAuslass";
            // 
            // tbKnotenSize
            // 
            this.tbKnotenSize.AllowDigits = false;
            this.tbKnotenSize.AllowGroupSeperator = false;
            this.tbKnotenSize.AllowNegativ = false;
            resources.ApplyResources(this.tbKnotenSize, "tbKnotenSize");
            this.tbKnotenSize.FractionalDigits = -1;
            this.tbKnotenSize.Name = "tbKnotenSize";
            // 
            // chkUmrandung
            // 
            this.chkUmrandung.Checked = true;
            this.chkUmrandung.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chkUmrandung, "chkUmrandung");
            this.chkUmrandung.Name = "chkUmrandung";
            this.chkUmrandung.UseVisualStyleBackColor = true;
            // 
            // colPickerKnotenFRest
            // 
            this.colPickerKnotenFRest.ByLayer = false;
            this.colPickerKnotenFRest.Color = System.Drawing.Color.Aquamarine;
            this.colPickerKnotenFRest.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKnotenFRest, "colPickerKnotenFRest");
            this.colPickerKnotenFRest.Name = "colPickerKnotenFRest";
            // 
            // colPickerKnotenSpeicherschacht
            // 
            this.colPickerKnotenSpeicherschacht.ByLayer = false;
            this.colPickerKnotenSpeicherschacht.Color = System.Drawing.Color.Magenta;
            this.colPickerKnotenSpeicherschacht.ColorIndex = ((short)(-1));
            resources.ApplyResources(this.colPickerKnotenSpeicherschacht, "colPickerKnotenSpeicherschacht");
            this.colPickerKnotenSpeicherschacht.Name = "colPickerKnotenSpeicherschacht";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbKnotenSize
            // 
            resources.ApplyResources(this.lbKnotenSize, "lbKnotenSize");
            this.lbKnotenSize.Name = "lbKnotenSize";
            // 
            // gbDynamischeSichtbarkeit
            // 
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label27);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label26);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label25);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label24);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label23);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label12);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label7);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitOtherLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitAreaLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitEdgeLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitNodeLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitOthers);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitAreas);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.lbZoomLimitNodes);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLevelOtherLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLevelAreaLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLimitEgdeLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLimitNodeLabels);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLimitOthers);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLimitAreas);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.numZoomLimitNodes);
            this.gbDynamischeSichtbarkeit.Controls.Add(this.label9);
            resources.ApplyResources(this.gbDynamischeSichtbarkeit, "gbDynamischeSichtbarkeit");
            this.gbDynamischeSichtbarkeit.Name = "gbDynamischeSichtbarkeit";
            this.gbDynamischeSichtbarkeit.TabStop = false;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // label25
            // 
            resources.ApplyResources(this.label25, "label25");
            this.label25.Name = "label25";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // lbZoomLimitOtherLabels
            // 
            resources.ApplyResources(this.lbZoomLimitOtherLabels, "lbZoomLimitOtherLabels");
            this.lbZoomLimitOtherLabels.Name = "lbZoomLimitOtherLabels";
            // 
            // lbZoomLimitAreaLabels
            // 
            resources.ApplyResources(this.lbZoomLimitAreaLabels, "lbZoomLimitAreaLabels");
            this.lbZoomLimitAreaLabels.Name = "lbZoomLimitAreaLabels";
            // 
            // lbZoomLimitEdgeLabels
            // 
            resources.ApplyResources(this.lbZoomLimitEdgeLabels, "lbZoomLimitEdgeLabels");
            this.lbZoomLimitEdgeLabels.Name = "lbZoomLimitEdgeLabels";
            // 
            // lbZoomLimitNodeLabels
            // 
            resources.ApplyResources(this.lbZoomLimitNodeLabels, "lbZoomLimitNodeLabels");
            this.lbZoomLimitNodeLabels.Name = "lbZoomLimitNodeLabels";
            // 
            // lbZoomLimitOthers
            // 
            resources.ApplyResources(this.lbZoomLimitOthers, "lbZoomLimitOthers");
            this.lbZoomLimitOthers.Name = "lbZoomLimitOthers";
            // 
            // lbZoomLimitAreas
            // 
            resources.ApplyResources(this.lbZoomLimitAreas, "lbZoomLimitAreas");
            this.lbZoomLimitAreas.Name = "lbZoomLimitAreas";
            // 
            // lbZoomLimitNodes
            // 
            resources.ApplyResources(this.lbZoomLimitNodes, "lbZoomLimitNodes");
            this.lbZoomLimitNodes.Name = "lbZoomLimitNodes";
            // 
            // numZoomLevelOtherLabels
            // 
            this.numZoomLevelOtherLabels.AllowDigits = false;
            this.numZoomLevelOtherLabels.AllowGroupSeperator = false;
            this.numZoomLevelOtherLabels.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLevelOtherLabels, "numZoomLevelOtherLabels");
            this.numZoomLevelOtherLabels.FractionalDigits = -1;
            this.numZoomLevelOtherLabels.Name = "numZoomLevelOtherLabels";
            // 
            // numZoomLevelAreaLabels
            // 
            this.numZoomLevelAreaLabels.AllowDigits = false;
            this.numZoomLevelAreaLabels.AllowGroupSeperator = false;
            this.numZoomLevelAreaLabels.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLevelAreaLabels, "numZoomLevelAreaLabels");
            this.numZoomLevelAreaLabels.FractionalDigits = -1;
            this.numZoomLevelAreaLabels.Name = "numZoomLevelAreaLabels";
            // 
            // numZoomLimitEgdeLabels
            // 
            this.numZoomLimitEgdeLabels.AllowDigits = false;
            this.numZoomLimitEgdeLabels.AllowGroupSeperator = false;
            this.numZoomLimitEgdeLabels.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLimitEgdeLabels, "numZoomLimitEgdeLabels");
            this.numZoomLimitEgdeLabels.FractionalDigits = -1;
            this.numZoomLimitEgdeLabels.Name = "numZoomLimitEgdeLabels";
            // 
            // numZoomLimitNodeLabels
            // 
            this.numZoomLimitNodeLabels.AllowDigits = false;
            this.numZoomLimitNodeLabels.AllowGroupSeperator = false;
            this.numZoomLimitNodeLabels.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLimitNodeLabels, "numZoomLimitNodeLabels");
            this.numZoomLimitNodeLabels.FractionalDigits = -1;
            this.numZoomLimitNodeLabels.Name = "numZoomLimitNodeLabels";
            // 
            // numZoomLimitOthers
            // 
            this.numZoomLimitOthers.AllowDigits = false;
            this.numZoomLimitOthers.AllowGroupSeperator = false;
            this.numZoomLimitOthers.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLimitOthers, "numZoomLimitOthers");
            this.numZoomLimitOthers.FractionalDigits = -1;
            this.numZoomLimitOthers.Name = "numZoomLimitOthers";
            // 
            // numZoomLimitAreas
            // 
            this.numZoomLimitAreas.AllowDigits = false;
            this.numZoomLimitAreas.AllowGroupSeperator = false;
            this.numZoomLimitAreas.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLimitAreas, "numZoomLimitAreas");
            this.numZoomLimitAreas.FractionalDigits = -1;
            this.numZoomLimitAreas.Name = "numZoomLimitAreas";
            // 
            // numZoomLimitNodes
            // 
            this.numZoomLimitNodes.AllowDigits = false;
            this.numZoomLimitNodes.AllowGroupSeperator = false;
            this.numZoomLimitNodes.AllowNegativ = false;
            resources.ApplyResources(this.numZoomLimitNodes, "numZoomLimitNodes");
            this.numZoomLimitNodes.FractionalDigits = -1;
            this.numZoomLimitNodes.Name = "numZoomLimitNodes";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // gbGeneralProperties
            // 
            this.gbGeneralProperties.Controls.Add(this.lbSchriftgroesse);
            this.gbGeneralProperties.Controls.Add(this.numSchriftgroesse);
            resources.ApplyResources(this.gbGeneralProperties, "gbGeneralProperties");
            this.gbGeneralProperties.Name = "gbGeneralProperties";
            this.gbGeneralProperties.TabStop = false;
            // 
            // lbSchriftgroesse
            // 
            resources.ApplyResources(this.lbSchriftgroesse, "lbSchriftgroesse");
            this.lbSchriftgroesse.Name = "lbSchriftgroesse";
            // 
            // numSchriftgroesse
            // 
            this.numSchriftgroesse.AllowDigits = false;
            this.numSchriftgroesse.AllowGroupSeperator = false;
            this.numSchriftgroesse.AllowNegativ = false;
            resources.ApplyResources(this.numSchriftgroesse, "numSchriftgroesse");
            this.numSchriftgroesse.FractionalDigits = -1;
            this.numSchriftgroesse.Name = "numSchriftgroesse";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txtKommentar
            // 
            resources.ApplyResources(this.txtKommentar, "txtKommentar");
            this.txtKommentar.Name = "txtKommentar";
            // 
            // FrmDarstellungsprofilAssistent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtKommentar);
            this.Controls.Add(this.gbGeneralProperties);
            this.Controls.Add(this.gbDynamischeSichtbarkeit);
            this.Controls.Add(this.gbTransportelemente);
            this.Controls.Add(this.gbSchachtelemente);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDarstellungsprofilAssistent";
            this.gbTransportelemente.ResumeLayout(false);
            this.gbTransportelemente.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.gbSchachtelemente.ResumeLayout(false);
            this.gbSchachtelemente.PerformLayout();
            this.gbDynamischeSichtbarkeit.ResumeLayout(false);
            this.gbDynamischeSichtbarkeit.PerformLayout();
            this.gbGeneralProperties.ResumeLayout(false);
            this.gbGeneralProperties.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Runs validation and creates the profile.
        /// </summary>
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox gbTransportelemente;
        private System.Windows.Forms.CheckBox chkSchriftfarbeKante;
        /// <summary>
        /// Checked by default in the designer; read once at the start of
        /// GetPresentationProfileContent.
        /// </summary>
        private System.Windows.Forms.CheckBox cbShowKennzeichenSpezTransportelems;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Preview of the standard line type, enabled when the status option is not selected.
        /// </summary>
        private System.Windows.Forms.Label lbStrichtypStdDurchgezogen;
        private System.Windows.Forms.Label lbStrichtypDurchgezogen;
        private System.Windows.Forms.Button btnKanteStrichtypEdit;
        /// <summary>
        /// Together with rbKanteFKanalart, decides which category set a pipe layer receives.
        /// </summary>
        private System.Windows.Forms.RadioButton rbKanteStrichtypPlanungsstatus;
        private System.Windows.Forms.RadioButton rbKanteStrichtypStandard;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lbColSchmutzwasser;
        private System.Windows.Forms.Label lbColRegenwasser;
        /// <summary>
        /// Its BackColor is the stored colour for this sewer type, not just decoration.
        /// </summary>
        private System.Windows.Forms.Label lbColMischwasser;
        private System.Windows.Forms.Button btnKanteFKanalartEdit;
        /// <summary>
        /// Together with rbKanteStrichtypPlanungsstatus, decides which category set a pipe layer
        /// receives.
        /// </summary>
        private System.Windows.Forms.RadioButton rbKanteFKanalart;
        private System.Windows.Forms.RadioButton rbKanteFStandard;
        /// <summary>
        /// Ordinary pipe colour, used in the standard and status-only modes.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKanteF0;
        private System.Windows.Forms.Label label13;
        /// <summary>
        /// Colour shared by every special transport element.
        /// </summary>
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKanteFRest;
        /// <summary>
        /// Line width used for all link layers and pipe categories.
        /// </summary>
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
        /// <summary>
        /// Node symbol size, used for both dimensions and for every node category.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox tbKnotenSize;
        /// <summary>
        /// Checked by default; when cleared, node outlines are made transparent.
        /// </summary>
        private System.Windows.Forms.CheckBox chkUmrandung;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenFRest;
        private Evdania.Gui.Controls.CtrlColorPicker colPickerKnotenSpeicherschacht;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbKnotenSize;
        /// <summary>
        /// Its caption is the first part of every zoom-limit validation message.
        /// </summary>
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
        /// <summary>
        /// Label zoom limit for link layers, applied through SetTransportElementVisibility.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitEgdeLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitNodeLabels;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitOthers;
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitAreas;
        /// <summary>
        /// Geometry zoom limit for node layers.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox numZoomLimitNodes;
        private System.Windows.Forms.Label label9;
        /// <summary>
        /// Holds the line-type preview images shown by the two preview labels.
        /// </summary>
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox gbGeneralProperties;
        private System.Windows.Forms.Label lbSchriftgroesse;
        /// <summary>
        /// Font size applied to the labels of every layer.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox numSchriftgroesse;
        /// <summary>
        /// Stored directly on the profile by Execute and not used in the layer definition.
        /// </summary>
        private Evdania.Gui.Controls.NumericTextBox tbKnotenSizeEingefaerbt;
        private System.Windows.Forms.Label lbKnotenSizeEingefaerbt;
        /// <summary>
        /// Stored directly on the profile by Execute and not used in the layer definition.
        /// </summary>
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
        /// <summary>
        /// Its text becomes the profile's Kommentar and is not validated.
        /// </summary>
        private System.Windows.Forms.TextBox txtKommentar;

        #endregion
    }
}
