using System;

namespace Evdania.Gips
{
    /// <summary>
    /// Base of the drawing library's configurations, which the object configurations (MapObjectConfig and the
    /// configuration data objects) derive from; the library is not in the tree, so it is written from its callers:
    /// they override Dispose to let go of what they hold. It stands in the namespace of its users so that it, not
    /// the program configuration Evdania.Business.Framework.Configuration (077) that some of them also import, is
    /// the one they name.
    /// </summary>
    public abstract class Configuration : IDisposable
    {
        /// <summary>Lets go of what the configuration holds; the base holds nothing.</summary>
        public virtual void Dispose()
        {
        }
    }
}
