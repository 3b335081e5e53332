using C1.Document.Util;

namespace C1.Document
{
    /// <summary>
    /// Renderobject's fragment of <see cref="RenderSection"/>.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderSectionFragment : RenderContainerFragment
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RenderSectionFragment"/> class.
        /// </summary>
        /// <param name="renderObject">The render container the fragment is based on.</param>
        public RenderSectionFragment(RenderSection renderObject)
            : base(renderObject)
        {
        }

        /// <summary>
        /// Create new instance of <see cref="RenderSectionFragment"/>
        /// </summary>
        /// <returns>New fragment with not changed options as this one.</returns>
        public override RenderFragment CreateSame()
        {
            // The copy is bound to the same section and keeps no state of this fragment;
            // per-fragment values are carried over separately, for example by AssignFrom.
            return new RenderSectionFragment(RenderObject);
        }

        /// <summary>
        /// Gets the render area the fragment is dependent on.
        /// </summary>
        public new RenderSection RenderObject { get { return (RenderSection)base.RenderObject; } }
    }
}
