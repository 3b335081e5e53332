/*
 * Base data object for model elements that holds a planning status with change notification and
 * derives from it whether the element may be simulated. A static validation rule checks the name
 * length when the system's error criteria ask for it and warns when there is more than one
 * Messdaten reference. Undeleting an element also undeletes the group assignments recorded for its
 * name and class. The converter methods copy the status and common attributes to and from an
 * ElementHec, and carry geometry through whichever geometry interface the element implements. At
 * this level the class reports no model or result output, and its database write methods are
 * empty.
 */
namespace Evdania.Extran.Data.DataObjects
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Data;
    using System.Data.Common;

    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Extran.Data.HECDataObjects;
    using Evdania.Extran.Database;
    using Evdania.Gis.Interfaces;

    [Serializable()]
    [HEConnectAttribute(isInInteraceParameterCheck: true)]
    [Description("")]
    public class ElementDO : ModellObjektDO
    {
        #region Attribut declaration

        protected Evdania.Extran.Simulation.EPlanungsstatus m_Planungsstatus;
        protected Evdania.Extran.Simulation.EPlanungsstatus m_PlanungsstatusOld;
        // Planungsstatus and its saved copy are read under these other names as well.
        protected Evdania.Extran.Simulation.EPlanungsstatus pc { get { return m_Planungsstatus; } set { m_Planungsstatus = value; } }
        protected Evdania.Extran.Simulation.EPlanungsstatus pd { get { return m_PlanungsstatusOld; } set { m_PlanungsstatusOld = value; } }

        #endregion

        #region Calculation of derived attributes

        /// <summary>
        /// Ermittelt, ob das Element ein Knoten ist.
        /// </summary>
        /// <returns>true, wenn das Element ein Knoten ist</returns>
        public bool CalcIstKnoten()
        {
            // True for KnotenDO and for any subclass of it, because the is test also matches
            // derived types.
            return this is KnotenDO;
        }

        #endregion

        #region Extra code

        public override bool CanBePartOfGroup()
        {
            return true;
        }

        /// <summary>
        /// Hebt das Löschen des Objekts auf.
        /// Ruft auch das Wiederherstellen der Gruppenzuordnungen auf
        /// jene Gruppe auf, die im Zeitpunkt des Löschens festgestellt wurde.
        /// </summary>
        public override void UnDelete()
        {
            // The element itself is restored first, then its group assignments.
            base.UnDelete();

            // Assignments match on both element name and class name, so an element of another
            // class with the same name does not get these assignments back. The query is copied
            // into a list before the loop, so DeletedEntites is not enumerated lazily while
            // entries are being undeleted.
            var deleteGrZo = new List<IBusinessEntity>(evdaniaSystem.DeletedEntites.Where(ib => (ib is GruppenzuordnungDO) &&
                (ib as GruppenzuordnungDO).Element == Name && (ib as GruppenzuordnungDO).Elementtyp == GetClassName()));
            foreach (IBusinessEntity gboaggrzo in deleteGrZo)
            {
                evdaniaSystem.UnDelete(gboaggrzo);
            }
        }

        protected virtual bool CheckLaengeInfo()
        {
            // Without a name there is nothing to measure, so the check passes.
            if (Name == null)
                return true;

            // Fails only when the system's LaengeInfo criterion is on and the name has more than
            // 10 characters, for example 11. With the criterion off, any length passes.
            return !((evdaniaSystem as ExtranSystem).Fehlerkriterien.LaengeInfo && Name.Length > 10);
        }

        protected virtual bool CheckMessdatenAnzahl()
        {
            // Zero or one Messdaten reference passes; two or more fail, and the rule reports that
            // as a warning.
            if (ListRefs.Count(lr => lr is MessdatenDO) > 1)
                return false;
            else
                return true;
        }
        #endregion

        public bool PlanungsstatusAktiv
        {
            get
            {
                // Every status except AusserBetrieb and Verfuellt counts as active.
                return ( (Planungsstatus != Evdania.Extran.Simulation.EPlanungsstatus.AusserBetrieb) && (Planungsstatus != Evdania.Extran.Simulation.EPlanungsstatus.Verfuellt));
            }
        }


        /// <summary>
        /// Legt die Bedingungen für die Simulationsfähigkeit fest.
        /// </summary>
        public virtual bool CanSimulate
        {
            get
            {
                // Subclasses can override this to add their own conditions; at this level the
                // active planning status alone decides.
                return PlanungsstatusAktiv;
            }
        }

        public override int GetHelpId()
        {
            return 0;
        }

        [Description("")]
        [EvdaniaMetaData("ElementDO_IstKnoten", -1, isModel: false, isResult: true, isCalculated: true)]
        public bool IstKnoten
        {
            get { return CalcIstKnoten(); }
        }

        [ResultOutput("EPlanungsstatus")]
        [DBModel("EPlanungsstatus")]
        [Description("")]
        [EvdaniaMetaData("ElementDO_Planungsstatus", -1, isModel: true, isResult: true)]
        public Evdania.Extran.Simulation.EPlanungsstatus Planungsstatus
        {
            get { return pc; }
            set
            {
                bool NotifyPropertyChangedAfter = false;
                // Assigning the current value changes nothing: there is no SetModified call and no
                // notification.
                if (value != pc)
                {
                    SetModified();
                    pc = value;
                    NotifyPropertyChangedAfter = true;
                }
                // Notifications run in the order started, changed, finished, and only after the
                // field already holds the new value.
                if (NotifyPropertyChangedAfter)
                    NotifyPropertyChangedStarted("Planungsstatus");
            if (NotifyPropertyChangedAfter)
                {
                    NotifyPropertyChanged("Planungsstatus");
                    NotifyPropertyChangedFinished("Planungsstatus");
                }
            }
        }
        #region Database access: Results

        protected override bool ResultOutput
        {
            // With output off and an empty table name, this level contributes nothing to the
            // result database, and ExecuteDbCommandResult below has no body.
            get { return false; }
        }

        /// <summary>
        /// Liefert den Tabellennamen in der Ergebnisdatenbank
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return String.Empty;
            }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        #endregion

        #region Database access: Model data

        protected override bool ModelOutput
        {
            // The model side is switched off as well, matching the empty ExecuteDbCommandStamm.
            get { return false; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        #endregion

        #region Logic validation

        #region Element

        /// <summary>
        /// Business rule validator for the class ElementDO
        /// </summary>
        public static ValidationRule<ElementDO> ruleElement;

        static ElementDO()
        {
            // The validator lambda refers to ruleElement itself; this works because the lambda
            // runs only after the assignment has finished. It passes Name as the validated value.
            // The first condition is reported as an error, the second only as a warning.
            ruleElement = new ValidationRule<ElementDO>(
                entity => ruleElement.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<ElementDO>
                    {
                        Condition = Me => Me.CheckLaengeInfo(),
                        Message = GetResourceString("ElementDO_CV_ConditionClassValidator1"),
                        Typ = ValidationType.Error
                    },
                    new CheckCondition<ElementDO>
                    {
                        Condition = Me => Me.CheckMessdatenAnzahl(),
                        Message = GetResourceString("ElementDO_CV_ConditionClassValidator2"),
                        Typ = ValidationType.Warning
                    }
                },
                "ruleElement".GetHashCode(),
                "");
        }

        #endregion

        #endregion

        public override bool Validate()
        {
        	// &= still evaluates ruleElement when the base validation has already failed, so its
        	// messages are produced too. The result is true only if both parts pass.
        	bool result = base.Validate();
        	
            result &= ruleElement.IsValid(this);
            return result;
        }

        public override bool ValidateClass()
        {
            bool result = base.ValidateClass();

            // Same combination as in Validate, but built on the base class-level check.
            result &= ruleElement.IsValid(this);
            return result;
        }

        #region IHecConverter
        /// <summary>
        /// Setzt Attribute eines Datenobjeks vom Typ EvdaniaObjektDOHec.
        /// </summary>
        /// <param name="itwhhec"></param>
        public override bool SetFromDataObjectHecGenerated(EvdaniaObjektDOHec itwhhec)
        {
            ElementHec hec = itwhhec as ElementHec;
            // Any other Hec type is rejected before this object is touched.
            if (hec == null)
                return false;
            //attributes

			this.Planungsstatus = hec.Planungsstatus;
			// Id is assigned directly and the other attributes go through their properties, so
			// Planungsstatus raises its notifications if it changes.
			this.Name = hec.Name;
			Id = hec.Id;
			this.Kommentar = hec.Kommentar;
			this.LastModified = hec.LastModified;



            // Only the first geometry interface the element implements is tried. If the Hec lacks
            // the matching interface, no geometry is copied and the method still returns true.
            IPunctualGeometry punctual = this as IPunctualGeometry;
            if (punctual != null)
            {
                var punctualhec = itwhhec as IPunctualGeometryHec;
                if (punctualhec != null)
                {
                    punctual.XKoordinate = punctualhec.XKoordinate;
                    punctual.YKoordinate = punctualhec.YKoordinate;
                }
            }
            else
            {
                ILineGeometry line = this as ILineGeometry;
                if (line != null)
                {
                    var linehec = hec as ILineGeometryHec;
                    if (linehec != null)
                    {
                        Evdania.Extran.Data.DataObjects.HECConverterLineGeometry.Set(line, linehec);
                    }
                }
                else
                {
                    IMultiPolygonGeometry poly = this as IMultiPolygonGeometry;
                    if (poly != null)
                    {
                        var polyhec = hec as IMultiPolygonGeometryHec;
                        if (polyhec != null)
                        {
                            Evdania.Extran.Data.DataObjects.HECConverterMultiPolygonGeometry.Set(poly, polyhec);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Holt die Attribute eines DSS-Datenobjeks
        /// </summary>
        public override EvdaniaObjektDOHec GetDataObjectHecGenerated()
        {
            // Each call builds a new ElementHec, so the caller gets an object that is not shared
            // with this element.
            ElementHec hec = new ElementHec();
            //attributes

			hec.Planungsstatus = this.Planungsstatus;
			hec.Name = this.Name;
			hec.Id = Id;
			hec.Kommentar = this.Kommentar;
			hec.LastModified = this.LastModified;



            IPunctualGeometry punctual = this as IPunctualGeometry;
            var punctualhec = hec as IPunctualGeometryHec;
            // This chain moves on to the line case whenever either cast fails. Whether a cast on
            // hec succeeds depends on which geometry interfaces ElementHec implements.
            if (punctual != null && punctualhec != null)
            {
                punctualhec.XKoordinate = punctual.XKoordinate;
                punctualhec.YKoordinate = punctual.YKoordinate;
            }
            else
            {
                ILineGeometry line = this as ILineGeometry;
                var linehec = hec as ILineGeometryHec;
                if (line != null && linehec != null)
                {
                    Evdania.Extran.Data.DataObjects.HECConverterLineGeometry.Get(line, linehec);
                }
                else
                {
                    IMultiPolygonGeometry poly = this as IMultiPolygonGeometry;
                    if (poly != null)
                    {
                        var polyhec = hec as IMultiPolygonGeometryHec;
                        if (polyhec != null)
                        {
                            Evdania.Extran.Data.DataObjects.HECConverterMultiPolygonGeometry.Get(poly, polyhec);
                        }
                    }
                }
            }
            return hec;
        }

        #endregion

    }
}
