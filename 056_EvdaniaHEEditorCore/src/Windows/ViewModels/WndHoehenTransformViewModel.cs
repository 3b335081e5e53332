/*
 * View model for a dialog choosing the target height reference system (HBS). The constructor loads
 * the HBS list, preselects its first entry and finds the current one by matching the system's
 * HoehenbezugssystemNeu. OK is enabled only when the selection differs from the current system; OK
 * and Cancel both set DialogResult on the window passed as command parameter. Changing SelectedHBS
 * also notifies HinweisTransform, which returns a hint unless both systems are convertible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
    public class WndHoehenTransformViewModel : INotifyPropertyChanged
    {
        private ExtranSystem _extransystem;

        private List<HBS> _ListeHBS;

        private HBS _AktuellesHBS;

        private HBS _SelectedHBS;

        public event PropertyChangedEventHandler PropertyChanged;

        public RelayCommand HilfeCommand { get; set; }

        /// <summary>
        /// Schließt den Dialog mit Ok
        /// </summary>
        public RelayCommand CloseCommand { get; set; }

        /// <summary>
        /// Schließt den Dialog mit Cancel
        /// </summary>
        public RelayCommand CancelCommand { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="extransystem"></param>
        public WndHoehenTransformViewModel(ExtranSystem extransystem)
        {
            if(extransystem == null)
                throw new ArgumentNullException();
            _extransystem = extransystem;

            HilfeCommand = new RelayCommand(a => true, a => Hilfe());

            // The command parameter must be the dialog Window opened with ShowDialog, since
            // setting DialogResult on it reports the result to the caller.
            CloseCommand = new RelayCommand(a => CanClose(), wnd => {
                                                                        (wnd as Window).DialogResult =
                                                                            true;
                                                                       ((Window) wnd)?.Close();                //Dialog wird geschlossen
                                                                    
                                                                    }); 
            CancelCommand = new RelayCommand(a => true, wnd => {
                                                                   (wnd as Window).DialogResult =
                                                                       false;                                    //Dialog mit "Abbrechen" geschlossen
                                                                   ((Window) wnd)?.Close();
                                                               });
            _ListeHBS = HBS.GetListHBSs();
            // Throws if the list is empty; no handler is attached yet in the constructor, so
            // HinweisTransform is not evaluated here while AktuellesHBS is still null.
            SelectedHBS = _ListeHBS[0];
            // Find returns null when no entry's Hbs equals HoehenbezugssystemNeu.
            AktuellesHBS = _ListeHBS.Find(hbs => hbs.Hbs == _extransystem.HoehenbezugssystemNeu);
        }
        private void OnPropertyChanged([CallerMemberName] string propName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        #region Properties
        /// <summary>
        /// Das im Projekt momenten verwendete HBS
        /// </summary>
        public HBS AktuellesHBS
        {
            get => _AktuellesHBS;
            // The private setter raises no notification; the value is fixed after construction.
            private set => _AktuellesHBS = value;
        }

        /// <summary>
        /// Liste mit allen für die Transformation vorhandenen <see cref="HBS"/>
        /// </summary>
        public List<HBS> ListeHBS
        {
            get => _ListeHBS;
            private set => _ListeHBS = value;
        }

        /// <summary>
        /// Das vom user im Controll ComboBoxHBS selektierte HBS
        /// </summary>
        public HBS SelectedHBS
        {
            get => _SelectedHBS;
            set
            {
                _SelectedHBS = value;

                OnPropertyChanged(nameof(SelectedHBS));
                // HinweisTransform depends on SelectedHBS, so it is notified along with it.
                OnPropertyChanged(nameof(HinweisTransform));
            }
        }

        public string HinweisTransform
        {
            get
            {
                // The hint appears if either the selected or the current system is not
                // convertible; otherwise the text is empty.
                if (!SelectedHBS.IsKonvertierbar || !AktuellesHBS.IsKonvertierbar)
                    return Core.Properties.ResourcesWpf.NurDHHN92undDHHN2016konvertierbar;
                else return string.Empty;
            }
            private set { }
        }
        #endregion

        #region Methods
        private bool CanClose()
        {
            // Compares the Hbs values, so choosing the current system keeps OK disabled.
            return AktuellesHBS.Hbs != SelectedHBS.Hbs;
        }

        /// <summary>
        /// Anzeige der Hilfe
        /// </summary>
        private void Hilfe()
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.HoehetransformationsAssistent);
        }
        #endregion
    }
}
