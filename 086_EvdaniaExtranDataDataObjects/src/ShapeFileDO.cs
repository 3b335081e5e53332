/*
 * Represents a shapefile that is loaded into the map view. Its active flag, path and colour fields
 * come from the auxiliary-file base class, and this class only writes them into database commands.
 * Result commands get the active flag, path, name, id, comment and timestamp; all other commands
 * also get the three colour fields. Copy2Old and CopyFromOld take a snapshot of the inherited
 * fields and restore it. The constructors pass a file path and an active flag on to the base
 * class.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Business.Framework;
using Evdania.Gis.Base;
namespace Evdania.Extran.Data.DataObjects {
    /// <summary>
    /// Klasse für Shapefiles, die vom Editor und Viewer in die Kartenansicht geladen werden sollen.
    /// <ico>r:\EXTRAN.Net\DataPresentation\IcoMoon\GIS.emf</ico>
    /// </summary>
    [Serializable]
    [ResultOutput("ShapeFile", true)]
    [DBModel("ShapeFile", true)]
    [Description("Klasse für Shapefiles, die vom Editor und Viewer in die Kartenansicht geladen werden sollen.")]
    public class ShapeFileDO : AuxiliaryFileDO, IEvdaniaShapeFile {
        public override int GetHelpId() {
		    return 0;
        }
        protected override bool ResultOutput {
          get { return true; }
        }
        protected override string ResultTable {
          get { return "ShapeFile"; }
        }
        /// <summary>
        /// The result binding leaves out Color, ColorIndex and ColorLayerName, so the command
        /// handed in must not expect those parameters to be set.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command) {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.LastModified);
            // @Original_Id is set only when present, and to the same Id as @Id, so one binding
            // fits commands with and without it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        protected override bool ModelOutput {
          get { return true; }
        }
        private void ExecuteDbCommandStamm(DbCommand command) {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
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
        /// <summary>
        /// The snapshot writes the fields directly and so raises no notifications. Both methods
        /// cover the active flag, path, colour fields and name.
        /// </summary>
        protected override void Copy2Old() {
            this.m_ActiveOld = this.m_Active;
            this.m_PathOld = this.m_Path;
            this.m_ColorOld = this.m_Color;
            this.m_ColorIndexOld = this.m_ColorIndex;
            this.m_ColorLayerNameOld = this.m_ColorLayerName;
            this.m_NameOld = this.m_Name;
            this.sq = this.sp;
        }
        /// <summary>
        /// The restore uses the property setters, so each field that differs from the snapshot is
        /// reported as a change. Calling this before Copy2Old restores whatever the Old fields
        /// still hold.
        /// </summary>
        protected override void CopyFromOld() {
            this.Active = this.m_ActiveOld;
            this.Path = this.m_PathOld;
            this.Color = this.m_ColorOld;
            this.ColorIndex = this.m_ColorIndexOld;
            this.ColorLayerName = this.m_ColorLayerNameOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        /// <summary>
        /// Only ResultOutputAttribute selects the shorter result binding. Any other type argument
        /// binds the colour fields as well.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) {
            if (typeof(DBAttributeTyp)==typeof(ResultOutputAttribute)) {
                this.ExecuteDbCommandResult(command);
                return;
            }
            this.ExecuteDbCommandStamm(command);
        }
        public ShapeFileDO():base()
        {
        }
        /// <summary>
        /// A shapefile created from just a path starts active, because this passes true to the
        /// two-argument constructor.
        /// </summary>
        public ShapeFileDO(string filePath):this(filePath,true)
        {
        }
        public ShapeFileDO(string filePath,bool active):base(filePath, active)
        {
        }
    }
}
