using System;
using System.Collections.Generic;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Bricscad.ApplicationServices;
using System.Windows.Forms;
using System.Globalization;
using Application = Bricscad.ApplicationServices.Application;
using TransactionManager = Teigha.DatabaseServices.TransactionManager;

namespace Evdania.Gips
{
    public class GipsXData
    {
        private static bool m_bRegApp = false;
        private string m_strName;
        private ObjectId m_idMainObjekt;
        private List<ObjectId> m_idArray;
        private List<ObjectId> m_idArrayEx1;
        private short m_iObjektklasse;
        private int m_iId;
        public static string GIPS52_REGAPP_ENTITY = "gips_e";
        public static string GIPS52_REGAPP_MAINENTITY = "gips_obh";
        public static string GIPS52_REGAPP_ZUSATZ = "gips_oba";
        public static string GIPS52_REGAPP_TEXT = "gips_t";
        public static string GIPS7_REGAPP_ENTITY = "gips7_e";
        public static string GIPS7_REGAPP_MAINENTITY = "gips7_obh";
        public static string GIPS7_REGAPP_ZUSATZ = "gips7_oba";
        public static string GIPS7_REGAPP_TEXT = "gips7_t";
        public static string GIPS7_REGAPP_EX1 = "gips7_ex1";
        public static string GIPS7_REGAPP_HALTUNGSFLAECHE = "gips_hltgzuordnung";
        public static string GIPS7_REGAPP_DALSANEX_FLURSTUECKNR = "gips7_dd_flurstknr";

        public ObjectId idMainObject
        {
            get { return m_idMainObjekt; }
            set { m_idMainObjekt = value; }
        }

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        public short Objektklasse
        {
            get { return m_iObjektklasse; }
            set { m_iObjektklasse = value; }
        }
        public int Id
        {
            get { return m_iId; }
            set { m_iId = value; }
        }
        public List<ObjectId> idArray
        {
            set { m_idArray = value; }
            get { return m_idArray; }
        }

        public List<ObjectId> idArrayEx1
        {
            get { return m_idArrayEx1; }
        }

        public ObjectId GetIdArrayAt(int idx)
        {
            // Indexes past the end return ObjectId.Null instead of throwing.
            if (m_idArray != null && m_idArray.Count > idx)
                return m_idArray[idx];
            return ObjectId.Null;
        }
        public enum EBitOptionsText
        {
            /// <summary>
            /// Bit 16 and bit 17 of the text options word. They lie between LabelNr and
            /// ColoringPart.
            /// </summary>
            StaticPosition = 65536,
            StaticProperties = 131072
        }

        /// <summary>
        /// GIPS-XData mit Initialisierung
        /// </summary>
        public GipsXData()
        {
            // Class and number -1 mark an object without a header. Both lists start empty, never
            // null.
            m_idArray = new List<ObjectId>();
            m_idArrayEx1 = new List<ObjectId>();
            m_idMainObjekt = new ObjectId();
            m_strName = "";
            m_iObjektklasse = -1;
            m_iId = -1;
            if (!m_bRegApp)
            {
                regApp();
            }
        }

        public GipsXData(short gipsNo)
            : this()
        {
            m_iObjektklasse = gipsNo;
        }
        /// <summary>
        /// Schreibt die GIPS-XData in das gw.Entity-Objekt
        /// </summary>
        /// <param name="writableEntity">
        ///     gw.Entity-Objekt, in das die GIPS-XData geschrieben werden.
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool SetXD(Entity writableEntity)
        {
            bool ret = true;
            try
            {
                ResultBuffer xdataBuffer = new ResultBuffer();
                //Set the extended data
                xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_MAINENTITY));
                xdataBuffer.Add(new TypedValue(1070, m_iObjektklasse)); // der gesetzte Zusatz wird hinter Table 1010 xdata gespeichert

