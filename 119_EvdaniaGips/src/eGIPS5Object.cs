using Evdania.Gips.DB.DAO.Gips;

namespace Evdania.Gips
{
    /// <summary>
    /// Object types with negative values for aggregate and special cases; real object types start
    /// at 0.
    /// </summary>
    public enum eGIPS5Object
    {
        /// <summary>
        /// Negative members are markers, not object types, and must not be used as indexes.
        /// </summary>
        GIPSOBJECT_ALL = -4,    // BIT_(-3) - BIT_(OBJEKTANZAHL-1)
        GIPSOBJECT_OTHER = -3,  // BIT_(-2)
        GIPSOBJECT_UNKNOWN = -2,
        GIPSOBJECT_MIXED = -1,  // BIT_(-1)
        /// <summary>
        /// Here the manhole is 0 and the pipe section 1, the reverse of eKObjekte, so numeric
        /// values cannot be converted directly between the two enums.
        /// </summary>
        GIPS5_SCHACHT,
        GIPS5_HALTUNG,
        GIPS5_WEHR,             // BIT_2
        GIPS5_DROSSEL,          // BIT_3
        GIPS5_PUMPE,            // BIT_4
        GIPS5_SCHIEBER,         // BIT_5
        GIPS5_TEZG,             // BIT_6
        GIPS5_HALTUNGSGRENZE,   // BIT_7
        GIPS5_HAUS,             // BIT_8 
        GIPS5_STRASSE,          // BIT_9
        GIPS5_FLUSS,            // BIT_10
        GIPS5_SEE,              // BIT_11
        GIPS5_PLATZ,            // BIT_12
        GIPS5_GRAS,             // BIT_13
        GIPS5_FLURSTUECK,       // BIT_14
        GIPS5_FLUR,             // BIT_15
        GIPS5_BERECHNUNGSGRENZE,// BIT_16
        GIPS5_ORT,              // BIT_17
        GIPS5_ORTSTEIL,         // BIT_18
        GIPS5_HOCHPUNKT,        // BIT_19
        GIPS5_ISOLINIE,         // BIT_20
        GIPS5_RSCHREIBER,       // BIT_21
        GIPS5_BAUWERK,          // BIT_22
        GIPS5_ATTRIBUT,         // BIT_23
        GIPS5_ANSCHLUSSPUNKT,   // BIT_24
        GIPS5_VERBINDUNGSPUNKT, // BIT_25
        GIPS5_VERBINDUNGSSCHACHT,// BIT_26
        GIPS5_LEITUNG,          // BIT_27
        ISY_ANSCHLUSSPUNKT,     // BIT_28
        ISY_BAUWERK,            // BIT_29
        ISY_LEITUNG,            // BIT_30

#pragma warning disable 169, 0414
        /// <summary>
        /// Equals the value of the last member, 30, not the number of object types, which is 31.
        /// </summary>
        GIPS5_NOOFOBJECTS = ISY_LEITUNG
#pragma warning restore 169, 0414
    }
    
}
