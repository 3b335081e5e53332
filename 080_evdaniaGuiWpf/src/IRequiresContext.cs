/*
 * Untyped and typed ways to hand a view model its context object.
 */
namespace evdania.Gui.Wpf;

using System;

public interface IRequiresContext
{
    void SetContext(object context);
    /// <summary>
    /// Tells a caller which type to pass to the untyped SetContext.
    /// </summary>
    Type ContextType { get; }
}

public interface IRequiresContext<in TContext> : IRequiresContext
{
    void SetContext(TContext context);
}
