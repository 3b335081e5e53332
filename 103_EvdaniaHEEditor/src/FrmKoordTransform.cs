/*
 * Dialog that shifts and rescales the positions and heights of network objects. On execute,
 * TestValues parses the three scale and three shift text boxes. Each TransformListe overload then
 * walks its list of edges, nodes, single dischargers or rain gauges and rewrites each value as
 * (value + shift) * scale. The lists come either from the whole system or from the current
 * selection in the network view, as chosen by the two radio buttons. Each overload parses the text
 * boxes again itself. After all four lists, the whole system is validated, a completion message is
 * shown and the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.HE_Editor.Properties;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Frmklasse für den Assistent Koordinatentransformation.
    /// </summary>
    public class FrmKoordTransform : Form
    {
        /// <summary>
        /// properties
        /// </summary>
        public INetzansichtSelektion Netzansicht { set { netzansicht = value; } }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        public FrmKoordTransform(EvdaniaSystem evdaniaSystem)
        {
            InitializeComponent();
            extranSystem = evdaniaSystem;
        }

        #region Events

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the application help file at the topic for the coordinate transformation
            // assistant.
            Help.ShowHelp(Evdania.Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId,
                          Evdania.Gui.Controls.EvdaniaHelpTopicId_HystemExtran.KoordinatentransformationAssistent);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes the dialog without changing any object.
            Close();
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            // The wait cursor is set before parsing, so both exits below, the early return on bad
            // input and the normal finish, must reset it to Cursors.Default.
            Cursor             = Cursors.WaitCursor;
            double dSkalX;
            double dSkalY;
            double dSkalZ;
            double dVerschX;
            double dVerschY;
            double dVerschZ;
            // This overload passes no message flag, so unparsable text or a scale of zero or less
            // simply ends the click and leaves the form open. The parsed values are not used here,
            // because every TransformListe overload parses them again.
            if (!TestValues(out dSkalX, out dSkalY, out dSkalZ, out dVerschX, out dVerschY, out dVerschZ))
            {
                Cursor = Cursors.Default;
                return;
            }

            // rbAlle is checked by default in InitializeComponent; if neither button is checked,
            // nothing is transformed but validation and the completion message still happen.
            if (rbAlle.Checked)
            {
                TransformListe(extranSystem.GetList<KanteDO>());
                TransformListe(extranSystem.GetList<KnotenDO>());
                TransformListe(extranSystem.GetList<EinzeleinleiterDO>());
                TransformListe(extranSystem.GetList<RegenschreiberDO>());
            }
            else if (rbMarkierte.Checked)
            {
                // This path reads the selection through netzansicht, which must have been set
                // through the Netzansicht property before the button is pressed.
                TransformListe(netzansicht.GetListeSelektiert<KanteDO>());
                TransformListe(netzansicht.GetListeSelektiert<KnotenDO>());
                TransformListe(netzansicht.GetListeSelektiert<EinzeleinleiterDO>());
                TransformListe(netzansicht.GetListeSelektiert<RegenschreiberDO>());
            }
            // ValidateAll runs on the whole system even when only marked objects were changed.
            extranSystem.ValidateAll();
            Cursor = Cursors.Default;
            MessageBox.Show(Resources.KoordTransformationFertig, EditorManager.MainWindow.ProductName, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
            Close();
        }

        #endregion

        #region  methods

        /// <summary>
        /// Hilfsmethode zum Casten
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="lst"></param>
        /// <returns></returns>
        private List<T> GetList<T>(List<IBusinessEntity> lst) where T : IBusinessEntity
        {
            // Keeps only entries whose runtime type is T, so null entries and other entity types
            // are skipped, and the order of the rest is preserved.
            List<T> lstTmp = new List<T>();
            foreach (IBusinessEntity ib in lst)
            {
                if (ib is T) lstTmp.Add((T)ib);
            }
            return lstTmp;
        }

        /// <summary>
        /// Koordinatentransformation fuer die Regenschreiber
        /// </summary>
        /// <param name="lst"></param>
        private void TransformListe(List<RegenschreiberDO> lst)
        {
            double dSkalX;
            double dSkalY;
            double dSkalZ;
            double dVerschX;
            double dVerschY;
            double dVerschZ;
            // If the input is invalid, the method returns before the loop and the list stays
            // untouched.
            if (!TestValues(out dSkalX, out dSkalY, out dSkalZ, out dVerschX, out dVerschY, out dVerschZ)) return;

            foreach (RegenschreiberDO reg in lst)
            {
                // Rain gauges get all three axes, and a coordinate that is null stays null. The
                // shift is applied before scaling, so it is in the old units: X = 100, shift 10,
                // scale 2 gives (100 + 10) * 2 = 220.
                if (reg.ZKoordinate != null)
                    reg.ZKoordinate = (reg.ZKoordinate + dVerschZ) * dSkalZ;

                if (reg.XKoordinate != null)
                    reg.XKoordinate = (reg.XKoordinate + dVerschX) * dSkalX;

                if (reg.YKoordinate != null)
                    reg.YKoordinate = (reg.YKoordinate + dVerschY) * dSkalY;
            }
        }

        /// <summary>
        /// Koordinatentransformation fuer die Kanten
        /// </summary>
        /// <param name="lst"></param>
        private void TransformListe(List<KanteDO> lst)
        {
            double dSkalX;
            double dSkalY;
            double dSkalZ;
            double dVerschX;
            double dVerschY;
            double dVerschZ;
            if (!TestValues(out dSkalX, out dSkalY, out dSkalZ, out dVerschX, out dVerschY, out dVerschZ)) return;

            // Edges have no X/Y handling here; only their height values are moved, using the Z
            // shift and scale. The checks are separate ifs, not else-ifs, so an object matching
            // several of these types gets every matching block applied.
            foreach (KanteDO kno in lst)
            {
                if (kno is KanteSohleDO)
                {
                    (kno as KanteSohleDO).SohlhoeheOben = ((kno as KanteSohleDO).SohlhoeheOben + dVerschZ) * dSkalZ;
                    (kno as KanteSohleDO).SohlhoeheUnten = ((kno as KanteSohleDO).SohlhoeheUnten + dVerschZ) * dSkalZ;
                }
                // For pumps, the starting water level is always transformed, while the switch-off
                // height is only transformed when it is set.
                if (kno is PumpeDO)
                {
                    (kno as PumpeDO).Anfangswasserstand = ((kno as PumpeDO).Anfangswasserstand + dVerschZ) * dSkalZ;
                    if ((kno as PumpeDO).Ausschalthoehe != null)
                        (kno as PumpeDO).Ausschalthoehe = ((kno as PumpeDO).Ausschalthoehe + dVerschZ) * dSkalZ;
                    // Only the keys of both pump tables are transformed as heights; the values
                    // stay as they are. A key of 5 with Z shift -2 and Z scale 1 becomes 3.
                    foreach (EvdaniaKeyValuePair<double, double> kvp in (kno as PumpeDO).Tabelle)
                    {
                        kvp.Key = (kvp.Key + dVerschZ) * dSkalZ;
                    }
                    foreach (EvdaniaKeyValuePair<double, double> kvp in (kno as PumpeDO).TabelleRunter)
                    {
                        kvp.Key = (kvp.Key + dVerschZ) * dSkalZ;
                    }
                }
                // For weirs, the sill height is always transformed, and the initial position only
                // when it is set.
                if (kno is WehrDO)
                {
                    (kno as WehrDO).Schwellenhoehe = ((kno as WehrDO).Schwellenhoehe + dVerschZ) * dSkalZ;
                    if ((kno as WehrDO).Anfangsstellung != null)
                        (kno as WehrDO).Anfangsstellung = ((kno as WehrDO).Anfangsstellung + dVerschZ) * dSkalZ;
                }
                // All three gate values are treated as heights and move with the Z shift and
                // scale.
                if (kno is SchieberDO)
                {
                    (kno as SchieberDO).Nulllage = ((kno as SchieberDO).Nulllage + dVerschZ) * dSkalZ;
                    (kno as SchieberDO).MaximaleHubhoehe = ((kno as SchieberDO).MaximaleHubhoehe + dVerschZ) * dSkalZ;
                    (kno as SchieberDO).Stellung = ((kno as SchieberDO).Stellung + dVerschZ) * dSkalZ;
                }
                // For bottom and side outlets, the starting water level and the lower-edge height
                // are both transformed.
                if (kno is GrundSeitenauslassDO)
                {
                    (kno as GrundSeitenauslassDO).Anfangswasserstand = ((kno as GrundSeitenauslassDO).Anfangswasserstand + dVerschZ) * dSkalZ;
                    (kno as GrundSeitenauslassDO).HoeheUnterkante = ((kno as GrundSeitenauslassDO).HoeheUnterkante + dVerschZ) * dSkalZ;
                }
            }
        }

        /// <summary>
        /// Koordinatentransformation fuer die Knoten
        /// </summary>
        /// <param name="lst"></param>
        private void TransformListe(List<KnotenDO> lst)
        {
            double dSkalX;
            double dSkalY;
            double dSkalZ;
            double dVerschX;
            double dVerschY;
            double dVerschZ;
            if (!TestValues(out dSkalX, out dSkalY, out dSkalZ, out dVerschX, out dVerschY, out dVerschZ)) return;

            foreach (KnotenDO kno in lst)
            {
                // Nodes get X and Y only when they are present, but their bottom and ground
                // heights are always transformed.
                if (kno.XKoordinate != null)
                    kno.XKoordinate = (kno.XKoordinate + dVerschX) * dSkalX;

                if (kno.YKoordinate != null)
                    kno.YKoordinate = (kno.YKoordinate + dVerschY) * dSkalY;

                kno.Sohlhoehe = (kno.Sohlhoehe + dVerschZ) * dSkalZ;
                kno.Gelaendehoehe = (kno.Gelaendehoehe + dVerschZ) * dSkalZ;

                // Subtypes add further heights: the shaft lid height, and for storage shafts the
                // full-filling height, plus the starting water level when it is set.
                if (kno is SchachtDO)
                {
                    (kno as SchachtDO).Deckelhoehe = ((kno as SchachtDO).Deckelhoehe + dVerschZ) * dSkalZ;
                }
                if (kno is SpeicherschachtDO)
                {
                    if ((kno as SpeicherschachtDO).Anfangswasserstand != null)
                        (kno as SpeicherschachtDO).Anfangswasserstand = ((kno as SpeicherschachtDO).Anfangswasserstand + dVerschZ) * dSkalZ;
                    (kno as SpeicherschachtDO).HoeheVollfuellung = ((kno as SpeicherschachtDO).HoeheVollfuellung + dVerschZ) * dSkalZ;
                }
            }
        }

        /// <summary>
        /// Koordinatentransformation fuer die Einzeleinleiter
        /// </summary>
        /// <param name="lst"></param>
        private void TransformListe(List<EinzeleinleiterDO> lst)
        {
            double dSkalX;
            double dSkalY;
            double dSkalZ;
            double dVerschX;
            double dVerschY;
            double dVerschZ;
            if (!TestValues(out dSkalX, out dSkalY, out dSkalZ, out dVerschX, out dVerschY, out dVerschZ)) return;

            foreach (EinzeleinleiterDO einz in lst)
            {
                // Single dischargers carry only a position here, so the Z values are parsed but
                // not used for them.
                if (einz.XKoordinate != null)
                    einz.XKoordinate = (einz.XKoordinate + dVerschX) * dSkalX;

                if (einz.YKoordinate != null)
                    einz.YKoordinate = (einz.YKoordinate + dVerschY) * dSkalY;
            }
        }

        /// <summary>
        /// Passes false for the message flag, so on a failed check the caller gets false without
        /// any message box.
        /// </summary>
        private bool TestValues(out double dSkalX, out double dSkalY, out double dSkalZ,
            out double dVerschX, out double dVerschY, out double dVerschZ)
        {
            return TestValues(out dSkalX, out dSkalY, out dSkalZ,out dVerschX, out dVerschY, out dVerschZ, false);
        }

        private bool TestValues(out double dSkalX, out double dSkalY, out double dSkalZ,
                                out double dVerschX, out double dVerschY, out double dVerschZ, bool bWithMsg
                                )
        {
            // The out parameters are set to 0 first so that they are assigned on every return
            // path; TryParse overwrites them as each field is read.
            dSkalX    = 0;
            dSkalY    = 0;
            dSkalZ    = 0;
            dVerschX  = 0;
            dVerschY  = 0;
            dVerschZ  = 0;

            // Fields are checked in a fixed order (scale X, Y, Z, then shift X, Y, Z), and the
            // first failure stops the check, so only that field is reported. TryParse reads the
            // text using the current culture's number format.
            if (!Double.TryParse(txtSkalierungX.Text, out dSkalX))
            {
                ShowMessageBox(lblSkalierung, lblSkalierungX, bWithMsg);
                return false;
            }
            if (!Double.TryParse(txtSkalierungY.Text, out dSkalY))
            {
                ShowMessageBox(lblSkalierung, lblSkalierungY, bWithMsg);
                return false;
            }
            if (!Double.TryParse(txtSkalierungZ.Text, out dSkalZ))
            {
                ShowMessageBox(lblSkalierung, lblSkalierungZ, bWithMsg);
                return false;
            }

            if (!Double.TryParse(txtVerschiebungX.Text, out dVerschX))
            {
                ShowMessageBox(lblVerschiebung, lblVerschiebungX, bWithMsg);
                return false;
            }
            if (!Double.TryParse(txtVerschiebungY.Text, out dVerschY))
            {
                ShowMessageBox(lblVerschiebung, lblVerschiebungY, bWithMsg);
                return false;
            }
            if (!Double.TryParse(txtVerschiebungZ.Text, out dVerschZ))
            {
                ShowMessageBox(lblVerschiebung, lblVerschiebungZ, bWithMsg);
                return false;
            }

            // Scales must be strictly positive: 0 or -1 are rejected, while shifts may be any
            // number, including negative ones.
            if (dSkalX <= 0 || dSkalY <= 0 || dSkalZ <= 0)
            {
                if (bWithMsg) MessageBox.Show(this, Resources.FeldSkalierungGroesser0, string.Empty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// One Message line wrote in a string
        /// The string paramters will be passed to the messafge box and must not be null
        /// </summary>
        /// <param name="lblUberschrift"></param>
        /// <param name="lblFeld"></param>
        private void ShowMessageBox(Label lblUberschrift, Label lblFeld, bool bShow)
        {
            // The message text is built by filling the resource format with the group label's text
            // and the field label's text, plus an empty third argument.
            if (bShow) MessageBox.Show(this, String.Format(Resources.FeldNumWertBenoetigt,
                                                           lblUberschrift.Text, lblFeld.Text, string.Empty));
        }
        #endregion

        #region  Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKoordTransform));
            this.btnHelp              = new System.Windows.Forms.Button();
            this.btnClose             = new System.Windows.Forms.Button();
            this.btnExecute           = new System.Windows.Forms.Button();
            this.txtSkalierungX       = new System.Windows.Forms.TextBox();
            this.txtSkalierungZ       = new System.Windows.Forms.TextBox();
            this.txtSkalierungY       = new System.Windows.Forms.TextBox();
            this.txtVerschiebungY     = new System.Windows.Forms.TextBox();
            this.txtVerschiebungZ     = new System.Windows.Forms.TextBox();
            this.txtVerschiebungX     = new System.Windows.Forms.TextBox();
            this.lblVerschiebung      = new System.Windows.Forms.Label();
            this.lblSkalierung        = new System.Windows.Forms.Label();
            this.lblSkalierungX       = new System.Windows.Forms.Label();
            this.lblSkalierungZ       = new System.Windows.Forms.Label();
            this.lblSkalierungY       = new System.Windows.Forms.Label();
            this.lblVerschiebungY     = new System.Windows.Forms.Label();
            this.lblVerschiebungZ     = new System.Windows.Forms.Label();
            this.lblVerschiebungX     = new System.Windows.Forms.Label();
            this.rbAlle               = new System.Windows.Forms.RadioButton();
            this.rbMarkierte          = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // btnHelp
            //             
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // txtSkalierungX
            // 
            resources.ApplyResources(this.txtSkalierungX, "txtSkalierungX");
            this.txtSkalierungX.Name = "txtSkalierungX";
            // 
            // txtSkalierungZ
            // 
            resources.ApplyResources(this.txtSkalierungZ, "txtSkalierungZ");
            this.txtSkalierungZ.Name = "txtSkalierungZ";
            // 
            // txtSkalierungY
            // 
            resources.ApplyResources(this.txtSkalierungY, "txtSkalierungY");
            this.txtSkalierungY.Name = "txtSkalierungY";
            // 
            // txtVerschiebungY
            // 
            resources.ApplyResources(this.txtVerschiebungY, "txtVerschiebungY");
            this.txtVerschiebungY.Name = "txtVerschiebungY";
            // 
            // txtVerschiebungZ
            // 
            resources.ApplyResources(this.txtVerschiebungZ, "txtVerschiebungZ");
            this.txtVerschiebungZ.Name = "txtVerschiebungZ";
            // 
            // txtVerschiebungX
            // 
            resources.ApplyResources(this.txtVerschiebungX, "txtVerschiebungX");
            this.txtVerschiebungX.Name = "txtVerschiebungX";
            // 
            // lblVerschiebung
            // 
            resources.ApplyResources(this.lblVerschiebung, "lblVerschiebung");
            this.lblVerschiebung.Name = "lblVerschiebung";
            // 
            // lblSkalierung
            // 
            resources.ApplyResources(this.lblSkalierung, "lblSkalierung");
            this.lblSkalierung.Name = "lblSkalierung";
            // 
            // lblSkalierungX
            // 
            resources.ApplyResources(this.lblSkalierungX, "lblSkalierungX");
            this.lblSkalierungX.Name = "lblSkalierungX";
            // 
            // lblSkalierungZ
            // 
            resources.ApplyResources(this.lblSkalierungZ, "lblSkalierungZ");
            this.lblSkalierungZ.Name = "lblSkalierungZ";
            // 
            // lblSkalierungY
            // 
            resources.ApplyResources(this.lblSkalierungY, "lblSkalierungY");
            this.lblSkalierungY.Name = "lblSkalierungY";
            // 
            // lblVerschiebungY
            // 
            resources.ApplyResources(this.lblVerschiebungY, "lblVerschiebungY");
            this.lblVerschiebungY.Name = "lblVerschiebungY";
            // 
            // lblVerschiebungZ
            // 
            resources.ApplyResources(this.lblVerschiebungZ, "lblVerschiebungZ");
            this.lblVerschiebungZ.Name = "lblVerschiebungZ";
            // 
            // lblVerschiebungX
            // 
            resources.ApplyResources(this.lblVerschiebungX, "lblVerschiebungX");
            this.lblVerschiebungX.Name = "lblVerschiebungX";
            // 
            // rbAlle
            // 
            resources.ApplyResources(this.rbAlle, "rbAlle");
            this.rbAlle.Checked = true;
            this.rbAlle.Name = "rbAlle";
            this.rbAlle.TabStop = true;
            this.rbAlle.UseVisualStyleBackColor = true;
            // 
            // rbMarkierte
            // 
            resources.ApplyResources(this.rbMarkierte, "rbMarkierte");
            this.rbMarkierte.Name = "rbMarkierte";
            this.rbMarkierte.UseVisualStyleBackColor = true;
            // 
            // FrmKoordTransform
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbMarkierte);
            this.Controls.Add(this.rbAlle);
            this.Controls.Add(this.lblVerschiebungY);
            this.Controls.Add(this.lblVerschiebungZ);
            this.Controls.Add(this.lblVerschiebungX);
            this.Controls.Add(this.lblSkalierungY);
            this.Controls.Add(this.lblSkalierungZ);
            this.Controls.Add(this.lblSkalierungX);
            this.Controls.Add(this.lblSkalierung);
            this.Controls.Add(this.lblVerschiebung);
            this.Controls.Add(this.txtVerschiebungY);
            this.Controls.Add(this.txtVerschiebungZ);
            this.Controls.Add(this.txtVerschiebungX);
            this.Controls.Add(this.txtSkalierungY);
            this.Controls.Add(this.txtSkalierungZ);
            this.Controls.Add(this.txtSkalierungX);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnExecute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmKoordTransform";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region members

        /// <summary>
        /// private members
        /// </summary>
        private IContainer components;
        private Button btnHelp;
        private Button btnClose;
        private Button btnExecute;
        private TextBox txtSkalierungX;
        private TextBox txtSkalierungZ;
        private TextBox txtSkalierungY;
        private TextBox txtVerschiebungY;
        private TextBox txtVerschiebungZ;
        private TextBox txtVerschiebungX;
        private Label lblVerschiebung;
        private Label lblSkalierung;
        private Label lblSkalierungX;
        private Label lblSkalierungZ;
        private Label lblSkalierungY;
        private Label lblVerschiebungY;
        private Label lblVerschiebungZ;
        private Label lblVerschiebungX;
        /// <summary>
        /// This is the selection source used only by the "marked objects" option; it is set from
        /// outside through the Netzansicht property.
        /// </summary>
        private INetzansichtSelektion netzansicht;
        /// <summary>
        /// This is the system that supplies the full object lists for the "all" option and is
        /// validated after every run.
        /// </summary>
        private EvdaniaSystem extranSystem;
        private RadioButton rbAlle;
        private RadioButton rbMarkierte;
        #endregion
    }
}
