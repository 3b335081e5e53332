/*
 * Adds a fixed time offset, set at construction, which subclasses add to the queried time before
 * reading values.
 */
using System;
using Evdania.Extran.Data.DataObjects;



namespace Extran.Data.Control
{
    public abstract class ModelobjektMesselementWithOffset<T> : ModelobjektMesselement<T>
        where T : ModellObjektDO
    {
        protected ModelobjektMesselementWithOffset(string name, TimeSpan offset)
            : base(name)
        {
            Offset = offset;
        }

        protected TimeSpan Offset { get; }
    }
}
