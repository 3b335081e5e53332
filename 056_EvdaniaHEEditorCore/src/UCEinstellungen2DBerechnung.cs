/*
 * Edits one setting of the 2D calculation: the minimum water level, stored as the variable
 * "MIN_WATERLEVEL_2D" in invariant-culture text. The constructor that takes an EvdaniaSystem loads
 * the value after building the controls, while the parameterless one loads nothing. Values outside
 * 0.1 to 25 are flagged by the error provider while typing and clamped when the box loses focus.
 * SaveToDB writes the current value back in the same format that LoadFromDB parses.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungen2DBerechnung : UCEinstellungenDatenbank
    {
        private readonly ErrorProvider m_errorProvider;

        private IContainer components;
        private NumericTextBox numMinWasserstand;
        private Label label1;
        private Label label2;

        /// <summary>
        /// This constructor loads no value.
        /// </summary>
        public UCEinstellungen2DBerechnung()
        {
            m_errorProvider = new ErrorProvider();
            InitializeComponent();
        }

        public UCEinstellungen2DBerechnung(EvdaniaSystem evdaniaSystem)
            : base(evdaniaSystem)
        {
            m_errorProvider = new ErrorProvider();

            InitializeComponent();
            // This must follow InitializeComponent, because LoadFromDB writes into
            // numMinWasserstand.
            LoadFromDB();

            numMinWasserstand.AllowDigits = true;
            numMinWasserstand.AllowNegativ = false;
        }

        private void LoadFromDB()
        {
            string strMinWasserstand = null;
            // The string starts as null. If it is left unchanged, TryParse fails and the default
            // below is used.
            GetVariableValue("MIN_WATERLEVEL_2D", ref strMinWasserstand);
            double dMinWasserstand;
            // With the invariant culture and NumberStyles.Float, "0.5" parses on any locale, but
            // "0,5" fails and gives 1.0.
            if (!double.TryParse(strMinWasserstand, NumberStyles.Float, CultureInfo.InvariantCulture, out dMinWasserstand))
            {
                dMinWasserstand = 1.0;
            }
            numMinWasserstand.DecimalValue = (decimal)dMinWasserstand;
        }

        protected override bool SaveToDB()
        {
            // Invariant formatting matches LoadFromDB, so a value such as 2.5 is stored as "2.5"
            // and reads back unchanged.
            SetVariableValue("MIN_WATERLEVEL_2D", numMinWasserstand.DecimalValue.ToString(CultureInfo.InvariantCulture));
            return true;
        }

        protected override bool CheckValues()
        {
            // The range is enforced by the Leave handler, not here.
            return true;
        }

        protected override string Description
        {
            get { return Resources.Berechnungsansatz2D; }
        }

        private void numMinWasserstand_Leave(object sender, EventArgs e)
        {
            // Clamps to the same bounds that TextChanged reports: 0.05 becomes 0.1, and 30 becomes
            // 25.
            if (numMinWasserstand.DecimalValue < (decimal)0.1)
            {
                numMinWasserstand.DecimalValue = (decimal)0.1;
            }
            if (numMinWasserstand.DecimalValue > 25)
            {
                numMinWasserstand.DecimalValue = 25;
            }
        }

        private void numMinWasserstand_TextChanged(object sender, EventArgs e)
        {
            if (numMinWasserstand.DecimalValue < (decimal)0.1 || numMinWasserstand.DecimalValue > 25)
            {
                // The bounds are formatted in the current culture, so 0.1 may display as "0,1 mm".
                m_errorProvider.SetError(numMinWasserstand, string.Format(Resources.MeldungErlaubterWertebereich, string.Format("{0} mm", 0.1), string.Format("{0} mm", 25)));
                return;
            }
            // Clear removes every error of this provider, which serves only this box.
            m_errorProvider.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungen2DBerechnung));
            numMinWasserstand = new NumericTextBox();
            label1 = new Label();
            label2 = new Label();
            SuspendLayout();
            //
            // numMinWasserstand
            //
            numMinWasserstand.AllowDigits = true;
            numMinWasserstand.AllowGroupSeperator = false;
            numMinWasserstand.AllowNegativ = false;
            resources.ApplyResources(numMinWasserstand, "numMinWasserstand");
            numMinWasserstand.Name = "numMinWasserstand";
            numMinWasserstand.TextChanged += numMinWasserstand_TextChanged;
            numMinWasserstand.Leave += numMinWasserstand_Leave;
            //
            // label1
            //
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            //
            // label2
            //
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            //
            // UCEinstellungen2DBerechnung
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(numMinWasserstand);
            Name = "UCEinstellungen2DBerechnung";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
