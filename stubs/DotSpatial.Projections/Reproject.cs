// Part of the DotSpatial.Projections stand-in: reprojects interleaved x,y arrays in place through
// ProjNET, optionally over an explicit datum transformation. Z values are left as they are.
using System;
using ProjNet.CoordinateSystems;
using ProjNet.CoordinateSystems.Transformations;

namespace DotSpatial.Projections
{
    public static class Reproject
    {
        private static readonly CoordinateTransformationFactory Factory = new CoordinateTransformationFactory();

        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, ProjectionInfo dest,
            int startIndex, int numPoints)
        {
            ReprojectPoints(xy, z, source, 0, dest, 0, null, startIndex, numPoints);
        }

        /// <summary>
        /// The z factors are taken for the callers' signature only; with a datum transformation the
        /// points go through source geographic, the stages and target geographic, otherwise ProjNET
        /// shifts the datums through their TOWGS84 parameters.
        /// </summary>
        public static void ReprojectPoints(double[] xy, double[] z, ProjectionInfo source, double srcZtoMeter,
            ProjectionInfo dest, double dstZtoMeter, IDatumTransform datumTransform, int startIndex, int numPoints)
        {
            if (source == null || dest == null)
            {
                throw new ArgumentNullException(source == null ? nameof(source) : nameof(dest));
            }
            var dt = (DatumTransform)datumTransform;
            MathTransform direct = null, toGeographic = null, fromGeographic = null;
            if (dt == null)
            {
                direct = Factory.CreateFromCoordinateSystems(source.CoordinateSystem, dest.CoordinateSystem).MathTransform;
            }
            else
            {
                toGeographic = Factory.CreateFromCoordinateSystems(source.CoordinateSystem, source.Geographic).MathTransform;
                fromGeographic = Factory.CreateFromCoordinateSystems(dest.Geographic, dest.CoordinateSystem).MathTransform;
            }
            for (int i = startIndex; i < startIndex + numPoints; i++)
            {
                double x = xy[2 * i], y = xy[2 * i + 1];
                if (direct != null)
                {
                    direct.Transform(ref x, ref y);
                }
                else
                {
                    toGeographic.Transform(ref x, ref y);
                    dt.Apply(ref x, ref y);
                    fromGeographic.Transform(ref x, ref y);
                }
                xy[2 * i] = x;
                xy[2 * i + 1] = y;
            }
        }
    }
}
