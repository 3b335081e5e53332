using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Visuals;
using Evdania.Basestructures;

namespace Evdania.Laengsschnitt.Drawing
{
    /// <summary>
    /// Base class, gathering information about an element and preparing them for the drawers.
    /// </summary>
    internal abstract class ElementDrawer : BaseDrawer
    {
        /// <summary>
        /// The data object type this drawer handles, used to pick the drawer for an element.
        /// </summary>
        public abstract Type DrawsType
        {
            get;
        }

        /// <summary>
        /// All known non-abstract subclasses of <see cref="ElementDrawer"/>
        /// </summary>
        public static List<Type> KnownDrawers => new List<Type>
            {
                typeof(SchachtDrawer),
                typeof(AuslassDrawer),
                typeof(SpeicherschachtDrawer),
                typeof(RohrDrawer),
                typeof(PumpeDrawer),
                typeof(QReglerDrawer),
                typeof(HReglerDrawer),
                typeof(SchieberDrawer),
                typeof(GSAuslassDrawer),
                typeof(DrosselDrawer),
                typeof(WehrDrawer),
                typeof(VersickerungsElementDrawer)
            };
    }
}
