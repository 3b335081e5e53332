/*
 * Observable base with an overridable selected object; CleanupModel and ChangeObjectAllowed throw
 * NotImplementedException unless a subclass overrides them.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.ViewModels
{
  public class ObservableObjectBase : ObservableObject
  {
    public virtual EvdaniaObjektDO? SelectedObject { get; set; }

    public virtual void CleanupModel()
    {
      throw new NotImplementedException();
    }

    public virtual bool ChangeObjectAllowed(bool withMessage)
    {
      throw new NotImplementedException();
    }
  }
}
