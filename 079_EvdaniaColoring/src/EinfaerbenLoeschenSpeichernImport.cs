using System;
using System.Windows.Forms;

namespace Evdania.Coloring
{
    /// <summary>
    /// Handler der Schaltflächen Löschen, Speichern, Import und Gruppe erstellen des Einfärbedialogs.
    /// Das aufrufende Programm leitet davon ab und setzt die Handler, die es braucht.
    /// </summary>
    public abstract class EinfaerbenLoeschenSpeichernImport
    {
        protected virtual void btnDelete_Click(object sender, EventArgs e) { }
        protected virtual void btnSave_Click(object sender, EventArgs e) { }
        protected virtual void btnImport_Click(object sender, EventArgs e) { }
        protected virtual void btnCreateGroup_Click(object sender, EventArgs e) { }

        internal void Connect(Button btnDelete, Button btnSave, Button btnImport, Button btnCreateGroup)
        {
            btnDelete.Click += btnDelete_Click;
            btnSave.Click += btnSave_Click;
            btnImport.Click += btnImport_Click;
            btnCreateGroup.Click += btnCreateGroup_Click;
        }
    }

    /// <summary>
    /// Handler der Schaltflächen Zurücksetzen, Alles zurücksetzen, Einfärben, Schließen und Hilfe des
    /// Einfärbedialogs. Das aufrufende Programm leitet davon ab und setzt die Handler, die es braucht.
    /// </summary>
    public abstract class EinfaerbenZuruecksAnzeigenSchliessenHilfe
    {
        public virtual void btnZuruecksetzen_Click(object sender, EventArgs e) { }
        public virtual void btnAllesZuruecksetzen_Click(object sender, EventArgs e) { }
        public virtual void btnEinfaerben_Click(object sender, EventArgs e) { }
        public virtual void btnSchliessen_Click(object sender, EventArgs e) { }
        public virtual void btnHilfe_Click(object sender, EventArgs e) { }

        internal void Connect(Button btnZuruecksetzen, Button btnAllesZuruecksetzen, Button btnEinfaerben, Button btnSchliessen, Button btnHilfe)
        {
            btnZuruecksetzen.Click += btnZuruecksetzen_Click;
            btnAllesZuruecksetzen.Click += btnAllesZuruecksetzen_Click;
            btnEinfaerben.Click += btnEinfaerben_Click;
            btnSchliessen.Click += btnSchliessen_Click;
            btnHilfe.Click += btnHilfe_Click;
        }
    }
}
