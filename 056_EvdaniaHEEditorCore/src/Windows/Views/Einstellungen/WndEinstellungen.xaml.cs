/*
 * Opens the settings window on a new EinstellungenViewModel built from the given Extran system and
 * editor settings. It shows the requested page, or the Allgemein page when no page is passed. The
 * view model becomes the DataContext and receives the window's Close as CloseAction, so the view
 * model can close the window itself.
 */
using System;
using System.Windows.Controls;

using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.HE_Editor.Core.Windows.ViewModels;
using Evdania.Gui.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.Windows.Views.Einstellungen
{
    /// <summary>
    /// Interaction logic for WndEinstellungen.xaml
    /// </summary>
    public partial class WndEinstellungen
    {
        #region Properties

        internal EinstellungenViewModel ViewModel { get; set; }

        #endregion Properties

        #region Constructor

        public WndEinstellungen(ExtranSystem extransystem, EditorEinstellungen editorEinstellungen, EinstellungenViewModel.EinstellungsPage page)
        {
            InitializeComponent();

            ViewModel = new EinstellungenViewModel(extransystem, editorEinstellungen, page);

            DataContext = ViewModel;
            ViewModel.CloseAction = new Action(Close);
        }

        /// <summary>
        /// Same setup as the other constructor, with the page fixed to Allgemein.
        /// </summary>
        public WndEinstellungen(ExtranSystem extransystem, EditorEinstellungen editorEinstellungen)
        {
            InitializeComponent();

            ViewModel = new EinstellungenViewModel(extransystem, editorEinstellungen, EinstellungenViewModel.EinstellungsPage.Allgemein);

            DataContext = ViewModel;
            ViewModel.CloseAction = new Action(Close);
        }

        #endregion Constructor
    }
}
