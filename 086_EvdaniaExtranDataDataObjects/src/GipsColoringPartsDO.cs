/*
 * Persistent data object that stores a list of coloring parts as strings, together with a setting
 * and a Standard flag, which its Description calls the value for all parts that are not listed.
 * Each string is a GipsColoringPart written by its ToString. GetColoringParts parses the strings
 * back, and SetColoringParts serializes a new list. A ColoringPartsObjekte built from the setting,
 * the parts and Standard is cached alongside. GipsColoringPart holds one entry and converts
 * between its fields and a bracketed text form with semicolon-separated fields.
 */
using System;
using Evdania.Extran.Database;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using Evdania.Business.Framework;
using System.Linq;
using Gips.Interface;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	[DBModel("GipsColoringParts", true)]
	public class GipsColoringPartsDO : EvdaniaObjektDO, IGipsDataModelObject
    {

        /// <summary>
        /// Holds GipsColoringPart.ToString results and is written to the database as a BLOB.
        /// </summary>
        protected List<string> m_EinfaerbeTeile;

        /// <summary>
        /// Holds the same list reference, not a copy, so in-place changes to the current list also
        /// appear here.
        /// </summary>
        protected List<string> m_EinfaerbeTeileOld;

        protected EGipsColoringPartsEinstellung m_ColoringPartsEinstellung;

        protected EGipsColoringPartsEinstellung m_ColoringPartsEinstellungOld;

        protected bool m_Standard = true;

        protected bool m_StandardOld;

        #region Eigenschaften

        private ColoringPartsObjekte _ColoringPartsObjekte;
        /// <summary>
        /// Built lazily, and only while EinfaerbeTeile is not null. Changing EinfaerbeTeile, the
        /// setting or Standard afterwards does not rebuild it; only SetColoringParts replaces it and
        /// CopyFromOld clears it.
        /// </summary>
        public ColoringPartsObjekte ColoringPartsObjekte
        {
            get
            {
                if (_ColoringPartsObjekte == null)
                {
                    if (EinfaerbeTeile != null)
                    {
                        var parts = GetColoringParts();
                        if (parts != null)
                        {
                            _ColoringPartsObjekte = new ColoringPartsObjekte(ColoringPartsEinstellung, parts, Standard);
                        }
                    }
                }
                return _ColoringPartsObjekte;
            }
        }

        /// <summary>
        /// Always replaces EinfaerbeTeile with a new list, which marks the object modified. With
        /// null input the list stays empty and the cached ColoringPartsObjekte is kept as it is,
        /// not rebuilt.
        /// </summary>
        public void SetColoringParts(List<GipsColoringPart> listParts)
        {
            EinfaerbeTeile = new List<string>();
            if (listParts == null) { return; }
            listParts.ForEach(part =>
            {
                EinfaerbeTeile.Add(part.ToString());
            });
            _ColoringPartsObjekte = new ColoringPartsObjekte(ColoringPartsEinstellung, listParts, Standard);
        }

        /// <summary>
        /// Returns an empty list rather than null when nothing is stored; entries whose text does
        /// not parse are still returned, with Ok false.
        /// </summary>
        public List<GipsColoringPart> GetColoringParts()
        {
            List<GipsColoringPart> parts = new List<GipsColoringPart>();
            if (EinfaerbeTeile == null)
            {
                return parts;
            }
            EinfaerbeTeile.ForEach(teil => parts.Add(new GipsColoringPart(teil)));
            return parts;
        }

        [DBModel("List<string>")]
        [Description("")]
        [EvdaniaMetaData("GipsColoringPartsDO_EinfaerbeTeile", -1, false, true, false, false, false, -1, false)]
        public List<string> EinfaerbeTeile
        {
            get { return m_EinfaerbeTeile; }
            set
            {
                bool changed = false;
                // Compared by reference: adding to or removing from the current list in place
                // neither marks the object modified nor raises a notification.
                if (value != m_EinfaerbeTeile)
                {
                    SetModified();
                    m_EinfaerbeTeile = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("EinfaerbeTeile");
                    NotifyPropertyChanged("EinfaerbeTeile");
                    NotifyPropertyChangedFinished("EinfaerbeTeile");
                }
            }
        }

        [DBModel("EGipsColoringPartsEinstellung")]
        [Description("")]
        [EvdaniaMetaData("GipsColoringPartsDO_ColoringPartsEinstellung", -1, false, true, false, false, false, -1, true)]
        public EGipsColoringPartsEinstellung ColoringPartsEinstellung
        {
            get { return m_ColoringPartsEinstellung; }
            set
            {
                bool changed = false;
                if (value != m_ColoringPartsEinstellung)
                {
                    SetModified();
                    m_ColoringPartsEinstellung = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ColoringPartsEinstellung");
                    NotifyPropertyChanged("ColoringPartsEinstellung");
                    NotifyPropertyChangedFinished("ColoringPartsEinstellung");
                }
            }
        }

        [DBModel("bool")]
        [Description("Wert für alle nicht angegebenen Teile")]
        [EvdaniaMetaData("GipsColoringPartsDO_Standard", -1, false, true, false, false, false, -1, true)]
        public bool Standard
        {
            get { return m_Standard; }
            set
            {
                bool changed = false;
                if (value != m_Standard)
                {
                    SetModified();
                    m_Standard = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Standard");
                    NotifyPropertyChanged("Standard");
                    NotifyPropertyChangedFinished("Standard");
                }
            }
        }
        #endregion
        #region Others
        public override int GetHelpId()
        {

            return 0;
        }
        #endregion

        #region Datenbank
        protected override bool ResultOutput
        {
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "GipsColoringParts"; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // The list goes through BLOBConverter; the other fields are passed as they are.
            command.Parameters["@EinfaerbeTeile"].Value = BLOBConverter.ToBLOB(EinfaerbeTeile);
            command.Parameters["@ColoringPartsEinstellung"].Value = ColoringPartsEinstellung;
            command.Parameters["@Standard"].Value = Standard;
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

        protected override void Copy2Old()
        {
            m_EinfaerbeTeileOld = m_EinfaerbeTeile;
            m_ColoringPartsEinstellungOld = m_ColoringPartsEinstellung;
            m_StandardOld = m_Standard;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Clearing the cache makes the next ColoringPartsObjekte read rebuild it from the restored
        /// values.
        /// </summary>
        protected override void CopyFromOld()
        {
            EinfaerbeTeile = m_EinfaerbeTeileOld;
            ColoringPartsEinstellung = m_ColoringPartsEinstellungOld;
            Standard = m_StandardOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
            _ColoringPartsObjekte = null;
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        #endregion
    }


    /// <summary>
    /// One coloring entry. Its text form is (version;BeschriftungObject;Gips7Classes;ColoringPart;0
    /// or 1), with enum values written as integers and an empty third field when Gips7Classes is
    /// null.
    /// </summary>
    public class GipsColoringPart
    {
        /// <summary>
        /// The text is parsed at once; Ok tells whether every field could be read.
        /// </summary>
        public GipsColoringPart(string coloringParts)
        {
            Parse(coloringParts);
        }

        public GipsColoringPart(EGipsBeschriftungObject beschriftungObjekt, Gips7Classes? gips7Classes, EGipsColoringPart coloringPart, string displayString, bool einfaerben)
        {
            _beschriftungObject = beschriftungObjekt;
            _gips7Classes = gips7Classes;
            _coloringPart = coloringPart;
            _einfaerben = einfaerben;
            _displayString = displayString;
        }

        private EGipsBeschriftungObject _beschriftungObject;
        public EGipsBeschriftungObject BeschriftungObject
        {
            get { return _beschriftungObject; }
            set
            {
                _beschriftungObject = value;
            }
        }

        private Gips7Classes? _gips7Classes;
        public Gips7Classes? Gips7Classes
        {
            get { return _gips7Classes; }
            set
            {
                _gips7Classes = value;
            }
        }

        private EGipsColoringPart _coloringPart;
        /// <summary>
        /// Teil eines Objektes, das eingefärbt oder nicht eingefärbt werden soll
        /// </summary>
        public EGipsColoringPart ColoringPart
        {
            get { return _coloringPart; }
            set
            {
                _coloringPart = value;
            }
        }

        private bool _einfaerben;
        public bool Einfaerben
        {
            get { return _einfaerben; }
            set
            {
                _einfaerben = value;
            }
        }

        private string _displayString;
        public string DisplayString
        {
            get { return _displayString; }
            set
            {
                _displayString = value;
            }
        }

        /// <summary>
        /// Written as the first field by ToString; Parse skips it.
        /// </summary>
        private static int _Version = 1;

        /// <summary>
        /// Stays true until Parse meets a field it cannot read.
        /// </summary>
        private bool _ok = true;
        public bool Ok { get { return _ok; } }

        private string _coloringPartsString;
        /// <summary>
        /// Text that does not start with an opening bracket, or does not split into exactly five
        /// fields, leaves every field at its default and Ok true.
        /// </summary>
        private void Parse(string coloringParts)
        {
            _coloringPartsString = coloringParts;
            if (coloringParts.StartsWith("("))
            {
                // All brackets are removed, not only the outer ones. Splitting stops at five
                // fields, so any extra semicolons remain inside the last one.
                string s = coloringParts.Replace("(", "");
                s = s.Replace(")", "");
                char[] splitchar = { ';' };
                string[] strings = s.Split(splitchar, 5);
                if (strings.Count() == 5)
                {
                    // Enum.TryParse accepts the integer form written by ToString; on failure it
                    // resets the field to the enum's default value.
                    if (!Enum.TryParse(strings[1], out _beschriftungObject))
                    {
                        _ok = false;
                    }

                    // An empty field leaves Gips7Classes null.
                    if (strings[2] != string.Empty)
                    {
                        Gips7Classes gipsClasses;
                        if (Enum.TryParse(strings[2], out gipsClasses))
                        {
                            _gips7Classes = gipsClasses;
                        }
                        else
                        {
                            _ok = false;
                        }
                    }

                    if (!Enum.TryParse(strings[3], out _coloringPart))
                    { _ok = false; }

                    byte einfaerben;
                    // Einfaerben must be 0 or 1; anything else sets Ok false and returns, leaving
                    // Einfaerben false.
                    if (!byte.TryParse(strings[4], out einfaerben))
                    { _ok = false;  return; }
                    if (einfaerben > 1)
                    { _ok = false; return; }

                    Einfaerben = einfaerben == 1 ? true : false;

                }
            }
            return;

        }

        /// <summary>
        /// Example: version 1, no Gips7Classes and Einfaerben true give (1;B;;P;1), where B and P
        /// are the integer values of BeschriftungObject and ColoringPart. DisplayString is not
        /// written, so it is null after a round trip.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.Append("(");
            s.Append(_Version);
            s.Append(";");
            s.Append((int)BeschriftungObject);
            s.Append(";");
            if (Gips7Classes.HasValue)
            {
                s.Append((int)Gips7Classes.Value);
            }
            s.Append(";");
            s.Append((int)ColoringPart);
            s.Append(";");
            s.Append(Einfaerben == true ? 1 : 0);
            s.Append(")");
            return s.ToString();
        }

        /// <summary>
        /// Round-trips one entry through ToString and the text constructor; the result is not
        /// checked.
        /// </summary>
        public static void Test()
        {
            GipsColoringPart part1 = new GipsColoringPart(EGipsBeschriftungObject.Gips7Object, Gips.Interface.Gips7Classes.RohrDO, EGipsColoringPart.Hauptobjekt, "Name", false);
            string toString = part1.ToString();
            GipsColoringPart part2 = new GipsColoringPart(toString);

        }


    }
}
