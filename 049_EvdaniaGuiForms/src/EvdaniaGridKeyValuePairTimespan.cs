/*
 * Closes the generic key/value grid over TimeSpan keys and double values, so the key and value
 * columns get those types; both constructors only forward to the base.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.Gui.Forms
{
  public class EvdaniaGridKeyValuePairTimespan : EvdaniaGridKeyValuePairEx<TimeSpan, double>
  {
    public EvdaniaGridKeyValuePairTimespan()
    {
    }

    public EvdaniaGridKeyValuePairTimespan(IContainer container)
      : base(container)
    {
    }
  }
}
