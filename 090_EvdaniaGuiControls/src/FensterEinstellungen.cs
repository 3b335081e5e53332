using System;
using System.Windows.Forms;
using System.Configuration;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Klasse zum fixieren der Fenstereinstellungen
    /// </summary>
    public class FensterEinstellungen : ApplicationSettingsBase
    {
        #region globale Variablen ----------------------------------

        private FrmSettingsBasis m_frm;

        #endregion

        #region Konstruktoren --------------------------------------

        public FensterEinstellungen(FrmSettingsBasis frm, string settingskey)
            : base(settingskey)
        {
            m_frm = frm;
            // Values are applied at construction; ReloadSettings applies them again after a
            // reload.
            Set();
        }

        #endregion   

        #region Funktionen -----------------------------------------

        private void Set()
        {
            // In the designer nothing is read or applied, so the stored layout never changes the
            // design surface.
            if (m_frm.InDesignModus)
                return;
            // Fenstergröße wird gesetzt
            if (WindowState == FormWindowState.Maximized)
            {
                // Minimized is never restored, since Save skips that state; anything other than
                // maximized opens as Normal.
                m_frm.WindowState = WindowState;
            }
            else
            {
                m_frm.WindowState = FormWindowState.Normal;
            }

            // The stored position is used only if it lies on a screen, so a window saved on a
            // monitor that is now gone does not open out of sight.
            if (IsCoordinateValid(KoordinateX, KoordinateY))
            {
                // Position der letzen Session uebernehmen
                m_frm.StartPosition = FormStartPosition.Manual;
                m_frm.Left = KoordinateX;
                m_frm.Top = KoordinateY;
            }

            // Hoehe und Breite uebernehmen wenn nicht maximiert
            if (m_frm.FormBorderStyle == FormBorderStyle.Sizable ||
                m_frm.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                // Zero is the default value, so a first run with nothing stored keeps the form's
                // own size.
                if (Hoehe != 0 && Breite != 0)
                {
                    m_frm.Height = Hoehe;
                    m_frm.Width = Breite;
                }
            }
        }

        /// <summary>
        /// Overrides the default Save method, and updates the XML configuration file contents based on the
        /// current values of the settings properties. Adapted to FrmSettingsBasis.
        /// </summary>
        public override void Save()
        {
            // As in Set, the designer never writes settings.
            if (m_frm.InDesignModus)
                return;

            // don't save the window size and state in mimimized state
            if (m_frm.WindowState == FormWindowState.Minimized)
                    return;

            // Fenster-Status wird gespeichert
            WindowState = m_frm.WindowState;

            // Werte werden nur erkannt wenn Normal-Status
            if (m_frm.FormBorderStyle == FormBorderStyle.Sizable ||
                m_frm.FormBorderStyle == FormBorderStyle.SizableToolWindow)
            {
                // Size is stored only for resizable borders, matching the check in Set. When
                // maximized this stores the maximized size.
                Hoehe = m_frm.Height;
                Breite = m_frm.Width;
            }

            // Aktuelle Fensterposition speichern
            KoordinateX = m_frm.Left;
            KoordinateY = m_frm.Top;

            // Must come last, after every property has been copied from the form.
            base.Save();
        }

        /// <summary>
        /// Reloads the settings from the XML configuration file. This is useful for loading user
        /// settings that have been saved by a prior application session following a call to the
        /// Save method of the settings class.
        /// </summary>
        public void ReloadSettings()
        {
            base.Reload();

            Set();
        }

        /// <summary>
        /// Checks, of the coordinates are valid, that is. if they are on any monitor.
        /// </summary>
        protected bool IsCoordinateValid(int x, int y)
        {
            // areas not covered by the screens result in undesired behaviour, because the form is not visible
            // thus, an area is needed on the screens

            // the outermost edges of all screens
            int leftEdge = System.Int32.MaxValue;
            // Start values make the first screen always set both edges; with no screens,
            // leftMostScreen stays null and the check fails.
            int rightEdge = System.Int32.MinValue;
            // the right edge of the leftmost screen
            Screen leftMostScreen = null;
            // calculate the edges
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.Bounds.Left < leftEdge)
                    leftEdge = screen.Bounds.Left;
                if (screen.Bounds.Right > rightEdge)
                    rightEdge = screen.Bounds.Right;
                // Despite its name this keeps the last screen in the list whose bounds strictly
                // contain x, not the leftmost one; an x exactly on a left or right border matches
                // no screen.
                if (screen.Bounds.Left < x)
                    if (screen.Bounds.Right > x)
                        leftMostScreen = screen;
            }

            if (leftMostScreen == null)
                return false;

            if ((x < leftEdge) || (x > rightEdge))
                return false;

            // Only the vertical range of that one screen is checked. For example, with a screen at
            // 0..1920 x 0..1080, y = 1200 fails even if another screen lies below it.
            if ((y < leftMostScreen.Bounds.Top) || (y > leftMostScreen.Bounds.Bottom))
                return false;

            return true;
        }

        #endregion   

        #region Eigenschaften --------------------------------------

        /// <summary>
        /// Each setting defaults to "0". For WindowState that is Normal, for size and position it
        /// means "nothing stored".
        /// </summary>
        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public int Hoehe
        {
            get { return ((int)(this["Hoehe"])); }
            set { this["Hoehe"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public int Breite
        {
            get { return ((int)(this["Breite"])); }
            set { this["Breite"] = value; }
        }


        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public int KoordinateX
        {
            get { return ((int)(this["KoordinateX"])); }
            set { this["KoordinateX"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public int KoordinateY
        {
            get { return ((int)(this["KoordinateY"])); }
            set { this["KoordinateY"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public System.Windows.Forms.FormWindowState WindowState
        {
            get { return ((System.Windows.Forms.FormWindowState)(this["WindowState"])); }
            set { this["WindowState"] = value; }
        }

        #endregion

    }
}
