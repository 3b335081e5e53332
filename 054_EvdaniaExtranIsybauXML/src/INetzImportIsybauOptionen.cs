// ReSharper disable InconsistentNaming
namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Interface für den Import von ISYBAU-Daten
    /// </summary>
    public interface INetzImportIsybauOptionen
    {
        /// <summary>
        /// Teilmodell, aus dem die Stammdaten der Generalprofile bei einem Kollektiv- bzw. 
        /// Teilmodellimport übernommen werden sollen.
        /// </summary>
        string StammdatenKollektiv { get; }

        /// <summary>
        /// Teilmodell, aus dem die Hydraulikdaten der Generalprofile bei einem Kollektiv- bzw. 
        /// Teilmodellimport übernommen werden sollen.
        /// </summary>
        string HydraulikdatenKollektiv { get; }

        /// <summary>
        /// sollen die ISYBAU-Profilnummer bei Generalprofilen beibehalten werden <br/>
        ///  (für <see cref="IsyProfilArt.Kreisprofil"/>, <see cref="IsyProfilArt.Rechteckprofil"/>,  <see cref="IsyProfilArt.Eiprofil_HB_3_2"/> und <see cref="IsyProfilArt.Maulprofil_HB_16_2"/> <br/>
        /// im EXTRAN-Profilkatalog vorhanden) <br/><br/>
        /// (wenn diese Option aktiviert ist, dann wird eine eventuell angegebene Profilgrößennummer <br/>
        /// ebenfalls mit übernommen)
        /// </summary>
        bool ProfilNrBeibehalten { get; }

        /// <summary>
        /// sollen die Einzelflächen der Sachdatenklasse „Haltungsfläche nach ATV-A 118“ <br/>
        /// ins EXTRAN übernommen werden
        /// </summary>
        bool HoGImportEinzelflflaechen { get; }

        /// <summary>
        /// sollen die Sammelflächen der Sachdatenklasse „Haltungsfläche nach ATV-A 118“ <br/>
        /// ins EXTRAN übernommen werden
        /// </summary>
        bool HoGImportSammelflaechen { get; }

        /// <summary>
        /// sollen die Einzelflächen der Sachdatenklasse „Mischwasserfläche nach ATV-A 118“ <br/>
        /// in EXTRAN-Einzelabflussbereiche übernommen werden
        /// </summary>
        bool HmGImportEinzeflflaechenInAg { get; }

        /// <summary>
        /// sollen die Sammelflächen der Sachdatenklasse „Mischwasserfläche nach ATV-A 118“  <br/>
        /// in EXTRAN-Einzelabflussbereiche übernommen werden
        /// </summary>
        bool HmGImportSammelflaechenInAg { get; }

        /// <summary>
        /// sollen die Einzelflächen der Sachdatenklasse „Hauptfläche“ <br/>
        /// in EXTRAN-Einzelabflussbereiche übernommen werden
        /// </summary>
        bool HauptFlImportEinzel { get; }

        /// <summary>
        /// sollen die Sammelflächen der Sachdatenklasse „Hauptfläche“ <br/>
        /// in EXTRAN-Einzelabflussbereiche übernommen werden
        /// </summary>
        bool HauptFlImportSammel { get; }

        /// <summary>
        /// sollen die ISYBAU-Anschlusspunkte, welche per Lage auf eine <br/>
        /// Haltung liegen, als Schacht(Knoten) in EXTRAN importiert werden <br/>
        /// ansonsten nicht.
        /// <br/><br/>
        /// ISYBAU-Anschlusspunkte, welche in einer Entfernung vom Anfangs- <br/>
        /// oder Endknoten der Haltung kleiner als 10 cm gelegen sind, werden mit <br/>
        /// einer Fehlermeldung nicht importiert.
        /// </summary>
        bool ApAlsSchachtWennAnHaltung { get; }

        /// <summary>
        /// legt fest, ob Abflussparameter aus Teileinzugsgebieten bzw. Abflussflächen erzeugt werden sollen 
        /// </summary>
        bool AbflussparameterErzeugen { get; }

        /// <summary>
        /// legt die Behandlung der Profilgröße bei <see cref="IsyProfilArt.Kreisprofil"/>, <see cref="IsyProfilArt.Rechteckprofil"/>, 
        /// <see cref="IsyProfilArt.Maulprofil_HB_16_2"/><see cref="IsyProfilArt.Eiprofil_HB_3_2"/> fest, ist <code>true</code> wird versucht das Profil 
        /// aus einer vorhanden ISY-Bau-Größentabelle zu laden (nur wenn sach.Profilnummer.Wert1 größer 0),
        /// folgt die Berechnung über die Geometrie
        /// </summary>
        bool RealeProfilgeometrien { get; }
    }
}
