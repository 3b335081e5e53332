using System.Windows;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using System.Windows.Threading;
using System.ComponentModel;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Evdania.Gui.SourceGenerator", "1.0.0")]
    internal partial class VersickerungselementViewModel : SpeicherbauwerkViewModel<VersickerungselementDO>
    {
        public VersickerungselementViewModel(EvdaniaSystem system, VersickerungselementDO speicherbauwerk) : base(system, speicherbauwerk)
        {

        }
        protected override void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnEntityPropertyChanged(sender, e);

            if (e.PropertyName == "Typ")
            {
                OnPropertyChanged("HasTable");
                OnPropertyChanged("CanSetVolume");
                OnPropertyChanged("TabelleVisibility");
                OnPropertyChanged("VersickerungsschachtVisibility");
                OnPropertyChanged("RigoleVisibility");
            }
        }

        public override string HelpId
        {
            get { return EvdaniaHelpTopicId_HystemExtran.VersickerungselementeDefinieren; }
        }

        public override bool HasTable
        {
            get { return this._evdaniaObjekt.Typ == EVersickerungselement.Tabelle; }
        }

        override protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> SpeicherbauwerkTabelle
        {
            get { return this.Tabelle; }
            set { this.Tabelle = value; }
        }

        public Visibility VersickerungsschachtVisibility
        {
            get
            {
                return this._evdaniaObjekt.Typ == EVersickerungselement.Versickerungsschacht ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility RigoleVisibility
        {
            get
            {
                return this._evdaniaObjekt.Typ == EVersickerungselement.Rohr_Rigole ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected override void SetGelaendehoehe(double? gh)
        {
            if (gh.HasValue)
                this.Gelaendehoehe0 = gh;
        }
    }
}
