/*
 * Declares the event delegate used by ShowHEDialog and a bool-returning delegate that takes a
 * BusinessEntity.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    public delegate void ShowHEDialogEventHandler(object sender, ShowHEDialogEventArgs e);

    public delegate bool ShowObjekt(BusinessEntity entity);
}
