/*
 * Defines a variant metagroup that is stored and validated like its base group. It differs in that
 * its group name is wrapped in braces, and its validation rule requires each assignment it
 * references to point at an existing ".idbm" file. ExecuteDbCommand routes result commands to a
 * binding with only the common fields and all other commands to one that also binds the colour
 * fields. CheckVarianteAll chains the file checks and a pairwise group-distinctness test.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.IO;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Extran.Data.HECDataObjects;
namespace Evdania.Extran.Data.DataObjects {
    [ResultOutput("MetagruppeVariante", true)]
    [DBModel("MetagruppeVariante", true)]
    [Serializable]
    [Description("")]
    public class MetagruppeVarianteDO : MetagruppeDO {
        public override int GetHelpId() {
		    return 0;
        }
        protected override bool ResultOutput {
          get { return true; }
        }
        protected override string ResultTable {
          get { return "MetagruppeVariante"; }
        }
        private void ExecuteDbCommandResult(DbCommand command) {
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput {
          get { return true; }
        }
        private void ExecuteDbCommandStamm(DbCommand command) {
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override void Copy2Old() {
            this.m_ColorOld = this.m_Color;
            this.m_ColorIndexOld = this.m_ColorIndex;
            this.m_ColorLayerNameOld = this.m_ColorLayerName;
            this.m_NameOld = this.m_Name;
            this.sq = this.sp;
        }
        protected override void CopyFromOld() {
            this.Color = this.m_ColorOld;
            this.ColorIndex = this.m_ColorIndexOld;
            this.ColorLayerName = this.m_ColorLayerNameOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) {
            if (typeof(DBAttributeTyp)==typeof(ResultOutputAttribute)) {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
        /// <summary>
        /// This is a static rule shared by all instances. The lambda refers to the field itself,
        /// but it only runs once the field has been assigned, so that is not a problem. The rule
        /// reports an error when CheckVarianten returns false.
        /// </summary>
        public static ValidationRule<MetagruppeVarianteDO> ruleMetagruppeVariante = new ValidationRule<MetagruppeVarianteDO>(
          entity => ruleMetagruppeVariante.Validate(entity, entity.Name), 
          new[]{
            new CheckCondition<MetagruppeVarianteDO> {
            Condition = Me => Me.CheckVarianten(),
            Message = EvdaniaObjektDO.GetResourceString("MetagruppeVarianteDO_CV_ConditionClassValidator1"),
            Typ = Evdania.Basestructures.Enums.ValidationType.Error,
            Category = "EXTRAN"}},
          "ruleMetagruppeVariante".GetHashCode()
          );
        /// <summary>
        /// The single &amp; in &amp;= evaluates both sides, so the rule still runs even when
        /// base.Validate already returned false.
        /// </summary>
        public override bool Validate(){
          var retVar = base.Validate();
          retVar &= ruleMetagruppeVariante.IsValid(this);
          return retVar;
        }
        public override bool ValidateClass(){
          var retVar = base.ValidateClass();
          retVar &= ruleMetagruppeVariante.IsValid(this);
          return retVar;
        }
        /// <summary>
        /// These are static fields that are not readonly, so changing them affects GruppeName and
        /// GruppeNameOld for every instance. For example, Name "Var1" gives the group name
        /// "{Var1}".
        /// </summary>
        protected static string  GruppeNameStartTag = "{";
        protected static string  GruppeNameEndTag = "}";
        public override string GruppeName { 
            get { return MetagruppeVarianteDO.GruppeNameStartTag + Name + MetagruppeVarianteDO.GruppeNameEndTag; }
        }
        protected override string GruppeNameOld { 
            // This uses the snapshotted name m_NameOld, so it gives the braced name as of the last
            // Copy2Old.
            get { return MetagruppeVarianteDO.GruppeNameStartTag + m_NameOld + MetagruppeVarianteDO.GruppeNameEndTag; }
        }
        public Boolean CheckVarianten() {
          // Only MetagruppenzuordnungDO entries in ListRefs are checked and all others are
          // skipped. An empty list yields true.
          foreach (IBusinessEntity oref in ListRefs) {
            MetagruppenzuordnungDO varianteZuordnungDO = oref as MetagruppenzuordnungDO;
            if (varianteZuordnungDO == null) continue;
            if (String.IsNullOrWhiteSpace(varianteZuordnungDO.Dateiname)) return false;
            try
            {
              String pfadMBDatei = varianteZuordnungDO.FullPath();
              FileInfo fiMBDatei = new FileInfo(pfadMBDatei);
              // The extension check ignores case, so "Netz.IDBM" passes and "netz.idb" fails. Any
              // exception, for example one from FullPath or from an invalid path, counts as a
              // failure.
              if(fiMBDatei.Extension.ToLower()!=".idbm")return false;
              if(fiMBDatei.Exists==false)return false;
            } catch (Exception) {return false;}
          }
          return true;
        }
        /// <summary>
        /// The checks run in sequence and each one runs only if the previous one passed, so this
        /// returns false on the first failure.
        /// </summary>
        public Boolean CheckVarianteAll() {
          var retVar = CheckVarianten();
          if (retVar) retVar = OnlyDistinctGroups();
          if (retVar) retVar = CheckFilesExists();
          return retVar;
        }
        public Boolean CheckFilesExists() {
          foreach (IBusinessEntity oref in ListRefs) {
            MetagruppenzuordnungDO varianteZuordnungDO = oref as MetagruppenzuordnungDO;
            if (varianteZuordnungDO == null) continue;
            if (String.IsNullOrWhiteSpace(varianteZuordnungDO.Dateiname))return false;
            // Unlike in CheckVarianten, FullPath is called outside the try block, so an exception
            // it throws leaves this method. A null or empty path is rejected before FileInfo could
            // throw on it.
            String pfadMBDatei = varianteZuordnungDO.FullPath();
            if(String.IsNullOrEmpty(pfadMBDatei)) return false;
            try
            {
              FileInfo fiMBDatei = new FileInfo(pfadMBDatei);
              if(fiMBDatei.Extension.ToLower()!=".idbm")return false;
              if(fiMBDatei.Exists==false)return false;
            } catch (Exception) {return false;}
          }
          return true;
        }
        public Boolean OnlyDistinctGroups() {
          var groupList = this.Gruppen;
          // Each pair is compared once with i < j. For example, three groups give the pairs (0,1),
          // (0,2) and (1,2). With zero or one group the loop does not run and the result is true.
          for (int i = 0; i < groupList.Count-1; i++) {
            for (int j = i+1; j < groupList.Count; j++) {
              if (groupList[i].IsDistinct(groupList[j]) == false) return false;
            }
          }
          return true;
        }
    }
}
