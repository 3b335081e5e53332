/*
 * Container render object whose CreateSame returns a new RenderArea built with the parameterless
 * constructor.
 */
namespace C1.Document
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderArea : RenderContainer
    {
        public override object CreateSame()
        {
            return new RenderArea();
        }
    }
}
