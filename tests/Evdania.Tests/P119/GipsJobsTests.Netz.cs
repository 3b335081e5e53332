using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    public partial class GipsJobsTests
    {
        /// <summary>The entities of the drawing's model space.</summary>
        private static Entity[] Modellbereich(Database db)
        {
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(db), OpenMode.ForRead);
                return ms.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToArray();
            }
        }

        /// <summary>
        /// gips_redrawall draws the model into the drawing: the manholes and the outlet as circles at their coordinates
        /// on their layers with name and level labels, the pipes as lines between their manholes.
        /// </summary>
        [Fact]
        public void Netz_wird_in_die_Zeichnung_gezeichnet()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();

            Eingeben("gips_redrawall");

            Entity[] ents = Modellbereich(projekt.Netz.AcadDatabase);
            Circle s2 = ents.OfType<Circle>().Single(c => c.Center.X == 3500050 && c.Layer == "GIPS_SCHACHT_MW");
            Assert.Equal(5600000, s2.Center.Y);
            Assert.Single(ents.OfType<Circle>(), c => c.Center.X == 3500100 && c.Layer == "GIPS_AUSLASS");
            Line h2 = ents.OfType<Line>().Single(l => l.StartPoint.X == 3500050 && l.Layer == "GIPS_HALTUNG_MW");
            Assert.Equal(new Point3d(3500100, 5600000, 99), h2.EndPoint);
            Assert.Contains(ents.OfType<DBText>(), t => t.TextString == "D 102.50 S 99.50" && t.Layer == "GIPS_SCHACHT_MW_TEXT1");
            Assert.Equal(s2.Handle.Value, projekt.Daten.GetByName<SchachtDO>("S2").Handle);
        }

        /// <summary>
        /// A manhole dragged in the drawing: GIPS asks whether to move it (answered Ja) and writes the new position
        /// into the model; the manhole and its pipes are drawn again there.
        /// </summary>
        [Fact]
        public void Verschobener_Schacht_wird_in_das_Modell_geschrieben()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            Circle s2 = Modellbereich(doc.Database).OfType<Circle>().Single(c => c.Center.X == 3500050);
            doc.Editor.SetImpliedSelection(new[] { s2.ObjectId });

            doc.Editor.Drag("", new Point3d(3500050, 5600010, 0), new Vector3d(0, 10, 0), PromptStatus.OK);
            Form frage = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FrmAction");
            ((Button)frage.AcceptButton).PerformClick();

            SchachtDO schacht = projekt.Daten.GetByName<SchachtDO>("S2");
            Assert.Equal(5600010, schacht.YKoordinate);
            Assert.Contains(Modellbereich(doc.Database).OfType<Line>(), l => l.EndPoint.Y == 5600010 && l.Layer == "GIPS_HALTUNG_MW");
        }

        /// <summary>
        /// Of two selected manholes the one whose circle holds the drag's start is moved (the outlet, selected first,
        /// stays).
        /// </summary>
        [Fact]
        public void Von_zwei_gewaehlten_Schaechten_wird_der_gezogene_verschoben()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            Circle[] kreise = Modellbereich(doc.Database).OfType<Circle>().ToArray();
            doc.Editor.SetImpliedSelection(new[] { kreise.Single(c => c.Center.X == 3500100).ObjectId, kreise.Single(c => c.Center.X == 3500050).ObjectId });

            doc.Editor.Drag("", new Point3d(3500050, 5600010, 0), new Vector3d(0, 10, 0), PromptStatus.OK);
            Form frage = Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "FrmAction");
            ((Button)frage.AcceptButton).PerformClick();

            Assert.Equal(5600010, projekt.Daten.GetByName<SchachtDO>("S2").YKoordinate);
            Assert.Equal(5600000, projekt.Daten.GetByName<KnotenDO>("A1").YKoordinate);
        }

        /// <summary>
        /// An ISYBAU dialog of the editor asks GIPS for a pipe (the editor manager's search delegates, which GIPS sets at
        /// its start): the pipe picked in the drawing is returned.
        /// </summary>
        [Fact]
        public void Isybau_Dialog_bekommt_die_in_der_Zeichnung_gewaehlte_Haltung()
        {
            ProjektHinterDerKomponentenlizenz();
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            Line h1 = Modellbereich(doc.Database).OfType<Line>().Single(l => l.EndPoint.X == 3500050 && l.Layer == "GIPS_HALTUNG_MW");
            doc.Editor.Input.Enqueue(h1.ObjectId);

            Assert.True(Evdania.HE_Editor.Core.EditorManager.SearchDelegates.SearchKante(out EvdaniaObjektDO kante));
            Assert.Equal("H1", kante.Name);
        }

        /// <summary>The pick in the drawing cancelled (nothing picked): the dialog gets no pipe.</summary>
        [Fact]
        public void Isybau_Dialog_ohne_Auswahl_bekommt_keine_Haltung()
        {
            ProjektHinterDerKomponentenlizenz();

            Assert.False(Evdania.HE_Editor.Core.EditorManager.SearchDelegates.SearchKante(out EvdaniaObjektDO kante));
            Assert.Null(kante);
        }

        /// <summary>
        /// Model objects chosen in a table are selected in the drawing (GipsMap.SelectElements); objects whose handle names
        /// no drawing object (more of them than the drawing holds) are left out, the drawn one is selected.
        /// </summary>
        [Fact]
        public void Auswahl_mit_Objekten_ohne_Zeichnungsobjekt_markiert_die_gezeichneten()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            SchachtDO s2 = projekt.Daten.GetByName<SchachtDO>("S2");
            var liste = new List<ModellObjektDO> { s2 };
            for (int i = Modellbereich(doc.Database).Length; i >= 0; i--)
                liste.Add(new SchachtDO { Handle = 0x7FFF0000 + i });

            projekt.Netz.SelectElements(liste);

            ObjectId[] gewaehlt = doc.Editor.SelectImplied().Value.GetObjectIds();
            Assert.Equal(new[] { s2.Handle.Value }, gewaehlt.Select(id => id.Handle.Value).Distinct());
        }
    }
}
