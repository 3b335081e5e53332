/*
 * Packages a user action, its input action and the render input object it concerns as read-only
 * event data. It also carries a writable Handled flag that subscribers can set.
 */
using System;

namespace C1.Win.FenleVel
{
  public class FormsUserActionEventArgs : System.EventArgs
  {
    private bool _handled;
    private C1.FenleVel.UserActionEnum _userAction;
    private C1.FenleVel.InputAction _inputAction;
    private C1.FenleVel.RenderInputBase _renderObject;

    /// <summary>
    /// The parameter order differs from the property order: the render object comes first here.
    /// </summary>
    public FormsUserActionEventArgs(C1.FenleVel.RenderInputBase renderObject, C1.FenleVel.UserActionEnum userAction, C1.FenleVel.InputAction inputAction)
    {
      _userAction = userAction;
      _inputAction = inputAction;
      _renderObject = renderObject;
    }

    public C1.FenleVel.UserActionEnum UserAction
    {
      get { return _userAction; }
    }
    public C1.FenleVel.InputAction InputAction
    {
      get { return _inputAction; }
    }
    public C1.FenleVel.RenderInputBase RenderObject
    {
      get { return _renderObject; }
    }
    /// <summary>
    /// Stays false until a subscriber sets it.
    /// </summary>
    public bool Handled
    {
      get { return _handled; }
      set { _handled = value; }
    }
  }
}
