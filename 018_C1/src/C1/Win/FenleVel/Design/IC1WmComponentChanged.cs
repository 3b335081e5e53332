/*
 * Declares an event through which a source reports a changed component, plus a service lookup by
 * type.
 */
using System;
using System.ComponentModel;

namespace C1.Win.FenleVel.Design
{
    /// <summary>
    /// Handlers receive the raising source as well as the component.
    /// </summary>
    internal delegate void C1WmComponentChangedHandler(IC1WmComponentChanged source, Component component);

    internal interface IC1WmComponentChanged
    {
        event C1WmComponentChangedHandler C1WmComponentChangedHandler;

        object GetService(Type type);
    }
}
