/*
 * Event data carrying a list of validation results; the single-result constructor wraps its
 * argument in a one-element list.
 */
using Evdania.Business.Framework;
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Data.ExtranIO
{
  public class MessagesAvailableEventArgs : EventArgs
  {
    public List<ValidateResult> ValidateResults { get; }

    public MessagesAvailableEventArgs(ValidateResult validateResult)
      : this(new List<ValidateResult> { validateResult })
    { }

    public MessagesAvailableEventArgs(List<ValidateResult> validateResults)
    {
      // The list passed in is stored as given and not copied.
      ValidateResults = validateResults;
    }
  }
}
