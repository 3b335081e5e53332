// Plain stand-in for HelixToolkit.Wpf (not served): a viewport on WPF's own Viewport3D with a perspective
// camera, hit testing through VisualTreeHelper and a zoom to the bounds of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Media3D;

[assembly: XmlnsDefinition("http://helix-toolkit.org/wpf", "HelixToolkit.Wpf")]

namespace HelixToolkit.Wpf
{
    public class HelixViewport3D : Border
    {
        public HelixViewport3D()
        {
            Viewport = new Viewport3D { Camera = new PerspectiveCamera(new Point3D(0, 0, 10), new Vector3D(0, 0, -1), new Vector3D(0, 1, 0), 45) };
            Background = Brushes.White;
            Child = Viewport;
        }

        public Viewport3D Viewport { get; }

        /// <summary>Places the camera so that the bounds of all visuals fit the view.</summary>
        public void ZoomExtents()
        {
            var bounds = Rect3D.Empty;
            foreach (var visual in Viewport.Children)
            {
                bounds.Union(Visual3DHelper.FindBounds(visual, Transform3D.Identity));
            }
            if (bounds.IsEmpty || !(Viewport.Camera is PerspectiveCamera camera))
            {
                return;
            }
            var center = new Point3D(bounds.X + bounds.SizeX / 2, bounds.Y + bounds.SizeY / 2, bounds.Z + bounds.SizeZ / 2);
            double radius = new Vector3D(bounds.SizeX, bounds.SizeY, bounds.SizeZ).Length / 2;
            double distance = radius / Math.Sin(camera.FieldOfView * Math.PI / 360);
            var direction = camera.LookDirection;
            direction.Normalize();
            camera.Position = center - direction * distance;
            camera.LookDirection = direction * distance;
        }
    }

    public static class Viewport3DHelper
    {
        public class HitResult
        {
            public Visual3D Visual { get; set; }
            public double Distance { get; set; }
        }

        /// <summary>The visuals under a point of the viewport, nearest first.</summary>
        public static IList<HitResult> FindHits(Viewport3D viewport, Point position)
        {
            var hits = new List<HitResult>();
            VisualTreeHelper.HitTest(viewport, null, result =>
            {
                if (result is RayMeshGeometry3DHitTestResult meshHit && meshHit.VisualHit is Visual3D visual)
                {
                    hits.Add(new HitResult { Visual = visual, Distance = meshHit.DistanceToRayOrigin });
                }
                return HitTestResultBehavior.Continue;
            }, new PointHitTestParameters(position));
            return hits.OrderBy(h => h.Distance).ToList();
        }
    }

    public static class Visual3DHelper
    {
        /// <summary>The bounds of a visual and its children, under the given transform.</summary>
        public static Rect3D FindBounds(Visual3D visual, Transform3D transform)
        {
            var bounds = Rect3D.Empty;
            if (visual is ModelVisual3D modelVisual)
            {
                var group = new Transform3DGroup();
                group.Children.Add(modelVisual.Transform ?? Transform3D.Identity);
                group.Children.Add(transform);
                if (modelVisual.Content != null)
                {
                    bounds.Union(group.TransformBounds(modelVisual.Content.Bounds));
                }
                foreach (var child in modelVisual.Children)
                {
                    bounds.Union(FindBounds(child, group));
                }
            }
            return bounds;
        }
    }

    /// <summary>A visual whose model is one mesh with one material.</summary>
    public abstract class MeshElement3D : ModelVisual3D
    {
        private readonly GeometryModel3D model = new GeometryModel3D();

        protected MeshElement3D()
        {
            Content = model;
        }

        public Material Material
        {
            get => model.Material;
            set
            {
                model.Material = value;
                model.Geometry = Tessellate();
            }
        }

        protected abstract MeshGeometry3D Tessellate();
    }

    /// <summary>A truncated cone around the Z axis (a manhole shaft).</summary>
    public class TruncatedConeVisual3D : MeshElement3D
    {
        private const int Segmente = 32;

        public double BaseRadius { get; set; } = 1;
        public double TopRadius { get; set; } = 1;
        public double Height { get; set; } = 1;

        protected override MeshGeometry3D Tessellate()
        {
            var mesh = new MeshGeometry3D();
            for (int i = 0; i <= Segmente; i++)
            {
                double w = 2 * Math.PI * i / Segmente;
                mesh.Positions.Add(new Point3D(BaseRadius * Math.Cos(w), BaseRadius * Math.Sin(w), 0));
                mesh.Positions.Add(new Point3D(TopRadius * Math.Cos(w), TopRadius * Math.Sin(w), Height));
            }
            for (int i = 0; i < Segmente; i++)
            {
                int a = 2 * i;
                mesh.TriangleIndices.Add(a); mesh.TriangleIndices.Add(a + 2); mesh.TriangleIndices.Add(a + 1);
                mesh.TriangleIndices.Add(a + 1); mesh.TriangleIndices.Add(a + 2); mesh.TriangleIndices.Add(a + 3);
            }
            return mesh;
        }
    }
}
