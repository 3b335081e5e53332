/*
 * Declares two internal enums whose members each carry a StringValue attribute with a display
 * text. EEinzugsflaeche lists five ways to preselect a catchment area from the drawing, and
 * ESonstiges lists two further kinds. The attribute holds the label shown for each member.
 */
using System;

namespace Evdania.Gips
{
    /// <summary>
    /// Enum für die Einzugsflächenermittlung aus DWG
    /// </summary>
    internal enum EEinzugsflaeche
    {
        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorauswahl aus DWG (Haltungsflaeche)" )]
        Haltungsflaeche,

        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorauswahl aus DWG (Flurstueck)" )]
        Flurstueck,
        
        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorauswahl aus DWG (Flur)" )]
        Flur,

        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorauswahl aus DWG (Ort)" )]
        Ort,

        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorauswahl aus DWG (Ortsteil)" )]
        Ortsteil,

    }

    internal enum ESonstiges
    {
        [Evdania.Gips.LangzeitThemenplan.StringValue( "Vorhandender Hochpunkt" )]
        Hochpunkt,
        [Evdania.Gips.LangzeitThemenplan.StringValue( "Isolinie" )]
        Isolinie

    }
}
