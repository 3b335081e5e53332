/*
 * A list of draw calls with helpers that move all of them by one 2D transform and measure their
 * combined bounds. Each DrawCall keeps its shape as DefiningGeometry points. Transform maps their
 * X and Y and sets Z to 0, and the extent and corner methods read the same points.
 * TranslateToOrigin combines the two: it finds the lower-left corner and shifts everything so that
 * corner lands on 0 along the chosen axes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace Evdania.Laengsschnitt.Visuals
{



    public class DrawCalls : System.Collections.Generic.List<DrawCall>
    {
        /// <summary>
        /// One shared static instance; anything added to it is seen by every user of Empty.
        /// </summary>
        public static DrawCalls Empty = new DrawCalls();

        public void Transform(System.Windows.Media.Transform transform)
        {
            this.ForEach((dc) => 
            {
                dc.Transform(transform);
            });
        }
        /// <summary>
        /// The first non-empty extent is taken as is and later ones are merged with Rect.Union,
        /// giving the smallest rectangle around all calls; an empty list returns Rect.Empty.
        /// </summary>
        public System.Windows.Rect GetExtents()
        {
            Rect mainExtent = Rect.Empty;
            foreach (var dc in this)
            {
                Rect extent = dc.GetExtents();
                if (!extent.IsEmpty)
                {
                    if (mainExtent.IsEmpty)
                    {
                        mainExtent = extent;
                        continue;
                    }
                    mainExtent.Union(extent);
                }
            }
            return mainExtent;
        }

        /// <summary>
        /// Takes the minimum X and Y over all points, skipping TextDrawCall entries by default; if
        /// no point is seen, the result is (double.MaxValue, double.MaxValue, 0).
        /// </summary>
        public Vector3D GetLowerLeftCorner(bool excludeText = true)
        {
            var xMin = double.MaxValue;
            var yMin = double.MaxValue;
            foreach (var dt in this)
            {
                if(excludeText && dt is TextDrawCall) continue;
                foreach (var point in dt.DefiningGeometry)
                {
                    xMin = Math.Min(xMin, point.X);
                    yMin = Math.Min(yMin, point.Y);
                }
            }
            return new Vector3D(xMin, yMin, 0);
        }

        /// <summary>
        /// Unlike GetLowerLeftCorner, this method and GetUpperLeftCorner include text entries.
        /// </summary>
        public Vector3D GetLowerRightCorner()
        {
            var xMax = double.MinValue;
            var yMin = double.MaxValue;
            foreach (var dt in this)
            {
                foreach (var point in dt.DefiningGeometry)
                {
                    xMax = Math.Max(xMax, point.X);
                    yMin = Math.Min(yMin, point.Y);
                }
            }
            return new Vector3D(xMax, yMin, 0);
        }

        public Vector3D GetUpperLeftCorner()
        {
            var xMin = double.MaxValue;
            var yMax = double.MinValue;
            foreach (var dt in this)
            {
                foreach (var point in dt.DefiningGeometry)
                {
                    xMin = Math.Min(xMin, point.X);
                    yMax = Math.Max(yMax, point.Y);
                }
            }
            return new Vector3D(xMin, yMax, 0);
        }

        public void TranslateToOrigin(bool translateX = true, bool translateY = true, bool excludeText = true)
        {
            // The corner is taken once, before either shift, so the Y shift uses the original
            // minimum. Example: a lower-left corner of (120, -3) shifts everything by -120 in X
            // and +3 in Y, moving that corner to (0, 0).
            var lowerLeft = this.GetLowerLeftCorner(excludeText);
            if (translateX)
            {
                var transform = new System.Windows.Media.TranslateTransform(-lowerLeft.X, 0 );
                this.Transform(transform);
            }

            if (translateY)
            {
                var transform = new System.Windows.Media.TranslateTransform( 0 , -lowerLeft.Y);
                this.Transform(transform);
            }
        }
    }

    /// <summary>
    /// Base of every drawable: DefiningGeometry holds the points that Transform and GetExtents work
    /// on, and each subclass decides what those points mean.
    /// </summary>
    public abstract class DrawCall
    {
        public  System.Nullable<System.Windows.Media.Color> Color { get; set; }

        public Type EntityType;
        public Evdania.Extran.Data.DataObjects.EvdaniaObjektDO Entity;
        public System.Collections.Generic.List<System.Windows.Media.Media3D.Vector3D> DefiningGeometry;
        public EZIndex ZIndex = EZIndex.Unspecified;
        public virtual void Transform(System.Windows.Media.Transform transform)
        {
            // Each point is replaced by a new vector, with Z set to 0 because the transform is 2D.
            for(int i=0; i<this.DefiningGeometry.Count; i++)
            {
                var point = transform.Transform(new Point(DefiningGeometry[i].X, DefiningGeometry[i].Y));
                DefiningGeometry[i] = new System.Windows.Media.Media3D.Vector3D(point.X, point.Y, 0);
            }
        }
        /// <summary>
        /// Returns the axis-aligned box around the points. Min and Max throw
        /// InvalidOperationException on an empty DefiningGeometry, so at least one point is needed.
        /// A single point gives a zero-size rectangle.
        /// </summary>
        public System.Windows.Rect GetExtents()
        {
            double xMin = this.DefiningGeometry.Min(vect => vect.X);
            double xMax = this.DefiningGeometry.Max(vect => vect.X);
            double yMin = this.DefiningGeometry.Min(vect => vect.Y);
            double yMax = this.DefiningGeometry.Max(vect => vect.Y);
            return new Rect(
                xMin,
                yMin,
                Math.Abs(xMax - xMin),
                Math.Abs(yMax - yMin));
        }
    }
}
