using System;
using System.Data;
using System.Linq;
using Evdania.Extran.Simulation;
using HE_Viewer.MapElements;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P037
{
    public class MapElementsTests
    {
        private static readonly GeometryFactory Factory = new GeometryFactory();

        /// <summary>Rows of X/Y columns read as the viewer's map generator reads its node query.</summary>
        private static DataTableReader Rows(params object[][] rows)
        {
            var table = new DataTable();
            table.Columns.Add("X", typeof(double));
            table.Columns.Add("Y", typeof(double));
            foreach (object[] row in rows)
                table.Rows.Add(row);
            return table.CreateDataReader();
        }

        [Fact]
        public void Nodes_from_the_node_query_join_the_links_created_between_them()
        {
            var reader = Rows(new object[] { 3500100.5, 5800200.0 }, new object[] { 3500150.0, 5800250.0 });
            reader.Read();
            MapNode oben = MapNode.Create(0);
            Assert.True(oben.SetCoordinates(reader, 0, 1));
            reader.Read();
            MapNode unten = MapNode.Create(1);
            Assert.True(unten.SetCoordinates(reader, 0, 1));

            Assert.IsType<MapSchacht>(oben);
            Assert.IsType<MapSpeicherschacht>(unten);
            Assert.Equal(new Coordinate(3500100.5, 5800200.0), oben.GetGeometry().Coordinate);

            var line = Factory.CreateLineString(new[] { oben.GetGeometry().Coordinate, unten.GetGeometry().Coordinate });
            MapLink pumpe = MapLink.Create(2, oben, unten, line);

            Assert.IsType<MapPumpe>(pumpe);
            Assert.Equal(2, pumpe.ElementTypNummer);
            Assert.Same(line, pumpe.GetGeometry());
            Assert.Same(pumpe, oben.GetLinks().Single());
            Assert.Same(pumpe, unten.GetLinks().Single());
            Assert.Same(oben, pumpe.NodeOben);
            Assert.Same(unten, pumpe.NodeUnten);
        }

        [Fact]
        public void Unknown_type_numbers_create_nothing_and_a_self_loop_is_held_once()
        {
            Assert.Null(MapNode.Create(4));
            Assert.Null(MapLink.Create(8, null, null, null));

            MapNode schacht = MapNode.Create(0);
            MapLink haltung = MapLink.Create(0, schacht, schacht, null);
            Assert.IsType<MapHaltung>(haltung);
            Assert.Single(schacht.GetLinks());
        }

        [Fact]
        public void Missing_coordinates_become_zero_for_nodes_and_are_refused_for_other_points()
        {
            var reader = Rows(new object[] { DBNull.Value, 5800200.0 });
            reader.Read();

            MapNode auslass = MapNode.Create(2);
            Assert.True(auslass.SetCoordinates(reader, 0, 1));
            Assert.Equal(new Coordinate(0, 5800200.0), auslass.GetGeometry().Coordinate);

            var einleiter = new MapEinzeleinleiter();
            Assert.True(einleiter.SetCoordinates(10, 20));
            Assert.False(einleiter.SetCoordinates(reader, 0, 1));
            Assert.Equal(new Coordinate(10, 20), einleiter.GetGeometry().Coordinate);

            Assert.True(einleiter.SetCoordinates(double.NaN, 20));
            Assert.Null(einleiter.GetGeometry());
        }

        [Fact]
        public void Areas_and_structures_hide_a_polygon_with_a_NaN_vertex()
        {
            Polygon Square(double corner) => Factory.CreatePolygon(new[]
            {
                new Coordinate(0, 0), new Coordinate(corner, 0), new Coordinate(corner, 10), new Coordinate(0, 10), new Coordinate(0, 0)
            });

            var flaeche = new MapEinzelflaeche { Geometrie = Factory.CreateMultiPolygon(new[] { Square(10) }) };
            Assert.Equal(100, flaeche.GetGeometry().Area, 6);
            flaeche.Geometrie = Factory.CreateMultiPolygon(new[] { Square(10), Square(double.NaN) });
            Assert.Null(flaeche.GetGeometry());
            Assert.Null(new MapFlurstueck().GetGeometry());

            var bauwerk = new MapBauwerk();
            bauwerk.SetCoordinates(5, 5);
            Assert.Null(bauwerk.GetGeometry());
            bauwerk.Geometry2 = Factory.CreateMultiPolygon(new[] { Square(10) });
            Assert.IsAssignableFrom<MultiPolygon>(bauwerk.GetGeometry());
        }

        [Fact]
        public void Pipe_labels_give_the_nominal_width_of_circle_and_egg_profiles()
        {
            var kreis = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Kreis, Geometrie1 = 0.3 };
            Assert.Equal("DN 300", kreis.Nennweite);
            Assert.Equal("DN", kreis.Profil);

            var ei = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Ei, Geometrie1 = 0.6 };
            Assert.Equal("400/600", ei.Nennweite);
            Assert.Equal("Ei", ei.Profil);

            var rechteck = new MapQRegler(null, null, null) { Profiltyp = EProfiltyp.Rechteck, Geometrie1 = 0.6, Geometrie2 = 1.2 };
            Assert.Equal("1200/600", rechteck.Profilgeometrie);
            Assert.Equal("RE", rechteck.Profil);
        }

        [Fact]
        public void Special_profiles_take_their_width_from_the_profile_list_and_others_fall_back_to_the_height()
        {
            var sonderprofile = new Sonderprofile();
            sonderprofile.Add(new Sonderprofil { Name = "S1", Normiert = true, Profilbreite = 1.5 });
            sonderprofile.Add(new Sonderprofil { Name = "S2", Normiert = false, Profilbreite = 0.8 });
            Assert.Throws<ArgumentException>(() => sonderprofile.Add(new Sonderprofil { Name = "S1" }));
            Assert.Null(sonderprofile.Get("S3"));

            var normiert = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Sonderprofil, Geometrie1 = 0.6, Sonderprofil = sonderprofile.Get("S1") };
            Assert.Equal("900/600", normiert.Nennweite);
            Assert.Equal("SON(S1)", normiert.Profil);

            var absolut = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Sonderprofil, Geometrie1 = 0.6, Sonderprofil = sonderprofile.Get("S2") };
            Assert.Equal("800/600", absolut.Nennweite);

            var ohneListe = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Sonderprofil, Geometrie1 = 0.6, Geometrie2 = 0.7 };
            Assert.Equal("700/600", ohneListe.Nennweite);
            Assert.Equal("SON", ohneListe.Profil);

            var hufeisen = new MapHaltung(null, null, null) { Profiltyp = EProfiltyp.Hufeisen, Geometrie1 = 0.6, Geometrie2 = 0.7 };
            Assert.Equal("600", hufeisen.Nennweite);
            Assert.Equal("Hufeisen", hufeisen.Profil);
        }

        [Fact]
        public void Basemap_lists_its_layers_and_counts_as_configured_only_with_map_uri_layer_version_and_name()
        {
            var basemap = new MapBasemap { GetMapURI = "http://localhost/wms", Layer = "a,b", WmsVersion = "1.3.0" };
            Assert.Equal(new[] { "a", "b" }, basemap.LayerList);
            Assert.Empty(basemap.StyleList);
            Assert.False(basemap.AlreadyConfigured);
            basemap.ServiceName = "Karte";
            Assert.True(basemap.AlreadyConfigured);
        }
    }
}
