/*
 * Holds a replaceable dispatcher. The default one runs every call at once on the calling thread
 * and always reports access, so callbacks run synchronously.
 */
namespace Evdania.Business.Framework
{
    public static class Dispatcher
    {
        public static IDispatcher Current { get; set; } = new DefaultDispatcher();
    }

    internal class DefaultDispatcher : IDispatcher
    {
        public bool CheckAccess()
        {
            return true;
        }

        public void BeginInvoke(System.Delegate method, params object?[]? args)
        {
            method.DynamicInvoke(args);
        }

        public void Invoke(System.Action callback)
        {
            callback.Invoke();
        }
    }
}
