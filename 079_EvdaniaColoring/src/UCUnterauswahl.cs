/*
 * Offers a choice of sub-category for a coloring through six radio buttons, each carrying its
 * ESubKategorie in Tag. SubKategories lists all six categories in a fixed order. Init only
 * switches the street-drainage option's visibility and hands the buttons to an Unterauswahl
 * object.
 */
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

            rbGruppe.Tag = ESubKategorie.Gruppe;
            rbKante.Tag = ESubKategorie.Kante;
            rbKnoten.Tag = ESubKategorie.Knoten;
            rbEinzelflaeche.Tag = ESubKategorie.Einzelfl;
            rbEinzugsflaeche.Tag = ESubKategorie.EinzugsFl;
            rbStrassenablauf.Tag = ESubKategorie.Strassenablauf;

            // The list always holds all six categories, even when Init later hides the
            // street-drainage button.
            SubKategories = new List<ESubKategorie>();
            SubKategories.Add(ESubKategorie.Gruppe);
            SubKategories.Add(ESubKategorie.Kante);
            SubKategories.Add(ESubKategorie.Knoten);
            SubKategories.Add(ESubKategorie.Einzelfl);
            SubKategories.Add(ESubKategorie.EinzugsFl);
            SubKategories.Add(ESubKategorie.Strassenablauf);
        }

        public void Init(Unterauswahl ua, bool optionStrassenablaufVisible)
        {
            rbStrassenablauf.Visible = optionStrassenablaufVisible;

            // The buttons are passed in the order Knoten, Kante, Gruppe, single area, catchment
            // area, street drainage, which differs from the order of SubKategories.
            ua.Init(rbKnoten, rbKante, rbGruppe, rbEinzelflaeche, rbEinzugsflaeche, rbStrassenablauf);
        }

        public List<ESubKategorie> SubKategories { get; private set; }
    }
}
