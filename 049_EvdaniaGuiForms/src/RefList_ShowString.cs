using System;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Anzeigeoption für String-Auflistungen, bei der die nach Konfiguration bestimmten
    /// Elemente angezeigt werden. Diese basiert auf den verschiedenen Konfigurationsdateipfaden.
    /// </summary>
    public enum RefList_ShowString
    {
        /// <summary>
        /// The first three members show one text each. The last three each combine two of Wert,
        /// Bedeutung and Bemerkung.
        /// </summary>
        Wert,
        Bedeutung,
        Bemerkung,
        WertBedeutung,
        WertBemerkung,
        BemerkungBedeutung,
    }
}
