namespace Evdania.Business.Framework
{
    /// <summary>
    /// Führt Aufrufe im Thread der Oberfläche aus (Dispatcher.Current); ohne Oberfläche läuft alles im aufrufenden Thread.
    /// </summary>
    public interface IDispatcher
    {
        bool CheckAccess();

        void BeginInvoke(System.Delegate method, params object[] args);
    }
}
