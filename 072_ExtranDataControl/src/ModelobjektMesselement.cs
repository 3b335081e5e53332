/*
 * Base types for measuring elements that resolve a model object by name once, in the constructor,
 * through a static system reference. That reference must be set before instances are created;
 * otherwise the element stays null.
 */
using System;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;



namespace Extran.Data.Control
{
    public abstract class ModelobjektMesselement : IControlMesselement
    {
        public static EvdaniaSystem extran;

        protected ModelobjektMesselement()
        {
        }

        public abstract double GetValue(DateTime time);
    }

    public abstract class ModelobjektMesselement<T> : ModelobjektMesselement
        where T : ModellObjektDO
    {
        protected T element;

        protected ModelobjektMesselement(string name)
        {
            this.element = this.GetByName(name);
        }

        protected virtual T GetByName(string name)
        {
            var system = ModelobjektMesselement.extran;
            // With no system set, the lookup returns null instead of throwing.
            return system == null ? null : system.GetByName<T>(name);
        }

        /// <summary>
        /// True only when the name resolved to a model object of type T at construction.
        /// </summary>
        public bool IsValid()
        {
            return element != null;
        }
    }
}
