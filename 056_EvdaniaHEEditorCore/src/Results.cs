// Missing from the build: the aspect ratio shown beside the profile table (EvdaniaProfilBindingList.Result),
// as 103's copy of the profile binding list holds it (103_EvdaniaHEEditor/src/EvdaniaProfilBindingList.cs,
// which stays out: 056's binding list is the one built).
using System.ComponentModel;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// .Net Interface. Diese Klasse dient zur Anbindung der Profile im DatagridView.
    /// </summary>
    public class Results : INotifyPropertyChanged
    {
        protected string m_strSeitenverhaeltnis;

        public Results()
        {
            this.m_strSeitenverhaeltnis = "";
        }

        public virtual string Seitenverhaeltnis
        {
            get { return this.m_strSeitenverhaeltnis; }
            set
            {
                if (this.m_strSeitenverhaeltnis != value)
                {
                    this.m_strSeitenverhaeltnis = value;
                    Notify("Seitenverhaeltnis");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void Notify(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
