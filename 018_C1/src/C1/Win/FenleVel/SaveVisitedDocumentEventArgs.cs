/*
 * Event data carrying an arbitrary user object that subscribers can read or replace through the
 * settable UserData property.
 */
using System;

namespace C1.Win.FenleVel
{
  public class SaveVisitedDocumentEventArgs : System.EventArgs 
  {
    private object _userData;
    public SaveVisitedDocumentEventArgs(object userData)
    {
      _userData = userData;
    }

    public object UserData
    {
      get { return _userData; }
      set { _userData = value; }
    }
  }
}
