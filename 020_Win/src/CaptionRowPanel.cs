/// <summary>
/// Derives from RowPanel with an empty internal constructor and adds no members.
/// </summary>
internal class CaptionRowPanel : C1.Framework.RowPanel
{
  internal CaptionRowPanel()
  {
  }
}
