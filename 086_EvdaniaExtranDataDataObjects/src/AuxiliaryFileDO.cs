/*
 * Stores a file entry, made of an on/off flag and a path, as a model object in the database, and
 * resolves that path against the directory of the model database. Each property setter calls
 * SetModified and raises started, changed and finished notifications, but only when the new value
 * differs from the stored one. Copy2Old takes a snapshot of the current values, and CopyFromOld
 * writes them back through the setters, so a restore raises the same notifications.
 * ExecuteDbCommand uses its type argument to choose between two parameter sets: the result-table
 * set, or the model set, which also carries the colour fields. It fills the chosen set and then
 * runs the command.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// The table name given in both attributes is the same one that ResultTable returns.
    /// </summary>
    [Serializable]
    [DBModel("AuxiliaryFile", true)]
    [ResultOutput("AuxiliaryFile", true)]
    [Description("Basisklasse für Dateien, die zusätzlich von Editor und Viewer in die Kartenansicht geladen werden soll.")]
    public class AuxiliaryFileDO : ModellObjektDO
    {
        /// <summary>
        /// Starts true, so a new object is active unless a constructor or caller changes it.
        /// </summary>
        protected bool m_Active = true;
        /// <summary>
        /// The Old fields are written only by Copy2Old and read back only by CopyFromOld.
        /// </summary>
        protected bool m_ActiveOld;
        protected string m_Path;
        protected string m_PathOld;

        /// <summary>
        /// Leaves Path null and Active true, so AbsPath returns null until a path is set.
        /// </summary>
        public AuxiliaryFileDO()
        {
        }

        /// <summary>
        /// Passes true for active, which on a fresh object equals the field's starting value and so
        /// raises no Active notification.
        /// </summary>
        protected AuxiliaryFileDO(string filePath) : this(filePath, true)
        {
        }

        protected AuxiliaryFileDO(string relPath, bool active)
            : base()
        {
            // Assigned through the properties, so a non-null path calls SetModified and raises
            // Path notifications during construction.
            Path = relPath;
            Active = active;
        }

        /// <summary>
        /// Resolves Path in this order: null or empty gives null; a rooted path is returned
        /// unchanged; a relative path with no known base directory is returned unchanged; otherwise
        /// the path is joined to the model database directory and normalised. Example: model
        /// database C:\Models\net.db with Path ..\files\a.dxf gives C:\files\a.dxf.
        /// </summary>
        private string CalcAbsPath()
        {
            if (String.IsNullOrEmpty(Path))
            {
                return null;
            }
            // System.IO.Path is written out in full because Path alone refers to the string
            // property of this class.
            if (System.IO.Path.IsPathRooted(Path))
            {
                return Path;
            }
            String model_db_dir = ModelDbDir;
            if (String.IsNullOrEmpty(model_db_dir))
            {
                // Without a base directory the relative path is returned as it stands, so AbsPath
                // can yield a path that is not absolute.
                return Path;
            }
            // GetFullPath collapses the . and .. segments that remain after Combine.
            return System.IO.Path.GetFullPath(System.IO.Path.Combine(model_db_dir, Path));
        }

        private string ModelDbDir
        {
            get
            {
                // This is a direct cast, so evdaniaSystem must be null or an IExtranSystem. A null
                // system or a null name gives null through ?. and GetDirectoryName, which
                // CalcAbsPath treats as having no base directory.
                return System.IO.Path.GetDirectoryName(((IExtranSystem)evdaniaSystem)?.ModelDatabaseName);
            }
        }

        public override int GetHelpId()
        {
             return 0;
        }

        /// <summary>
        ///  Property Active (bool)
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("AuxiliaryFileDO_Active", -1, false, true, false, false, false, -1, true)]
        public bool Active
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Active;
            }
            set
            {
                bool notification_send = false;
                // An equal value returns without calling SetModified and without raising any
                // notification.
                if (value != m_Active)
                {
                    SetModified();
                    m_Active = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    // Started is raised after the field already holds the new value; Changed and
                    // Finished then follow in that order.
                    NotifyPropertyChangedStarted("Active");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Active");
                    NotifyPropertyChangedFinished("Active");
                }
            }
        } // end property Active

        /// <summary>
        ///  Property Path (string)
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("AuxiliaryFileDO_Path", -1, false, true, true, false, false, -1, false)]
        public String Path
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return m_Path;
            }
            set
            {
                bool notification_send = false;
                // String != compares ordinally, so a change only in letter case still counts as a
                // change.
                if (value != m_Path)
                {
                    SetModified();
                    m_Path = value;
                    notification_send = true;
                }
                if (notification_send)
                {
                    NotifyPropertyChangedStarted("Path");
                }
                if (notification_send)
                {
                    NotifyPropertyChanged("Path");
                    NotifyPropertyChangedFinished("Path");
                }
            }
        } // end property Path

        /// <summary>
        ///  Property AbsPath (string)
        /// </summary>
        [Description("")]
        [EvdaniaMetaData("AuxiliaryFileDO_AbsPath", -1, false, true, false, true, false, -1, true)]
        public String AbsPath
        {
            // Recomputed on every read and neither persisted nor snapshotted, so it always follows
            // the current Path and model database name.
            get { return CalcAbsPath(); }
        }

        protected override Boolean ResultOutput
        {
            get
            {
                return true;
            }
        }
        protected override String ResultTable
        {
            get
            {
                return "AuxiliaryFile";
            }
        }
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                // Receives the same Id value as @Id.
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        protected override Boolean ModelOutput
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The same as the result form, plus Color, ColorIndex and ColorLayerName, which are
        /// inherited because they are not declared in this class.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Active"].Value = Active;
            command.Parameters["@Path"].Value = Path;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// CopyFromOld can only restore what the most recent call here captured.
        /// </summary>
        protected override void Copy2Old()
        {
            m_ActiveOld = m_Active;
            m_PathOld = m_Path;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            sq = sp;
        }
        /// <summary>
        /// Restores through the setters, so each field that differs from the snapshot calls
        /// SetModified and raises its three notifications.
        /// </summary>
        protected override void CopyFromOld()
        {
            Active = m_ActiveOld;
            Path = m_PathOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        /// <summary>
        /// Chooses on the type argument alone: ResultOutputAttribute selects the result set, and
        /// any other type falls through to the model set.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

    }
}
