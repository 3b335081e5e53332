using System;
using System.Windows.Forms;

namespace PelraRo.Assistent
{
    /// <summary>
    /// Basis der Seiten des Modellregen-Assistenten: alle Seiten teilen das eine Assistentenformular
    /// <see cref="s_form"/>, zeigen sich über <see cref="ShowPage"/> in dessen Inhaltsbereich und merken sich
    /// beim Anzeigen den Zustand der Schaltflächen Weiter/Zurück.
    /// </summary>
    public class ucPageBase : UserControl
    {
        /// <summary>
        /// Das Assistentenformular aller Seiten (statisch: es muss gesetzt sein, bevor eine Seite erstellt wird,
        /// da die KOSTRA-Seite schon im Konstruktor die Datensätze des Systems liest).
        /// </summary>
        private static FrmRegenAssistent s_formular;

        protected FrmRegenAssistent s_form
        {
            get { return s_formular; }
        }

        private readonly ButtonState m_bsNext = new ButtonState();
        private readonly ButtonState m_bsPrev = new ButtonState();

        public ucPageBase()
        {
            AutoScaleMode = AutoScaleMode.None;
        }

        /// <summary>
        /// Setzt das Formular für alle Seiten.
        /// </summary>
        public FrmRegenAssistent Formular
        {
            set { s_formular = value; }
        }

        /// <summary>
        /// Macht diese Seite zur aktuellen Seite und merkt sich den Zustand der Schaltflächen.
        /// </summary>
        public virtual void Init()
        {
            s_form.currentPage = this;
            SaveButtonStates();
        }

        protected void SaveButtonStates()
        {
            m_bsNext.Save(s_form.NextButton);
            m_bsPrev.Save(s_form.PrevButton);
        }

        protected void RestoreButtonStates()
        {
            m_bsNext.Restore(s_form.NextButton);
            m_bsPrev.Restore(s_form.PrevButton);
        }

        protected virtual bool Check()
        {
            return false;
        }

        public virtual bool Next()
        {
            return false;
        }

        public virtual bool Previous()
        {
            return false;
        }

        /// <summary>
        /// Ersetzt diese Seite im Inhaltsbereich des Formulars durch die angegebene und initialisiert sie.
        /// </summary>
        protected void ShowPage(ucPageBase page)
        {
            s_form.SuspendLayout();
            s_form.panelInhalt.Controls.Remove(this);
            s_form.panelInhalt.Controls.Add(page);
            page.Init();
            s_form.ResumeLayout();
        }
    }

    /// <summary>
    /// Sichtbarkeit, Freigabe und Text einer Schaltfläche, damit sie wiederhergestellt werden können.
    /// </summary>
    internal class ButtonState
    {
        private bool m_bVisible;
        private bool m_bEnabled;
        private string m_strText;

        public void Save(Button btn)
        {
            m_bVisible = btn.Visible;
            m_bEnabled = btn.Enabled;
            m_strText = btn.Text;
        }

        public void Restore(Button btn)
        {
            btn.Visible = m_bVisible;
            btn.Enabled = m_bEnabled;
            btn.Text = m_strText;
        }
    }
}
