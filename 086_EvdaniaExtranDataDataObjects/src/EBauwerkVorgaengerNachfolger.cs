namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>Richtung einer Bauwerksverknüpfung: Vorgänger oder Nachfolger.</summary>
    public enum EBauwerkVorgaengerNachfolger
    {
        Vorgaenger = 0,
        Nachfolger = 1
    }
}
