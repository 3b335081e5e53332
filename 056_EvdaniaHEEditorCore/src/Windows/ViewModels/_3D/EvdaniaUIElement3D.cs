using System.Windows;
using System.Windows.Media.Media3D;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;

namespace Evdania.HE_Editor.Core.Windows.ViewModels._3D
{
    /// <summary>
    /// Base for 3D elements that carry a business object, a material and a world-space bounding
    /// box; derived types fill Material and BoundingBox.
    /// </summary>
    abstract internal class EvdaniaUIElement3D : UIElement3D
    {
        /// <summary>
        /// Create a new instance of EvdaniaUIElement3D
        /// </summary>
        protected EvdaniaUIElement3D ()
        { }

        /// <summary>
        /// Gets the underlying business entity
        /// </summary>
        public EvdaniaObjektDO BusinessEntity
        {
            // Both getter and setter are public, so any caller may reassign the entity.
            get;
            set;
        }

        /// <summary>
        /// Gets the diffuse material of this element
        /// </summary>
        public DiffuseMaterial Material
        {
            get;
            protected set;
        }

        /// <summary>
        /// Gets the bounding box of this 3D-element in world coordinates
        /// </summary>
        public Rect3D BoundingBox
        {
            get;
            protected set;
        }
    }
}
