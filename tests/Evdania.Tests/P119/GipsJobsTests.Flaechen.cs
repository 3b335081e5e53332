using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Evdania.Gips.DalsanexFlurstuecke;
using Evdania.Gips.ThiessenPolygonBuilder.UI;
using NetTopologySuite.Features;
using NetTopologySuite.Geometries;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// 081's area commands on the project opened behind the result tab's component licence: the plug-in
    /// registers no command name for them (the classes GIPS's area jobs call next), so the tests call them as their
    /// callers would, on areas drawn as closed polylines into the drawing.
    /// </summary>
    public partial class GipsJobsTests
    {
        /// <summary>A rectangle drawn into the active drawing (Rechteck) on a layer of its own.</summary>
        private static ObjectId RechteckAufLayer(string layer, double x1, double y1, double x2, double y2)
        {
            ObjectId id = Rechteck(x1, y1, x2, y2);
            // The host takes only a layer of the drawing.
            LayerManager.CreateLayerIfNotExists(layer);
            using (Transaction tr = id.Database.TransactionManager.StartTransaction())
            {
                ((Entity)tr.GetObject(id, OpenMode.ForWrite)).Layer = layer;
                tr.Commit();
            }
            return id;
        }

        /// <summary>
        /// The automatic catchment assignment: each area of the layer goes to the pipe whose middle is nearest its
        /// centroid within the distance (H1 at x 25, H2 at x 75, 17.5 m south of the areas); an area farther off keeps
        /// no pipe.
        /// </summary>
        [Fact]
        public void Einzugsflaechen_werden_der_naechsten_Haltung_zugewiesen()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId links = RechteckAufLayer("EZG", 3500010, 5600005, 3500040, 5600030);
            ObjectId rechts = RechteckAufLayer("EZG", 3500060, 5600005, 3500090, 5600030);
            ObjectId fern = RechteckAufLayer("EZG", 3500010, 5600500, 3500040, 5600530);

            new CmdAutoEinzugsflaechenzuweisung(projekt, 50).GoEinzugsflaechenAutomatischZuweisen("EZG", true, false, false);

            Assert.Equal("H1", CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(links));
            Assert.Equal("H2", CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(rechts));
            Assert.True(string.IsNullOrEmpty(CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(fern)));
        }

        /// <summary>
        /// The automatic single-area assignment: a building area without a pipe (its geometry 15 m north of H2's middle)
        /// goes to the nearest mixed-water pipe within the distance, H2.
        /// </summary>
        [Fact]
        public void Einzelflaechen_werden_der_naechsten_Haltung_zugewiesen()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            FlaecheDO dach = projekt.Daten.CreateEntity<FlaecheDO>();
            dach.Name = "D1";
            dach.GipsFlaechentyp = global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche;
            var factory = new GeometryFactory();
            dach.Geometry = factory.CreateMultiPolygon(new[] { factory.CreatePolygon(new[] { new Coordinate(3500070, 5600010),
                new Coordinate(3500080, 5600010), new Coordinate(3500080, 5600020), new Coordinate(3500070, 5600020), new Coordinate(3500070, 5600010) }) });

            var zuweisung = new CmdAutoEinzelflaechenzuweisung(projekt, 50);
            zuweisung.SetZuweisungsOptionen(true, false, false, true, false, false, false);
            zuweisung.CreateAssignments();

            Assert.Equal("H2", dach.Haltung);
        }

        /// <summary>
        /// The area takeover from a layer: each closed polyline becomes a building area of its size (50 m × 40 m: 0.2 ha),
        /// named after its handle; an open polyline on the layer is left out, and the user is told so.
        /// </summary>
        [Fact]
        public void Polylinien_eines_Layers_werden_Flaechen()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId flaeche = RechteckAufLayer("GEB", 3500000, 5600000, 3500050, 5600040);
            ObjectId offen = RechteckAufLayer("GEB", 3500060, 5600000, 3500070, 5600010);
            using (Transaction tr = offen.Database.TransactionManager.StartTransaction())
            {
                ((Polyline)tr.GetObject(offen, OpenMode.ForWrite)).Closed = false;
                tr.Commit();
            }

            GipsFlaechenManager.ConvertPolyline2Areas(projekt, "GEB", global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche, true);

            FlaecheDO neu = projekt.Daten.GetList<FlaecheDO>().Single();
            Assert.Equal(flaeche.Handle.Value, neu.Handle);
            Assert.Equal(0.2, neu.Groesse, 6);
            Assert.Equal(global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche, neu.GipsFlaechentyp);
            Assert.StartsWith("Hdl", neu.Name);
            Assert.Contains(string.Format(Evdania.Gips.Properties.Resources.NichtValidePolylinienNichtUebernommen, 1), meldungen);
        }

        /// <summary>
        /// A single area's polyline moved onto another area type's layer (building to unpaved) gives the area that type,
        /// as the drawing's change handler asks the area manager to.
        /// </summary>
        [Fact]
        public void Einzelflaeche_auf_anderem_Layer_nimmt_dessen_Flaechentyp()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId id = RechteckAufLayer("GEB", 3500000, 5600000, 3500050, 5600040);
            GipsFlaechenManager.ConvertPolyline2Areas(projekt, "GEB", global::Gips.Interface.EFlaechentyp.Gebaeudeflaeche, true);
            FlaecheDO flaeche = projekt.Daten.GetList<FlaecheDO>().Single();
            flaeche.Flaechentyp = EFlaechentyp.Gebaeudeflaeche;
            LayerManager.CreateLayerIfNotExists(EinzelFlaechenManager.LayerName(global::Gips.Interface.EFlaechentyp.NichtBefestigt));

            using (Transaction tr = id.Database.TransactionManager.StartTransaction())
            {
                var poly = (Entity)tr.GetObject(id, OpenMode.ForWrite);
                GipsXData.SetEntityXD(poly, flaeche.Id, flaeche.Name, (short)global::Gips.Interface.Gips7Classes.FlaecheDO);
                poly.Layer = EinzelFlaechenManager.LayerName(global::Gips.Interface.EFlaechentyp.NichtBefestigt);
                projekt.FlaechenManager.CheckFlaechentypAfterChangingLayer(poly);
                tr.Commit();
            }

            Assert.Equal(global::Gips.Interface.EFlaechentyp.NichtBefestigt, flaeche.GipsFlaechentyp);
            Assert.Equal(EFlaechentyp.NichtBefestigt, flaeche.Flaechentyp);
        }

        /// <summary>
        /// The pipe and manhole data GIPS OI asks for by name (LISP values): a pipe's id, manholes, their diameters (S1's
        /// removed: the standard 1) and length; a manhole without a diameter answers nil.
        /// </summary>
        [Fact]
        public void Haltungs_und_Schachtdaten_fuer_Gips_OI()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            projekt.Daten.GetByName<SchachtDO>("S1").Durchmesser = null;
            var daten = new CmdDataForGipsOI(projekt);

            TypedValue[] haltung = daten.GetPipeData(new ResultBuffer(new TypedValue((int)LispDataType.Text, "H1"))).AsArray();
            TypedValue[] schacht = daten.GetManholeData(new ResultBuffer(new TypedValue((int)LispDataType.Text, "S1"))).AsArray();

            Assert.Equal(new object[] { projekt.Daten.GetByName<RohrDO>("H1").Id, "S1", "S2", 1, 1000, 50.0 }, haltung.Take(6).Select(w => w.Value));
            Assert.Equal((int)LispDataType.Nil, schacht.Single().TypeCode);
        }

        /// <summary>
        /// The dialog that adjusts a catchment's assignment: opened on an area assigned to H1 it tells so; removing the
        /// assignment clears it in the area's extended data.
        /// </summary>
        [Fact]
        public void Zuordnung_einer_Einzugsflaeche_wird_entfernt()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId flaeche = RechteckAufLayer("EZG", 3500010, 5600005, 3500040, 5600030);
            CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(flaeche, "H1");

            using (var dialog = new FrmEinzugsflaecheZuordnungAnpassen(projekt, flaeche))
            {
                dialog.Show();
                Assert.Contains("H1", Steuerelement<Label>(dialog, "lblZaunobjektHasZuordnung").Text);
                Steuerelement<Button>(dialog, "button2").PerformClick();
            }

            Assert.True(string.IsNullOrEmpty(CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(flaeche)));
        }

        /// <summary>
        /// A pipe area (50 m × 40 m, assigned to H1) split by a degree of imperviousness of 40 %: H1 gets a paved area
        /// H1_B of 0.08 ha and an unpaved one H1_U of 0.12 ha.
        /// </summary>
        [Fact]
        public void Haltungsflaeche_wird_nach_Befestigungsgrad_geteilt()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId haltungsflaeche = RechteckAufLayer("GIPS_HALTUNGSFLAECHE", 3500000, 5600000, 3500050, 5600040);
            CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(haltungsflaeche, "H1");

            new CmdHaltungsflaechenOperationen(projekt).DoBefestigungsgrad(new List<ObjectId> { haltungsflaeche }, 40);

            FlaecheDO befestigt = projekt.Daten.GetByName<FlaecheDO>("H1_B");
            Assert.Equal(0.08, befestigt.Groesse, 6);
            Assert.Equal(0.12, projekt.Daten.GetByName<FlaecheDO>("H1_U").Groesse, 6);
            Assert.Same(projekt.Daten.GetByName<RohrDO>("H1"), befestigt.HaltungRef);
        }

        /// <summary>
        /// The intersection of pipe areas with areas of a paving degree, one pipe area assigned to a pipe the model lacks:
        /// that area is skipped, H1's area (covered wholly at 50 %) still gets equal paved and unpaved areas.
        /// </summary>
        [Fact]
        public void Verschneidung_mit_Befestigungsgraden_ueberspringt_Haltungsflaeche_ohne_bekannte_Haltung()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId h1 = RechteckAufLayer("GIPS_HALTUNGSFLAECHE", 3500000, 5600000, 3500050, 5600040);
            CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(h1, "H1");
            ObjectId unbekannt = RechteckAufLayer("GIPS_HALTUNGSFLAECHE", 3500100, 5600000, 3500150, 5600040);
            CmdAutoEinzugsflaechenzuweisung.SetHaltungsZuordnungXD(unbekannt, "H9");
            ObjectId befestigt = RechteckAufLayer("BEF50", 3500000, 5600000, 3500050, 5600040);

            new CmdHaltungsflaechenOperationen(projekt).VerschneideMitBefestigungsGraden(new List<ObjectId> { h1, unbekannt },
                new List<System.Tuple<ObjectId, double>> { System.Tuple.Create(befestigt, 0.5) });

            FlaecheDO h1B = projekt.Daten.GetByName<FlaecheDO>("H1_B");
            Assert.NotNull(h1B);
            Assert.True(h1B.Groesse > 0);
            Assert.Equal(h1B.Groesse, projekt.Daten.GetByName<FlaecheDO>("H1_U").Groesse, 6);
        }

        /// <summary>
        /// The parcel import from a shapefile (chosen in the file dialog): each polygon becomes a closed polyline on the
        /// parcels' layer, assigned to the pipe its attribute RegenAnsch names.
        /// </summary>
        [Fact]
        public void Flurstuecke_werden_aus_einer_Shapedatei_importiert()
        {
            ProjektHinterDerKomponentenlizenz();
            string shp = Path.Combine(dir, "flurstuecke.shp");
            var attribute = new AttributesTable { { "Name", "F_12" }, { "RegenAnsch", "H1" } };
            var ring = new GeometryFactory().CreatePolygon(new[] { new Coordinate(3500000, 5600000), new Coordinate(3500030, 5600000),
                new Coordinate(3500030, 5600020), new Coordinate(3500000, 5600020), new Coordinate(3500000, 5600000) });
            NetTopologySuite.IO.Esri.Shapefile.WriteAllFeatures(new[] { new Feature(ring, attribute) }, shp);

            using (DateiWaehlen(shp))
                new CmdFlurstueckeDalsanex().DoShapeImport();

            Polyline flurstueck = Modellbereich(AcadApp.DocumentManager.MdiActiveDocument.Database).OfType<Polyline>()
                .Single(p => p.Layer == "GIPS_DALSANEX_FLURSTUECKE");
            Assert.True(flurstueck.Closed);
            Assert.Equal(600, flurstueck.Area, 6);
            Assert.Equal("H1", CmdAutoEinzugsflaechenzuweisung.GetHaltungsZuordnungXD(flurstueck.ObjectId));
        }

        /// <summary>
        /// The parcel table of a parcel selected in the drawing (its Dalsanex number 12 and pipe H1 in its extended data):
        /// the project's areas of that parcel (named after it) in the table, their paved size summed.
        /// </summary>
        [Fact]
        public void Flurstueckstabelle_zeigt_die_Flaechen_des_Flurstuecks()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ObjectId flurstueck = RechteckAufLayer("GIPS_DALSANEX_FLURSTUECKE", 3500000, 5600000, 3500030, 5600020);
            new GipsXData().SetHaltungsZuordnungXD(flurstueck, "H1");
            new GipsXData().SetFlurstuecksZuordnungXD(flurstueck, "12");
            FlaecheDO dach = projekt.Daten.CreateEntity<FlaecheDO>();
            dach.Name = "D_12";
            dach.Parametersatz = "AP1";
            dach.Groesse = 0.5;
            AcadApp.DocumentManager.MdiActiveDocument.Editor.SetImpliedSelection(new[] { flurstueck });

            new CmdFlurstueckeDalsanex().DoTabelle(projekt.Daten, projekt.Netz);

            Form tabelle = Application.OpenForms.Cast<Form>().Single(f => f.Name == "FlurstueckTabellendialog");
            try
            {
                Assert.Equal("12", Steuerelement<TextBox>(tabelle, "tbFlurstueckNr").Text);
                Assert.Equal("H1", Steuerelement<TextBox>(tabelle, "tbHaltung").Text);
                Assert.Equal(0.5.ToString("n3"), Steuerelement<TextBox>(tabelle, "tbBef").Text);
                // The listed fields stand first, at the places the dialog gives them.
                var spalten = Steuerelement<GipsUcFlurstueckTabelle>(tabelle, "gipsUcFlurstueckTabelle1").ListeDisplayColumns.Keys.Take(7);
                Assert.Equal(new[] { "Name", "Haltung", "Groesse", "Typ", "Parametersatz", "Kommentar", "Regenschreiber" }, spalten.Select(c => c.DataColumn.DataField));
            }
            finally
            {
                tabelle.Close();
            }
        }

        /// <summary>
        /// The pipe-area generation form: opened on the project, the pipes filtered by their kind (MW) and confirmed
        /// (Start), its Thiessen settings name the pipe-area layer, the assignment to the pipes, the automatic boundary
        /// and the kind filter.
        /// </summary>
        [Fact]
        public void Haltungsflaechengenerierung_stellt_die_Thiessen_Einstellungen_ein()
        {
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            using (var dialog = new FrmHltgsFlaechenGenerierung(projekt))
            {
                dialog.Show();
                Steuerelement<CheckBox>(dialog, "chkFilterOnKanalart").Checked = true;
                Steuerelement<CheckBox>(dialog, "chkMW").Checked = true;
                Steuerelement<Button>(dialog, "btnGo").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                CmdThiessenSettings einstellungen = dialog.ThiessenSettings;
                Assert.Equal("GIPS_HALTUNGSFLAECHE", einstellungen.ThiessenPolygonsOutputLayer);
                Assert.True(einstellungen.WithAssignment && einstellungen.AutoGenerateCatchment && einstellungen.FilterDoMW);
                Assert.Equal(CmdThiessenSettings.FilterOn.Kanalart, einstellungen.FilterFlags);
            }
        }
    }
}
