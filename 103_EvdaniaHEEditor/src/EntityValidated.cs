namespace Evdania.HE_Editor
{
    /// <summary>
    /// Benachrichtigung nach erfolgter Validierung eines Elements
    /// </summary>
    internal delegate void EntityValidated();
}
