using System.Collections.Generic;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Basisklasse für die Seiten des Einleiter-Assistenten
    /// </summary>
    public class ucPageBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Referenz zum aufrufenden Formular
        /// </summary>
        protected static FrmEinleiterAssistent s_form;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Dient zum Speichern des Zustands eines Buttons
        /// </summary>
        private ButtonState m_bsNext = new ButtonState();

        /// <summary>
        /// Dient zum Speichern des Zustands eines Buttons
        /// </summary>
        private ButtonState m_bsPrev = new ButtonState();

        #region Methoden

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public ucPageBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialisiert die dargestellte Seite
        /// </summary>
        public virtual void Init()
        {
            // s_form is static, so every page shares one form reference; the Formular setter must
            // have run on some page before Init, or this line throws NullReferenceException.
            s_form.currentPage = this;

            // The states saved here are what RestoreButtonStates brings back, so a page that
            // changes the back or next button before calling base.Init loses the earlier state.
            SaveButtonStates();
        }

        /// <summary>
        /// Sichert den Zustand des Zurück und Weiter-Buttons
        /// </summary>
        protected void SaveButtonStates()
        {
            m_bsNext.Save(s_form.NextButton);
            m_bsPrev.Save(s_form.PrevButton);
        }

        /// <summary>
        /// Stellt den Zustand des Zurück und Weiter-Buttons wiederher
        /// </summary>
        protected void RestoreButtonStates()
        {
            m_bsNext.Restore(s_form.NextButton);
            m_bsPrev.Restore(s_form.PrevButton);
        }

        /// <summary>
        /// Überprüft, ob alle Eingaben korrekt sind und zur nächsten Seite gewechselt werden kann
        /// </summary>
        /// <returns>Gibt true zurück, wenn alle Eingaben gültig sind</returns>
        protected virtual bool Check()
        {
            // The base check never passes; derived pages must override it to allow moving on.
            return false;
        }

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Setter für die Referenz zum Formular
        /// </summary>
        public FrmEinleiterAssistent Formular
        {
            set { s_form = value; }
        }

        /// <summary>
        /// Wird aufgerufen, wenn auf der Wizardseite der Button "Weiter" gedrückt wird
        /// </summary>
        /// <returns>True, wenn der Wizard fortfahren kann</returns>
        public virtual bool Next()
        {
            // Returning false means a page that does not override this keeps the wizard where it
            // is.
            return false;
        }

        /// <summary>
        /// Wird aufgerufen, wenn auf der Wizardseite der Button "Zurück" gedrückt wird
        /// </summary>
        /// <returns>True, wenn der Wizard fortfahren kann</returns>
        public virtual bool Previous()
        {
            return false;
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Zeigt eine neue Seite im Wizard an
        /// </summary>
        /// <param name="page"></param>
        protected void ShowPage(ucPageBase page)
        {
            // Layout is suspended so that removing this page and adding the next one are laid out
            // once, not twice.
            s_form.SuspendLayout();

            // This page only leaves the panel's control collection; it is not disposed and can be
            // shown again later.
            s_form.panelInhalt.Controls.Remove(this);
            s_form.panelInhalt.Controls.Add(page);

            // Init runs after the page is in the panel, so the new page becomes currentPage and
            // saves the button states as they are when it appears.
            page.Init();
            s_form.ResumeLayout();
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ucPageBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucPageBase";
            this.Size = new System.Drawing.Size(513, 214);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
