/*
 * Runs one of several batch edits on the model held by the passed-in system: pipe flow values,
 * leading blanks in names, cover and bottom levels of manholes, unreferenced areas, storage
 * manhole ground levels, a default rain gauge, and pipe lengths. The radio buttons choose the
 * tool, and EnableControls keeps each option's extra input enabled only while its tool is
 * selected. btnExecute_Click calls the chosen tool method. Most tools first ask for confirmation,
 * write a start line and a list of changed objects into txtResult, and leave any caught exception
 * text in fehlermeldung for btnExecute_Click to append.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Text;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor
{
    public partial class FrmWerkzeuge : Form
    {
        #region Variables

        /// <summary>
        /// Model that every tool reads from and changes in place, set once in the constructor.
        /// </summary>
        private EvdaniaSystem extranSystem;
        /// <summary>
        /// Error text shared between a tool method and btnExecute_Click; it is cleared before each
        /// run and, when not empty, is shown instead of the finished message.
        /// </summary>
        private String fehlermeldung = "";

        #endregion Variables

        #region Constructors

        public FrmWerkzeuge(EvdaniaSystem evdaniaSystem)
        {
            // EnableControls must run after InitializeComponent so that the option inputs start
            // disabled or enabled to match the preselected radio button.
            InitializeComponent();
            extranSystem = evdaniaSystem;
            EnableControls();

            // With no rain gauges in the model, the rain gauge tool cannot be chosen; otherwise
            // the combo box holds their names and the first is selected, so Regenschreiber()
            // always has a name to look up.
            List<RegenschreiberDO> lRegenschreiber = extranSystem.GetList<RegenschreiberDO>();
            if (lRegenschreiber.Count == 0)
            {
                rbRegenschreiber.Enabled = false;
            }
            else
            {
                lRegenschreiber.ForEach(r => cbRegenschreiber.Items.Add(r.Name));
                cbRegenschreiber.SelectedIndex = 0;
            }

        }

        #endregion Constructors

        #region Private Logic

        /// <summary>
        /// The radio buttons are in one container, so at most one branch below runs. A tool's
        /// return value decides the output: false (declined confirmation or nothing to report)
        /// appends nothing, while true appends either the finished message or the stored error
        /// text.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            bool ergebnis = false;
            fehlermeldung = string.Empty;

            //Überprüfen, dass alle QVoll und VVoll bei Rohren berechnet sind
            if (rbQVollBerechnen.Checked)
            {
                ergebnis = BerechneQvollUndVvoll();
            }
            else if (rbLeerzeichen.Checked)
            {
                ergebnis = RemoveLeadingWhitespaces();
            }
            else if (rbDeckelRelationGelaendehoehe.Checked)
            {
                ergebnis = DeckelRelationGelaendehoehe();
            }
            else if (rbSohleAufTiefsteRorhsohle.Checked)
            {
                ergebnis = SchachtAufTiefsteRohrsohle();
            }
            else if (rbLoescheFreieFlaechen.Checked)
            {
                ergebnis = LoescheFreieFlaechen();
            }
            else if (rbDeckelRelationRohrscheitel.Checked)
            {
                ergebnis = DeckelRelationRohrscheitel();
            }
            else if (rbSpeicherschacht.Checked)
            {
                ergebnis = Speicherschacht();
            }
            else if (rbRegenschreiber.Checked)
            {
                ergebnis = Regenschreiber();
            }
            else if (rbBerHaltungsLaenge.Checked)
            {
                ergebnis = BerechneHaltungsLaengen();
            }

            // Tool methods switch to the wait cursor and never reset it themselves, so it is
            // restored here for every branch.
            this.Cursor = Cursors.Default;
            if (ergebnis)
            {
                if (string.IsNullOrEmpty(fehlermeldung))
                {
                    txtResult.Text += Properties.Resources.ToolBeendet;
                }
                else
                {
                    txtResult.Text += fehlermeldung;
                }
            }
        }


        /// <summary>
        /// Unlike the other tools this one asks for no confirmation and writes no start line. With
        /// chkNurWenn0 checked only pipes whose Laenge is exactly 0 are updated; unchecked, every
        /// pipe is. A pipe whose BerechneteLaenge is null keeps its length. After an exception it
        /// returns false, so btnExecute_Click shows neither the stored message nor the finished
        /// text.
        /// </summary>
        private bool BerechneHaltungsLaengen()
        {
            try
            {
                var haltungen = extranSystem.GetList<RohrDO>();
                foreach (var haltung in haltungen)
                {
                    bool berechnen = false;
                    if (haltung.Laenge == 0 && chkNurWenn0.Checked)
                    {
                        berechnen = true;
                    }
                    else if (!chkNurWenn0.Checked)
                    {
                        berechnen = true;
                    }

                    if (berechnen)
                    {
                        double? harLaenge = haltung.BerechneteLaenge;
                        if (harLaenge.HasValue)
                        {
                            haltung.Laenge = harLaenge.Value;
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return false;
        }

        /// <summary>
        /// Die nicht von einer Schraffur oder einer Haltung referenzierten Flächen werden gelöscht.
        /// </summary>
        private bool LoescheFreieFlaechen()
        {
            // Answering No returns false, so btnExecute_Click appends nothing.
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbLoescheFreieFlaechen.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbLoescheFreieFlaechen.Text));
            txtResult.Text = buffer.ToString();

            List<FlaecheDO> areas = extranSystem.GetList<FlaecheDO>();
            var delObjs = new List<IBusinessEntity>();
            try
            {
                #region Löschen alle Flächen, die weder als Schraffur noch einfache Fläche von einer Haltung referenziert werden
                // An area is removed when it has no pipe reference, or when the referenced pipe
                // reports IsDeleted(). Candidates are gathered first and removed afterwards in a
                // single DeleteRange call.
                foreach (FlaecheDO area in areas)
                {
                    if (area.HaltungRef == null)
                    {
                        delObjs.Add(area);
                    }
                    else if (area.HaltungRef.IsDeleted())
                    {
                        delObjs.Add(area);
                    }
                }
                // Names are written to the log before DeleteRange runs, while the entities are
                // still in the model.
                foreach(IBusinessEntity entity in delObjs)
                {
                    buffer.AppendLine(entity.Name);
                }
                extranSystem.DeleteRange(delObjs);
                txtResult.Text = buffer.ToString();
                #endregion
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Sohle der Schächte  wird auf der Tiefsten Rohrsohle eingestellt.
        /// </summary>
        private bool SchachtAufTiefsteRohrsohle()
        {
            // This tool builds its question from the ArbeitAusfuehren resource, unlike the others,
            // which use WerkzeugFrageDurchfuehren.
            if (DialogResult.No == MessageBox.Show(string.Format(Properties.Resources.ArbeitAusfuehren, rbSohleAufTiefsteRorhsohle.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbSohleAufTiefsteRorhsohle.Text));
            txtResult.Text = buffer.ToString();

            List<KnotenDO> nodes = extranSystem.GetList<KnotenDO>();
            try
            {
                foreach (KnotenDO node in nodes)
                {
                    // Starts at double.MaxValue so that the first matching pipe level always
                    // becomes the minimum.
                    double tiefsteSohle = double.MaxValue;
                    // Only pipes among the objects referencing this node count; nodes that no pipe
                    // references are skipped.
                    var nodesHaltung = node.ListRefs.Where(n => n is RohrDO).ToList();
                    if (nodesHaltung.Count > 0)                 //Knoten von Haltung referenziert
                    {
                        foreach (RohrDO nodeHaltung in nodesHaltung)
                        {
                            if (nodeHaltung != null)
                            {
                                // A pipe can touch the node at either end. Example: one pipe has
                                // this node as SchachtOben with SohlhoeheOben 101.2, and another
                                // has it as SchachtUnten with SohlhoeheUnten 100.8, so
                                // tiefsteSohle becomes 100.8.
                                if (nodeHaltung.SchachtOben == node.Name)
                                {
                                    tiefsteSohle = Math.Min(tiefsteSohle, nodeHaltung.SohlhoeheOben);
                                }

                                if (nodeHaltung.SchachtUnten == node.Name)
                                {
                                    tiefsteSohle = Math.Min(tiefsteSohle, nodeHaltung.SohlhoeheUnten);
                                }
                            }
                        }
                        bool aendern = false;
                        // With chkNurWennHoeher checked, the bottom is changed only when it must
                        // be lowered: 100.8 < 101.0 changes it, but 100.8 against 100.5 does not.
                        // Unchecked, any difference leads to a change.
                        if (chkNurWennHoeher.Checked)
                        {
                            aendern = tiefsteSohle < node.Sohlhoehe;
                        }
                        else
                        {
                            aendern = tiefsteSohle != node.Sohlhoehe;
                        }
                        if (aendern)
                        {
                            // Only SchachtDO nodes get a new bottom level; any other node type
                            // gets a message line in the log instead.
                            if (node is SchachtDO)
                            {
                                buffer.AppendLine(node.Name + " : " + node.Sohlhoehe.ToString() + " -> " + tiefsteSohle.ToString());
                                node.Sohlhoehe = tiefsteSohle;
                            }
                            else
                            {
                                buffer.AppendLine(string.Format(Properties.Resources.WerkzeugSohleSpeicherschacht, node.Name));
                            }
                        }
                    }
                }

                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        private bool BerechneQvollUndVvoll()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbQVollBerechnen.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            txtResult.Text = string.Format(Properties.Resources.ToolArbeitet, rbQVollBerechnen.Text) + Environment.NewLine;

            try
            {
                // The manager is given this form's system, so CheckRohr works on the same pipe
                // objects.
                ExtranSimulationManager mgr = new ExtranSimulationManager { ExtranSystem = extranSystem };
                List<RohrDO> names = mgr.ExtranSystem.GetList<RohrDO>();
                foreach (RohrDO name in names)
                {
                    // The operational roughness is computed for each pipe before CheckRohr is
                    // called on that pipe.
                    name.CalcBetrieblichRauheit();
                    mgr.CheckRohr(name);
                }

            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Deckelhöhe die Schächte relational zur Geländehöhe einstellen.
        /// </summary>
        private bool DeckelRelationGelaendehoehe()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbDeckelRelationGelaendehoehe.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            // double.TryParse uses the current culture, so the decimal separator must match the
            // user's locale.
            double zahl = 0;
            if (!double.TryParse(txtDeckelGelaendeRelation.Text, out zahl))
            {
                fehlermeldung = Properties.Resources.KeineZahlEingegeben;
                // Returns true on invalid input so that btnExecute_Click shows the "no number
                // entered" text. txtResult is not cleared first, so this text is added after the
                // previous output.
                return true;
            }

            var buffer = new StringBuilder();
            List<SchachtDO> shafts = extranSystem.GetList<SchachtDO>();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbDeckelRelationGelaendehoehe.Text));
            txtResult.Text = buffer.ToString();

            try
            {
                foreach (SchachtDO shaft in shafts)
                {
                    // The new cover is the ground level plus the entered offset. Example:
                    // Gelaendehoehe 105.3 with offset -0.05 gives 105.25. Both sides of the check
                    // are rounded to 4 decimals, so tiny floating-point differences are not logged
                    // as changes.
                    var neuHoehe = Math.Round(shaft.Gelaendehoehe + zahl, 4);
                    if (Math.Round(shaft.Deckelhoehe, 4) != Math.Round(neuHoehe, 4))
                    {
                        buffer.AppendLine(shaft.Name + " : " + shaft.Deckelhoehe + " -> " + neuHoehe.ToString());
                        shaft.Deckelhoehe = neuHoehe;
                    }
                }


                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Die Deckelhöhen der Schächte werden auf den Rohrscheitel eingestellt.
        /// </summary>
        private bool DeckelRelationRohrscheitel()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbDeckelRelationRohrscheitel.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();
            List<SchachtDO> shafts = extranSystem.GetList<SchachtDO>();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbDeckelRelationRohrscheitel.Text));
            txtResult.Text = buffer.ToString();

            try
            {
                foreach (SchachtDO shaft in shafts)
                {
                    // ValidateClass runs for each shaft before Scheitelhoehe is read.
                    shaft.ValidateClass();
                    if (shaft.Scheitelhoehe.HasValue)
                    {
                        // Only covers lying below the crown are raised; covers at or above it stay
                        // as they are.
                        if (shaft.Scheitelhoehe > shaft.Deckelhoehe && shaft.Scheitelhoehe.HasValue)
                        {
                            var altwert = shaft.Deckelhoehe;

                            // The cover is set 0.01 above the crown and then rounded to 2
                            // decimals. Example: crown 102.347 gives 102.357, which is stored as
                            // 102.36.
                            shaft.Deckelhoehe = shaft.Scheitelhoehe.Value + 0.01;
                            shaft.Deckelhoehe = Math.Round(shaft.Deckelhoehe, 2);
                            // The ground level is raised to the new cover when it is lower, so
                            // ground is never left below cover for changed shafts.
                            if (shaft.Gelaendehoehe < shaft.Deckelhoehe)
                            {
                                shaft.Gelaendehoehe = shaft.Deckelhoehe;
                            }
                            buffer.AppendLine(shaft.Name + " : " + altwert + " -> " + shaft.Deckelhoehe);
                        }
                    }
                }

                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        /// <summary>
        /// Geländehoehe für alle Speicherschächte einstellen.
        /// </summary>
        private bool Speicherschacht()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbSpeicherschacht.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbSpeicherschacht.Text));
            txtResult.Text = buffer.ToString();

            List<SpeicherschachtDO> nodes = extranSystem.GetList<SpeicherschachtDO>();
            try
            {
                foreach (SpeicherschachtDO node in nodes)
                {
                    // The old value is read before SetGelaendehoehe so the log can show old ->
                    // new. Only shafts where that call returns true are logged.
                    double altwert = node.Gelaendehoehe;
                    if (node.SetGelaendehoehe())
                    {
                        buffer.AppendLine(node.Name + " : " + altwert.ToString() + " -> " + node.Gelaendehoehe.ToString());
                    }
                }

                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        private bool RemoveLeadingWhitespaces()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbLeerzeichen.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }

            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();

            List<ElementDO> objects = extranSystem.GetList<ElementDO>();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbLeerzeichen.Text));
            txtResult.Text = buffer.ToString();

            try
            {
                foreach (ElementDO element in objects)
                {
                    // TrimStart with an empty character array removes leading white space.
                    // Example: "  S12" becomes "S12", while "S12 " is left unchanged because only
                    // leading characters are trimmed.
                    if (element.Name != element.Name.TrimStart(new char[] { }))
                    {
                        buffer.AppendLine("'" + element.Name + "' -> '" + element.Name.TrimStart(new char[] { }) + "'");
                        element.Name = element.Name.TrimStart(new char[] { });
                        // After a rename, every object that references the element gets
                        // CheckReferences called on it.
                        foreach(BaseEntity o in element.ListRefs)
                        {
                            o.CheckReferences();
                        }
                       
                    }
                }

                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;
        }

        private bool Regenschreiber()
        {
            if (DialogResult.No == MessageBox.Show(string.Format("'{0}' " + Properties.Resources.WerkzeugFrageDurchfuehren + "?", rbRegenschreiber.Text), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            this.Cursor = Cursors.WaitCursor;
            var buffer = new StringBuilder();
            List<FlaecheDO> areas = extranSystem.GetList<FlaecheDO>();
            buffer.AppendLine(string.Format(Properties.Resources.ToolArbeitet, rbRegenschreiber.Text));
            txtResult.Text = buffer.ToString();

            // The name comes from the combo box filled in the constructor. If no rain gauge of
            // that name is found, the method returns false after the start line has already been
            // written, and nothing else is appended.
            RegenschreiberDO regenschreiber = extranSystem.GetByName<RegenschreiberDO>(cbRegenschreiber.Text);
            if (regenschreiber == null)
            {
                return false;
            }

            try
            {
                foreach (FlaecheDO area in areas)
                {
                    // Only areas without a rain gauge reference get the selected one; areas that
                    // already have a reference keep it.
                    if (area.RegenschreiberRef == null)
                    {
                        buffer.AppendLine("'" + area.Name + "'");
                        area.RegenschreiberRef = regenschreiber;
                    }
                }

                txtResult.Text = buffer.ToString();
            }
            catch (Exception ex)
            {
                fehlermeldung = ex.Message;
            }

            return true;

        }
        #endregion Private Logic


        #region Private UI Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help file at the topic for this tools dialog.
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Properties.Resources.HelpFile, HelpNavigator.TopicId, Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.WerkzeugeAssistent);
        }

        /// <summary>
        /// Enables each option's extra input only while its own radio button is selected: the
        /// offset text box, the "only if higher" check box and the rain gauge combo box.
        /// </summary>
        private void EnableControls()
        {
            txtDeckelGelaendeRelation.Enabled = rbDeckelRelationGelaendehoehe.Checked;
            chkNurWennHoeher.Enabled = rbSohleAufTiefsteRorhsohle.Checked;
            cbRegenschreiber.Enabled = rbRegenschreiber.Checked;
        }

        /// <summary>
        /// Shared by the radio buttons that have CheckedChanged wired in the designer, so the
        /// dependent inputs follow the current selection.
        /// </summary>
        private void CheckedChanged(object sender, EventArgs e)
        {
            EnableControls();
        }

        #endregion Private UI Event Handlers

    }

}
