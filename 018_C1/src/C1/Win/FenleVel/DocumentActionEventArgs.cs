/*
 * Wraps an action handler, fixed at construction, as event data for subscribers.
 */
using System;

namespace C1.Win.FenleVel
{
	public class DocumentActionEventArgs : EventArgs
	{
    private C1.FenleVel.ActionHandlerBase _actionHandler;
    private bool _handled;

		public DocumentActionEventArgs(C1.FenleVel.ActionHandlerBase actionHandler)
		{
      _actionHandler = actionHandler;
		}
    public C1.FenleVel.ActionHandlerBase ActionHandler
    {
      get{return _actionHandler;}
    }
    /// <summary>
    /// Starts false. Any subscriber may set it, and whoever raised the event can read it back
    /// afterward.
    /// </summary>
    public bool Handled
    {
      get{return _handled;}
      set{_handled= value;}
    }
	}
}
