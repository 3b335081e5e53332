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

        /// <summary>Ob die Schaltfläche angezeigt wird (Vorgabe: ja).</summary>
        public bool BtnDeleteShow { get; set; } = true;
        public bool BtnSaveShow { get; set; } = true;
        public bool BtnImportShow { get; set; } = true;
        public bool BtnCreateGroupShow { get; set; } = true;

        internal void Connect(Button btnDelete, Button btnSave, Button btnImport, Button btnCreateGroup)
        {
            btnDelete.Visible = BtnDeleteShow;
            btnSave.Visible = BtnSaveShow;
            btnImport.Visible = BtnImportShow;
            btnCreateGroup.Visible &= BtnCreateGroupShow;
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

        /// <summary>Ob die Schaltfläche angezeigt wird (Vorgabe: ja).</summary>
        public bool BtnZuruecksetzenShow { get; set; } = true;
        public bool BtnAllesZuruecksetzenShow { get; set; } = true;
        public bool BtnEinfaerbenShow { get; set; } = true;
        public bool BtnSchliessenShow { get; set; } = true;
        public bool BtnHilfeShow { get; set; } = true;

        internal void Connect(Button btnZuruecksetzen, Button btnAllesZuruecksetzen, Button btnEinfaerben, Button btnSchliessen, Button btnHilfe)
        {
            btnZuruecksetzen.Visible = BtnZuruecksetzenShow;
            btnAllesZuruecksetzen.Visible = BtnAllesZuruecksetzenShow;
            btnEinfaerben.Visible = BtnEinfaerbenShow;
            btnSchliessen.Visible = BtnSchliessenShow;
            btnHilfe.Visible = BtnHilfeShow;
            btnZuruecksetzen.Click += btnZuruecksetzen_Click;
            btnAllesZuruecksetzen.Click += btnAllesZuruecksetzen_Click;
            btnEinfaerben.Click += btnEinfaerben_Click;
            btnSchliessen.Click += btnSchliessen_Click;
            btnHilfe.Click += btnHilfe_Click;
        }
    }
}
