/*
 * Holds a georeferenced background image: where its file is stored, whether it is shown, its
 * transparency and its load rank, and writes these values into database commands. Each property
 * setter marks the object modified and raises the started, changed and finished notifications, but
 * only when the value really changes. ExecuteDbCommand chooses between the result and the
 * master-data parameter binding by its type argument. Copy2Old takes a snapshot of the fields and
 * CopyFromOld writes it back through the setters. Absolutpfad and CheckExistBild resolve the
 * stored path and check it.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.IO;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    /// Georeferenziertes Hintergrundbild
    /// <ico>r:\EXTRAN.Net\DataPresentation\IcoMoon\GIS.emf</ico>
    /// </summary>
    [Serializable]
    [ResultOutput("GeoImage", true)]
    [DBModel("GeoImage", true)]
    [Description("Georeferenziertes Hintergrundbild")]
    public class GeoImageDO : EvdaniaObjektDO, IGeoImage {
        /// <summary>
        /// Each property has a current field and an ...Old twin. Only Copy2Old writes the twin and
        /// only CopyFromOld reads it, so before any snapshot the twin still holds its default of
        /// null, false or 0.
        /// </summary>
        protected string m_Speicherort;
        protected string m_SpeicherortOld;
        [ResultOutput(255)]
        [DBModel(255)]
        [Description("Wenn möglich, relativer Dateipfad ausgehend von der Datenbank")]
        [EvdaniaMetaData("GeoImageDO_Speicherort", -1,false,true,false,false,false,255,false)]
        public string Speicherort{ 
            get { return  m_Speicherort; }
            set {
                bool changed=false;
                // For strings, != compares the contents, so assigning an equal string does
                // nothing: there is no SetModified and no notification. On a real change the
                // object is marked modified before the field is updated.
                if (value!= m_Speicherort) {
                    SetModified();
                    m_Speicherort=value;
                    changed = true;
                }
                // The three notifications fire only after the new value is stored and always in
                // the order started, changed, finished, so handlers already see the new value.
                if (changed) NotifyPropertyChangedStarted("Speicherort");
                if (changed) {
                  NotifyPropertyChanged("Speicherort");
                  NotifyPropertyChangedFinished("Speicherort");
                };
            }
        }
        /// <summary>
        /// New images start visible. m_VisibleOld starts as false, so calling CopyFromOld before
        /// Copy2Old would set Visible to false.
        /// </summary>
        protected Boolean m_Visible=true;
        protected Boolean m_VisibleOld;
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GeoImageDO_Visible", -1,false,true,false,false,false,-1,true)]
        public Boolean Visible{ 
            get { return  m_Visible; }
            set {
                bool changed=false;
                if (value!= m_Visible) {
                    SetModified();
                    m_Visible=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("Visible");
                if (changed) {
                  NotifyPropertyChanged("Visible");
                  NotifyPropertyChangedFinished("Visible");
                };
            }
        }
        protected int m_Transparenz;
        protected int m_TransparenzOld;
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("")]
        [EvdaniaMetaData("GeoImageDO_Transparenz", -1,false,true,false,false,false,-1,true)]
        public int Transparenz{ 
            get { return  m_Transparenz; }
            set {
                bool changed=false;
                // No range check is made, so any int is stored as it is, negative values included.
                if (value!= m_Transparenz) {
                    SetModified();
                    m_Transparenz=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("Transparenz");
                if (changed) {
                  NotifyPropertyChanged("Transparenz");
                  NotifyPropertyChangedFinished("Transparenz");
                };
            }
        }
        protected int m_LayerRank;
        protected int m_LayerRankOld;
        [ResultOutput("int")]
        [DBModel("int")]
        [Description("Legt fest, in welcher Reihenfolge die Layer in GroupLayer Hintergrund geladen werden sollen")]
        [EvdaniaMetaData("GeoImageDO_LayerRank", -1,false,true,false,false,false,-1,true)]
        public int LayerRank{ 
            get { return  m_LayerRank; }
            set {
                bool changed=false;
                // Like Transparenz, the rank is stored without any check, and equal ranks are
                // allowed.
                if (value!= m_LayerRank) {
                    SetModified();
                    m_LayerRank=value;
                    changed = true;
                }
                if (changed) NotifyPropertyChangedStarted("LayerRank");
                if (changed) {
                  NotifyPropertyChanged("LayerRank");
                  NotifyPropertyChangedFinished("LayerRank");
                };
            }
        }
        public override int GetHelpId() {
		    return 0;
        }
        protected override bool ResultOutput {
          get { return true; }
        }
        protected override string ResultTable {
          get { return "GeoImage"; }
        }
        private void ExecuteDbCommandResult(DbCommand command) {
            command.Parameters["@Speicherort"].Value = Speicherort;
            command.Parameters["@Visible"].Value = Visible;
            command.Parameters["@Transparenz"].Value = Transparenz;
            command.Parameters["@LayerRank"].Value = LayerRank;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified is converted together with the command, so the conversion can depend on
            // the command it goes into.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // @Original_Id is filled only when the command declares it, and it gets the same Id as
            // @Id. This lets one method serve commands with and without that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput {
          get { return true; }
        }
        private void ExecuteDbCommandStamm(DbCommand command) {
            command.Parameters["@Speicherort"].Value = Speicherort;
            command.Parameters["@Visible"].Value = Visible;
            command.Parameters["@Transparenz"].Value = Transparenz;
            command.Parameters["@LayerRank"].Value = LayerRank;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// The snapshot assigns the fields directly, so taking it raises no notifications and does
        /// not mark the object modified.
        /// </summary>
        protected override void Copy2Old() {
            this.m_SpeicherortOld = this.m_Speicherort;
            this.m_VisibleOld = this.m_Visible;
            this.m_TransparenzOld = this.m_Transparenz;
            this.m_LayerRankOld = this.m_LayerRank;
            this.m_NameOld = this.m_Name;
            this.sq = this.sp;
        }
        /// <summary>
        /// The restore goes through the public setters. Each value that differs from the current
        /// one therefore marks the object modified and raises its notifications, in the order
        /// shown.
        /// </summary>
        protected override void CopyFromOld() {
            this.Speicherort = this.m_SpeicherortOld;
            this.Visible = this.m_VisibleOld;
            this.Transparenz = this.m_TransparenzOld;
            this.LayerRank = this.m_LayerRankOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        /// <summary>
        /// Only ResultOutputAttribute as the type argument selects the result binding. Any other
        /// type argument falls through to the master-data binding.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) {
            if (typeof(DBAttributeTyp)==typeof(ResultOutputAttribute)) {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
        public GeoImageDO():base()
        {
        }
        public String Absolutpfad {
          get {
            // A rooted path such as "C:\bilder\karte.tif" is returned unchanged. A relative one
            // such as "bilder\karte.tif" is handed, together with the model database directory, to
            // the helper that builds the absolute path.
            return Path.IsPathRooted(Speicherort)? Speicherort : Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad(EvdaniaSystem.ModelDatabase.DatabaseDirectory, Speicherort);
          }
        }
        public Boolean CheckExistBild() {
          // FileInfo is used here only to split off the file name, so the disk is not touched at
          // this point. It throws on a null or empty Speicherort.
          FileInfo fiBild = new FileInfo(Speicherort);
          // This is a side effect: "bilder\karte.tif" sets Name to "karte.tif" even when the
          // existence check below returns false.
          Name = fiBild.Name;
          return DataOutsideOfDb.CheckExistFile(Speicherort, evdaniaSystem);
        }
    }
}
