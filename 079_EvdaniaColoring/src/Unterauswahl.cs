using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Wahl der Unterkategorie über Optionsfelder, deren Tag die Unterkategorie trägt.
    /// Meldet jede Änderung der Unterkategorie über PropertyChanged.
    /// </summary>
    public class Unterauswahl : IUnterkategorieUI, INotifyPropertyChanged
    {
        private readonly List<RadioButton> _radioButtons = new List<RadioButton>();
        private RadioButton _rbGruppe;
        /// <summary>Zu Beginn sind die Kanten gewählt.</summary>
        private ESubKategorie _subKategorie = ESubKategorie.Kante;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Übernimmt die Optionsfelder; fehlende werden als null übergeben.
        /// </summary>
        public void Init(RadioButton rbKnoten, RadioButton rbKante, RadioButton rbGruppe,
                         RadioButton rbEinzelflaeche, RadioButton rbEinzugsflaeche, RadioButton rbStrassenablauf)
        {
            _rbGruppe = rbGruppe;
            foreach (RadioButton rb in new[] { rbKnoten, rbKante, rbGruppe, rbEinzelflaeche, rbEinzugsflaeche, rbStrassenablauf })
            {
                if (rb == null)
                    continue;
                _radioButtons.Add(rb);
                rb.CheckedChanged += RadioButton_CheckedChanged;
            }
            SetChecked();
        }

        public ESubKategorie SubKategorie
        {
            get { return _subKategorie; }
            set
            {
                if (value == _subKategorie)
                    return;
                _subKategorie = value;
                SetChecked();
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SubKategorie)));
            }
        }

        /// <summary>
        /// Gruppen wählbar (nur wenn das Modell Gruppen hat)
        /// </summary>
        public bool GruppeEnabled
        {
            get { return _rbGruppe != null && _rbGruppe.Enabled; }
            set
            {
                if (_rbGruppe != null)
                    _rbGruppe.Enabled = value;
            }
        }

        private void SetChecked()
        {
            foreach (RadioButton rb in _radioButtons)
            {
                if (rb.Tag is ESubKategorie sub && sub == _subKategorie)
                    rb.Checked = true;
            }
        }

        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked && rb.Tag is ESubKategorie sub)
                SubKategorie = sub;
        }
    }
}
