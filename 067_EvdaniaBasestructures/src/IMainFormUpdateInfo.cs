namespace Evdania.Basestructures
{
    /// <summary>
    /// Das Hauptfenster, das die Netzansicht über eine Einfärbung unterrichtet: ob Einfärbungen
    /// gezeigt werden und ob die Funktion zum Abschalten der Einfärbungen bereitsteht.
    /// </summary>
    public interface IMainFormUpdateInfo
    {
        void ToggleShowEinfaerbungen(bool anzeigen);

        void UpdateFunctSwitchOffEinfaerbungen(bool aktiv);
    }
}
