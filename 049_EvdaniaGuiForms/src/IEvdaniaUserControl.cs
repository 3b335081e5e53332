/*
 * Declares a data-bound user control. SetDataBinding hands it a BindingSource, the entity type, a
 * tooltip and separate error and warning providers, which the two provider properties expose
 * afterwards.
 */
using System;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Mindestanspruch einer Datenbank User-Control
    /// </summary>
    public interface IEvdaniaUserControl
    {
        void SetDataBinding(BindingSource dataSource, Type t, ToolTip tt, ErrorProvider errorProv, ErrorProvider warningProv);

        /// <summary>
        /// The handler receives ShowHEDialogEventArgs, as set by the ShowHEDialogEventHandler
        /// delegate.
        /// </summary>
        event ShowHEDialogEventHandler ShowHEDialog;

        bool Enabled { get; set; }

        ErrorProvider ErrorProvider { get; }

        ErrorProvider WarningProvider { get; }

        void SetErrorProvider();

        void SetNull();
    }
}
