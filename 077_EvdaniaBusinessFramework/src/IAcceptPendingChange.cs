namespace Evdania.Business.Framework
{
    /// <summary>
    /// Wird vor einer Änderung einer Eigenschaft gerufen; ein Handler kann sie über CancelPendingChange verwerfen.
    /// </summary>
    public delegate void AcceptPendingChangeHandler(object sender, AcceptPendingChangeEventArgs e);

    /// <summary>
    /// Objekt, dessen anstehende Änderungen ein Handler (PendingChange) abweisen kann.
    /// </summary>
    public interface IAcceptPendingChange
    {
        AcceptPendingChangeHandler PendingChange { get; set; }
    }
}
