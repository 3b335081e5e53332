using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Evdania.Gips;

/// <summary>
/// Reads and writes the XData records that link a drawing entity to its GIPS object: the entity
/// record, the main record with attachment handles, text and Zusatz back-references, and the
/// Haltung and Flurstück assignments.
/// </summary>
public class GipsXData
{
    public static string GIPS52_REGAPP_ENTITY = "gips_e";

    public static string GIPS52_REGAPP_MAINENTITY = "gips_obh";

    public static string GIPS52_REGAPP_ZUSATZ = "gips_oba";

    public static string GIPS52_REGAPP_TEXT = "gips_t";

    public static string GIPS7_REGAPP_ENTITY = "gips7_e";

    public static string GIPS7_REGAPP_MAINENTITY = "gips7_obh";

    public static string GIPS7_REGAPP_ZUSATZ = "gips7_oba";

    public static string GIPS7_REGAPP_TEXT = "gips7_t";

    /// <summary>
    /// Ex == extended
    /// </summary>
    public static string GIPS7_REGAPP_EX1 = "gips7_ex1";

    public static string GIPS7_REGAPP_HALTUNGSFLAECHE = "gips_hltgzuordnung";

    public static string GIPS7_REGAPP_DALSANEX_FLURSTUECKNR = "gips7_dd_flurstknr";

    private static bool m_bRegApp = false;

    /// <summary>
    /// These values match the flag bits that SetText and ReadTextXD pack into the text id.
    /// </summary>
    public enum EBitOptionsText
    {
        StaticPosition = 0x10000,
        StaticProperties = 0x20000,
    }
    private string m_strName;
    private ObjectId m_idMainObjekt;
    private List<ObjectId> m_idArray;
    private List<ObjectId> m_idArrayEx1;
    private short m_iObjektklasse;
    private int m_iId;

    /// <summary>
    /// ID vom Hauptobjekt
    /// </summary>
    public ObjectId idMainObject
    {
        get { return this.m_idMainObjekt; }
        set { this.m_idMainObjekt = value; }
    }
  
    /// <summary>
    ///  Der eindeutig zugewiesene Name des Objekts.
    /// </summary>
    public string Name
    {
        get { return this.m_strName; }
        set { this.m_strName = value; }
    }

    /// <summary>
    /// Der Objektklasse von Gips.
    /// </summary>
    public short Objektklasse
    {
        get { return this.m_iObjektklasse; }
        set { this.m_iObjektklasse = value; }
    }
    /// <summary>
    /// Die von Gips vergebene ID für das Objekt.
    /// </summary>
    public int Id
    {
        get { return this.m_iId; }
        set { this.m_iId = value; }
    }
    /// <summary>
    /// Die Id's der untergeordneten AutoCAD - Elemente.
    /// </summary>
    public List<ObjectId> idArray
    {
        get { return this.m_idArray; }
        set { this.m_idArray = value; }
    }
    /// <summary>
    /// Die Id's der untergeordneten AutoCAD - Elemente.
    /// </summary>
    public List<ObjectId> idArrayEx1
    {
        get { return m_idArrayEx1; }
    }

    /// <summary>
    /// Liefert die ID für den angegebenen Index
    /// </summary>
    /// <param name="idx"></param>
    /// <returns></returns>
    public ObjectId GetIdArrayAt(int idx)
    {
        // An out-of-range or missing index gives ObjectId.Null instead of throwing.
        if (this.m_idArray is null || this.m_idArray.Count <= idx)
        {
            return ObjectId.Null;
        }
        return this.m_idArray[idx];
    }

    /// <summary>
    /// Konstruktor.
    /// Verwende für alle neuen Objekte (da Gipstyp) dieser Konstruktor.
    /// </summary>
    public GipsXData()
    {
        this.m_idArray = new List<ObjectId>();
        this.m_idArrayEx1 = new List<ObjectId>();

        this.m_idMainObjekt = ObjectId.Null;
        this.m_strName = "";
        this.m_iObjektklasse = -1;
        this.m_iId = -1;

        // Registration runs only until it succeeds once in this process.
        if (!m_bRegApp)
        {
            this.regApp();
        }
    }

    /// <summary>
    /// Konstruktor.
    /// Verwende für alle neuen Objekte (da Gipstyp) dieser Konstruktor.
    /// </summary>
    public GipsXData(short gipsNo)
        : this()
    {
        this.m_iObjektklasse = gipsNo;
    }

