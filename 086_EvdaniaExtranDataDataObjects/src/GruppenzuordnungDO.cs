/*
 * Holds one assignment of an element object to a group, with each side stored both as a name
 * string and as a resolved object reference. Setting a name re-resolves its reference through
 * SetReferenceName, and setting a reference writes the name back through SetReference. Static
 * validation rules run after every set, and the Element rule binds a missing ElementRef through
 * CheckElementRef, which then calls RepairGruppeRef. A raw GruppeRef id from the data row is kept
 * in m_iGruppeRef until RepairGruppeRef or CheckGruppeRef can turn it into an object. Both
 * persistence paths write the same columns, writing DBNull for a missing reference.
 */
using System.ComponentModel;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Persisted both as a result row and as a model row in the Gruppenzuordnung table, as
    /// ResultOutput, ModelOutput and the two attribute sets show.
    /// </summary>
    [DescriptionAttribute("")]
    [ResultOutput("Gruppenzuordnung", true)]
    [DBModel("Gruppenzuordnung", true)]
    [Serializable()]
    public class GruppenzuordnungDO : EvdaniaObjektDO
    {
        public override int GetHelpId()
        {
            return 0;
        }
        protected string m_Gruppe;
        protected string m_GruppeOld;
        [DescriptionAttribute("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("GruppenzuordnungDO_Gruppe", -1, false, true, false, false, true, 30, true)]
        public string Gruppe
        {
            get
            {
                return m_Gruppe;
            }
            set
            {
                // Trimming comes first so that a value differing only in trailing whitespace
                // counts as unchanged when the system has TrimEnd on.
                bool IsModified = false;
                if( evdaniaSystem != null )
                    if( evdaniaSystem.TrimEnd )
                        if( value != null )
                            value = value.TrimEnd();
                if( value != m_Gruppe )
                {
                    SetModified();
                    m_Gruppe = value;
                    IsModified = true;
                }
                if( IsModified )
                    NotifyPropertyChangedStarted("Gruppe");
                // Resolution and the rule check run even when the value is unchanged, so assigning
                // the same name again can still bind a reference that was null.
                SetReferenceName(ref m_GruppeRef, m_Gruppe);
                ruleGruppenzuordnungGruppeRef.IsValid(this);
                if( IsModified )
                {
                    NotifyPropertyChanged("Gruppe");
                    NotifyPropertyChanged("GruppeRef");
                    NotifyPropertyChangedFinished("Gruppe");
                }
            }
        }
        private GruppeDO m_GruppeRef;
        public static ValidationRule<GruppenzuordnungDO> ruleGruppenzuordnungGruppeRef;
        [ResultOutput("int?")]
        [DBModel("int?")]
        [DescriptionAttribute("Referenz")]
        public GruppeDO GruppeRef
        {
            get
            {
                return m_GruppeRef;
            }
            set
            {
                // The change test happens before SetReference, because SetReference overwrites
                // m_GruppeRef and the comparison would then always be false.
                bool IsModified = value != m_GruppeRef;

                if( IsModified )
                    NotifyPropertyChangedStarted("GruppeRef");
                // Keeps the old name so that Gruppe is announced only if SetReference actually
                // rewrote it.
                string s_Gruppe = m_Gruppe;
                SetReference(ref m_GruppeRef, ref m_Gruppe, value);

                ruleGruppenzuordnungGruppeRef.IsValid(this);
                if( IsModified )
                {
                    SetModified();
                    NotifyPropertyChanged("GruppeRef");
                    NotifyPropertyChangedFinished("GruppeRef");
                    if( s_Gruppe != m_Gruppe )
                        NotifyPropertyChanged("Gruppe");
                }
            }
        }
        /// <summary>
        /// Raw group id read from the data row; -1 means no pending id. RepairGruppeRef acts only
        /// on values above 0 and sets it back to -1 after it tries.
        /// </summary>
        private int m_iGruppeRef = -1;
        protected string m_Element;
        protected string m_ElementOld;
        [DescriptionAttribute("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("GruppenzuordnungDO_Element", -1, false, true, false, false, true, 30, true)]
        public string Element
        {
            get
            {
                return m_Element;
            }
            set
            {
                bool IsModified = false;
                if( evdaniaSystem != null )
                    if( evdaniaSystem.TrimEnd )
                        if( value != null )
                            value = value.TrimEnd();
                if( value != m_Element )
                {
                    SetModified();
                    m_Element = value;
                    IsModified = true;
                }
                if( IsModified )
                    NotifyPropertyChangedStarted("Element");
                SetReferenceName(ref m_ElementRef, m_Element);
                // Both rules run here: the Element condition may bind ElementRef through
                // CheckElementRef, and the reference rule then reports on the result.
                ruleGruppenzuordnungElement.IsValid(this);
                ruleGruppenzuordnungElementRef.IsValid(this);
                if( IsModified )
                {
                    NotifyPropertyChanged("Element");
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("Element");
                }
            }
        }
        public static ValidationRule<GruppenzuordnungDO> ruleGruppenzuordnungElement;
        private EvdaniaObjektDO m_ElementRef;
        public static ValidationRule<GruppenzuordnungDO> ruleGruppenzuordnungElementRef;
        [ResultOutput("int?")]
        [DBModel("int?")]
        [DescriptionAttribute("Referenz")]
        public EvdaniaObjektDO ElementRef
        {
            get
            {
                return m_ElementRef;
            }
            set
            {
                bool IsModified = value != m_ElementRef;

                if( IsModified )
                    NotifyPropertyChangedStarted("ElementRef");
                string s_Element = m_Element;
                SetReference(ref m_ElementRef, ref m_Element, value);

                ruleGruppenzuordnungElementRef.IsValid(this);
                if( IsModified )
                {
                    SetModified();
                    NotifyPropertyChanged("ElementRef");
                    NotifyPropertyChangedFinished("ElementRef");
                    if( s_Element != m_Element )
                        NotifyPropertyChanged("Element");
                }
            }
        }
        protected string m_Elementtyp;
        protected string m_ElementtypOld;
        [DescriptionAttribute("Klassenname des Elementtyps")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaData("GruppenzuordnungDO_Elementtyp", -1, false, true, true, false, false, 30, true)]
        public string Elementtyp
        {
            get
            {
                return m_Elementtyp;
            }
            set
            {
                bool IsModified = false;
                // Unlike Gruppe and Element, no trimming and no reference lookup happen here; the
                // value is matched verbatim against GetClassName() in CheckElementRef.
                if( value != m_Elementtyp )
                {
                    SetModified();
                    m_Elementtyp = value;
                    IsModified = true;
                }
                if( IsModified )
                    NotifyPropertyChangedStarted("Elementtyp");
                if( IsModified )
                {
                    NotifyPropertyChanged("Elementtyp");
                    NotifyPropertyChangedFinished("Elementtyp");
                }
            }
        }
        protected string m_ElementtypDisplay;
        protected string m_ElementtypDisplayOld;
        [DescriptionAttribute("Anwenderfreundliche Bezeichnung des Elementtyps")]
        [ResultOutput("string")]
        [DBModel("string")]
        [EvdaniaMetaData("GruppenzuordnungDO_ElementtypDisplay", -1, false, true, true, false, false, -1, true)]
        public string ElementtypDisplay
        {
            get
            {
                return m_ElementtypDisplay;
            }
            set
            {
                bool IsModified = false;
                if( value != m_ElementtypDisplay )
                {
                    SetModified();
                    m_ElementtypDisplay = value;
                    IsModified = true;
                }
                if( IsModified )
                    NotifyPropertyChangedStarted("ElementtypDisplay");
                if( IsModified )
                {
                    NotifyPropertyChanged("ElementtypDisplay");
                    NotifyPropertyChangedFinished("ElementtypDisplay");
                }
            }
        }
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
                return "Gruppenzuordnung";
            }
        }
        /// <summary>
        /// A null reference is written as DBNull rather than an id, so the reference column stays
        /// empty while the name column still holds the text.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Gruppe"].Value = Gruppe;
            if( GruppeRef != null )
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            command.Parameters["@Element"].Value = Element;
            if( ElementRef != null )
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            else
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            command.Parameters["@Elementtyp"].Value = Elementtyp;
            command.Parameters["@ElementtypDisplay"].Value = ElementtypDisplay;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command,LastModified);


            // @Original_Id is filled only when the command declares it, so one method serves
            // commands with and without that parameter.
            if( command.Parameters.IndexOf("@Original_Id") >= 0 )
                command.Parameters["@Original_Id"].Value = Id;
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
        /// Same column mapping as ExecuteDbCommandResult; ExecuteDbCommand chooses between the two
        /// by attribute type.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Gruppe"].Value = Gruppe;
            if( GruppeRef != null )
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            command.Parameters["@Element"].Value = Element;
            if( ElementRef != null )
                command.Parameters["@ElementRef"].Value = ElementRef.Id;
            else
                command.Parameters["@ElementRef"].Value = DBNull.Value;
            command.Parameters["@Elementtyp"].Value = Elementtyp;
            command.Parameters["@ElementtypDisplay"].Value = ElementtypDisplay;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command,LastModified);

            if( command.Parameters.IndexOf("@Original_Id") >= 0 )
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Snapshots the editable fields; Id and LastModified are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_GruppeOld = m_Gruppe;
            m_ElementOld = m_Element;
            m_ElementtypOld = m_Elementtyp;
            m_ElementtypDisplayOld = m_ElementtypDisplay;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }
        /// <summary>
        /// Restores through the property setters rather than the fields, so trimming, reference
        /// resolution, validation and change notifications all run again.
        /// </summary>
        protected override void CopyFromOld()
        {
            Gruppe = m_GruppeOld;
            Element = m_ElementOld;
            Elementtyp = m_ElementtypOld;
            ElementtypDisplay = m_ElementtypDisplayOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command )
        {
            // Only ResultOutputAttribute selects the result path; any other attribute type,
            // including DBModelAttribute, goes to the model path.
            if( typeof(DBAttributeTyp) == typeof(ResultOutputAttribute) )
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }
        /// <summary>
        /// Only the Element rule joins the base result here; the two reference rules are of type
        /// Information and run in the setters and in CheckReferences.
        /// </summary>
        public override bool Validate()
        {
            bool result = base.Validate();
            result &= ruleGruppenzuordnungElement.IsValid(this);
            return result;
        }
        /// <summary>
        /// Rebinds both references from their current names, for example after the referenced
        /// objects have been loaded or renamed.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_GruppeRef, m_Gruppe);
            ruleGruppenzuordnungGruppeRef.IsValid(this);
            SetReferenceName(ref m_ElementRef, m_Element);
            ruleGruppenzuordnungElementRef.IsValid(this);
        }
        public string DisplayElementtyp
        {
            get
            {
                // Builds the resource key from the class name, so Elementtyp "GruppeDO" looks up
                // "GruppeDO_ClassName".
                return GetResourceString(Elementtyp + "_ClassName");
            }
        }
        /// <summary>
        /// True when every entry's ElementRef is of type T or a subclass of it. An empty list gives
        /// 0 == 0 and so returns true, while one entry with a null ElementRef makes it false.
        /// </summary>
        public static bool AlleReferenzenVomElement<T>( List<GruppenzuordnungDO> listeGruppenzuordnungen ) where T : BusinessEntity
        {
            Type typ = typeof(T);
            int count = listeGruppenzuordnungen.Count(gz => (gz.ElementRef != null) && (gz.ElementRef.GetType() == typ || gz.ElementRef.GetType().IsSubclassOf(typ)));
            return (listeGruppenzuordnungen.Count == count);
        }
        public static void ClearUnrefElements( EvdaniaSystem system )
        {
            // The matches are copied into a list before any Delete, so the deletes do not run
            // while GetEnum's result is still being enumerated. An entry is removed when either of
            // its two references is null.
            List<GruppenzuordnungDO> list = new List<GruppenzuordnungDO>(system.GetEnum<GruppenzuordnungDO>(gz => ((gz.ElementRef == null) || (gz.GruppeRef == null))));
            foreach( GruppenzuordnungDO gz in list )
            {
                system.Delete(gz);
            }
        }
        public override string MergeName
        {
            get
            {
                // Joins the three names with single spaces, for example "A B C" for Gruppe A,
                // Element B and Elementtyp C.
                return string.Format("{0} {1} {2}", Gruppe, Element, Elementtyp);
            }
        }
        /// <summary>
        /// Returns false only when Element has a name, ElementRef is null and no object can be
        /// bound. An empty Element counts as valid.
        /// </summary>
        public bool CheckElementRef()
        {
            bool result = true;
            if( !string.IsNullOrEmpty(Element) && (ElementRef == null) )
            {
                result = false;
                // The lookup is by name, and among objects with that name only those whose class
                // name equals Elementtyp qualify, so the same name under another type is not
                // picked.
                EvdaniaObjektDO o = evdaniaSystem.GetByNameCondition<EvdaniaObjektDO>(Element, e => e.GetClassName().Equals(Elementtyp), false);
                if( o != null )
                {
                    // A found object is still refused unless CanBePartOfGroup allows it, and the
                    // result then stays false.
                    if( o.CanBePartOfGroup() )
                    {
                        // Goes through the ElementRef setter, which updates m_Element, runs the
                        // reference rule and marks the object modified.
                        ElementRef = o;
                        result = true;
                    }
                }
            }
            // Runs on every call whatever the outcome above, so each Element validation also gives
            // a pending group id a chance to bind.
            RepairGruppeRef();
            return result;
        }
        public override void ReadFromDataRow<DBAttributeTyp>(System.Data.DataRow row)
        {
            base.ReadFromDataRow<DBAttributeTyp>(row);
            try
            {
                // A null or missing column makes the conversion throw; the empty catch then leaves
                // m_iGruppeRef at its previous value, -1 on a fresh object.
                m_iGruppeRef = System.Convert.ToInt32(row["GruppeRef"]);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Binds GruppeRef from the id saved in ReadFromDataRow when a group name exists but no
        /// object is bound.
        /// </summary>
        public void RepairGruppeRef()
        {
            if( m_iGruppeRef > 0 )
            {
                if( !string.IsNullOrEmpty(Gruppe) && (GruppeRef == null) )
                {

                    GruppeDO gDO = EvdaniaSystem.GetById<GruppeDO>(m_iGruppeRef);
                    if( gDO != null )
                        GruppeRef = gDO;
                    // Reset whether or not the lookup found a group, so each stored id is tried
                    // only once; if Gruppe was empty or already bound, the id stays pending.
                    m_iGruppeRef = -1;
                }
            }
        }
        /// <summary>
        /// Unlike RepairGruppeRef, reads the id fresh from the model database by this object's Id
        /// instead of using the value saved from the data row.
        /// </summary>
        public bool CheckGruppeRef()
        {
            bool result = true;
            if( !string.IsNullOrEmpty(Gruppe) && (GruppeRef == null) )
            {
                // Stays false if the row has no GruppeRef value or no group has that id; true when
                // nothing needed binding or the bind succeeded.
                result = false;
                string sql = "SELECT GruppeRef FROM Gruppenzuordnung WHERE ID = " + Id.ToString();
                int? i = EvdaniaSystem.ModelDatabase.ReadInt(sql);
                if( i.HasValue )
                {
                    GruppeDO gDO = EvdaniaSystem.GetById<GruppeDO>(i.Value);
                    if( gDO != null )
                    {
                        result = true;
                        GruppeRef = gDO;
                    }
                }
            }
            return result;
        }
        static GruppenzuordnungDO()
        {
            {
                // The lambda refers to the static field it is assigned to, which works because it
                // runs only later from IsValid, after assignment. Each rule is keyed by the hash
                // of its own name and tied to the property it reports.
                ruleGruppenzuordnungGruppeRef = new ValidationRule<GruppenzuordnungDO>(entity => ruleGruppenzuordnungGruppeRef.Validate(entity, entity.m_GruppeRef), new CheckElement[] { new CheckReference() { Reference = "Gruppe", Typ = ValidationType.Information, Optional = false, Category = "", ErrorNumber = "" }
                }, "ruleGruppenzuordnungGruppeRef".GetHashCode(),"Gruppe");
            }
            {
                // ValidationType.Error makes this condition run on change, which is where
                // CheckElementRef gets the chance to bind the element.
                ruleGruppenzuordnungElement = new ValidationRule<GruppenzuordnungDO>(entity => ruleGruppenzuordnungElement.Validate(entity, entity.Element), new CheckElement[] { new CheckCondition<GruppenzuordnungDO>() { Condition = Me => Me.CheckElementRef(), Message = GetResourceString("GruppenzuordnungDO_Element_ConditionValidator1"), Typ = ValidationType.Error }
                }, "ruleGruppenzuordnungElement".GetHashCode(),"Element");
            }
            {
                // Reports an unbound element reference as Information for the Element property,
                // the same way the group rule does for Gruppe.
                ruleGruppenzuordnungElementRef = new ValidationRule<GruppenzuordnungDO>(entity => ruleGruppenzuordnungElementRef.Validate(entity, entity.m_ElementRef), new CheckElement[] { new CheckReference() { Reference = "Element", Typ = ValidationType.Information, Optional = false, Category = "", ErrorNumber = "" }
                }, "ruleGruppenzuordnungElementRef".GetHashCode(),"Element");
            }

        }
        public override void ValidationFailed( ValidateResult result )
        {
            base.ValidationFailed(result);
            // Failures on either Element property get a message built from the current Element and
            // Gruppe names, replacing whatever the base call set.
            if( result.PropertyName == "Element" || result.PropertyName == "ElementRef" )
            {
                result.Message = string.Format(Properties.Resources.GruppenzuordnungFalsch, Element, Gruppe);
            }
        }
        /// <summary>
        /// Opens the dialog for the referenced group, not for this assignment. Returns null when no
        /// dialog function is set or no group is bound.
        /// </summary>
        public override object ShowDialog()
        {
            if( this.evdaniaSystem.ShowObjectDialogFunction != null )
            {
                if( this.GruppeRef != null )
                {
                    return this.evdaniaSystem.ShowObjectDialogFunction(this.GruppeRef);
                }
            }
            return null;
        }
    }
}
