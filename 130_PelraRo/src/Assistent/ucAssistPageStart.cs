/*
 * First wizard page, where the user enters the name of the new rain series. The name is checked in
 * two places. TextChanged rolls back any edit that exceeds 30 characters, and Check, run by Next,
 * rejects a name that is empty, too long, or already held by a series in s_form.ExtranSystem. When
 * focus leaves the box, an existing series with that name is reported, or offered for deletion if
 * IsAllowedToDeleteExistingRainSeries is set.
 */
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using PelraRo.Properties;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Die erste Seite des Assistenten, auf der Sie den Namen der zu erstellenden Regenreihe eingeben
    /// </summary>
    public partial class ucAssistPageStart : ucPageBase
    {
        #region Feld

        /// <summary>
        /// Holds the last text of at most 30 characters, which TextChanged restores when a longer
        /// text is entered.
        /// </summary>
        private string strName = "";

        #endregion

        public ucAssistPageStart()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Decides whether leaving the name box offers to delete an existing series or only reports
        /// it.
        /// </summary>
        public bool IsAllowedToDeleteExistingRainSeries { get; set; }

        public override void Init()
        {
            base.Init();
            
            s_form.Anweisung = Resource.AnweisungPageStart;
            s_form.Titel     = Resource.TitelPageStart;
            // This is the first page, so there is no previous page to go to.
            s_form.PrevButton.Enabled = false;
            txtName.Focus();
        }

        private void ucAssistPageStart_Load(object sender, EventArgs e)
        {

        }

        protected override bool Check()
        {
            // The text is trimmed, so a name of only spaces counts as empty. The stored name,
            // however, stays untrimmed.
            if (string.IsNullOrEmpty(txtName.Text.Trim()))
            {
                MessageBox.Show(this, Resource.AssistentNameLeer, string.Empty);
                return false;
            }

            // Es stehen nur 30 Zeichen für den Datensatzamen zur Verfügung.
            if (txtName.Text.Length > 30)
            {
                MessageBox.Show(this, Resource.AssistentNameZuLang, string.Empty);
                return false;
            }

            // Gibt es die Regenreihe mit diesem Namen?
            RegenreiheDO regenReihe = s_form.ExtranSystem.GetByName<RegenreiheDO>(txtName.Text, false);
            // The lookup runs again here, so a series that the user chose not to delete, or that
            // failed to delete, still blocks Next.
            if (null != regenReihe)
                {
                    MessageBox.Show(this, Resource.AssistentNameBelegt, string.Empty);
                    return false;
                }

            return true;
        }

        /// <summary>
        /// Der vom Benutzer eingege Regenreihenname
        /// </summary>
        public string RegenreiheName
        {
            get { return txtName.Text; }
        }

        public override bool Next()
        {
            if (!Check())
                return false;

            ShowPage(s_form.PageDauer);
            return true;
        }

        public override bool Previous()
        {
            return false;
        }

        private void txtName_Leave(object sender, EventArgs e)
        {
            // Es wird die Regenreihe mit diesem Namen gesucht.
            RegenreiheDO regenReihe = s_form.ExtranSystem.GetByName<RegenreiheDO>(txtName.Text, false);
            if (null != regenReihe)
            {
                // Without the permission flag, the user only gets an error naming the series.
                if (this.IsAllowedToDeleteExistingRainSeries) 
                {
                    if (MessageBox.Show(this, Resource.ExistiertSchonFrageLoeschen, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        try
                        {
                            // If deletion throws, the message is shown and the series remains.
                            // Check will then reject the name.
                            this.s_form.ExtranSystem.Delete(regenReihe);
                        }
                        catch (Exception exc)
                        {
                            MessageBox.Show(this, exc.Message, string.Empty);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, string.Format(Resource.RegenreiheExistiertSchonMitName, txtName.Text), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Assigning strName fires this handler again. The restored text fits, so strName is set to
        /// the same value before the message appears. For example, typing a 31st character restores
        /// the 30-character text, and pasting 40 characters into an empty box restores "".
        /// </summary>
        private void txtName_TextChanged(object sender, EventArgs e)
        {
            if (txtName.Text.Length > 30)
            {
                txtName.Text = strName;
                MessageBox.Show(this, Resource.AssistentNameZuLang, string.Empty);
                return;
            }

            strName = txtName.Text;
        }
    }
}
