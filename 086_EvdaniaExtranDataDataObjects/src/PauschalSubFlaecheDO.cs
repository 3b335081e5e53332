/*
 * Holds an AnteilFlaeche percentage, a TypRWB value and two links, to a PauschalflaecheDO and a
 * FlaecheDO, each kept both as a name string and as an object. Setting a name re-resolves the
 * object through SetReferenceName, setting the object rewrites the name through SetReference, and
 * either way the matching static validation rule is re-run. Copy2Old snapshots the plain values
 * and names, CopyFromOld restores them through the setters, and ExecuteDbCommand binds every field
 * to a prepared DbCommand, choosing the result or master-data binder by its attribute type
 * argument. Deleting it also deletes the linked FlaecheDO and that object's
 * RegenwasserbehandlungRef.
 */
using System;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using System.ComponentModel;
using System.Resources;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The _Old fields mirror the editable values for Copy2Old and CopyFromOld, while the two
    /// static rules are shared by all instances.
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("PauschalSubFlaeche", true)]
    [DBModelAttribute("PauschalSubFlaeche", true)]
    public class PauschalSubFlaecheDO: EvdaniaObjektDO
    {
        #region Members

        protected double m_AnteilFlaeche;
        protected double m_AnteilFlaecheOld;
        protected ERegenwasserbehandlungTyp m_TypRWB;
        protected ERegenwasserbehandlungTyp m_TypRWBOld;
        protected string m_Pauschalflaeche;
        protected string m_PauschalflaecheOld;
        /// <summary>
        /// Object form of m_Pauschalflaeche, kept in step with the name by SetReferenceName and
        /// SetReference and written to the database as its Id or as DBNull.
        /// </summary>
        private PauschalflaecheDO m_PauschalflaecheRef;
        [NonSerialized]
        public static ValidationRule<PauschalSubFlaecheDO> rulePauschalSubFlaechePauschalflaecheRef;
        protected string m_Flaeche;
        protected string m_FlaecheOld;
        private FlaecheDO m_FlaecheRef;
        [NonSerialized]
        public static ValidationRule<PauschalSubFlaecheDO> rulePauschalSubFlaecheFlaecheRef;
        #endregion Members

        public override int GetHelpId()
        {  
            return 0;
        }
        #region Properties

        [ResultOutput("double")]
        [DBModelAttribute("double")]
        [Description("")]
        [Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("PauschalSubFlaecheDO_AnteilFlaeche", 2, false, true, false, false, false, -1, true)]
        public double AnteilFlaeche
        {
            get { return m_AnteilFlaeche; }
            set
            {
                bool notify = false;
                // Rounds to two decimals before comparing, so a set that differs only past the
                // second decimal is no change: with 33.33 stored, assigning 33.3349 rounds to
                // 33.33 and raises neither SetModified nor any notification.
                value = Math.Round(value, 2);
                if (value != m_AnteilFlaeche)
                {
                    SetModified();
                    m_AnteilFlaeche = Math.Round(value, 2);
                    notify = true;
                }
                // Notifications go Started, then Changed, then Finished, and only when the stored
                // value really changed.
                if (notify)
                    NotifyPropertyChangedStarted("AnteilFlaeche");
                if (notify)
                {
                    NotifyPropertyChanged("AnteilFlaeche");
                    NotifyPropertyChangedFinished("AnteilFlaeche");
                }
            }
        }

        [ResultOutput("ERegenwasserbehandlungTyp")]
        [DBModelAttribute("ERegenwasserbehandlungTyp")]
        [Description("")]
        [EvdaniaMetaData("PauschalSubFlaecheDO_TypRWB", -1, true, true, false, false, false, -1, true)]
        public ERegenwasserbehandlungTyp TypRWB
        {
            get { return m_TypRWB; }
            set
            {
                bool notify = false;
                if (value != m_TypRWB)
                {
                    SetModified();
                    m_TypRWB = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("TypRWB");
                if (notify)
                {
                    NotifyPropertyChanged("TypRWB");
                    NotifyPropertyChangedFinished("TypRWB");
                }
            }
        }

        [ResultOutput(30)]
        [DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("PauschalSubFlaecheDO_Pauschalflaeche", -1, false, true, false, false, true, 30, true)]
        public string Pauschalflaeche
        {
            get { return m_Pauschalflaeche; }
            set
            {
                bool notify = false;
                // Trailing blanks are cut only when evdaniaSystem exists, its TrimEnd flag is on
                // and the value is non-null; "A1  " then compares equal to a stored "A1" and
                // counts as unchanged.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && (value != null))
                    value = value.TrimEnd();
                if (value != m_Pauschalflaeche)
                {
                    SetModified();
                    m_Pauschalflaeche = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Pauschalflaeche");

                // Runs even when the name is unchanged, so every set re-resolves the object from
                // the name and re-checks the rule, not only real edits.
                SetReferenceName(ref m_PauschalflaecheRef, m_Pauschalflaeche);
                rulePauschalSubFlaechePauschalflaecheRef.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged("Pauschalflaeche");
                    // A new name can also mean a different object, so listeners of
                    // PauschalflaecheRef are told as well.
                    NotifyPropertyChanged("PauschalflaecheRef");
                    NotifyPropertyChangedFinished("Pauschalflaeche");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModelAttribute("int?")]
        [Description("Referenz")]
        public PauschalflaecheDO PauschalflaecheRef
        {
            get { return m_PauschalflaecheRef; }
            set
            {
                // A change is detected by object identity, not by name; assigning the same
                // instance again raises nothing and leaves the modified state alone.
                bool notify = !ReferenceEquals(value, m_PauschalflaecheRef);
                if (notify)
                    NotifyPropertyChangedStarted("PauschalflaecheRef");
                                
                // The name is captured first because SetReference can rewrite m_Pauschalflaeche;
                // the comparison afterwards decides whether a Pauschalflaeche notification is also
                // due.
                var oldName = m_Pauschalflaeche;                
                SetReference(ref m_PauschalflaecheRef, ref m_Pauschalflaeche, value);
                rulePauschalSubFlaechePauschalflaecheRef.IsValid(this);

                if (notify)
                {
                    // Unlike the name setter, SetModified here is reached only when the object
                    // instance changed.
                    SetModified();
                    NotifyPropertyChanged("PauschalflaecheRef");
                    NotifyPropertyChangedFinished("PauschalflaecheRef");
                    if (oldName != m_Pauschalflaeche)
                        NotifyPropertyChanged("Pauschalflaeche");
                }
            }
        }

        [ResultOutput(30)]
        [DBModelAttribute(30)]
        [Description("")]
        [EvdaniaMetaData("PauschalSubFlaecheDO_Flaeche", -1, false, true, false, false, true, 30, true)]
        public string Flaeche
        {
            get { return m_Flaeche; }
            set
            {
                bool notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && (value != null))
                    value = value.TrimEnd();
                if (value != m_Flaeche)
                {
                    SetModified();
                    m_Flaeche = value;
                    notify = true;
                }
                if (notify)
                    NotifyPropertyChangedStarted("Flaeche");

                // Same pairing as for Pauschalflaeche: the name drives the FlaecheDO link, and the
                // rule is re-checked on every set.
                SetReferenceName(ref m_FlaecheRef, m_Flaeche);
                rulePauschalSubFlaecheFlaecheRef.IsValid(this);

                if (notify)
                {
                    NotifyPropertyChanged("Flaeche");
                    NotifyPropertyChanged("FlaecheRef");
                    NotifyPropertyChangedFinished("Flaeche");
                }
            }
        }

        [ResultOutput("int?")]
        [DBModelAttribute("int?")]
        [Description("Referenz")]
        public FlaecheDO FlaecheRef
        {
            get { return m_FlaecheRef; }
            set
            {
                bool notify = !ReferenceEquals(value, m_FlaecheRef);
                if (notify)
                    NotifyPropertyChangedStarted("FlaecheRef");
                                
                var oldName = m_Flaeche;                
                // SetReference keeps m_Flaeche in step with the new object; oldName lets the code
                // below notify Flaeche only if the name moved.
                SetReference(ref m_FlaecheRef, ref m_Flaeche, value);
                rulePauschalSubFlaecheFlaecheRef.IsValid(this);

                if (notify)
                {
                    SetModified();
                    NotifyPropertyChanged("FlaecheRef");
                    NotifyPropertyChangedFinished("FlaecheRef");
                    if (oldName != m_Flaeche)
                        NotifyPropertyChanged("Flaeche");
                }
            }
        }
        /// <summary>
        /// Builds both rules before any instance can reach the setters that call them. Each
        /// delegate validates the entity's current reference field against a CheckReference marked
        /// Optional with ValidationType.Error, and the rule name's hash code is passed as its
        /// number.
        /// </summary>
        static PauschalSubFlaecheDO()
        {
            rulePauschalSubFlaechePauschalflaecheRef = new ValidationRule<PauschalSubFlaecheDO>(delegate(PauschalSubFlaecheDO entity) { return rulePauschalSubFlaechePauschalflaecheRef.Validate(entity, entity.m_PauschalflaecheRef); }, new CheckElement[] { new CheckReference() { Reference = "Pauschalflaeche", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" } }, "rulePauschalSubFlaechePauschalflaecheRef".GetHashCode(), "Pauschalflaeche");
            rulePauschalSubFlaecheFlaecheRef = new ValidationRule<PauschalSubFlaecheDO>(delegate(PauschalSubFlaecheDO entity) { return rulePauschalSubFlaecheFlaecheRef.Validate(entity, entity.m_FlaecheRef); }, new CheckElement[] { new CheckReference() { Reference = "Flaeche", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" } }, "rulePauschalSubFlaecheFlaecheRef".GetHashCode(), "Flaeche");
        }
        #endregion Properties

        #region DB Data Mapping

        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override string ResultTable
        {
            get
            {
                return "PauschalSubFlaeche";
            }
        }
        
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@AnteilFlaeche"].Value = AnteilFlaeche;
            command.Parameters["@TypRWB"].Value = TypRWB;
            command.Parameters["@Pauschalflaeche"].Value = Pauschalflaeche;
            // With no linked object the reference column gets DBNull; otherwise it gets the linked
            // object's Id, next to the name column.
            if (PauschalflaecheRef != null)
            {
                command.Parameters["@PauschalflaecheRef"].Value = PauschalflaecheRef.Id;
            }
            else
            {
                command.Parameters["@PauschalflaecheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Flaeche"].Value = Flaeche;
            if (FlaecheRef != null)
            {
                command.Parameters["@FlaecheRef"].Value = FlaecheRef.Id;
            }
            else
            {
                command.Parameters["@FlaecheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            // @Original_Id exists only in some command shapes; when present it receives the
            // current Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// Binds exactly the same parameters as ExecuteDbCommandResult; the two differ only in
        /// which attribute type selects them.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@AnteilFlaeche"].Value = AnteilFlaeche;
            command.Parameters["@TypRWB"].Value = TypRWB;
            command.Parameters["@Pauschalflaeche"].Value = Pauschalflaeche;
            if (PauschalflaecheRef != null)
            {
                command.Parameters["@PauschalflaecheRef"].Value = PauschalflaecheRef.Id;
            }
            else
            {
                command.Parameters["@PauschalflaecheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Flaeche"].Value = Flaeche;
            if (FlaecheRef != null)
            {
                command.Parameters["@FlaecheRef"].Value = FlaecheRef.Id;
            }
            else
            {
                command.Parameters["@FlaecheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);

            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }

            command.ExecuteNonQuery();
        }
        #endregion DB Data Mapping

        #region Transaction Support

        /// <summary>
        /// Snapshots the plain values and the two names but not the linked objects; those are
        /// rebuilt from the names when CopyFromOld assigns them.
        /// </summary>
        protected override void Copy2Old()
        {            
            m_AnteilFlaecheOld = m_AnteilFlaeche;
            m_TypRWBOld = m_TypRWB;
            m_PauschalflaecheOld = m_Pauschalflaeche;
            m_FlaecheOld = m_Flaeche;
            m_NameOld = m_Name;
            sq = sp;
        }

        protected override void CopyFromOld()
        {
            // Objectproperties
            AnteilFlaeche = m_AnteilFlaecheOld;
            // Restoring goes through the public setters, not the fields, so each value passes
            // again through rounding, trimming, SetModified, notifications and reference
            // resolution.
            TypRWB = m_TypRWBOld;
            Pauschalflaeche = m_PauschalflaecheOld;
            Flaeche = m_FlaecheOld;
            Name = m_NameOld;
            Kommentar = sq;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Any attribute type other than ResultOutputAttribute uses the master-data binder.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else 
                ExecuteDbCommandStamm(command);
        }
        #endregion Transaction Support
        #region Child Object Support

        public override void CheckReferences()
        {
            base.CheckReferences();
            // After base.CheckReferences, both objects are re-resolved from their stored names and
            // both rules re-run.
            SetReferenceName(ref m_PauschalflaecheRef, m_Pauschalflaeche);
            rulePauschalSubFlaechePauschalflaecheRef.IsValid(this);
            SetReferenceName(ref m_FlaecheRef, m_Flaeche);
            rulePauschalSubFlaecheFlaecheRef.IsValid(this);
        }

        public override void Delete()
        {
            // The linked FlaecheDO's RegenwasserbehandlungRef is deleted first, then the FlaecheDO
            // itself unless its deletion is already under way; this object's own base deletion
            // runs last.
            if (FlaecheRef != null)
            {
                if (FlaecheRef.RegenwasserbehandlungRef != null)
                    evdaniaSystem.Delete(FlaecheRef.RegenwasserbehandlungRef);

                if (!FlaecheRef.IsBeingDeleted)
                    evdaniaSystem.Delete(FlaecheRef);
            }
            base.Delete();
        }

        #endregion Child Object Support

        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // A changed share is reported to the linked PauschalflaecheDO as a change of its
            // Flaeche property; with no link nothing is raised.
            if (property == "AnteilFlaeche")
                PauschalflaecheRef?.NotifyPropertyChanged("Flaeche");
        }
    }
}
