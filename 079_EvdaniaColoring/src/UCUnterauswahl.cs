using System.Collections.Generic;

using System.Windows.Forms;

using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    public partial class UCUnterauswahl : UserControl
    {
        public UCUnterauswahl()
        {
            InitializeComponent();

            // Each radio button carries its subcategory in Tag so the selection can be read back
            // without matching names.
            rbGruppe.Tag = ESubKategorie.GRUPPE;
            rbKante.Tag = ESubKategorie.KANTE;
            rbKnoten.Tag = ESubKategorie.KNOTEN;
            rbEinzelflaeche.Tag = ESubKategorie.EINZELFLAECHE;
            rbEinzugsflaeche.Tag = ESubKategorie.EINZUGSFLAECHE;
            rbStrassenablauf.Tag = ESubKategorie.STRASSENABLAUF;

            // The list order matches the Tag assignments above; it is filled even when the street
            // inlet option is later hidden.
            SubKategories = new List<ESubKategorie>();
            SubKategories.Add(ESubKategorie.GRUPPE);
            SubKategories.Add(ESubKategorie.KANTE);
            SubKategories.Add(ESubKategorie.KNOTEN);
            SubKategories.Add(ESubKategorie.EINZELFLAECHE);
            SubKategories.Add(ESubKategorie.EINZUGSFLAECHE);
            SubKategories.Add(ESubKategorie.STRASSENABLAUF);
        }

        public void Init(Unterauswahl ua, bool optionStrassenablaufVisible)
        {
            rbStrassenablauf.Visible = optionStrassenablaufVisible;

            // Visibility is set before the buttons are handed on, so Unterauswahl sees the final
            // state of rbStrassenablauf.
            ua.Init(rbKnoten, rbKante, rbGruppe, rbEinzelflaeche, rbEinzugsflaeche, rbStrassenablauf);
        }

        public List<ESubKategorie> SubKategories { get; private set; }
    }
}
