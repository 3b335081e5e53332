using System.Linq;
using Evdania.Gis.Base;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P093
{
    public class GisBaseTests
    {
        [Fact]
        public void Point_from_CH1903_LV03_to_ETRS89_UTM32_goes_through_the_catalogue_transform()
        {
            var kbs = KBSManager.Instance;
            var lv03 = kbs.GetProjectionInfoById(21781);
            var utm32 = kbs.GetProjectionInfoById(25832);
            Assert.Equal("CH1903", kbs.GetCRS(21781));

            double[] xy = { 600000, 200000 };
            ReprojectGeometryHelper.ReprojectPoints(xy, lv03, utm32, null);

            // Reference: the same 3-parameter shift (674.4, 15.1, 405.3) computed with PROJ's cs2cs.
            Assert.Equal(381188.854, xy[0], 0.01);
            Assert.Equal(5200911.244, xy[1], 0.01);
        }

        [Fact]
        public void Datum_transform_lookup_prefers_the_default_and_knows_no_unlisted_pair()
        {
            var kbs = KBSManager.Instance;
            var dt = kbs.GetDatumTransform(kbs.GetProjectionInfoById(31467), kbs.GetProjectionInfoById(25832));
            var key = kbs.DatumTransforms.Keys.Single(k => k.TransformOperationName == "DHDN_ETRS89_Beta2007" && k.SOURCE_DATUM == "DHDN");
            Assert.Same(kbs.DatumTransforms[key], dt);

            Assert.Null(kbs.GetDatumTransform(kbs.GetProjectionInfoById(25832), kbs.GetProjectionInfoById(25833)));
            Assert.True(kbs.IsProjected(31467));
            Assert.True(kbs.IsGeograhpic(4314));
        }

        [Fact]
        public void Rotation_turns_clockwise_about_its_origin_and_the_opposite_angle_undoes_it()
        {
            var rotate = new RotationTransformation(90, 10, 20);
            rotate.Transform(11, 20);
            Assert.Equal(10, rotate.X, 4);
            Assert.Equal(19, rotate.Y, 4);

            var back = new RotationTransformation(-90, 10, 20);
            back.Transform(rotate.X, rotate.Y);
            Assert.Equal(11, back.X, 4);
            Assert.Equal(20, back.Y, 4);
        }

        [Fact]
        public void Scale_and_translation_move_a_multipolygon_and_their_inverses_restore_it()
        {
            var f = new GeometryFactory();
            var square = f.CreateMultiPolygon(new[] { f.CreatePolygon(new[] {
                new Coordinate(0, 0), new Coordinate(2, 0), new Coordinate(2, 2), new Coordinate(0, 2), new Coordinate(0, 0) }) });

            var moved = square.AffineTansform(new ScaleTransformation(2, 3, 1, 1, 1))
                              .AffineTansform(new TranslationTransformation(100, 200, 0));
            Assert.Equal(new Coordinate(99, 198), moved.Coordinates[0]);
            Assert.Equal(new Coordinate(103, 198), moved.Coordinates[1]);
            Assert.Equal(new Coordinate(0, 0), square.Coordinates[0]);

            var restored = moved.AffineTansform(new TranslationTransformation(-100, -200, 0))
                                .AffineTansform(new ScaleTransformation(0.5, 1.0 / 3, 1, 1, 1));
            for (int i = 0; i < square.Coordinates.Length; i++)
            {
                Assert.Equal(square.Coordinates[i].X, restored.Coordinates[i].X, 4);
                Assert.Equal(square.Coordinates[i].Y, restored.Coordinates[i].Y, 4);
            }
        }

        [Fact]
        public void Esri_ascii_grid_reads_skips_no_data_and_writes_back_the_same_text()
        {
            string grid = "NCOLS 3\nNROWS 2\nXLLCORNER 100\nYLLCORNER 200\nCELLSIZE 10\nNODATA_VALUE -9999\n1 2 -9999\n4 5.5 6\n";
            var raster = new EvdaniaRaster(grid, 0, 0);

            Assert.Equal(-9999, raster[0, 2]);
            raster.GetMinMax(out double min, out double max);
            Assert.Equal(1, min);
            Assert.Equal(6, max);
            Assert.Equal(grid.Replace("\n", System.Environment.NewLine), raster.ToEsriAscii());
        }

        [Fact]
        public void A_null_z_is_taken_as_zero_when_null_coordinates_are_adjusted()
        {
            var shift = new TranslationTransformation(1, 2, 3) { AdjustNullCoordinates = true };
            shift.Transform(0, 0, 10);
            Assert.False(shift.Transform(5, 5));
            Assert.Equal(3, shift.Z, 4);
        }

        [Fact]
        public void A_transformed_multipolygon_reports_its_new_envelope()
        {
            var f = new GeometryFactory();
            var square = f.CreateMultiPolygon(new[] { f.CreatePolygon(new[] {
                new Coordinate(0, 0), new Coordinate(2, 0), new Coordinate(2, 2), new Coordinate(0, 2), new Coordinate(0, 0) }) });
            Assert.Equal(0, square.EnvelopeInternal.MinX);

            Assert.Equal(100, square.AffineTansform(new TranslationTransformation(100, 200, 0)).EnvelopeInternal.MinX);
        }
    }
}