    /// <summary>
    /// Diese Methode hinterlegt ein GipsXData - Objekt im entsprechenden DBObjekt
    /// </summary>
    /// <param name="writableEntity">Der Object-Bezug auf das Objekt.</param>
    /// <returns>false, wenn ungültig</returns>
    public bool SetXD(Entity writableEntity)
    {
        bool res = true;

        try
        {
            ResultBuffer resb = new ResultBuffer();
            // Layout of the main record: app name, Int16 object class, then one handle for each
            // entry of m_idArray. ReadXD depends on this order (index 1 is the class, index 2
            // onward are the handles).
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_MAINENTITY));
            // Objektklasse
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataInteger16, m_iObjektklasse));

            foreach (ObjectId id in m_idArray)
            {
                // Null ids are written as well, so a label number keeps its position. GetObjectId
                // turns handle 0 back into ObjectId.Null when it is read.
                resb.Add(new TypedValue((int)DxfCode.ExtendedDataHandle, id.Handle));
            }
            // The Ex1 handles go into a second app group inside the same buffer. Assigning XData
            // replaces only the groups it contains, so the two groups are written together.
            if(m_idArrayEx1?.Count > 0)
            {
                resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_EX1));
                foreach (ObjectId idEx1 in m_idArrayEx1)
                {
                    resb.Add(new TypedValue((int)DxfCode.ExtendedDataHandle, idEx1.Handle));
                }
                writableEntity.XData = resb;
            }

            writableEntity.XData = resb;
        }
        catch (System.Exception)
        {
            return false;
        }

        return res;
    }

    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
    /// </summary>
    /// <param name="readableEntity">Der Object-Bezug auf das Objekt.</param>
    /// <returns>false, wenn ungültig</returns>
    public bool ReadXD(Entity readableEntity)
    {
        bool res = true;

        try
        {
            m_idMainObjekt = readableEntity.Id;

            ResultBuffer resb = readableEntity.GetXDataForApplication(GIPS7_REGAPP_MAINENTITY);
            if (resb == null)
            {
                return false;
            }
            TypedValue[] tv = resb.AsArray();
            if (tv.Length < 2)
            {
                return false;
            }
            // Objektklasse
            if (tv[1].TypeCode == (int)DxfCode.ExtendedDataInteger16)
            {
                this.m_iObjektklasse = (short)tv[1].Value;
            }
            // idArray anlegen
            this.m_idArray = new List<ObjectId>(tv.Length - 2);
            // Übrigen ObjektIds einlesen
            for (int i = 2; i < tv.Length; i++)
            {
                if (tv[i].TypeCode == (int)DxfCode.ExtendedDataHandle)
                {
                    ObjectId tmpId = this.GetObjectId(readableEntity.Database, tv[i].Value);
                    this.m_idArray.Add(tmpId);
                }
            }

            // Ex1 is optional. When it is missing, the method returns true and m_idArrayEx1 keeps
            // its earlier contents.
            resb = readableEntity.GetXDataForApplication(GIPS7_REGAPP_EX1);
            if (resb == null)
            {
                return true;
            }
            tv = resb.AsArray();
            // idArray anlegen
            m_idArrayEx1 = new List<ObjectId>(tv.Length);
            // Übrigen ObjektIds einlesen
            for (int i = 0; i < tv.Length; i++)
            {
                if (tv[i].TypeCode == (int)DxfCode.ExtendedDataHandle)
                {
                    ObjectId tmpId = this.GetObjectId(readableEntity.Database, tv[i].Value);
                    m_idArrayEx1.Add(tmpId);
                }
            }
        }
        catch (System.Exception)
        {
            res = false;
        }

        return res;
    }

    /// <summary>
    /// Diese Methode hinterlegt ebenso ein mit Unterverzeichnissen gespiegeltes ObjektBezug im DBObjekt
    /// </summary>
    /// <param name="writableEntity">Der Object-Bezug auf das Objekt.</param>
    /// <param name="id">Die id des Objekts.</param>
    /// <param name="name">Der Name vom Objekt.</param>
    /// <param name="objectClass">Die Objektklasse.</param>
    /// <returns>false, wenn ungültig</returns>
    public static bool SetEntityXD(Entity writableEntity, int id, string name, short objectClass)
    {
        GipsXData gipsXd = new(objectClass)
        {
            Id = id,
            Name = name
        };

        return gipsXd.SetEntityXD(writableEntity);
    }

    /// <summary>
    /// Diese Methode hinterlegt ebenso ein mit Unterverzeichnissen gespiegeltes ObjektBezug im DBObjekt
    /// </summary>
    /// <param name="writableEntity">Der Object-Bezug auf das Objekt.</param>
    /// <returns>false, wenn ungültig</returns>
    public bool SetEntityXD(Entity writableEntity)
    {
        bool bRes = setEntityXD(writableEntity, m_iObjektklasse, m_strName, m_iId);
        m_idMainObjekt = writableEntity.ObjectId;

        return bRes;
    }

    /// <summary>
    /// Diese Methode hinterlegt ebenso ein mit Unterverzeichnissen gespiegeltes ObjektBezug im DBObjekt
    /// </summary>
    protected bool setEntityXD(Entity writableEntity, short iObjektklasse, string strName, int iId)
    {
        bool res = true;

        try
        {
            ResultBuffer resb = new ResultBuffer();
            // Layout of the entity record: app name, Int16 class, ASCII name, Int32 id. The
            // readers expect the class at index 1, the name at index 2 and the id at index 3.
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ENTITY));
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataInteger16, iObjektklasse));
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, strName));
            resb.Add(new TypedValue((int)DxfCode.ExtendedDataInteger32, iId));
            writableEntity.XData = resb;
        }
        catch (System.Exception ex)
        {
            _ = MessageBox.Show(ex.Message);
            return false;
        }

        return res;
    }


    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
    /// </summary>
    /// <param name="readableEntity">Das Entitgy.</param>
    /// <returns>false, wenn ungültig</returns>
    public bool ReadEntityXDGips5(Entity readableEntity)
    {
        return readEntityXDGips5(readableEntity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
    }

    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
    /// </summary>
    protected bool readEntityXDGips5(Entity readableEntity, ref short iObjektklasse, ref string strName, ref int iId, ref ObjectId idMainObjekt)
    {
        bool bRes = true;

        try
        {
            // AsArray is called without a null check. A missing "gips_e" group throws and lands in
            // the catch, so the tv null branch below does not handle that case.
            TypedValue[] tv = readableEntity.GetXDataForApplication(GIPS52_REGAPP_ENTITY).AsArray();
            if (tv != null)
            {
                if (tv.Length >= 3)
                {
                    // Objektklasse
                    if (tv[1].TypeCode == (int)DxfCode.ExtendedDataInteger16)
                    {
                        iObjektklasse = (short)tv[1].Value;
                    }
                    else
                    {
                        bRes = false;
                    }
                    // Name
                    if (tv[2].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        strName = (string)tv[2].Value;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
                // The id is optional. A record with only class and name leaves iId unchanged and
                // does not count as a failure.
                if (tv.Length >= 4)
                {
                    if (tv[3].TypeCode == (int)DxfCode.ExtendedDataInteger32)
                    {
                        iId = (int)tv[3].Value;
                    }
                }

                // The main object is recorded only when the class and name types match.
                if (bRes)
                {
                    idMainObjekt = readableEntity.ObjectId;
                }
            }
            else
            {
                bRes = false;
            }
        }
        catch (System.Exception)
        {
            return false;
        }

        return bRes;
    }


    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
    /// </summary>
    /// <param name="readableEntity">Das Entity.</param>
    /// <returns>false, wenn ungültig</returns>
    public bool ReadEntityXD(Entity readableEntity)
    {
        return readEntityXD(readableEntity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
    }

    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
    /// </summary>
    protected bool readEntityXD(Entity readableEntity, ref short iObjektklasse, ref string strName, ref int iId, ref ObjectId idMainObjekt)
    {
        bool bRes = true;

        try
        {
            // The null-conditional means a missing group gives tv == null and returns false,
            // without raising an exception.
            TypedValue[] tv = readableEntity.GetXDataForApplication(GIPS7_REGAPP_ENTITY)?.AsArray();
            if (tv != null)
            {
                if (tv.Length >= 3)
                {
                    // Objektklasse
                    if (tv[1].TypeCode == (int)DxfCode.ExtendedDataInteger16)
                    {
                        iObjektklasse = (short)tv[1].Value;
                    }
                    else
                    {
                        bRes = false;
                    }
                    // Name
                    if (tv[2].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                    {
                        strName = (string)tv[2].Value;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
                if (tv.Length >= 4)
                {
                    if (tv[3].TypeCode == (int)DxfCode.ExtendedDataInteger32)
                    {
                        iId = (int)tv[3].Value;
                    }
                }

                if (bRes)
                {
                    idMainObjekt = readableEntity.ObjectId;
                }
            }
            else
            {
                bRes = false;
            }
        }
        catch (System.Exception)
        {
            return false;
        }

        return bRes;
    }

    /// <summary>
    /// Diese Methode liest ein GipsXData - Objekt zum Text aus dem entsprechenden DBObjekt
    /// </summary>
    /// <param name="readableEntity">Der Object-Bezug auf das Objekt.</param>
    /// <param name="textZusatz">Gefüllte Struktur TextZusatz</param>
    /// <returns>false, wenn ungültig</returns>
    public bool ReadTextXD(Entity readableEntity, out TextZusatz textZusatz)
    {
        bool bRes = true;
        // Defaults are set before the try, so the out parameter is assigned on every return path.
        textZusatz = new TextZusatz(0 , 0, 0, false, false);

        try
        {
            TypedValue[] tv = readableEntity.GetXDataForApplication(GIPS7_REGAPP_TEXT).AsArray();
            int iId = 0;

            if (tv != null)
            {
                // The id is read only when the record has exactly three values (app name, handle,
                // id). Otherwise iId stays 0 and every decoded field comes out zero or false, yet
                // the method still returns true.
                if (tv.Length == 3)
                {
                    // ID Auslesen
                    if (tv[2].TypeCode == (int)DxfCode.ExtendedDataInteger32)
                    {
                        iId = (int)tv[2].Value;
                    }
                    else
                    {
                        bRes = false;
                    }
                }
                // ID aufteilen
                textZusatz.StaticPosition = ((iId & 0x10000) == 0x10000);
                textZusatz.StaticProperties = ((iId & 0x20000) == 0x20000);
                short LabelnrAndZusatznr = (short)(iId & 0xFFFF);
                textZusatz.ZusatzNr = (byte)(LabelnrAndZusatznr & 0xFF);
                textZusatz.LabelNr = (byte)((LabelnrAndZusatznr >> 8) & 0xFF);
                textZusatz.ColoringPart = (byte)((iId & 0xFF000000) >> 24);
            }
            else
            {
                bRes = false;
            }
        }
        catch (System.Exception)
        {
            return false;
        }

        return bRes;
    }

    /// <summary>
    /// Diese Methode ließt die Flurstücksinformation aus.
    /// </summary>
    /// <param name="objectId">Die ObjectId des Entities das die XData-Informationen enthält</param>
    /// <returns>Die Flurstücksinformation, leer wenn nicht vorhanden oder fehlgeschlagen</returns>
    public string ReadFlurstuecksZuordnungXD(ObjectId objectId)
    {
        TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
        string strFlurstueckNr = "";

        using (Transaction openTrans = tm.StartTransaction())
        {
            Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForRead) as Entity;
            if (writableEntity is null)
            {
                return "";
            }

            strFlurstueckNr = ReadFlurstuecksZuordnungXD(writableEntity);
            openTrans.Commit();
        }

        return strFlurstueckNr;
    }

    /// <summary>
    /// Diese Methode ließt die Flurstücksinformation aus.
    /// </summary>
    /// <param name="readableEntity">Lesbares Entity</param>
    /// <returns>Die Flurstücksinformation, leer wenn nicht vorhanden oder fehlgeschlagen</returns>
    public string ReadFlurstuecksZuordnungXD(Entity readableEntity)
    {
        string strFlurstueckNr = "";

        try
        {
            TypedValue[] tv = readableEntity.GetXDataForApplication(GIPS7_REGAPP_DALSANEX_FLURSTUECKNR).AsArray();

            // The record must be exactly app name plus one string. Any other length gives "".
            if (tv != null && tv.Length == 2)
            {
                if (tv[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                {
                    strFlurstueckNr = (string)tv[1].Value;
                }
            }
        }
        catch (System.Exception)
        {
        }

        return strFlurstueckNr;
    }

  /// <summary>
  /// Diese Methode ließt die Haltungsinformation aus.
  /// </summary>
  /// <param name="objectId">Die ObjectId des Entities das die XData-Informationen enthält</param>
  /// <returns>Die Haltungsinformation, leer wenn nicht vorhanden oder fehlgeschlagen</returns>
    public string ReadHaltungsZuordnungXD(ObjectId objectId)
    {
        TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
        string strHaltungsNr = "";

        using (Transaction openTrans = tm.StartTransaction())
        {
            Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForRead) as Entity;
            if (writableEntity is null)
            {
                return "";
            }

            strHaltungsNr = ReadHaltungsZuordnungXD(writableEntity);
            openTrans.Commit();
        }

        return strHaltungsNr;
    }

  /// <summary>
  /// Diese Methode ließt die Haltungsinformation aus.
  /// </summary>
  /// <param name="objectId">Die ObjectId des Entities das die XData-Informationen enthält</param>
  /// <returns>Die Haltungsinformation, leer wenn nicht vorhanden oder fehlgeschlagen</returns>
    public string ReadHaltungsZuordnungXDWithEntityXD(ObjectId objectId)
    {
        TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
        string strHaltungsNr = "";

        using (Transaction openTrans = tm.StartTransaction())
        {
            Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForRead) as Entity;
            if (writableEntity is null)
            {
                return "";
            }
            strHaltungsNr = ReadHaltungsZuordnungXD(writableEntity);
            // The return value is ignored. The Haltung string is returned even when the entity
            // record cannot be read, and this object's fields may stay unchanged.
            this.ReadEntityXD(writableEntity);
            openTrans.Commit();
        }

        return strHaltungsNr;
    }

    /// <summary>
    /// Diese Methode ließt die Haltungsinformation aus.
    /// </summary>
    /// <param name="readableEntity">Lesbares Entity</param>
    /// <returns>Die Haltungsinformation, leer wenn nicht vorhanden oder fehlgeschlagen</returns>
    public string ReadHaltungsZuordnungXD(Entity readableEntity)
    {
        string strHaltungsNr = "";

        try
        {
            TypedValue[] tv = readableEntity.GetXDataForApplication(GIPS7_REGAPP_HALTUNGSFLAECHE)?.AsArray();

            if (tv != null && tv.Length == 2)
            {
                if (tv[1].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                {
                    strHaltungsNr = (string)tv[1].Value;
                }
            }
        }
        catch (System.Exception)
        {
        }

        return strHaltungsNr;
    }

    /// <summary>
    /// Diese Methode setzt direkt im Entity die XData für die Flurstücksbezüge
    /// </summary>
    /// <param name="objectId">ObjectId des beschreibbaren Entities</param>
    /// <param name="flurstuecksNr">FlurstueckNr (Name)</param>
    /// <returns>Erfolg der Aktion</returns>
	public bool SetFlurstuecksZuordnungXD(ObjectId objectId, string flurstuecksNr)
	{
    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    // The document lock is needed to write to the active drawing from outside a command context.
    using (doc.LockDocument()) {
      using (Transaction openTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
      {
        Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForWrite) as Entity;
        if (writableEntity is null)
        {
            return false;
        }
        bool success = SetFlurstuecksZuordnungXD(writableEntity, flurstuecksNr);

        openTrans.Commit();
        return success;
      }
    }
	}

  /// <summary>
  /// Diese Methode setzt die XData für die Flurstücksbezüge
  /// </summary>
  /// <param name="writableEntity">Das beschreibbare Entity</param>
  /// <param name="flurstueckName">Name des Flurstücks</param>
  /// <returns>Erfolg der Aktion</returns>
	public bool SetFlurstuecksZuordnungXD(Entity writableEntity, string flurstueckName)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		bool res = true;

		using (doc.LockDocument())
		{
			try
			{
				ResultBuffer resb = new ResultBuffer();
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR));
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, flurstueckName));
				// Assigning XData replaces only the "gips7_dd_flurstknr" group. Other app groups
				// on the entity remain.
				writableEntity.XData = resb;
			}
			catch (Exception ex)
			{
				_ = MessageBox.Show(ex.Message);
				return false;
			}

			return res;
		}
	}

  /// <summary>
  /// Diese Methode entfernt den Flurstücksbezug in den XData des Entities.
  /// </summary>
  /// <param name="objectId">Die ID des Entities aus der XData entfernt werden soll.</param>
  /// <returns>Erfolg/Misserfolg der Aktion</returns>
	public bool EraseFlurstuecksZuordnungXD(ObjectId objectId)
	{
    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
		using (doc.LockDocument())
		{
			using (Transaction openTrans = tm.StartTransaction())
			{
		  Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForWrite) as Entity;
		  if (writableEntity is null)
		  {
			  return false;
		  }
		  bool success = EraseFlurstuecksZuordnungXD(writableEntity);
		  openTrans.Commit();
		  return success;
			}
		}
	}

  /// <summary>
  /// Diese Methode entfernt den Flurstücksbezug in den XData des Entities.
  /// </summary>
  /// <param name="writableEntity">Der Object-Bezug auf das Objekt.</param>
  /// <returns>Erfolg/Misserfolg der Aktion</returns>
	public bool EraseFlurstuecksZuordnungXD(Autodesk.AutoCAD.DatabaseServices.Entity writableEntity)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		bool res = true;

		using (doc.LockDocument())
		{
			try
			{
				ResultBuffer resb = new ResultBuffer();
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR));
				// A buffer that holds only the app name deletes that app's XData group from the
				// entity.
				writableEntity.XData = resb;
			}
			catch (Exception ex)
			{
				_ = MessageBox.Show(ex.Message);
				return false;
			}

			return res;
		}
	}

  /// <summary>
  /// Diese Methode setzt direkt im Entity die XData für Haltungsbezüge
  /// </summary>
  /// <param name="objectId">ObjectId des beschreibbaren Entities</param>
  /// <param name="haltungsName">Name der Haltung</param>
  /// <returns>Erfolg der Aktion</returns>
	public bool SetHaltungsZuordnungXD(ObjectId objectId, string haltungsName)
	{
    Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
    using (doc.LockDocument()) {
      using (Transaction openTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
      {
        Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForWrite) as Entity;
        if (writableEntity is null)
        {
            return false;
        }
        bool success = SetHaltungsZuordnungXD(writableEntity, haltungsName);
        openTrans.Commit();
        return success;
      }
    }
  }

  /// <summary>
  /// Diese Methode hinterlegt ebenso ein mit Unterverzeichnissen gespiegeltes ObjektBezug im DBObjekt
  /// </summary>
  /// <param name="objectId">Das Entity.</param>
  /// <param name="id">Die ID</param>
  /// <param name="name">Der Name</param>
  /// <param name="klasse">Die Klasse</param>
  /// <param name="haltungsName">Der Name der Haltung</param>
  /// <param name="groesse">Die berechnete Größe</param>
  /// <returns>Erfolg der Aktion</returns>
	public bool SetEinzugsflaecheXD(ObjectId objectId, int id, string name, short klasse, string haltungsName, out double groesse)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;

		using (doc.LockDocument())
		{
			using (Transaction openTrans = tm.StartTransaction())
			{
				Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForWrite) as Entity;
				if (writableEntity is null)
				{
					groesse = 0;
					return false;
				}
				bool success = SetEntityXD(writableEntity, id, name, klasse);
				// With &=, the Haltung record is still written when SetEntityXD fails, but the
				// result reports the failure.
				success &= SetHaltungsZuordnungXD(writableEntity, haltungsName);

                Polyline p = writableEntity as Polyline;
				// The area is only computed for a lightweight Polyline. Other entity types report
				// 0.
				groesse = p != null ? p.Area : 0;
				openTrans.Commit();
				return success;
			}
		}
	}

  /// <summary>
  /// Diese Methode setzt die XData für Haltungsbezüge
  /// </summary>
  /// <param name="writableEntity">Das beschreibbare Entity</param>
  /// <param name="haltungsName">Name der Haltung</param>
  /// <returns>Erfolg der Aktion</returns>
	public bool SetHaltungsZuordnungXD(Entity writableEntity, string haltungsName)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		bool res = true;

		using (doc.LockDocument())
		{
			try
			{
				ResultBuffer resb = new ResultBuffer();
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_HALTUNGSFLAECHE));
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, haltungsName));
				writableEntity.XData = resb;
			}
			catch (Exception ex)
			{
				_ = MessageBox.Show(ex.Message);
				return false;
			}

			return res;
		}
	}

  /// <summary>
  /// Diese Methode entfernt den Haltungsflächenbezug in den XData des Entities.
  /// </summary>
  /// <param name="objectId">Die ID des Entities aus der XData entfernt werden soll.</param>
  /// <returns>Erfolg/Misserfolg der Aktion</returns>
	public bool EraseHaltungsZuordnungXD(ObjectId objectId)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
		using (doc.LockDocument())
		{
			using (Transaction openTrans = tm.StartTransaction())
			{
				Entity writableEntity = openTrans.GetObject(objectId, OpenMode.ForWrite) as Entity;
				if (writableEntity is null)
				{
					return false;
				}
				bool success = EraseHaltungsZuordnungXD(writableEntity);
				openTrans.Commit();
				return success;
			}
		}
	}

  /// <summary>
  /// Diese Methode entfernt die Haltungsflächenbezüge in den XData des Entities.
  /// </summary>
  /// <param name="writableEntity"> Die entity die aus der XData modifiziert werden soll.</param>
  /// <returns>Erfolg / Misserfolg der Aktion</returns>
	public bool EraseHaltungsZuordnungXD(Entity writableEntity)
	{
		Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
		bool res = true;

		using (doc.LockDocument())
		{
			try
			{
				ResultBuffer resb = new ResultBuffer();
				resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_HALTUNGSFLAECHE));
				writableEntity.XData = resb;
			}
			catch (Exception ex)
			{
				_ = MessageBox.Show(ex.Message);
				return false;
			}

			return res;
		}
	}

  /// <summary>
  /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
  /// und öffnet dazu die Transaction
  /// </summary>
  /// <param name="readableDbObject">Das Entity.</param>
  /// <returns>false, wenn ungültig</returns>
  public bool GetMainEntity(DBObject readableDbObject, out ObjectId idMainEntity)
  {
    bool res = false;
    Transaction trans = null;
    short iObjektklasse = -1;
    string strName = null;
    int iId = 0;

    idMainEntity = ObjectId.Null;

    trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
    using (trans)
    {
      try 
      {
        res = this.GetMainEntity(readableDbObject, out iObjektklasse, out strName, out iId, out idMainEntity, trans);
      }
      catch (System.Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
        trans.Abort();
      }

      trans.Commit();
    }

    return res;
  }

  /// <summary>
  /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
  /// </summary>
  /// <param name="readableEntity">Das Entitgy.</param>
  /// <returns>false, wenn ungültig</returns>
  public bool GetMainEntity(DBObject readableEntity,
                               out short iObjektklasse, out string strName, out int iId,
                               out ObjectId idMainEntity, Transaction trans)
  {
    bool res = true;
    TypedValue[] tv = null;
    ResultBuffer rs = null;

    iObjektklasse = -1;
    strName = null;
    iId = -1;
    idMainEntity = ObjectId.Null;

    try
    {
      // Lookup order: if the object carries its own entity record it is the main object. Otherwise
      // a text, Zusatz or Ex1 record supplies a back-reference handle at index 1, which points to
      // the main object.
      rs = readableEntity.GetXDataForApplication(GIPS7_REGAPP_ENTITY);
      if (rs == null)
      {
        ResultBuffer rsRef = readableEntity.GetXDataForApplication(GIPS7_REGAPP_TEXT);
        if (rsRef == null)
        {
          rsRef = readableEntity.GetXDataForApplication(GIPS7_REGAPP_ZUSATZ);
        }
        if (rsRef == null)
        {
          rsRef = readableEntity.GetXDataForApplication(GIPS7_REGAPP_EX1);
        }
        if (rsRef == null)
        {
          return false;
        }
        // => Vorall Zusatz oder Text
        // Id's des MainObjekts holen
        tv = rsRef.AsArray();
        if (tv != null && tv.Length > 1)
        {
          if (tv[1].TypeCode == (int)DxfCode.ExtendedDataHandle)
          {
            Handle handle;
            // Depending on how the value was read, the handle may arrive as a hex string, so both
            // forms are accepted.
            if (tv[1].Value is string)
            {
              handle = new Handle(System.Int64.Parse((string)tv[1].Value, System.Globalization.NumberStyles.HexNumber));
            }
            else
            {
              handle = (Handle)tv[1].Value;
            }
            idMainEntity = HostApplicationServices.WorkingDatabase.GetObjectId(false, handle, 0);
            // The referenced main object must carry an entity record itself. Otherwise this counts
            // as not found.
            rs = trans.GetObject(idMainEntity, OpenMode.ForRead).GetXDataForApplication(GIPS7_REGAPP_ENTITY);
            if ((rs == null))
            {
              return false;
            }
            idMainObject = idMainEntity;
          }
        }
      }
      else
      {
        idMainObject = idMainEntity = readableEntity.ObjectId;
      }
      // If the back-reference record is shorter than two values or its index 1 is not a handle, rs
      // is still null here. The resulting exception is caught and reported as a failure.
      tv = rs.AsArray();
      if (tv != null)
      {

        if (tv.Length >= 3)
        {
          // Objektklasse
          if (tv[1].TypeCode == (int)DxfCode.ExtendedDataInteger16)
          {
            // Writes to the out parameters and to this instance, so pread callbacks in
            // QueryObjectIds can inspect the fields that were read.
            m_iObjektklasse = iObjektklasse = (short)tv[1].Value;
          }
          else
          {
            res = false;
          }
          // Name
          if (tv[2].TypeCode == (int)DxfCode.ExtendedDataAsciiString)
          {
            m_strName = strName = (string)tv[2].Value;
          }
          else
          {
            res = false;
          }
        }
        if (tv.Length >= 4)
        {
          // ID
          if (tv[3].TypeCode == (int)DxfCode.ExtendedDataInteger32)
          {
            m_iId = iId = (int)tv[3].Value;
          }
        }
      }
      else
      {
        res = false;
      }
    }
    catch (System.Exception ex)
    {
      Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
      Editor ed = doc.Editor;
      ed.WriteMessage("\n{0}", ex.Message);
      res = false;
    }

    // On failure the caller always receives ObjectId.Null, even if a main id was found earlier.
    if (!res)
    {
      idMainEntity = ObjectId.Null;
    }

    return res;
  }

  /// <summary>
  /// Diese Methode liest ein GipsXData - Objekt aus dem entsprechenden DBObjekt
  /// </summary>
  /// <param name="idEntity">Die ObjektId des Entity.</param>
  /// <returns>false, wenn ungültig</returns>
  public bool GetMainEntity(ObjectId idEntity,
                               out short iObjektklasse, out string strName, out int iId,
                               out ObjectId idMainEntity)
  {
    bool res = true;
    DBObject dboEntity;
    Transaction trans = null;

    iObjektklasse = -1;
    strName = null;
    idMainEntity = ObjectId.Null;
    iId = -1;
    trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();

    using (trans)
    {
      try
      {
        // Erased objects are opened on purpose so they can be rejected explicitly instead of
        // throwing.
        dboEntity = trans.GetObject(idEntity, OpenMode.ForRead, true);
        if (!dboEntity.IsErased)
        {
          res = this.GetMainEntity(dboEntity, out iObjektklasse, out strName, out iId, out idMainEntity, trans);
        }
        else
        {
          res = false;
        }
      }
      catch (System.Exception)
      {
        trans.Abort();
        res = false;
        return res;
      }

      trans.Commit();
    }

    return res;
  }

  /// <summary>
  /// Diese Methode speichert bei einem module=1(MTExt) die TextXD.
  /// </summary>
  /// <param name="writableText"> Writable Entity, auf das die Textzusatzinformation gesetzt werden sollen </param>
  /// <param name="textZusatz"> Gefüllte Struktur TextZusatz, der gesetzt werden soll </param>
	public bool SetText(Entity writableText, TextZusatz textZusatz)
	{
		bool res = true;

		try
		{
			ResultBuffer resb = null;

			// Pads the list with null ids so that index ZusatzNr exists before it is assigned.
			// Example: Count 2 and ZusatzNr 4 adds three nulls (indices 2, 3, 4).
			for (int i = m_idArray.Count; i <= textZusatz.ZusatzNr; i++)
			{
				m_idArray.Add(ObjectId.Null);
			}

			resb = new ResultBuffer();
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_TEXT));
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataHandle, this.m_idMainObjekt.Handle));

			// Packs the text record into one 32-bit value; ReadTextXD unpacks it with the same bit
			// positions, so both places must change together. Example: ZusatzNr 5, LabelNr 1,
			// StaticProperties set gives 0x00020105.
			int iId = textZusatz.ZusatzNr;
			iId |= textZusatz.LabelNr << 8;
			// A ColoringPart of 128 or more sets the sign bit, so the stored Int32 is negative;
			// ReadTextXD masks with 0xFF000000 and shifts to get the byte back.
			iId |= (textZusatz.ColoringPart) << 24;
			if (textZusatz.StaticPosition)
			{
				iId |= 0x00010000;
			}
			if (textZusatz.StaticProperties)
			{
				iId |= 0x00020000;
			}
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataInteger32, iId));
			writableText.XData = resb;
			// The slot is set only after the XData write works, so a failed write leaves a null
			// placeholder.
			m_idArray[textZusatz.ZusatzNr] = writableText.ObjectId;

		}
		catch (System.Exception)
		{
			return false;
		}

		return res;
	}

  /// <summary>
  /// Diese Methode speichert die XData des Zusatzobjekts.
  /// </summary>
  /// <param name="iZusatz"> Zusatznummer </param>
  /// <param name="writableEntity"> Writable Entity, auf das die Textzusatzinformation gesetzt werden sollen </param>
	public bool SetZusatz(short iZusatz, Entity writableEntity)
	{
		bool res = true;

		try
		{
			ResultBuffer resb = null;

			for (int i = m_idArray.Count; i <= iZusatz; i++)
			{
				m_idArray.Add(ObjectId.Null);
			}

			resb = new ResultBuffer();
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ZUSATZ));
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataHandle, this.m_idMainObjekt.Handle));

			writableEntity.XData = resb;
			m_idArray[iZusatz] = writableEntity.ObjectId;
		}
		catch (System.Exception)
		{
			return false;
		}

		return res;
	}

  /// <summary>
  /// Diese Methode speichert die XData des Zusatzobjekts.
  /// </summary>
  /// <param name="iZusatz"> Zusatznummer </param>
  /// <param name="writableEntity"> Writable Entity, auf das die Textzusatzinformation gesetzt werden sollen </param>
	public bool SetZusatzEx1(short iZusatz, Entity writableEntity)
	{
		bool res = true;

		try
		{
			ResultBuffer resb = null;

			for (int i = m_idArrayEx1.Count; i <= iZusatz; i++)
			{
				m_idArrayEx1.Add(ObjectId.Null);
			}

			resb = new ResultBuffer();
			// The Ex1 attachment uses the Zusatz app name. GetMainEntity can find it through that
			// group; only its slot in m_idArrayEx1 distinguishes it from an ordinary Zusatz.
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ZUSATZ));
			resb.Add(new TypedValue((int)DxfCode.ExtendedDataHandle, this.m_idMainObjekt.Handle));

			writableEntity.XData = resb;
			m_idArrayEx1[iZusatz] = writableEntity.ObjectId;
		}
		catch (System.Exception)
		{
			return false;
		}

		return res;
	}

  /// <summary>
  /// Diese Methode soll falls noch nicht vorhanden die Applikation registrieren
  /// Ansonsten ist sicher gestellt, daß beim Zugriff auf die GIPS XData eine RegApp Exception
  /// auf jeden Fall auftritt.
  /// </summary>
  public bool regApp()
  {
    // The result goes into the static flag, so later constructors skip registration. This flag is
    // per process, not per database, so other drawings need RegApp with their own database.
    return m_bRegApp = RegApp(HostApplicationServices.WorkingDatabase);
  }

  /// <summary>
  /// Diese Methode soll falls noch nicht vorhanden die Applikation im angegebenen Dokument registrieren
  /// Ansonsten ist sicher gestellt, daß beim Zugriff auf die GIPS XData eine RegApp Exception
  /// auf jeden Fall auftritt.
  /// </summary>
  public bool RegApp(Database databaseToRegister)
  {
    // Each app name must be in the RegAppTable before XData with that name can be assigned. The
    // GIPS52 names are not registered here.
    bool res = true;
    Transaction trans = databaseToRegister.TransactionManager.StartTransaction();

    using (trans)
    {
      try
      {
        //Open the Registered Application Table.  
        RegAppTable openTable =
            (RegAppTable)trans.GetObject(databaseToRegister.RegAppTableId, OpenMode.ForWrite);

        // Short-circuits: after the first failure the remaining names are skipped, but the names
        // already added are still committed.
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_ENTITY);
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_MAINENTITY);
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_TEXT);
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_ZUSATZ);
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_EX1);

        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_HALTUNGSFLAECHE);
        res = res && this.CheckAddRegAppTableRecord(trans, openTable, GIPS7_REGAPP_DALSANEX_FLURSTUECKNR);
        trans.Commit();
      }
      catch (System.Exception ex)
      {
        res = false;
        Evdania.IO.Logger.Log.Message(ex);
        trans.Abort();
      }
    }

    return res;
  }

  /// <summary>
  /// Diese Methode holt die Labelnummer von einem Text.
  /// </summary>
  /// <param name="dboText"> Text, auf den zugegriffen wird </param>
  /// <param name="elementzusatz"> Nummer des Elementzusatzes eines Textes </param>
  /// <param name="labelNummer"> Assoziierte Labelnummer, wird geändert auf übereinstimmenden Labelnummer</param>
  /// <param name="zusatzNr"> Nummer des aktuellen Elementzusatzes </param>
  /// <returns> true, wenn die Labelnummer ermittelt wurde </returns>
	public static bool GetLabelNummer(Entity dboText, byte elementzusatz, ref Int16 labelNummer, ref byte zusatzNr)
	{
		bool res = false;
		GipsXData xData = new GipsXData();
		TextZusatz textZusatz;

		// XData auf den Text zugreifen
		if (xData.ReadTextXD(dboText, out textZusatz))
		{
			zusatzNr = textZusatz.ZusatzNr;
			// Überprüfen, ob Labelnr > 250 ist oder die Nummer der Elementzusatzes übereinstimmt
			if (zusatzNr >= elementzusatz || textZusatz.LabelNr > 250)
			{
				// byte uns short umwandeln
				byte[] rawBytes = new byte[] { textZusatz.LabelNr, 0 };

				try
				{
					labelNummer = BitConverter.ToInt16(rawBytes, 0);
					res = true;
				}
				catch (Exception ex)
				{
					Evdania.IO.Logger.Log.Message(ex);
				}
			}
		}
		return res;
	}

  /// <summary>
  /// Diese Methode holt die XData-ID's von einem Text.
  /// </summary>
  /// <param name="dboEntity"> Entity, auf das zugegriffen wird </param>
  /// <returns> Liste der XData-Ids, null wenn keine vorhanden </returns>
	public static List<ObjectId> GetTextIds(Entity dboEntity)
  {
    GipsXData xData = new GipsXData();

    // XData auf den Text zugreifen
    if (xData.ReadXD(dboEntity))
    {
      List<ObjectId> oidsText = xData.idArray;
      // Null placeholders from padding are removed. An empty result is returned as null, not as an
      // empty list.
      oidsText.RemoveAll(oidText => (oidText == ObjectId.Null));
      return (oidsText.Count > 0) ? oidsText : null;
    }
    else
    {
      return null;
    }
  }

  /// <summary>
  /// Diese Methode prüft die angegebenen Objekte auf Gips-XData
  /// und sammelt Namen und Ids der Objekte, für die das Lambda true liefert.
  /// </summary>
  /// <param name="database"> Die Datenbank </param>
  /// <param name="listOidsToCheck"> die vorhandenen Sätze </param>
  /// <param name="pread"> Lambda zum Auswerten. </param>
  /// <param name="oneEnough"> Flag. Falls true wird gleich beim ersten endtdeckten Satz
  /// abgebrochen.</param>
  /// <param name="listNames">  return für modulNäme. Ist null bei nichtinteresse</param>
  /// <param name="listOids"> return rür entdeckte OID's. Ist null bei nichtinteresse.</param>
  /// <returns> false falls nichts gefunden, sonst true. </returns>
  public static bool QueryObjectIds(Database database
                                  , List<ObjectId> listOidsToCheck
                                  , Func<GipsXData, bool> pread
                                  , bool oneEnough
                                  , List<string> listNames
                                  , List<ObjectId> listOids = null)
  {
    bool res = false;

    Transaction trans = database.TransactionManager.StartTransaction();
    using (trans)
    {
      foreach (ObjectId oidText in listOidsToCheck)
      {
        // Erased ids are skipped before opening, because GetObject without openErased would throw
        // for them.
        if (oidText.IsErased)
        {
          continue;
        }

        try
        {
          DBObject dboText = trans.GetObject(oidText, OpenMode.ForRead);

          if (dboText is not null)
          {
            GipsXData gipsXData = new();
            int iId = 0;
            ObjectId idMainObject;
            short iObjektklasse = -1;
            string strName;

            if (
              gipsXData.GetMainEntity(dboText, out iObjektklasse, out strName, out iId, out idMainObject, trans)
                                  && pread.Invoke(gipsXData))
            {
              // Names are kept without duplicates. Ids are added for every match.
              if (listNames is not null && !listNames.Contains(strName))
              {
				listNames.Add(strName);
              }
              if (listOids is not null)
              {
				listOids.Add(oidText);
              }
              res = true;

              if (oneEnough)
              {
                break;
              }
            }
          }
        }
        catch (System.Exception ex)
        {
            Evdania.IO.Logger.Log.Message(ex);
        }
      }
	  trans.Commit();
    }

    return res;
  }


  /// <summary>
  /// Diese Methode soll falls noch nicht vorhanden die Applikation registrieren
  /// Ansonsten ist sicher gestellt, daß beim Zugriff auf die GIPS XData eine RegApp Exception
  /// auf jeden Fall auftritt.
  /// </summary>
  private bool CheckAddRegAppTableRecord(Transaction trans, RegAppTable openTable, string name)
  {
    bool res = true;

    try
    {
      if (openTable.Has(name) == false)
      {
        RegAppTableRecord appTableTmp = new RegAppTableRecord();
        appTableTmp.Name = name;

        openTable.Add(appTableTmp);
        trans.AddNewlyCreatedDBObject(appTableTmp, true);

        // Once the record has been added to the transaction, the transaction manages it. Disposing
        // the wrapper does not remove it from the table.
        appTableTmp?.Dispose();
      }
    }
    catch (System.Exception)
    {
      return false;
    }

    return res;
  }

  /// <summary>
  /// Diese Methode löscht alle an dieses Objekt gebundenen Text und Zusatzobjekte.
  /// </summary>
  /// <param name="idMainObject"> Hauptobjekt, an welches die Bezüge gelöscht werden</param>
  /// <param name="bWithMap"> Flag, wird nicht ausgewertet</param>
   public bool EraseAll(ObjectId idMainObject, bool bWithMap)
  {
    bool res = true;

    Transaction openTrans = null;
    Entity openEntity = null;
    m_idMainObjekt = idMainObject;

	  openTrans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
	  using (openTrans)
	  {
		  try
		  {
			  openEntity = (Entity)openTrans.GetObject(m_idMainObjekt, OpenMode.ForRead);
		  }
		  catch (System.Exception)
		  {
			  res = false;
		  }

		  if (res)
		  {
			  res = ReadXD(openEntity);
        }

		  // Löschen aller im Datenarray hinterlegten Objekte
		  try
		  {
			  if (res)
			  {
          // Attachments from both lists are erased. Nulls are padding slots.
          List<ObjectId> oids = new(m_idArray);
          oids.AddRange(m_idArrayEx1);

          foreach (ObjectId id in oids)
          {
               if (ObjectId.Null != id)
               {
                  DBObject dboText = null;
                  try
                  {
                      // The last argument allows opening on a locked layer, so attachments there
                      // can be erased too.
                      dboText = openTrans.GetObject(id, OpenMode.ForWrite, false, true);
                  }
                  catch (System.Exception ex)
                  {
                      // Already-erased or invalid ids count as gone, not as failures. Only other
                      // errors set res to false and are reported.
                      if (!ex.Message.Equals("eWasErased"))
                      {
                          if (!ex.Message.Equals("eInvalidObjectId"))
                          {
                              res = false;
                          }
                        Evdania.IO.Logger.Log.Message(ex);
                        Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                        Editor oEd = doc.Editor;
                        oEd.WriteMessage("\nFehler beim Löschen des Objektbezugs. {0})", ex.Message);
                      }
                  }
                  if (dboText != null)
                  {
                    dboText.Erase();
                  }
               }
          }

          // The main object was opened for read, so it must be upgraded before Erase. This happens
          // only when ReadXD succeeded.
          openEntity.UpgradeOpen();
          openEntity.Erase();
        }
      }
      catch (System.Exception ex)
      {
        Evdania.IO.Logger.Log.Message(ex);
        res = false;
      }

      // The commit also runs after partial failures, so any attachments already erased stay
      // erased.
      openTrans.Commit();
    }
    
    return res;
  }

  /// <summary>
  /// Diese Methode löscht alle an dieses Objekt gebundenen Text und Zusatzobjekte.
  /// </summary>
  /// <param name="openEntity"></param>
  /// <param name="trans"> Die geöffnete Transaktion</param>
   public bool EraseAll(Entity openEntity, Transaction trans)
  {
    bool res = true;

    try
    {
      // Cached ids are used when present. XData is read only when the list is empty.
      if ((m_idArray is null) || m_idArray.Count == 0)
      {
        res = ReadXD(openEntity);
      }

      if (res)
      {
        List<ObjectId> oids = new(m_idArray);
        oids.AddRange(m_idArrayEx1);

        foreach (ObjectId id in oids)
        {
          if (ObjectId.Null != id)
          {
            DBObject dboText = null;
            try
            {
              dboText = trans.GetObject(id, OpenMode.ForWrite, false, true);
            }
            catch (System.Exception ex)
            {
              if (!ex.Message.Equals("eWasErased"))
              {
                if (!ex.Message.Equals("eInvalidObjectId"))
                {
                  res = false;
                }
                Evdania.IO.Logger.Log.Message(ex);
                Document doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
                Editor oEd = doc.Editor;
                oEd.WriteMessage("\nFehler beim Löschen des Objektbezugs. {0})", ex.Message);
              }
            }
            if (dboText != null)
            {
              dboText.Erase();
            }
          }
        }
      }
      // Unlike the ObjectId overload, the main entity is erased even when ReadXD failed.
      openEntity.UpgradeOpen();
      openEntity.Erase();
    }
    catch (System.Exception ex)
    {
      Evdania.IO.Logger.Log.Message(ex);
      res = false;
    }

    return res;
  }

  /// <summary>
  /// Diese Methode prüft die XData eines Objekts
  /// </summary>
  /// <param name="entity"> Hauptobjekt, dessen Bezüge geprüft werden</param>
  /// <param name="trans"> Die geöffnete Transaktion</param>
  /// <param name="bDeleteIfNotOk"> Flag. Bei true werden bei Fehlern die verbliebenen Bezugsobjekte gelöscht</param>
   public bool Check(Entity entity, Transaction trans, bool bDeleteIfNotOk)
  {
    bool res = true;
    // Objekteigenschaften aufbauen
    if (bDeleteIfNotOk)
    {
      // In delete mode the entity record is read first, so name, class and id are known.
      readEntityXD(entity, ref m_iObjektklasse, ref m_strName, ref m_iId, ref m_idMainObjekt);
    }

    res = ReadXD(entity);

    List<ObjectId> oids = new(m_idArray);
    oids.AddRange(m_idArrayEx1);

    // Prüfen ob jedes Objekt noch vorhanden ist
    if (res)
    {
      foreach (ObjectId id in oids)
      {
        if (!id.IsNull)
        {
          if (id.IsValid)
          {
            try
            {
              DBObject dboText = trans.GetObject(id, OpenMode.ForRead);
            }
            catch (System.Exception)
            {
              res = false;
            }
          }
          else
          {
            res = false;
          }
        }
      }
    }

    // diese Variante löscht dann die restlichen Objekte
    if (!res & bDeleteIfNotOk)
    {
      foreach (ObjectId id in oids)
      {
        if (!id.IsNull)
        {
          try
          {
            trans.GetObject(id, OpenMode.ForWrite).Erase();
          }
          catch (System.Exception)
          {
          }
        }
      }
    }

    return res;
  }

  public bool Check(ObjectId idEntity, bool bDeleteIfNotOk)
  {
    bool res = true;

    Transaction trans = null;

    trans = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction();
    // The transaction is committed, so any erasures made by Check are kept.
    using (trans)
    {
      DBObject dboEntity = trans.GetObject(idEntity, OpenMode.ForRead);
      res = this.Check((Entity)dboEntity, trans, bDeleteIfNotOk);
      trans.Commit();
    }

    return res;
  }


  /// <summary>
  /// Diese Methode löscht die Bezüge vom diesem Objekt auf die Text- und Zusatzobjekte.
  /// </summary>
  public void Clear()
  {
    m_idArray.Clear();
    m_idMainObjekt = ObjectId.Null;
    m_strName = "";
    m_iObjektklasse = -1;
    m_idArrayEx1.Clear();
  }


  /// <summary>
  /// Liefert die ID vom Zusatz an Index.
  /// </summary>
  /// <param name="iIdx"> Index vom Zusatz, zu welchem die ID zurück soll </param>
  /// <returns> die Id des Zusatzes. </returns>
  public ObjectId GetZusatzId(int iIdx)
  {
    ObjectId idZusatz = ObjectId.Null;

    if (m_idArray.Count > iIdx)
    {
      idZusatz = m_idArray[iIdx];
    }

    return idZusatz;
  }

  /// <summary>
  /// Diese Methode löscht alle XData von dieser Applikation GIPS.
  /// </summary>
  /// <param name="writableEntity"> Das Entity, an dem der Text und die Zusatzobjekte gebunden sind. </param>
   public void RemoveXD(Entity writableEntity)
  {
    // Each assignment deletes one app group. The Haltung and Flurstück groups are left in place.
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ENTITY));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_MAINENTITY));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ZUSATZ));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_EX1));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_TEXT));
  }

  /// <summary>
  /// Diese Methode löscht alle XData des Mainobjekts.
  /// </summary>
  /// <param name="writableEntity"> Das Hauptobjekt, zu dem die Bezüge gelöscht werden sollen </param>
   public void RemoveMainXD(Entity writableEntity)
  {
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_ENTITY));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS7_REGAPP_MAINENTITY));
  }

  /// <summary>
  /// Diese Methode löscht alle XData von dieser Applikation GIPS alten Stils (5).
  /// </summary>
  /// <param name="writableEntity"> Das Entity, an dem der Text und die Zusatzobjekte gebunden sind. </param>
 public void RemoveOldXD(Entity writableEntity)
  {
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS52_REGAPP_ENTITY));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS52_REGAPP_MAINENTITY));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS52_REGAPP_ZUSATZ));
    writableEntity.XData = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, GIPS52_REGAPP_TEXT));
  }

  /// <summary>
  /// Löscht Entendeted Data app
  /// </summary>
  /// <param name="writableEntity"></param>
  /// <param name="app">Name zu löschender Applikation</param>
   public void RemoveXD(Entity writableEntity, string app)
   {
       writableEntity.XData = new ResultBuffer(
                               new TypedValue((int)DxfCode.ExtendedDataRegAppName, app));
   }


  /// <summary>
  /// Diese Methode verwandelt ein String in eine ObjectID.
  /// </summary>
  /// <param name="database"> Database zur Konvertierung </param>
  /// <param name="handleAsObject"> Das String oder das Objekt, welches umgewandelt werden soll </param>
  /// <returns> die ObjektID der Datenbank typ. </returns>
  private ObjectId GetObjectId(Database database, object handleAsObject)
  {
    ObjectId idTmp = ObjectId.Null;
    string strHandle = null;
    Handle handle;

    if (handleAsObject is string)
    {
      strHandle = handleAsObject as string;
      // Handles stored as strings are hexadecimal. Example: "2A" gives handle 42.
      handle = new Handle(System.Int64.Parse(strHandle, System.Globalization.NumberStyles.HexNumber));
    }
    else if (handleAsObject is Handle)
    { 
      handle = (Handle)handleAsObject;
    }
    else
    {
      strHandle = handleAsObject.ToString();
      handle = new Handle(System.Int64.Parse(strHandle, System.Globalization.NumberStyles.HexNumber));
    }
    try
    {
      // Handle 0 stands for an empty slot and maps to ObjectId.Null without a lookup.
      if (handle.Value != 0)
      {
        idTmp = database.GetObjectId(false, handle, 0);
      }
    }
    catch (System.Exception ex)
    {
        Evdania.IO.Logger.Log.Message("Fehler in GetObjectId von " + strHandle + "!");
        Evdania.IO.Logger.Log.Message(ex);
    }

    return idTmp;
  }
}
