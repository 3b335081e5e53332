/*
 * Abstract base that adds a content alignment value to RtfDiagonalObject; its Initialize is empty,
 * so ResetState does only the base reset.
 */
using C1.Util;

namespace C1.Word.Objects
{
  public abstract class RtfTableObject : RtfDiagonalObject
  {
    private C1.Util.ContentAlignment alignment;

    internal RtfTableObject( RtfObject owner ) : base( owner ) { Initialize(); }

    internal RtfTableObject() { Initialize(); }

    private void Initialize() { }

    public C1.Util.ContentAlignment Alignment
    {
      get { return this.alignment; }
      set { this.alignment = value; }
    }

    internal override void ResetState()
    {
      base.ResetState();
      this.Initialize();
    }
  }
}
