/*
 * Base for element view models that hands the system and element to the object base class and
 * offers two enum lists fetched from the system by enum name.
 */
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    /// <summary>
    /// Generic Base Class for Element Details
    /// </summary>
    internal abstract class ElementsViewModelBase<T> : ObjectsViewModelBase<T>
        where T : ElementDO
    {
        protected ElementsViewModelBase(EvdaniaSystem system, T evdaniaElement) : base(system, evdaniaElement)
        {
        }


        /// <summary>
        /// Expression-bodied, so every read calls the system again, and both lists pass false.
        /// </summary>
        public List<EnumWithName> PlanungsstatusListe => _system.GetEnumListeFunction("EPlanungsstatus", false);

        public List<EnumWithName> KanalartListe => _system.GetEnumListeFunction("EKanalart", false);
    }
}
