/*
 * Event data holding a view history item, with the Cancel flag inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace C1.Win.FenleVel
{
  public class HistoryItemAddingEventArgs : CancelEventArgs
  {
    private ViewHistoryItem _historyItem;

    /// <summary>
    /// Passing false to the base makes Cancel read false unless a handler sets it true.
    /// </summary>
    public HistoryItemAddingEventArgs(ViewHistoryItem historyItem) : base(false)
    {
      _historyItem = historyItem;
    }

    public ViewHistoryItem HistoryItem 
    { 
      get
      {
        return _historyItem;
      }
    }
  }

}
