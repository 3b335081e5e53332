using System;

using System.Windows.Forms;
using System.Drawing;


namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Stellt den UserControl-Manager bereit
    /// </summary>
    public class FormUcManager : HEManagerInterface.IUcManagerCore, HEManagerInterface.IUcManager
    {
        // Form
        private Form form;

        // Usercontrol
        private System.Windows.Forms.UserControl userControl;

        // Aktuelle Datenbank
        private String db;

        // Hauptform (des Hauptprogramms)
        private IDockPageContainer mainForm;
        #region Properties

        public HEManagerInterface.eUcUse UcUse
        {
            // Always FORM, whatever the host is.
            get { return HEManagerInterface.eUcUse.FORM; }
        }

        public object UserControl
        {
            // Write-only; an object that is not a UserControl throws InvalidCastException here.
            set { userControl = (System.Windows.Forms.UserControl)value; }
        }

        public String Database
        {
            get { return db; }
            set { db = value; }
        }

        #endregion

        #region Konstruktoren

        public FormUcManager(System.Windows.Forms.UserControl uc, IDockPageContainer mainform)
        {
            userControl = uc;
            mainForm = mainform;

            // The icon is taken once, at construction; the cast throws if WindowIcon is not an
            // Icon.
            form = new Form
            {
                Icon = (Icon)mainForm.WindowIcon
            };
        }

        #endregion

        #region Funktionen

        /// <summary>
        /// The form is shown before the database is read and before registering with the main form.
        /// </summary>
        public void PlaceUserControl()
        {
            // Usercontrol platzieren
            form.Controls.Add(userControl);
            // Fill is set after adding, so the control takes up the whole client area of the host
            // form.
            userControl.Dock = DockStyle.Fill;
            form.Show();

            // Datenbank holen
            Database = mainForm.ActiveDatabase;

            // Usercontrol an Hauptform übergeben
            mainForm.AddWindow((userControl as HEManagerInterface.IUcManager) ?? this);
        }

        public void SetCaption()
        {
            // Copies the text once; later changes to the control's text show up only on the next
            // call.
            form.Text = userControl.Text;
        }

        /// <summary>
        /// Close comes before RemoveWindow. If the control does not implement IUcManager, this
        /// manager is passed to both AddWindow and RemoveWindow.
        /// </summary>
        public void Close()
        {
            // Form Schließen
            form.Close();

            // Usercontrol von Hauptform entfernen
            mainForm.RemoveWindow((userControl as HEManagerInterface.IUcManager) ?? this);
        }
        #endregion
    }
}
