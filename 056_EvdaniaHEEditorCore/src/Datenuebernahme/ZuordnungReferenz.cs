namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    /// <summary>
    /// Klasse zur Abbildung von Referenzen der Datenübernahme aus dem HE-Manager
    /// </summary>
    public class ZuordnungReferenz 
    {
        /// <summary>
        /// Die ditionaly-kie zu der die Referenz geschrieben wird
        /// </summary>
        public string RefName { get; set; }
        
        /// <summary>
        /// Die dictionary-value vom Referenz-Typen
        /// </summary>
        public string RefTypeDisplayName { get; set; }
        
        /// <summary>
        /// Der Zu übernehmende Wert
        /// </summary>
        public object Value { get; set; }
    }

    /// <summary>
    /// Kapselt eventuelle Zuordnungsoptionen.
    /// </summary>
    public class UebernahmeZuordnungMoeglichkeit
    {
        #region Properties

        /// <summary>
        /// Modell-(/Quell-)-Attributsname
        /// </summary>
        public string AttributInModelDisplayName { get; }

        /// <summary>
        /// Gibt an, ob für das Attribut eine Einheit angegeben ist.
        /// </summary>
        public bool HasUnit => Unit != null;

        /// <summary>
        /// Die Einheit, falls vorhanden, mit welcher die Daten übernommen werden sollen.
        /// </summary>
        public Unit Unit { get; }

        /// <summary>
        /// Zielattributbeschreibung
        /// </summary>
        public System.Reflection.PropertyInfo TargetPropertyInfo { get; }

        /// <summary>
        /// Typenbeschränkung für die Zuordnung
        /// </summary>
        public TypeAssignmentConstraint TypeConstraint { get; }

        /// <summary>
        /// Die Menge von Attributen, auf welche zugewiesen werden kann.
        /// </summary>
        public System.Data.DataColumnCollection AttributeAusDatenquelle { get; }

        /// <summary>
        /// Referenzen in Modell
        /// </summary>
        public System.Collections.Generic.List<ZuordnungReferenz> ReferenzenAusModell { get; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeZuordnungMoeglichkeit" /> class.
        /// </summary>
        public UebernahmeZuordnungMoeglichkeit(string attributInModelDisplayName, Unit unitDisplayName, System.Reflection.PropertyInfo targetPropertyInfo, TypeAssignmentConstraint typeConstraint, System.Data.DataColumnCollection attributeAusDatenquelle, System.Collections.Generic.List<ZuordnungReferenz> referenzenAusModell)
        {
            AttributInModelDisplayName = attributInModelDisplayName;
            // Despite the parameter name, a Unit object is stored; a null value makes HasUnit
            // false.
            Unit = unitDisplayName;
            TargetPropertyInfo = targetPropertyInfo;
            TypeConstraint = typeConstraint;
            AttributeAusDatenquelle = attributeAusDatenquelle;
            // The list is stored by reference and not copied, so later changes by the caller are
            // visible here.
            ReferenzenAusModell = referenzenAusModell;
        }

    }

}
