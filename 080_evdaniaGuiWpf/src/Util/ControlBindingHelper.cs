using Evdania.Extran.Data.DataObjects;

namespace evdania.Gui.Wpf.Util
{
    internal static class ControlBindingHelper
    {
        /// <summary>
        /// Gibt a Referenz auf das EvdaniaObjekt im angegebenen DataContext zurück.
        /// </summary>
        /// <param name="dataContext">Datacontext des Views</param>
        /// <returns> Referenz auf das EvdaniaObjekt im angegebenen DataContext oder null</returns>
        internal static EvdaniaObjektDO? GetEvdaniaObjektFromDataContext(object? dataContext)
        {
            if (dataContext == null)
            {
                return null;
            }
            else if (dataContext is EvdaniaObjektDO)
            {
                return dataContext as EvdaniaObjektDO;
            }
            else
            {
                // Only a public instance property named EvdaniaObjekt is found. A missing
                // property, or a value of another type, yields null.
                var viewModel = dataContext.GetType().GetProperty("EvdaniaObjekt")?.GetValue(dataContext);
                return viewModel as EvdaniaObjektDO;
            }
        }
    }
}
