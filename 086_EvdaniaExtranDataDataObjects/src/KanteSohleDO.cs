using System;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    ///<summary>
    /// Trennklasse für Kanten, die an einem Ende Sohlhöhe haben
    ///</summary>
    /// <since>5.0.0.11</since>
    [Serializable]
    [HEConnect(true)]
    [Description("")]
    public abstract class KanteSohleDO : KanteDO
    {
        #region felder
        /// <summary>
        /// Die Sohlhöhe am unteren Ende der Kante.
        /// </summary>
        /// <since>5.0.0.11</since>
        protected double m_SohlhoeheUnten = double.MaxValue;
        
        /// <summary>
        /// Die Sohlhöhe am alten unteren Ende der Kante.
        /// </summary>
        /// <since>7.0.0.0</since>
        protected double m_SohlhoeheUntenOld;
        ///<summary>
        ///Business Rule für "SohlhoeheUnten" ("KanteSohleSohlhoeheUnten").
        ///<remarks>
        ///Prüft die Sohlhöhe gegen Gelände- und Deckelhöhe des anliegenden Schachtes sowie ihr Vorhandensein.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheUnten;
        /// <summary>
        /// Die Sohlhöhe am oberen Ende der Kante.
        /// </summary>
        /// <since>5.0.0.11</since>
        protected double m_SohlhoeheOben = double.MaxValue;
        
        /// <summary>
        /// Die Sohlhöhe am alten oberen Ende der Kante.
        /// </summary>
        /// <since>3.0.0.0</since>
        protected double m_SohlhoeheObenOld;
        ///<summary>
        ///Business Rule für "SohlhoeheOben" ("KanteSohleSohlhoeheOben").
        ///<remarks>
        ///Prüft die Sohlhöhe gegen Gelände- und Deckelhöhe des anliegenden Schachtes sowie ihr Vorhandensein.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheOben;
        ///<summary>
        ///Business Rule für "SohlhoeheUnten" ("KanteSohleSohlhoeheUnten_1").
        ///<remarks>
        ///Esist ein Fehler, wenn die Sohlhöhe über der Geländehöhe eines anliegenden Schachtes liegt. Der Fehler ist auf der Kante im unteren Schacht zu finden. Das Symbol wird in fett rot angezeigt.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheUnten_1;
        ///<summary>
        ///Business Rule für "SohlhoeheUnten" ("KanteSohleSohlhoeheUnten_2").
        ///<remarks>
        ///Es ist ein Fehler, wennd die Scheitelhöhe über der Deckelhöhe des anliegenden Schachtes liegt. Der Fehler ist auf der Kante im unteren Schacht zu finden. Das Symbol wird fett rot angezeigt.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheUnten_2;
        ///<summary>
        ///Business Rule für "SohlhoeheOben" ("KanteSohleSohlhoeheOben_3").
        ///<remarks>
        ///Es ist ein Fehler, wenn die Sohlhöhe über der Geländehöhe des anliegenden Schachtes liegt. Der Fehler ist auf der Kante im oberen Schacht zu finden. Das Symbol wird fett rot angezeigt.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheOben_3;
        ///<summary>
        ///Business Rule für "SohlhoeheOben" ("KanteSohleSohlhoeheOben_4").
        ///<remarks>
        ///Es ist ein Fehler, wennd die Scheitelhöhe über der Deckelhöhe des anliegenden Schachtes liegt. Der Fehler ist auf der Kante im oberen Schacht zu finden. Das Symbol wird fett rot angezeigt.
        ///</remarks>
        ///</summary>
        /// <since>5.0.1.47</since>
        public static ValidationRule<KanteSohleDO> ruleKanteSohleSohlhoeheOben_4;
        #endregion

        #region konstruktoren
        /// <summary>
        /// Initialisiert die Business Rules der Klasse.
        /// </summary>
        static KanteSohleDO()
        {
            // The two per-end rules check one invert against one manhole: against ground height as
            // an error, against the crown-versus-ground and cover checks as warnings, and a
            // missing value as a warning with no category.
            ruleKanteSohleSohlhoeheUnten = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheUnten.Validate<double>(entity, entity.SohlhoeheUnten),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        // Each condition reads the nullable view, so an unset invert reaches the
                        // checks as null rather than as MaxValue.
                        Condition = Me => Me.CheckGelaendehoehe(Me.SohlhoeheUntenNullable, Me.SchachtUntenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator3"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckScheitelhoehVsGOK(Me.SohlhoeheUntenNullable, Me.SchachtUntenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator4"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckDeckelhoehe(Me.SohlhoeheUntenNullable, Me.SchachtUntenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator5"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckSohlhoeheExists(Me.SohlhoeheUntenNullable),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator6"),
                        Typ = ValidationType.Warning
                    }
                },
                "ruleKanteSohleSohlhoeheUnten".GetHashCode(),
                "SohlhoeheUnten");

            ruleKanteSohleSohlhoeheOben = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheOben.Validate<double>(entity, entity.SohlhoeheOben),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckGelaendehoehe(Me.SohlhoeheObenNullable, Me.SchachtObenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator3"),
                        Typ = ValidationType.Error,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckScheitelhoehVsGOK(Me.SohlhoeheObenNullable, Me.SchachtObenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator4"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckDeckelhoehe(Me.SohlhoeheObenNullable, Me.SchachtObenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator5"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    },
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckSohlhoeheExists(Me.SohlhoeheObenNullable),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator6"),
                        Typ = ValidationType.Warning
                    }
                },
                "ruleKanteSohleSohlhoeheOben".GetHashCode(),
                "SohlhoeheOben");

            // These four rules validate against the name rather than a height value but are still
            // bound to an invert property, so their messages show on that property.
            ruleKanteSohleSohlhoeheUnten_1 = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheUnten_1.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckSohlhoehe(Me.SohlhoeheUntenNullable, Me.SchachtUntenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator1"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    }
                },
                "ruleKanteSohleSohlhoeheUnten_1".GetHashCode(),
                "SohlhoeheUnten");

            ruleKanteSohleSohlhoeheUnten_2 = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheUnten_2.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckScheitelhoehe(Me.SohlhoeheUntenNullable, Me.SchachtUntenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheUnten_ConditionValidator2"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    }
                },
                "ruleKanteSohleSohlhoeheUnten_2".GetHashCode(),
                "SohlhoeheUnten");

            ruleKanteSohleSohlhoeheOben_3 = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheOben_3.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckSohlhoehe(Me.SohlhoeheObenNullable, Me.SchachtObenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator1"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    }
                },
                "ruleKanteSohleSohlhoeheOben_3".GetHashCode(),
                "SohlhoeheOben");

            ruleKanteSohleSohlhoeheOben_4 = new ValidationRule<KanteSohleDO>(
                entity => ruleKanteSohleSohlhoeheOben_4.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckCondition<KanteSohleDO>
                    {
                        Condition = Me => Me.CheckScheitelhoehe(Me.SohlhoeheObenNullable, Me.SchachtObenRef),
                        Message = EvdaniaObjektDO.GetResourceString("KanteSohleDO_SohlhoeheOben_ConditionValidator2"),
                        Typ = ValidationType.Warning,
                        Category = "Extran"
                    }
                },
                "ruleKanteSohleSohlhoeheOben_4".GetHashCode(),
                "SohlhoeheOben");
        }
        #endregion

        #region methoden
        /// <summary>
        /// liefert den aktuellen (Hilfe-)Kontext der Objektklasse.
        /// </summary>
        /// <returns>der aktuelle (Hilfe-)Kontext der Objektklasse</returns>
        /// <since>5.0.0.11</since>
        public override int GetHelpId()
        {
            return 0;
        }
        /// <summary>
        /// Gibt an, ob die Klasse in die Ausgabedatenbank geschrieben wird.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Auswertung für die Ausgabedatenbank.
        /// </summary>
        /// <param name="command">das Command zur Datenbankverbindung im Ausgabedatenspeicher</param>
        /// <since>5.0.0.11</since>
        private void ExecuteDbCommandResult(DbCommand command)
        {
        }
        /// <summary>
        /// Gibt an, ob die Klasse in den Modelldatenspeicher geschrieben wird.
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Auswertung für die Ausgabedatenbank.
        /// </summary>
        /// <param name="command">das Command zur Datenbankverbindung im Modelldatenspeicher</param>
        /// <since>5.0.0.11</since>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }
        /// <summary>
        /// Der Name der Tabelle in der Ausgabedatenbank.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return string.Empty;
            }
        }
        /// <summary>
        /// Validiert das Objekt mit allen Business Rules.
        /// </summary>
        /// <returns>true, wenn das Objekt valide ist, false wenn nicht.</returns>
        /// <since>5.0.0.11</since>
        public override bool Validate()
        {
            // Every rule is evaluated with &= rather than stopping at the first failure, so all
            // messages are produced in one pass.
            bool valide = base.Validate();
            valide &= ruleKanteSohleSohlhoeheUnten.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheOben.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheUnten_1.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheUnten_2.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheOben_3.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheOben_4.IsValid(this);
            return valide;
        }
        /// <summary>
        /// Validiert das Objekt mit allen klassenspezifischen Business Rules.
        /// </summary>
        /// <returns>true, wenn das Objekt valide ist, false wenn nicht.</returns>
        /// <since>5.0.0.11</since>
        public override bool ValidateClass()
        {
            // Only the four name-keyed rules are class-specific; the two invert rules run in
            // Validate and in the setters.
            bool valide = base.ValidateClass();
        	valide &= ruleKanteSohleSohlhoeheUnten_1.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheUnten_2.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheOben_3.IsValid(this);
            valide &= ruleKanteSohleSohlhoeheOben_4.IsValid(this);
            return valide;
        }
        #endregion

        #region properties

        /// <summary>
        /// Die Sohlhöhe am unteren Ende der Kante - sie wird über der Kotenbezug angegeben.
        /// <remarks>
        /// Fehler:
        /// Die Sohlhöhe liegt über der Geländehöhe des anliegenden Schacht. Der Fehler ist auf der angrenzenden Kante im unterliege#
        /// n Schacht zu finden und wird fett Rot dargestellt.Die Scheitelhöhe liegt über der Geländehöhe des anliegenden Schacht. Der F#
        /// ehler ist auf der angrenzenden Kante im unterliegenden Schacht zu finden und wird fett Rot dargestellt.
        /// Warnung:
        /// Der aktuelle Deckel des Schachtes ist zu niedrig für den angegebene Sohlhöhe.
        /// </remarks>
        /// </summary>
        /// <since>5.0.0.11</since>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Sohlhöhe des Rohres am unteren Schacht")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KanteSohleDO_SohlhoeheUnten", 3, false, true, false, false, false, -1, true)]
        public double SohlhoeheUnten
        {
            get
            {
                return m_SohlhoeheUnten;
            }
            set
            {
                bool propertyChanging = false;
                // Rounding before the comparison means values that differ only past the third
                // decimal count as unchanged and raise no notifications or modified flag.
                value = System.Math.Round(value, 3);
                if (value != m_SohlhoeheUnten)
                {
                    SetModified();
                    m_SohlhoeheUnten = System.Math.Round(value, 3);
                    propertyChanging = true;
                }
                if (propertyChanging)
                {
                    // Started is raised before the rule runs and Changed/Finished after it, so
                    // listeners see the rule result already updated when the change completes.
                    NotifyPropertyChangedStarted("SohlhoeheUnten");
                }
            	// The rule is evaluated on every assignment, even when the value is unchanged, so
            	// its error state is refreshed either way.
            	ruleKanteSohleSohlhoeheUnten.IsValid(this); // Aufruf der Rule
            	if (propertyChanging) // notify unit
            	{
                    NotifyPropertyChanged("SohlhoeheUnten");
					NotifyPropertyChangedFinished("SohlhoeheUnten");
        	    }
                    
            }
        }

        /// <summary>
        /// Die Sohlhöhe am oberen Ende der Kante.
        /// </summary>
        /// <since>5.0.0.11</since>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Sohlhöhe des Rohres am oberen Schacht")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KanteSohleDO_SohlhoeheOben", 3, false, true, false, false, false, -1, true)]
        public double SohlhoeheOben
        {
            get
            {
                return m_SohlhoeheOben;
            }
            set
            {
                bool propertyChanging = false;
                // Same rounding and notification order as the lower invert setter.
                value = System.Math.Round(value, 3);
                if (value != m_SohlhoeheOben)
                {
                    SetModified();
                    m_SohlhoeheOben = System.Math.Round(value, 3);
                    propertyChanging = true;
                }
                if (propertyChanging)
                {
                    NotifyPropertyChangedStarted("SohlhoeheOben");
                }
            	ruleKanteSohleSohlhoeheOben.IsValid(this); // Aufruf der Rule
            	if (propertyChanging) // notify unit
            	{
                    NotifyPropertyChanged("SohlhoeheOben");
					NotifyPropertyChangedFinished("SohlhoeheOben");
        	    }
                    
            }
        }

        /// <summary>
        /// Gibt die Sohlhöhe des oberen Endes dieser Kante zurück oder setzt sie.
        /// </summary>
        /// <since>5.0.0.11</since>
        [Description("Sohlhöhe oben")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KanteSohleDO_SohlhoeheOben", 3, false, false, false, false, false, -1, true)]
        public double? SohlhoeheObenNullable
        {
            get
            {
                // double.MaxValue is the marker for "no invert set"; it is the field's initial
                // value and is what a null assignment stores, so it maps back to null here.
                if (m_SohlhoeheOben != double.MaxValue)
                    return m_SohlhoeheOben;
                else
                    return null;
            }
            set
            {
                // A null assignment stores the MaxValue marker through the full setter, so
                // rounding, modified flag, rule check and notifications all still run.
                SohlhoeheOben = (value != null) ? value.Value : double.MaxValue;
            }
        }

        /// <summary>
        /// Gibt die Sohlhöhe des unteren Endes dieser Kante zurück oder setzt sie.
        /// </summary>
        /// <since>5.0.0.11</since>
        [Description("Sohlhöhe unten")]
        [Unit("m_NN", "m NN", "Meter über Normalnull ")]
        [EvdaniaMetaData("KanteSohleDO_SohlhoeheUnten", 3, false, false, false, false, false, -1, true)]
        public double? SohlhoeheUntenNullable
        {
            get
            {
                if (m_SohlhoeheUnten != double.MaxValue)
                    return m_SohlhoeheUnten;
                else
                    return null;
            }
            set
            {
                SohlhoeheUnten = (value != null) ? value.Value : double.MaxValue;
            }
        }
        /// <summary>
        /// Liefert den Namen der nativen Eigenschaft bezogen auf eine Arbeitseigenschaft - z.B. für Nullable-Arbeitseigenschaften.
        /// </summary>
        /// <since>6.2.0.6</since>
        protected override string GetOriginalProperty(string property)
        {
            // Maps both nullable views to their stored property, so metadata and change handling
            // for the nullable view resolve to the underlying value.
            if (property == "SohlhoeheObenNullable")
                return "SohlhoeheOben";
            if (property == "SohlhoeheUntenNullable")
                return "SohlhoeheUnten";
            return base.GetOriginalProperty(property);
        }
        /// <summary>
        /// Die Sohlhöhe des oberen Endes dieser Kante - null wird durch 0 ersetzt.
        /// </summary>
        /// <since>4.0.0.0</since>
        public double SohlhoeheObenOr0
        {
            get
            {
                // Code that cannot handle null gets 0 for an unset invert; 0 is not
                // distinguishable from a real invert of 0 m NN here.
                if (m_SohlhoeheOben != double.MaxValue)
                    return m_SohlhoeheOben;
                else
                    return 0;
            }
            set
            {
                // Assigning 0 through this property stores a real invert of 0, not the unset
                // marker.
                SohlhoeheOben = value;
            }
        }
        /// <summary>
        /// Die Sohlhöhe des unteren Endes dieser Kante - null wird durch 0 ersetzt.
        /// </summary>
        /// <since>4.0.0.0</since>
        public double SohlhoeheUntenOr0
        {
            get
            {
                if (m_SohlhoeheUnten != double.MaxValue)
                    return m_SohlhoeheUnten;
                else
                    return 0;
            }
            set
            {
                SohlhoeheUnten = value;
            }
        }

        /// <summary>
        /// Überprüft ob die Scheitelhöhe der Kante unter der Deckelhöhe des Schachts liegt.
        /// </summary>
        /// <param name="sohle">Die Sohlhöhe der Kante.</param>
        /// <param name="schacht">Der angehängte Schacht.</param>
        /// <returns>True, wenn die Scheitelhöhe nicht über Deckelhöhe des Schachts liegt, false wenn doch.</returns>
        /// <since>5.0.0.11</since>
        public bool CheckScheitelhoehe(double? sohle, KnotenDO schacht)
        {
            // An unset invert (null) passes this check; whether it exists at all is reported
            // separately by CheckSohlhoeheExists.
            if (sohle == null)
                return true;

            if (!(this is KanteProfilDO))
                return true;

            // This type is excluded even though it passes the profile test above, so the order of
            // these two type checks matters.
            if (this is WehrDO)
                return true;

            KanteProfilDO profil = this as KanteProfilDO;
            // Only manholes of this type have a cover height to compare against; any other node
            // passes.
            if (!(schacht is SchachtDO))
                return true;

            SchachtDO schachtSchacht = schacht as SchachtDO;
            double? profilhoehe = profil.GetProfilHoeheMM();
            // The profile height arrives in millimetres and is divided by 1000 to get metres; when
            // it is null, Geometrie1 is used as the height instead. Example: 300 mm becomes 0.3 m.
            profilhoehe = profilhoehe != null ? profilhoehe / 1000 : profil.Geometrie1;

            // For this edge type the invert passed in is replaced: at its lower manhole the
            // manhole's own invert is used, at any other manhole the edge's lower-edge height, so
            // the caller's value does not count here.
            if (this is GrundSeitenauslassDO) // Bei Grundleitungen wird evtl. auch die Unterkante der Schachtleitungen verwendet
            {
                GrundSeitenauslassDO grundleitung = this as GrundSeitenauslassDO;
                if (grundleitung.SchachtUntenRef == schacht)
                    sohle = schachtSchacht.Sohlhoehe;
                else
                    sohle = grundleitung.HoeheUnterkante;
            }

            // The crown is the invert plus the profile height, rounded to 3 decimals before
            // comparing so stored heights (also 3 decimals) compare exactly. Example: invert
            // 101.250 + profile 0.300 gives 101.550, valid while the cover height is at least
            // 101.550.
            return Math.Round((double)sohle + (double)profilhoehe,3) <= schachtSchacht.Deckelhoehe;
        }
         /// <summary>
        /// Überprüft ob die Scheitelhöhe der Kante unter OK liegt.
        /// </summary>
        /// <param name="sohle">Die Sohlhöhe der Kante.</param>
        /// <param name="schacht">Der angehängte Schacht.</param>
        /// <returns>True, wenn die Scheitelhöhe nicht über Geländehöhe des Schachts liegt, false wenn doch.</returns>
        /// <since>6.0.0.0</since>
        public bool CheckScheitelhoehVsGOK(double? sohle, KnotenDO schacht)
        {
            if (sohle == null)
                return true;

            if (!(this is KanteProfilDO))
                return true;

            if (schacht == null)
                return true;

            if (!(this is KanteProfilDO))
                return true;

            if (this is WehrDO)
                return true;
            
            if (!(this is RohrDO))
                return true;

            // The crown is compared with ground height only for these two node types; every other
            // node passes.
            if (schacht is SpeicherbauwerkDO || schacht is AuslassDO)
            {
                KanteProfilDO profil = this as KanteProfilDO;
                KnotenDO schachtSchacht = schacht;
                double? profilhoehe = profil.GetProfilHoeheMM();
                profilhoehe = profilhoehe != null ? profilhoehe / 1000 : profil.Geometrie1;
                return Math.Round((double)sohle + (double)profilhoehe, 3) <= schachtSchacht.Gelaendehoehe;
            }
            return true;
        }   
        /// <summary>
        /// Vertauscht die Schächte, der Wert der Eigenschafen Schacht_Unten und Schacht_Oben.
        /// </summary>
        /// <since>5.0.0.11</since>
        public override void SchaechteTauschen()
        {
            base.SchaechteTauschen();
            // The old upper invert is held in a local because the first assignment overwrites it.
            // Each assignment runs its setter and rule against a half-swapped state, so the full
            // Validate below re-checks both ends once the swap is complete.
            double ho = SohlhoeheOben;
            SohlhoeheOben = SohlhoeheUnten;
            SohlhoeheUnten = ho;

            Validate();
            // Error listeners for both invert properties are told explicitly, since their
            // validation state may have changed after the swap.
            OnErrorsChanged("SohlhoeheOben");
            OnErrorsChanged("SohlhoeheUnten");
        }

        /// <summary>
        /// Transformiert die HÖhe der KAnte um einen bestimmten Betrag.
        /// </summary>
        /// <param name="hdiffO">Betrag, um den die Höhe der KAnte am oberen Ende verändert wird.</param>
        /// <param name="hdiffU">Betrag, um den die Höhe der KAnte am unteren Ende verändert wird.</param>
        /// <since>5.0.0.11</since>
        public override void TransformHeigth(double hdiffO, double hdiffU)
        {
            // Unset inverts are skipped; adding a difference to the MaxValue marker would turn it
            // into a value that no longer reads as unset.
            if (m_SohlhoeheOben != double.MaxValue)
                SohlhoeheOben += hdiffO;
            if (m_SohlhoeheUnten != double.MaxValue)
                SohlhoeheUnten += hdiffU;
            // The base shift runs after the inverts are moved.
            base.TransformHeigth(hdiffO, hdiffU);
        }

        /// <summary>
        /// Verarbeitet die Eigenschaftsänderung und löst ggf. Folgeaktionen aus.
        /// </summary>
        /// <param name="property">Die veränderte Eigenschaft</param>
        /// <since>5.0.0.11</since>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // Changes to a stored invert are forwarded to its derived views so bindings on the
            // nullable and zero-defaulted forms refresh as well.
            if (property == "SohlhoeheOben")
            {
                NotifyPropertyChanged("SohlhoeheObenNullable");
                NotifyPropertyChanged("SohlhoeheObenOr0");
            }   
            if (property == "SohlhoeheUnten")
            {
                NotifyPropertyChanged("SohlhoeheUntenNullable");
                NotifyPropertyChanged("SohlhoeheUntenOr0");
            }
        }
        #endregion
    }
}