                // The order of m_idArray is the slot numbering, and null ids are written as well,
                // so the positions survive a round trip through ReadXD.
                foreach (ObjectId id in m_idArray)
                {
                    xdataBuffer.Add(new TypedValue(1005, id.Handle));
                }
                // The Ex1 group is written only when it has entries. An existing Ex1 group on the
                // entity is therefore not cleared by an empty list.
                if (m_idArrayEx1 != null && m_idArrayEx1.Count > 0)
                {
                    xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_EX1));
                    foreach (ObjectId id in m_idArrayEx1)
                    {
                        xdataBuffer.Add(new TypedValue(1005, id.Handle));
                    }
                    writableEntity.XData = xdataBuffer;
                }
                writableEntity.XData = xdataBuffer;
            }
            catch (System.Exception)
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Ermittelt die GIPS-XData des treadableEntity-Objekts
        /// </summary>
        /// <param name="readableEntity">
        ///     gw.Entity-Objekt, von dem die GIPS-XData gelesen werden sollen.
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool ReadXD(Entity readableEntity)
        {
            bool ret = true;
            try
            {
                // The id is taken before any check, so it is overwritten even when the method
                // returns false.
                m_idMainObjekt = readableEntity.Id;

                ResultBuffer readXdataBufferObjBez = readableEntity.GetXDataForApplication(GIPS7_REGAPP_MAINENTITY);   // irreführende Bezeichnung 
                if (null == readXdataBufferObjBez)
                {
                    return false;
                }
                TypedValue[] readXdataArrayObjBez = readXdataBufferObjBez.AsArray();
                // Layout of gips7_obh: index 0 is the app name, index 1 is the object class as a
                // 1070 value, and index 2 onward are 1005 handles to texts, add-ons and
                // predecessors. Fewer than two values means the group is not usable.
                if (readXdataArrayObjBez.Length >= 2)
                {
                    if (readXdataArrayObjBez[1].TypeCode == 1070)           //der gesetzte Zusatz kommt hinter Table 1010 xdata
                    {
                        m_iObjektklasse = (short)readXdataArrayObjBez[1].Value;
                    }
                }
                else
                    return false;
                // Capacity only: entries that are not 1005 handles are skipped, so the list may be
                // shorter than this.
                m_idArray = new List<ObjectId>(readXdataArrayObjBez.Length - 2);   // Entferne Table-Kennung, TYPECODE und ObjektZusatzEnum

                for (int i = 2; i < readXdataArrayObjBez.Length; i++)
                {
                    if (readXdataArrayObjBez[i].TypeCode == 1005)
                    {
                        ObjectId id = GetObjectId(readableEntity.Database, readXdataArrayObjBez[i].Value);
                        // Handles that are zero or cannot be resolved come back as ObjectId.Null
                        // and keep their slot. Slot positions must match the ZusatzNr and iZusatz
                        // numbers used by SetText and SetZusatz.
                        m_idArray.Add(id);
                    }
                }

                // The Ex1 group is optional. If it is missing, m_idArrayEx1 keeps its previous
                // content and the method still returns true.
                ResultBuffer readXdataBufferEx = readableEntity.GetXDataForApplication(GIPS7_REGAPP_EX1);
                if (null == readXdataBufferEx)
                {
                    return true;
                }
                TypedValue[] readXdataArrayEx = readXdataBufferEx.AsArray();

                m_idArrayEx1 = new List<ObjectId>(readXdataArrayEx.Length);
                for (int i = 0; i < readXdataArrayEx.Length; i++)
                {
                    if (readXdataArrayEx[i].TypeCode == 1005)
                    {
                        ObjectId id = GetObjectId(readableEntity.Database, readXdataArrayEx[i].Value);
                        m_idArrayEx1.Add(id);
                    }
                }
            }
            catch (System.Exception)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Schreibt die GIPS-XData in das gw.Entity-Objekt
        /// </summary>
        /// <param name="writableEntity">
        ///     gw.Entity-Objekt, in das die GIPS-XData geschrieben werden.
        /// </param>
        /// <param name="id">
        ///     Nummer der GIPS-Entity.
        /// </param>
        /// <param name="name">
        ///     Name der GIPS-Entity.
        /// </param>
        /// <param name="objectClass">
        ///     Objektklasse der GIPS-Entity
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetEntityXD ist aufgetreten.
        /// </returns>
        public static bool SetEntityXD(Entity writableEntity, int id, string name, short objectClass)
        {
            GipsXData xdEntity= new GipsXData(objectClass)
            {
                Id = id,
                Name = name,
            };
            return xdEntity.SetEntityXD(writableEntity);
        }
        public bool SetEntityXD(Entity writableEntity)
        {
            bool ret = setEntityXD(writableEntity, m_iObjektklasse, m_strName, m_iId);
            // The id is stored even when writing failed.
            m_idMainObjekt = writableEntity.ObjectId;
            return ret;
        }

        /// <summary>
        /// Schreibt die GIPS-XData in das gw.Entity-Objekt
        /// </summary>
        /// <param name="writableEntity">
        ///     gw.Entity-Objekt, in das die GIPS-XData geschrieben werden.
        /// </param>
        /// <param name="iObjektklasse">
        ///     Objektklasse der GIPS-Entity
        /// </param>
        /// <param name="strName">
        ///     Name der GIPS-Entity.
        /// </param>
        /// <param name="iId">
        ///     Nummer der GIPS-Entity.
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetEntityXD ist aufgetreten.
        /// </returns>
        protected bool setEntityXD(Entity writableEntity, short iObjektklasse, string strName, int iId)
        {
            bool ret = true;
            try
            {
                ResultBuffer xdataBuffer = new ResultBuffer();
                //Set the extended data
                xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_ENTITY));
                xdataBuffer.Add(new TypedValue(1070, iObjektklasse));
                xdataBuffer.Add(new TypedValue(1000, strName));
                xdataBuffer.Add(new TypedValue(1071, iId));
                writableEntity.XData = xdataBuffer;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Ermittelt die GIPS4.XData des treadableEntity-Objekts und fügt 
        /// sie in dieses GIPS5-XData-Objekt ein
        /// </summary>
        /// <param name="readableEntity">
        ///     gw.Entity-Objekt, von dem die XData gelesen werden sollen.
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in ReadEntityXD ist aufgetreten.
        /// </returns>
        public bool ReadEntityXDGips5(Entity readableEntity)
        {
            return readEntityXDGips5(readableEntity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
        }

        protected bool readEntityXDGips5(Entity readableEntity, ref short iObjektklasse, ref string strName, ref int iId, ref ObjectId idMainObjekt)
        {
            bool ret = true;
            try
            {
                ResultBuffer readArrayEntity = readableEntity.GetXDataForApplication(GIPS52_REGAPP_ENTITY);
                TypedValue[] readArrayData = readArrayEntity.AsArray();
                if (null != readArrayData)
                {
                    if (readArrayData.Length >= 3)
                    {
                        // The old 5.x header uses the same layout as the GIPS7 header, only under
                        // GIPS52_REGAPP_ENTITY.
                        if (readArrayData[1].TypeCode == 1070) //(int16)
                        {
                            iObjektklasse = (short)readArrayData[1].Value;
                        }
                        else
                            ret = false;

                        if (readArrayData[2].TypeCode == 1000) //String
                        {
                            strName = (string)readArrayData[2].Value;
                        }
                        else
                            ret = false;
                    }
                    // The number at index 3 is optional. If it is absent or of another type, iId
                    // keeps its previous value and the result is unaffected.
                    if (readArrayData.Length >= 4)
                    {
                        if (readArrayData[3].TypeCode == 1071) //(int32)
                        {
                            iId = (int)readArrayData[3].Value;
                        }
                    }
                    if (ret)
                        idMainObjekt = readableEntity.ObjectId;
                }
                else
                    ret = false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Ermittelt die GIPS-XData des treadableEntity-Objekts und fügt 
        /// sie in dieses GIPS-XData-Objekt ein
        /// </summary>
        /// <param name="readableEntity">
        ///     gw.Entity-Objekt, von dem die XData gelesen werden sollen.
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in ReadEntityXD ist aufgetreten.
        /// </returns>
        public bool ReadEntityXD(Entity readableEntity)
        {
            return readEntityXD(readableEntity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
        }

        protected bool readEntityXD(Entity readableEntity, ref short iObjektklasse, ref string strName, ref int iId, ref ObjectId idMainObjekt)
        {
            bool ret = true;
            try
            {
                ResultBuffer readArrayEntity = readableEntity.GetXDataForApplication(GIPS7_REGAPP_ENTITY);
                TypedValue[] readArrayData = readArrayEntity?.AsArray();
                if (null != readArrayData)
                {
                    // Class and name are checked only when at least three values exist. A shorter
                    // group with a valid app name still returns true without changing anything.
                    if (readArrayData.Length >= 3)
                    {
                        if (readArrayData[1].TypeCode == 1070) //(int16)
                        {
                            iObjektklasse = (short)readArrayData[1].Value;
                        }
                        else
                            ret = false;

                        if (readArrayData[2].TypeCode == 1000) //String
                        {
                            strName = (string)readArrayData[2].Value;
                        }
                        else
                            ret = false;
                    }
                    if (readArrayData.Length >= 4)
                    {
                        if (readArrayData[3].TypeCode == 1071) //(int32)
                        {
                            iId = (int)readArrayData[3].Value;
                        }
                    }
                    // The main id is set only when both class and name had the expected types.
                    if (ret)
                        idMainObjekt = readableEntity.ObjectId;
                }
                else
                    ret = false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Erzeugt ein CTextZusatz -Instanz welche die in den XData enthaltenen Informationen enthält.
        /// </summary>
        /// <param name="readableEntity">
        /// Sämtliche, per GIPS-XData-Anfrage ermittelten TextZusatz-Informationen, des aktuellen Objekts in einem
        /// CTextZusatz-Objekt.
        /// </param>
        /// <param name="textZusatz"></param>
        /// <returns></returns>
        public bool ReadTextXD(Entity readableEntity, out TextZusatz textZusatz)
        {
            bool ret = true;
            textZusatz = new TextZusatz(0, 0, 0, false, false);
            try
            {
                TypedValue[] readArray = readableEntity.GetXDataForApplication(GIPS7_REGAPP_TEXT).AsArray();
                int iOptions = 0;
                if (null != readArray)
                {
                    // Only a group of exactly three values (app name, main-object handle, options)
                    // is decoded. Any other length leaves iOptions at 0. The method then returns
                    // true with every field zero and both flags false.
                    if (readArray.Length == 3)
                    {
                        if (readArray[2].TypeCode == 1071) // (int32) Zusatznr, LabelNr und Options
                        {
                            iOptions = (int)readArray[2].Value;
                        }
                        else
                            ret = false;
                    }
                    textZusatz.StaticPosition = ((iOptions & (int)EBitOptionsText.StaticPosition) == (int)EBitOptionsText.StaticPosition);
                    textZusatz.StaticProperties = ((iOptions & (int)EBitOptionsText.StaticProperties) == (int)EBitOptionsText.StaticProperties);
                    // The options word packs four fields. Bits 0-7 hold ZusatzNr, bits 8-15 hold
                    // LabelNr, bits 16 and 17 are the EBitOptionsText flags, and bits 24-31 hold
                    // ColoringPart. Example: ZusatzNr 3, LabelNr 2, ColoringPart 1 and
                    // StaticPosition set gives 3 + 512 + 16777216 + 65536 = 16843267.
                    short shortpart = (short)(iOptions & 0x00ffff);
                    textZusatz.ZusatzNr = (byte)(shortpart & 0x00ff);
                    textZusatz.LabelNr = (byte)((shortpart >> 8) & 0x00ff);
                    // The long mask keeps only the top byte, even when the sign bit of iOptions is
                    // set, so the shift by 24 always yields 0..255.
                    textZusatz.ColoringPart = (byte)((iOptions & 0xff000000L) >> (3 * 8));
                }
                else
                    ret = false;
            }
            catch (System.Exception)
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Liest die Flurstücksnummer aus den XDaten
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id  
        /// </param>
        /// <returns>
        /// gelesené FlurstücksNr o (String.Empty). 
        /// </returns>
        public string ReadFlurstuecksZuordnungXD(ObjectId objectId)
        {
            // get transaction manager
            TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            string flurstuecksZuordnung = "";
            using (Transaction trans = tm.StartTransaction())
            {
                Entity ent = trans.GetObject(objectId, OpenMode.ForRead) as Entity;
                if (ent == null)
                {
                    return "";
                }
                flurstuecksZuordnung = ReadFlurstuecksZuordnungXD(ent);
                trans.Commit();
            }
            return flurstuecksZuordnung;
        }

        /// <summary>
        /// Ermittelt die Flurstücksnummer aus den XDaten eines Objekts
        /// </summary>
        /// <param name="readableEntity">
        /// Objekt 
        /// </param>
        /// <returns>
        /// gelesené FlurstücksNr o (String.Empty). 
        /// </returns>
        public string ReadFlurstuecksZuordnungXD(Entity readableEntity)
        {
            string flurstueckName = "";
            try
            {
                TypedValue[] readArray = readableEntity.GetXDataForApplication(GIPS7_REGAPP_DALSANEX_FLURSTUECKNR).AsArray();
                if (null != readArray)
                {
                    Object retValue;
                    // Exactly two values are expected: the app name and the parcel number as a
                    // 1000 string. Anything else yields an empty string, and so do exceptions.
                    if (readArray.Length == 2)
                    {
                        // type 1070 wird nicht verwendet; wir benutzen typ 1000 (string)
                        if (readArray[1].TypeCode == 1000)
                        {
                            retValue = readArray[1].Value;
                            flurstueckName = (string)retValue;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return flurstueckName;
        }

        /// <summary>
        /// Liest die Haltungsnummer aus den XDaten
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id  
        /// </param>
        /// <returns>
        /// gelesene HaltungsNr o (String.Empty). 
        /// </returns>
        public string ReadHaltungsZuordnungXD(ObjectId objectId)
        {
            // get transaction manager
            TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            string haltungsZuordnung = "";
            using (Transaction trans = tm.StartTransaction())
            {
                Entity ent = trans.GetObject(objectId, OpenMode.ForRead) as Entity;
                if (ent == null)
                {
                    return "";
                }
                haltungsZuordnung = ReadHaltungsZuordnungXD(ent);
                trans.Commit();
            }
            return haltungsZuordnung;
        }


        /// <summary>
        /// Liest die Haltungsnummer aus den XDaten
        /// und liest die XD des HR_Sys-Elements (für Einzugsflächen)
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id  
        /// </param>
        /// <returns>
        /// ermittelte HaltungsNr o (String.Empty). 
        /// </returns>
        public string ReadHaltungsZuordnungXDWithEntityXD(ObjectId objectId)
        {
            // get transaction manager
            TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            string haltungsZuordnung = "";
            using (Transaction trans = tm.StartTransaction())
            {
                Entity ent = trans.GetObject(objectId, OpenMode.ForRead) as Entity;
                if (ent == null)
                {
                    return "";
                }
                haltungsZuordnung = ReadHaltungsZuordnungXD(ent);
                // The header is read into this instance as a side effect. Its result is not part
                // of the return value.
                ReadEntityXD(ent);
                trans.Commit();
            }
            return haltungsZuordnung;
        }

        /// <summary>
        /// Ermittelt die Haltungsnummer aus den XDaten eines Objekts
        /// </summary>
        /// <param name="readableEntity">
        /// Objekt 
        /// </param>
        /// <returns>
        /// gelesené HaltungsNr o (String.Empty). 
        /// </returns>
        public string ReadHaltungsZuordnungXD(Entity readableEntity)
        {
            string haltungsZuordnung = "";
            try
            {
                TypedValue[] readArray = readableEntity.GetXDataForApplication(GIPS7_REGAPP_HALTUNGSFLAECHE)?.AsArray();
                if (null != readArray)
                {
                    Object retValue;
                    // Exactly two values are expected: the app name and the pipe-section number as
                    // a string. Any other shape or an exception gives an empty string.
                    if (readArray.Length == 2)
                    {
                        // type 1070 wird nicht verwendet; wir benutzen typ 1000 (string)
                        if (readArray[1].TypeCode == 1000)
                        {
                            retValue = readArray[1].Value;
                            haltungsZuordnung = (string)retValue;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            return haltungsZuordnung;
        }


        /// <summary>
        /// Schreibt Flurstücksnummer in die XDaten des HR_SYS
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id
        /// </param>
        /// <returns>
        /// true: OK, sonst false
        /// </returns>
        public bool SetFlurstuecksZuordnungXD(ObjectId objectId, string flurstuecksNr)
        {
            // get active document and transaction manager
            Document doc = Application.DocumentManager.MdiActiveDocument;

            // The document lock is needed to modify the drawing outside a command context. The
            // inner overload takes its own nested lock on the same document.
            using (doc.LockDocument())
            {
                bool ret;

                TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (Transaction trans = tm.StartTransaction())
                {
                    Entity ent = trans.GetObject(objectId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        return false;
                    }

                    // Zuordnungsdaten in XDaten eintragen
                    ret = SetFlurstuecksZuordnungXD(ent, flurstuecksNr);
                    trans.Commit();
                }
    
                return ret;
            }
        }
		
        /// <summary>
        /// Schreibt Flurstücknummer in die XDaten des HR_SYS
        /// </summary>
        /// <param name="writableEntity">
        /// Objekt 
        /// </param>
        /// <param name="flurstueckName">
        /// Flurstücknummer 
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool SetFlurstuecksZuordnungXD(Entity writableEntity, string flurstueckName)
        {
            // get active document
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret = true;
                try
                {
                    ResultBuffer xdataBuffer = new ResultBuffer();
                    //Set the extended data
                    xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR));
                    xdataBuffer.Add(new TypedValue(1000, flurstueckName));
                    // TypedValue type 1070 wird nicht verwendet; wir benutzen typ 1000 (string)

                    writableEntity.XData = xdataBuffer;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                return ret;
            }
        }


        /// <summary>
        /// Löscht Flurstücksnummer in den XDaten des HR_SYS
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id
        /// </param>
        /// <returns>
        /// true oder false
        /// </returns>
        public bool EraseFlurstuecksZuordnungXD(ObjectId objectId)
        {
            // get active document and transaction manager
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret;

                TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (Transaction trans = tm.StartTransaction())
                {
                    Entity ent = trans.GetObject(objectId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        return false;
                    }

                    // Flurstuecksdaten aus XDaten löschen
                    ret = EraseFlurstuecksZuordnungXD(ent);
                    trans.Commit();
                }

                return ret;
            }
        }

        /// <summary>
        /// löscht Flurstücknummer in den XDaten des HR_SYS
        /// </summary>
        /// <param name="writableEntity">
        /// Objekt 
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool EraseFlurstuecksZuordnungXD(Entity writableEntity)
        {
            // get active document
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret = true;
                try
                {
                    ResultBuffer xdataBuffer = new ResultBuffer();
                    //Löscht Extended data
                    xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR));

                    // A buffer with only the application name removes the parcel-number group from
                    // the entity. Every other application's XData is kept.
                    writableEntity.XData = xdataBuffer;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                return ret;
            }
        }
		
        /// <summary>
        /// Schreibt Haltungsnummer in die XDaten des HR_SYS
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id
        /// </param>
        /// <returns>
        /// true: OK, sonst false
        /// </returns>
        public bool SetHaltungsZuordnungXD(ObjectId objectId, string haltungsName)
        {
            // get active document and transaction manager
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret;

                TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (Transaction trans = tm.StartTransaction())
                {
                    Entity ent = trans.GetObject(objectId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        return false;
                    }

                    // Zuordnungsdaten in XDaten eintragen
                    ret = SetHaltungsZuordnungXD(ent, haltungsName);
                    trans.Commit();
                }
    
                return ret;
            }
        }
		
        public bool SetEinzugsflaecheXD(ObjectId objectId, int id, string name, short klasse, string haltungsName, out double groesse)
        {
            // get active document and transaction manager
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret;

                TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (Transaction trans = tm.StartTransaction())
                {
                    Entity ent = trans.GetObject(objectId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        groesse = 0.0;
                        return false;
                    }

                    // GIPS-Header-XData eintragen
                    ret = SetEntityXD(ent, id, name, klasse);  // Header der GipsXData

                    // Zuordnungsdaten in XDaten eintragen
                    ret = SetHaltungsZuordnungXD(ent, haltungsName) && ret;

                    // The area is only available for Polyline entities. Other types report 0.0.
                    groesse = ((ent as Polyline)?.Area) ?? 0.0;
                    trans.Commit();
                }
    
                return ret;
            }
        }

        /// <summary>
        /// Schreibt Haltungsnummer in die XDaten des HR_SYS
        /// </summary>
        /// <param name="writableEntity">
        /// Objekt 
        /// </param>
        /// <param name="haltungsName">
        /// Haltungsnummer 
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool SetHaltungsZuordnungXD(Entity writableEntity, string haltungsName)
        {
            // get active document
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret = true;
                try
                {
                    ResultBuffer xdataBuffer = new ResultBuffer();
                    //Set the extended data
                    xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_HALTUNGSFLAECHE));
                    xdataBuffer.Add(new TypedValue(1000, haltungsName));
                    // TypedValue type 1070 wird nicht verwendet; wir benutzen typ 1000 (string)

                    writableEntity.XData = xdataBuffer;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                return ret;
            }
        }


        /// <summary>
        /// Löscht Haltungsnummer in den XDaten des HR-Sys
        /// </summary>
        /// <param name="objectId">
        /// Objekt Id
        /// </param>
        /// <returns>
        /// true od false
        /// </returns>
        public bool EraseHaltungsZuordnungXD(ObjectId objectId)
        {
            // get active document and transaction manager
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret;

                TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
                using (Transaction trans = tm.StartTransaction())
                {
                    Entity ent = trans.GetObject(objectId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        return false;
                    }

                    // Zuordnungsdaten aus XDaten löschen
                    ret = EraseHaltungsZuordnungXD(ent);
                    trans.Commit();
                }

                return ret;
            }
        }

        /// <summary>
        /// löscht Haltungsnummer in den XDaten des HR-Sys
        /// </summary>
        /// <param name="writableEntity">
        /// Objekt 
        /// </param>
        /// <returns>
        ///     true: OK
        ///     false: ein FEHLER in SetXData ist aufgetreten.
        /// </returns>
        public bool EraseHaltungsZuordnungXD(Entity writableEntity)
        {
            // get active document
            Document doc = Application.DocumentManager.MdiActiveDocument;

            using (doc.LockDocument())
            {
                bool ret = true;
                try
                {
                    ResultBuffer xdataBuffer = new ResultBuffer();
                    //Löscht Extended data
                    xdataBuffer.Add(new TypedValue(1001, GIPS7_REGAPP_HALTUNGSFLAECHE));

                    // A buffer with only the application name removes the pipe-section group from
                    // the entity. Every other application's XData is kept.
                    writableEntity.XData = xdataBuffer;
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                    return false;
                }
                return ret;
            }
        }
        /// <summary>
        /// Ermittelt die Gips-XData des Objektes im aktuellen Transaktionsmanager.
        /// </summary>
        /// <param name="readableDbObject"></param>
        /// <param name="idMainEntity"></param>
        /// <returns></returns>
        public bool GetMainEntity(DBObject readableDbObject, out ObjectId idMainEntity)
        {
            bool bReturn = false;

            // GIPS-Hauptparameter des zugehörigen Elements auslesen
            short iObjektklasse = -1;
            string strName = null;
            int iId = 0;
            idMainEntity = ObjectId.Null;

            Transaction trans = null;
            // Arbeitsdatenbank ist die innere Datenbank
            var tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            trans = tm.StartTransaction();
            using (trans)
            {
                try
                {
                    // The caller's transaction is passed down, so the main object is opened in the
                    // same transaction as the referring object.
                    bReturn = GetMainEntity(readableDbObject, out iObjektklasse, out strName, out iId, out idMainEntity, trans);
                }
                catch (System.Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    trans.Abort();
                }
                trans.Commit();
            }
            return bReturn;
        }
        public bool GetMainEntity(DBObject readableEntity, out short iObjektklasse, out string strName, out int iId, out ObjectId idMainEntity, Transaction trans)
        {
            bool ret = true;

            TypedValue[] readArray = null;
            ResultBuffer readXData = null;

            iObjektklasse = -1;
            strName = null;
            iId = -1;
            idMainEntity = ObjectId.Null;
            try
            {
                // Hauptparameter sind in table gips_e
                readXData = readableEntity.GetXDataForApplication(GIPS7_REGAPP_ENTITY);

                // direkt am Bogen/Knoten/Träger ... ?
                if (null == readXData)
                {
                    // Texts, add-ons and Ex1 objects carry no header of their own. Each of these
                    // groups stores the main object's handle at index 1, and they are tried in
                    // this order.
                    ResultBuffer textXdataBuffer
                        = readableEntity.GetXDataForApplication(GIPS7_REGAPP_TEXT)
                          ?? readableEntity.GetXDataForApplication(GIPS7_REGAPP_ZUSATZ)
                          ?? readableEntity.GetXDataForApplication(GIPS7_REGAPP_EX1);
                    if (null == textXdataBuffer)
                        return false;
                    TypedValue[] readArrayText = textXdataBuffer.AsArray();
                    if (null != readArrayText)
                    {
                        if (readArrayText.Length > 1)
                        {
                            if (readArrayText[1].TypeCode ==
                                1005) // (int64) der gesetzte Zusatz liegt hinter Table 1010 als handle
                            {
                                Handle handle;
                                // Handle values can arrive either as a hex string or as a Handle,
                                // so both forms are accepted.
                                if (readArrayText[1].Value is string)
                                {
                                    handle = new Handle(long.Parse((string)readArrayText[1].Value, NumberStyles.HexNumber));
                                }
                                else
                                {
                                    handle = (Handle)readArrayText[1].Value;
                                }

                                idMainEntity = HostApplicationServices.WorkingDatabase.GetObjectId(false, handle, 0);

                                // The main object is opened in the caller's transaction. Its
                                // header must exist, otherwise the lookup fails.
                                readXData = trans.GetObject(idMainEntity, OpenMode.ForRead)
                                    .GetXDataForApplication(GIPS7_REGAPP_ENTITY);
                                if (null == readXData)
                                    return false;

                                idMainObject = idMainEntity;
                            }
                        }
                    }
                }
                else
                {
                    idMainObject = idMainEntity = readableEntity.ObjectId;
                }
                readArray = readXData.AsArray();
                if (null != readArray)
                {
                    if (readArray.Length >= 3)
                    {
                        if (readArray[1].TypeCode == 1070) //(int16)
                        {
                            // Besides the out parameters, the header is copied into this instance
                            // so that pread callbacks in QueryObjectIds can inspect it.
                            m_iObjektklasse = iObjektklasse = (short)readArray[1].Value;
                        }
                        else
                            ret = false;

                        if (readArray[2].TypeCode == 1000) //String
                        {
                            m_strName = strName = (string)readArray[2].Value;
                        }
                        else
                            ret = false;
                    }
                    if (readArray.Length >= 4)
                    {
                        if (readArray[3].TypeCode == 1071) //(int32)
                        {
                            m_iId = iId = (int)readArray[3].Value;
                        }
                    }
                }
                else
                    ret = false;
            }
            catch (System.Exception ex)
            {
                Document bdoc = Application.DocumentManager.MdiActiveDocument;
                // ist für Suche im Außennetz notwendig
                bdoc.Editor.WriteMessage("\n{0}", ex.Message);
                ret = false;
            }
            // On any failure idMainEntity is reset to Null, so callers never receive a partly
            // resolved main object.
            if (!ret)
            {
                idMainEntity = ObjectId.Null;
            }
            return ret;
        }

        public bool GetMainEntity(ObjectId idEntity, out short iObjektklasse, out string strName, out int iId,
            out ObjectId idMainEntity)
        {
            bool ret = true;

            // GIPS-Hauptparameter des zugehörigen Elements auslesen
            iObjektklasse = -1;
            strName = null;
            idMainEntity = ObjectId.Null;
            iId = -1;

            Transaction trans = null;
            // Arbeitsdatenbank ist die innere Datenbank
            var tm = HostApplicationServices.WorkingDatabase.TransactionManager;

            trans = tm.StartTransaction();
            using (trans)
            {
                try
                {
                    // Erased objects are opened as well (openErased true) so that they can be
                    // reported as false below instead of raising an exception.
                    DBObject entity = trans.GetObject(idEntity, OpenMode.ForRead, true);

                    if (!entity.IsErased)
                    {
                        ret = GetMainEntity(entity, out iObjektklasse, out strName, out iId, out idMainEntity, trans);
                    }
                    else
                    {
                        ret = false;
                    }

                }
                catch (System.Exception)
                {
                    trans.Abort();
                    ret = false;
                    return ret;
                }
                trans.Commit();
            }
            return ret;
        }

        /// <summary>
        /// Schreibt GIPS-XData - Liste in die XData des aktiven Zeichnungselements
        /// </summary>
        /// <param name="writableText">
        /// Objekt , das ein TextElement ist
        /// </param>
        /// <param name="textZusatz">
        /// Objekt, welches die Informationen für CTextelemente beinhaltet.
        /// </param>
        /// <returns>
        /// true: gesetzt (CTexteElement-XData), false: die neuen xData konnten nicht gesetzt werden
        /// </returns>
        public bool SetText(Entity writableText, TextZusatz textZusatz)
        {
            bool bReturn = true;
            try
            {
                // Gips-Index (an nächste freie Position in m_idArray) setzen
                for (int i = m_idArray.Count; i <= textZusatz.ZusatzNr; i++)
                {
                    m_idArray.Add(new ObjectId());
                }

                // Header in XDaten eintragen
                ResultBuffer readXdataBufferHeader = new ResultBuffer();

                readXdataBufferHeader.Add(new TypedValue(1001, GIPS7_REGAPP_TEXT));

                // Handle auf Hauptobjekt
                readXdataBufferHeader.Add(new TypedValue(1005, m_idMainObjekt.Handle));  // wird beim Knoten-Objektbezug gebraucht!!!!

                // This must stay the exact inverse of the decoding in ReadTextXD. ZusatzNr and
                // LabelNr occupy one byte each, and ColoringPart sits in the top byte above the
                // two flag bits 16 and 17.
                int optionsint = (int)textZusatz.ZusatzNr + ((int)textZusatz.LabelNr << 8) + (((int)textZusatz.ColoringPart) << 24);
                if (textZusatz.StaticPosition)
                    optionsint += (int)EBitOptionsText.StaticPosition;
                if (textZusatz.StaticProperties)
                    optionsint += (int)EBitOptionsText.StaticProperties;
                readXdataBufferHeader.Add(new TypedValue(1071, optionsint));

                writableText.XData = readXdataBufferHeader;
                // The text's own id is recorded only in memory. It reaches the main object's XData
                // only when SetXD is called afterwards.
                m_idArray[(int)textZusatz.ZusatzNr] = writableText.ObjectId;
            }
            catch (System.Exception)
            {
                bReturn = false;
            }
            return bReturn;
        }

        /// <summary>
        /// Setzt element als den iZusatz-ten Zusatz in GIPS-XData eines Objekts
        /// </summary>
        /// <param name="iZusatz">
        /// Nummer des Zusatzelements
        /// </param>
        /// <param name="writableEntity">
        /// Objekt , das einen sSchon vorhandenenen GipsXData-InhaltZusatz erhalten soll
        /// </param>
        public bool SetZusatz(short iZusatz, Entity writableEntity)
        {
            bool bReturn = true;
            try
            {
                // Gips-Index (an nächste freie Position in m_idArray) setzen
                for (int i = m_idArray.Count; i <= iZusatz; i++)
                {
                    m_idArray.Add(new ObjectId());
                };

                // Header in XDaten eintragen
                ResultBuffer readXdataBufferHeader = new ResultBuffer();
                //Set the extended data
                readXdataBufferHeader.Add(new TypedValue(1001, GIPS7_REGAPP_ZUSATZ));

                // Handle auf Hauptobjekt
                readXdataBufferHeader.Add(new TypedValue(1005, m_idMainObjekt.Handle));

                writableEntity.XData = readXdataBufferHeader;
                m_idArray[iZusatz] = writableEntity.ObjectId;
            }
            catch (System.Exception)
            {
                bReturn = false;
            }
            return bReturn;
        }
        public bool SetZusatzEx1(short iZusatz, Entity writableEntity)
        {
            bool bReturn = true;
            try
            {
                // Gips-Index (an nächste freie Position in m_idArrayEx1) setzen
                for (int i = m_idArrayEx1.Count; i <= iZusatz; i++)
                {
                    m_idArrayEx1.Add(new ObjectId());
                };

                // Header in XDaten eintragen
                ResultBuffer readXdataBufferHeader = new ResultBuffer();
                //Set the extended data
                readXdataBufferHeader.Add(new TypedValue(1001, GIPS7_REGAPP_ZUSATZ));

                // Handle auf Hauptobjekt
                readXdataBufferHeader.Add(new TypedValue(1005, m_idMainObjekt.Handle));

                writableEntity.XData = readXdataBufferHeader;
                m_idArrayEx1[iZusatz] = writableEntity.ObjectId;
            }
            catch (System.Exception)
            {
                bReturn = false;
            }
            return bReturn;
        }
        /// <summary>
        /// Registriert die benutzte Anwendung im RegApp-Table
        /// </summary>
        /// <returns>
        /// true, wenn keine exception,sonst false
        /// </returns>
        public bool regApp()
        {
            // The flag is static, so registration runs only until it first succeeds in this
            // process, against whichever database is the working one at that moment. Later
            // instances skip it even if the working database has changed since. RegApp(Database)
            // registers a given database explicitly.
            return m_bRegApp = RegApp(HostApplicationServices.WorkingDatabase);
        }

        /// <summary>
        /// Registriert die benutzte Anwendung im RegApp-Table der angegebenen DB
        /// </summary>
        /// <param name="databaseToRegister"></param>
        /// <returns></returns>
        public bool RegApp(Database databaseToRegister)
        {
            bool ret = true;
            // start a transaction
            Transaction tr = databaseToRegister.TransactionManager.StartTransaction();

            using (tr)
            {
                try
                {
                    // Open the Registered Applications table for write
                    RegAppTable rat = default(RegAppTable);

                    rat = (RegAppTable)tr.GetObject(
                        databaseToRegister.RegAppTableId,
                        OpenMode.ForWrite);

                    // Check whether the table contains the application name used.
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_ENTITY);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_MAINENTITY);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_TEXT);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_ZUSATZ);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_EX1);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_HALTUNGSFLAECHE);
                    ret = ret && CheckAddRegAppTableRecord(tr, rat, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR);
                    tr.Commit();
                }
                catch (System.Exception ex)
                {
                    ret = false;
                    Evdania.IO.Logger.Log.Message(ex);
                    tr.Abort();
                }
            }
            return ret;
        }
        /// <summary>
        /// Liest die GIPS-LabelNummer des dboText-Elements.
        /// Die Bedeutung der Nummer hängt von der Objektklasse ab:
        /// i.A. die Textnummer wie die Zeichnungsvorschrift sie
        /// vorgegeben hat (altes Textkonzept).
        /// Bei dem von vielen Kunden benutzen Objektklassen GIPS_ZEICH_HAL_BAUWERK
        /// und GIPS_ZEICH_HAL_BAUWTXT gibt sie den Wert der Spalte
        /// label_nummer im Gips-Objektdatenbank-Blatt style an.
        /// </summary>
        /// <param name="dboText">
        /// Das textElement
        /// </param>
        /// <param name="labelNummer">
        /// Die LabelNummer, vom Typ c_gips_index (short)
        /// </param>
        /// <param name="zusatzNr">
        /// Falls das Elemtz kein Hauptelement ist: die Zusatznummer, vom Typ short
        /// </param>
        /// <returns>
        /// true: das Element ist GipsXData-Textelement und hat eine zugewiesene LabelNummer
        /// </returns>
        public static bool GetLabelNummer(Entity dboText, byte elementzusatz, ref short labelNummer, ref byte zusatzNr)
        {
            bool ret = false;
            GipsXData xdText = new GipsXData();
            TextZusatz text_zusatz;
            if (xdText.ReadTextXD(dboText, out text_zusatz))
            {
                // zusatzNr is written even when the method then returns false.
                zusatzNr = text_zusatz.ZusatzNr;
                // An add-on number below elementzusatz is rejected only when the label number is
                // 250 or less. Labels above 250 are accepted whatever the add-on number is.
                if (zusatzNr < elementzusatz && text_zusatz.LabelNr <= 250)
                {
                    return false;
                }
                // With LabelNr as the low byte and 0 as the high byte, ToInt16 on a little-endian
                // platform yields the label number unchanged, 0..255.
                Byte[] by = new Byte[2] { text_zusatz.LabelNr, 0 };
                try
                {
                    labelNummer = BitConverter.ToInt16(by, 0);
                    ret = true;
                }
                catch (System.Exception e)
                {
                    Evdania.IO.Logger.Log.Message(e);
                }
            }
            return ret;
        }
        /// <summary>
        /// ermittelt die TextIds der Originalelemente für ein Originalelement.
        /// </summary>
        /// <param name="dboEntity">
        /// Objekt, in das die Texte einzutragen sind.
        /// </param>
        /// <returns>
        /// Liste von Texten.
        /// </returns>
        public static List<ObjectId> GetTextIds(Entity dboEntity)
        {
            GipsXData xdOriginal = new GipsXData();
            if (xdOriginal.ReadXD(dboEntity))
            {
                List<ObjectId> oidsText = xdOriginal.idArray;

                oidsText.RemoveAll(
                    delegate (ObjectId oidText)
                    {
                        // Null slots left by the padding in SetText and SetZusatz are removed. An
                        // empty result is returned as null, not as an empty list.
                        return (oidText == ObjectId.Null);
                    });

                return (oidsText.Count > 0) ? oidsText : null;
            }
            return null;
        }

        /// <summary>
        /// prüft anhand einer Liste von EntityTyp, ob ein
        /// Element die xdaten des gips cad systems hat.
        /// </summary>
        /// <param name="database">Database</param>
        /// <param name="listOidsToCheck">Liste von ObjectIds</param>
        /// <param name="pread">Prüfmethode GipsXData -> bool</param>
        /// <param name="oneEnough">Bedingung für Schleifenabbruch</param>
        /// <param name="listNames">
        /// Liste der Namen der gefundenen Elemente (ohne Doppelte), oder null.
        /// </param>
        /// <param name="listOids">
        /// Liste der gefundenen ObjectIds, oder null.
        /// </param>
        /// <returns>
        /// true, falls die Bedingung pread zumindest einmal true ergibt,
        /// ansonsten false (keine Gips-Xdata in listOidsToCheck)
        /// </returns>
        public static bool QueryObjectIds(Database database, List<ObjectId> listOidsToCheck, Func<GipsXData, bool> pread, bool oneEnough, List<string> listNames, List<ObjectId> listOids = null)
        {
            bool bReturn = false;
            Transaction acTrans = database.TransactionManager.StartTransaction();

            using (acTrans)
            {
                var lock_acTrans = acTrans;
                foreach (ObjectId objId in listOidsToCheck)
                {
                    // Erased ids are skipped before opening. An exception for one id is logged and
                    // the loop continues with the next.
                    if (objId.IsErased)
                        continue;
                    try
                    {
                        DBObject dbObj = lock_acTrans.GetObject(objId, OpenMode.ForRead);
                        if (null != dbObj)
                        {
                            GipsXData gipsXData = new GipsXData();

                            // GipsXData aktuellen Elements lesen, benötigt werden Objektklasse,
                            // Name und Id.
                            if (gipsXData.GetMainEntity(dbObj, out var iObjektklasse_bez, out string strName_bez, out var iId_erg, out var idMainEntity, lock_acTrans))
                            {
                                if (pread(gipsXData))
                                {
                                    if (listNames != null)
                                    {
                                        // Names are collected without duplicates, but ids are
                                        // added for every hit.
                                        if (!listNames.Contains(strName_bez))
                                            listNames.Add(strName_bez);
                                    }
                                    if (listOids != null)
                                    {
                                        listOids.Add(objId);
                                    }
                                    bReturn = true;
                                    // With oneEnough the search stops at the first match, and
                                    // listNames and listOids then hold at most one entry from this
                                    // call.
                                    if (oneEnough)
                                        break;  // Weitere Suche nach Entities abbrechen
                                }
                            }
                        }
                    }
                    catch (System.Exception ex)
                    {
                        Evdania.IO.Logger.Log.Message(ex);
                    }
                }
                lock_acTrans.Commit();
            }
            return bReturn;
        }

        private bool CheckAddRegAppTableRecord(Transaction trans, RegAppTable openTable, string name)
        {
            bool ret = true;
            try
            {
                RegAppTableRecord rtr;

                //Prüfen, ob eingabe vorhanden,
                //wenn nicht, eintragen
                if (!openTable.Has(name))
                {
                    // A record is added only when the name is missing, so repeated registration
                    // never duplicates entries.
                    rtr = new RegAppTableRecord();
                    rtr.Name = name;
                    openTable.Add(rtr);
                    // The record is handed to the transaction, which owns it from here on.
                    trans.AddNewlyCreatedDBObject(rtr, true);
                    rtr?.Dispose();
                }
            }
            catch (System.Exception)
            {
                return false;
            }
            return ret;
        }

        /// <summary>
        /// Löscht sämtliche in XData eingetragene DB-Objekte von der
        /// Datenbank, die der <see cref="GipsXData"/> -Klasse angehören.
        /// </summary>
        /// <param name="idMainObject">
        /// Objektbezug von Objekten, zu dem die Vorgänger/Zusätze gelöscht werden sollen.
        /// </param>
        /// <param name="bWithMap">
        /// Falls true wird der Objektbezug vom Hauptobjekt zu sämtlichen Texten/Vorgängern
        /// gelöscht.
        /// </param>
        /// <returns>
        /// true: wenn kein Fehler ist beim Löschen aufgetreten. Allerdings wird nicht geprüft, ob das
        /// betreffende Objekt existiert.
        /// </returns>
        public bool EraseAll(ObjectId idMainObject, bool bWithMap)
        {
            bool bReturn = true;
            // start a transaction
            Transaction trans = null;
            Entity dbobject = null;
            m_idMainObjekt = idMainObject;
            trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();

            using (trans)
            {
                try
                {
                    dbobject = (Entity)trans.GetObject(m_idMainObjekt, OpenMode.ForRead);
                }
                catch (System.Exception)
                {
                    bReturn = false;
                }
                if (bReturn)
                {
                    // Slots für Texte, Exxx-Zusätze und Vorgänger bestehen
                    bReturn = ReadXD(dbobject);
                }
                try
                {
                    if (bReturn)
                    {
                        // Texts/add-ons and Ex1 objects are erased together. Null slots are
                        // skipped.
                        List<ObjectId> ids = new List<ObjectId>(m_idArray);
                        ids.AddRange(m_idArrayEx1);

                        foreach (ObjectId objId in ids)
                        {
                            if (ObjectId.Null != objId)
                            {
                                DBObject dboText = null;

                                try
                                {
                                    // Erased objects are not reopened (openErased false).
                                    // forceOpenOnLockedLayer true allows erasing linked objects on
                                    // locked layers.
                                    dboText = trans.GetObject(objId, OpenMode.ForWrite, false, true);
                                }
                                catch (System.Exception ex)
                                {
                                    // An already erased object is ignored silently. An invalid id
                                    // is logged and reported but does not make the result false.
                                    // Any other error does.
                                    if (ex.Message != "eWasErased")
                                    {
                                        if (ex.Message != "eInvalidObjectId")
                                        {
                                            bReturn = false;
                                        }
                                        Evdania.IO.Logger.Log.Message(ex);
                                        // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                                        Document bdoc = Application.DocumentManager.MdiActiveDocument;
                                        bdoc.Editor.WriteMessage("\nFehler beim Löschen des Objektbezugs. {0})", ex.Message);
                                    }
                                }
                                if (null != dboText)
                                    dboText.Erase();
                            }
                        } // for

                        // The main object is erased last, after its links have been resolved from
                        // its XData.
                        dbobject.UpgradeOpen();
                        dbobject.Erase();
                    }
                }
                catch (System.Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    bReturn = false;
                }
                trans.Commit();
            }
            return bReturn;
        }

        /// <summary>
        /// Löscht sämtliche in XData eingetragene DB-Objekte von der übergebenen Entity.
        /// Hinweis: das Hauptobjekt wird natürlich nur erfolgen, wenn die Entity mit ForWrite geöffnet wurde!!
        /// Ansonsten wird kein Objekt gelöscht; das Löschen muss dann vom externen Aufrufer erfolgen.
        /// </summary>
        /// <param name="openEntity">
        /// Entity (Knoten-/Leitungselement), dessen Vorgänger gelöscht werden sollen.
        /// </param>
        /// <param name="trans">
        /// Die aktuelle Transaktion.
        /// </param>
        /// <returns>
        /// true: wenn kein Fehler ist beim Löschen aufgetreten. Allerdings wird nicht geprüft, ob das
        /// betreffende Objekt existiert.
        /// </returns>
        public bool EraseAll(Entity openEntity, Transaction trans)
        {
            bool ret = true;
            try
            {
                // Already loaded link lists are reused. The XData is read only when m_idArray is
                // empty.
                if (m_idArray == null || m_idArray.Count == 0)
                {
                    // Slots für Texte, Exxx-Zusätze und Vorgänger bestehen
                    ret = ReadXD(openEntity);
                }
                if (ret)
                {
                    List<ObjectId> ids = new List<ObjectId>(m_idArray);
                    ids.AddRange(m_idArrayEx1);

                    foreach (ObjectId objId in ids)
                    {
                        if (ObjectId.Null != objId)
                        {
                            DBObject dboText = null;

                            try
                            {
                                dboText = trans.GetObject(objId, OpenMode.ForWrite, false, true);
                            }
                            catch (System.Exception ex)
                            {
                                if (ex.Message != "eWasErased")
                                {
                                    if (ex.Message != "eInvalidObjectId")
                                    {
                                        ret = false;
                                    }
                                    Evdania.IO.Logger.Log.Message(ex);
                                    // ReSharper disable once PossiblyMistakenUseOfParamsMethod
                                    Document bdoc = Application.DocumentManager.MdiActiveDocument;
                                    bdoc.Editor.WriteMessage("\nFehler beim Löschen des Objektbezugs. {0})",
                                        ex.Message);
                                }
                            }
                            if (null != dboText)
                                dboText.Erase();
                        }
                    } // for
                }
                // The entity is erased even when reading its links failed.
                openEntity.UpgradeOpen();
                openEntity.Erase();
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                ret = false;
            }
            return ret;
        }


        /// <summary>
        /// prüft nach, ob alle XData-ObjectIds (für Vorgänger etc.) in der aktuellen Datenbank
        /// Transaktion gültig sind.
        /// </summary>
        /// <param name="entity">
        /// Element, dessen Vorgänger-Objectids geprüft werden sollen.
        /// </param>
        /// <param name="trans">
        /// Die aktuelle Transaktion.
        /// </param>
        /// <param name="bDeleteIfNotOk">
        /// Falls true, werden alle zu entity zugehörigen GIPS-Elemente gelöscht, wenn
        /// die Prüfung fehlschlägt.
        /// </param>
        /// <returns>
        /// true, falls alle ids gültige Datenbank-Objects sind,
        /// </returns>
        public bool Check(Entity entity, Transaction trans, bool bDeleteIfNotOk)
        {
            bool bReturn = true;

            // With deletion requested, the header is read first so that the main-object fields are
            // filled.
            if (bDeleteIfNotOk)
            {
                readEntityXD(entity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
            }
            bReturn = ReadXD(entity);
            List<ObjectId> ids = new List<ObjectId>(m_idArray);
            ids.AddRange(m_idArrayEx1);

            // Falls alles ok, prüfe auf Gültigkeit des objId's der zugehörigen GIPS-Elemente
            // das Element selbst wird nicht geprüft, macht auch keinen Sinn...
            if (bReturn)
            {
                foreach (ObjectId objId in ids)
                {
                    if (!objId.IsNull)
                    {
                        // An id that is not null but invalid counts as a failed check, as does one
                        // that cannot be opened in this transaction.
                        if (!objId.IsValid)
                        {
                            bReturn = false;
                        }
                        else
                        {
                            try
                            {
                                trans.GetObject(objId, OpenMode.ForRead);
                            }
                            catch (System.Exception)
                            {
                                bReturn = false;
                            }
                        }
                    }
                }
            }

            // Only the linked objects are erased. The entity itself stays. Errors while erasing
            // are ignored.
            if (!bReturn & bDeleteIfNotOk)
            {
                foreach (ObjectId objId in ids)
                {
                    if (!objId.IsNull)
                    {
                        try
                        {
                            DBObject dbObject = trans.GetObject(objId, OpenMode.ForWrite);
                            dbObject.Erase();
                        }
                        catch (System.Exception)
                        {
                        }
                    }
                }
            }

            return bReturn;
        }
        public bool Check(ObjectId idEntity, bool bDeleteIfNotOk)
        {
            bool ret = true;
            // start a transaction
            Transaction trans = null;
            trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
            using (trans)
            {
                DBObject entity = trans.GetObject(idEntity, OpenMode.ForRead);
                ret = Check((Entity)entity, trans, bDeleteIfNotOk);
                trans.Commit();
            }
            return ret;
        }

        /// <summary>
        /// Setzt alle Variablen zurück
        /// </summary>
        public void Clear()
        {
            // m_iId is not reset here.
            m_idArray.Clear();
            m_idMainObjekt = ObjectId.Null;
            m_strName = "";
            m_iObjektklasse = -1;
            m_idArrayEx1.Clear();
        }

        /// <summary>
        /// Liefert die Objectid des i. Zusatzelements
        /// </summary>
        /// <param name="iIdx">
        /// Nummer (0, 1...)
        /// </param>
        /// <returns>
        /// Object ID des i. Zusatzelements.
        /// Falls Zusatzelement nicht existiert ist ----> ObjectId::kNull, ansonsten eine gültige ObjectId
        /// </returns>
        public ObjectId GetZusatzId(int iIdx)
        {
            ObjectId objId = ObjectId.Null;
            // Same bounds rule as GetIdArrayAt: missing slots give ObjectId.Null.
            if (m_idArray.Count > iIdx)
            {
                objId = m_idArray[iIdx];
            }
            return objId;
        }

        /// <summary>
        /// Löscht sämtliche GipsXData im angegebenen Objekt.
        /// </summary>
        /// <param name="writableEntity">
        /// Das Element, in dem alle GipsXData zu löschen sind.
        /// </param>
        public void RemoveXD(Entity writableEntity)
        {
            // Assigning a buffer that holds only the 1001 application name removes that
            // application's XData group and leaves the other groups alone. Each line therefore
            // clears exactly one GIPS7 group.
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_ENTITY));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_MAINENTITY));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_ZUSATZ));
            // GIPS7_REGAPP_HALTUNGSFLAECHE and GIPS7_REGAPP_DALSANEX_FLURSTUECKNR are not in this
            // list, so catchment and parcel links survive this call.
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_EX1));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_TEXT));
        }

        public void RemoveMainXD(Entity writableEntity)
        {
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_ENTITY));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS7_REGAPP_MAINENTITY));
        }

        public void RemoveOldXD(Entity writableEntity)
        {
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS52_REGAPP_ENTITY));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS52_REGAPP_MAINENTITY));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS52_REGAPP_ZUSATZ));
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, GIPS52_REGAPP_TEXT));
        }

        public void RemoveXD(Entity writableEntity, String app)
        {
            writableEntity.XData = new ResultBuffer(new TypedValue(1001, app));
        }

        /// <summary>
        /// ermittelt eine ObjectId aus einem Handle-Objekt, welches auch ein String sein kann!!
        /// </summary>
        /// <param name="database">
        /// Datenbank, zu der die Id gehören soll
        /// </param>
        /// <param name="handleAsObject">
        /// Handle-Objekt, welches auch ein String sein kann!!
        /// </param>
        /// <returns>gültige Id oder ObjectId.Null</returns>
        private ObjectId GetObjectId(Database database, object handleAsObject)
        {
            ObjectId id = ObjectId.Null;
            String strHandle = null;
            Handle handle;

            // Handles are accepted as Handle, as a hex string, or as any object whose ToString
            // gives hex. A non-hex string throws from long.Parse before the try block.
            if (handleAsObject is string)
            {
                strHandle = handleAsObject as String;
                handle = new Handle(long.Parse(strHandle, NumberStyles.HexNumber));
            }
            else if (handleAsObject is Handle)
            {
                handle = (Handle)handleAsObject;
            }
            else
            {
                // vielleicht kommt noch mal ein handle im falschen Format an...
                strHandle = handleAsObject.ToString();
                handle = new Handle(long.Parse(strHandle, NumberStyles.HexNumber));
            }

            try
            {
                // Handle 0 is never looked up and returns ObjectId.Null.
                if (handle.Value != 0)
                {
                    id = database.GetObjectId(false, handle, 0);
                }
            }
            catch (System.Exception ex)
            {
                Evdania.IO.Logger.Log.Message("Fehler in GetObjectId von " + strHandle + "!");
                Evdania.IO.Logger.Log.Message(ex);
            }
            return id;
        }
    }
}
