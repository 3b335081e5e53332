/// <summary>
/// Derives from RowPanel with an empty internal constructor and adds no members.
/// </summary>
internal class MenuRowPanel : C1.Framework.RowPanel
{
  internal MenuRowPanel()
  {
  }
}
