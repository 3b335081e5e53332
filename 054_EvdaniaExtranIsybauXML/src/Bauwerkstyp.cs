/*
 * Lists the ISYBAU structure types, numbered 1 to 13 in declaration order. Writers cast a member
 * to int, so Wehr_Ueberlauf gives 7.
 */
namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// entspricht isy05:Bauwerkstyp
    /// </summary>
    public enum Bauwerkstyp
    {
        Pumpwerk = 1,
        Becken,
        Behandlungsanlage,
        Klaeranlage,
        Auslaufbauwerk,
        Pumpe,
        Wehr_Ueberlauf,
        Drossel,
        Schieber,
        Rechen,
        Sieb,
        Versickerungsanlage,
        Zisterne,
    }
}
