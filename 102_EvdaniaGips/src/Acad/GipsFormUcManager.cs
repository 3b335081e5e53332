/*
 * Hosts a GIPS user control inside a caller-supplied WinForms form that AutoCAD shows as a
 * modeless dialog, and reports the form to an IViewerManagerEx while it is open. Callers set
 * UserControl and Database first, then call PlaceUserControl: it docks the control into the form,
 * shows it, moves it back on screen if needed, registers with the viewer manager and hooks
 * FormClosing so the entry is removed again. SetCaption and Close then act on the same form.
 */
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gips.UI.Views;
using Evdania.Viewer.ManagerInterface;
using HEManagerInterface;
using Evdania.Gui.Controls;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

namespace Evdania.Gips.Acad
{
    public class GipsFormUcManager : IUcManager
    {
        private Form form;

        private UserControl userControl;
        private IViewerManagerEx viewerManager;
        private System.Drawing.Icon icon;

        // 090's IUcManager also tells how the control is shown: in a form of the caller's (the plug-in's) own.
        public eUcUse UcUse => eUcUse.CUSTOM_FORM;

        public string Database
        {
            get { return db; }
            set { db = value; }
        }

        // Setzt das UserControl im Manager.
        public object UserControl
        {
            set
            {
                userControl = (UserControl)value;
            }
        }

        private string db;

        /// <summary>
        /// Form und Viewermanager für die Darstellung im Gips Dokument
        /// </summary>
        /// <param name="f">Dokumentform</param>
        /// <param name="v">Viewermanager</param>
        public GipsFormUcManager(System.Windows.Forms.Form f, IViewerManagerEx v)
        {
            form = f;
            // The form's icon is captured here and written back after ShowModelessDialog in
            // PlaceUserControl.
            icon = f.Icon;
            viewerManager = v;
        }

        /// <summary>
        /// Setzt die Usercontrol in die Form
        /// </summary>
        public void PlaceUserControl()
        {
            
            form.Controls.Add(userControl);
            
            if (userControl != null)
                userControl.Dock = DockStyle.Fill;

            Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(form);
            // A negative X or Y makes the form 585x340 and centres it on the AutoCAD main window;
            // with the main window at (0,0) and 1920x1080 this gives (960-292, 540-170) = (668,
            // 370), using integer halves.
            if (form.Location.X < 0 || form.Location.Y < 0)
            {
                form.Size = new Size(585, 340);
                form.StartPosition = FormStartPosition.Manual;
                var acAppMainWindow = Autodesk.AutoCAD.Windows.WindowExtension.GetLocation(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow);
                var acAppMainWindowSize = Autodesk.AutoCAD.Windows.WindowExtension.GetSize(Autodesk.AutoCAD.ApplicationServices.Core.Application.MainWindow);
                form.Location = new System.Drawing.Point(
                                acAppMainWindow.X + acAppMainWindowSize.Width / 2 - (form.Size.Width / 2),
                                acAppMainWindow.Y + acAppMainWindowSize.Height / 2 - (form.Size.Height / 2));
            }
            form.Icon = icon;
            // Registration needs a non-null Database, so the setter must run before this method.
            if (viewerManager != null && db != null)
                viewerManager.AddWindow(this);

            // Each call attaches another FormClosing handler, so this method is meant to run once
            // per form.
            form.FormClosing += new FormClosingEventHandler(form_FormClosing);
            
            // Only controls that implement IKeyEventsHandler are flagged with IsGips; other
            // controls are left as they are.
            if (userControl as Evdania.Gui.Controls.IKeyEventsHandler is Evdania.Gui.Controls.IKeyEventsHandler ctrl)
            {
                ctrl.IsGips = true;
            }
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (viewerManager != null)
                viewerManager.RemoveWindow(this);
        }

        /// <summary>
        /// Setzt die Überschrift der Gips-Form
        /// </summary>
        public void SetCaption()
        {
            // The caption is the control's Text, " - " and the viewer manager's active database,
            // e.g. "Haltungen - Netz1".
            if (userControl != null && form != null)
                form.Text = userControl.Text + " - " +viewerManager.ActiveDatabase;
        }

        /// <summary>
        /// Schließt die Gips-Form
        /// </summary>
        public void Close()
        {
            if (form != null)
                form.Close();
        }
    }
}
