/*
 * Builds and refreshes a CAD drawing of a longitudinal profile for one profile data object of a
 * project. InitLaengsschnittData loads and validates the configuration and the profile.
 * ShowLaengsschnitt or CreateLSForExport then either creates a new document from a template with
 * layers, text style, line types and XData, or erases and redraws the existing one. The drawing
 * itself is done by a graph drawer and a table drawer inside one shared transaction, with the
 * graph shifted by the table height. Afterwards the document is saved under DwgPath and reopened,
 * and its user data and view extents are carried across the reopen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Evdania.HE_Editor.Core;
using Teigha.Colors;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.Runtime;
using Gips.Acad_BRX;
using Bricscad.PlottingServices;
using BricscadApp;
using System.IO;
using System.Text;
using Evdania.Acad;
using System.Linq;
using Evdania.BricscadPlusVerify;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Acad.Std;
using Bricscad.EditorInput;
using Point3d = Teigha.Geometry.Point3d;
using Exception = System.Exception;

namespace Evdania.Gips
{
  /// <summary>
  /// Drawing bound to one longitudinal profile. It keeps the loaded configuration and profile, the
  /// list of drawn part ids, and the view and user data that must survive a save-and-reopen.
  /// </summary>
  public class GipsLaengsschnitt : Drawing
  {
    private string title;
    
    /// <summary>
    /// Maps each layer role to its layer name. CreateLSLayer creates every entry, and GetLSLayer
    /// reads from it, so a role without an entry makes GetLSLayer throw KeyNotFoundException.
    /// </summary>
    private Dictionary<GipsLaengsschnittLayer, string> LaengsschnittLayerDict = new Dictionary<GipsLaengsschnittLayer, string>() {
      { GipsLaengsschnittLayer.Legende, "GIPS_LS_LEGENDE" },
      { GipsLaengsschnittLayer.Annotation, "GIPS_LS_SYMBOLE" },
      { GipsLaengsschnittLayer.GraphKanten, "GIPS_LS_GRAPH_KANTEN" },
      { GipsLaengsschnittLayer.GraphGanglinie, "GIPS_LS_GRAPH_GL" },
      { GipsLaengsschnittLayer.GraphKnoten, "GIPS_LS_GRAPH_KNOTEN" },
      { GipsLaengsschnittLayer.GraphStruktur, "GIPS_LS_GRAPH_STRUKTUR" },
      { GipsLaengsschnittLayer.GraphText, "GIPS_LS_GRAPH_TEXT" },
      { GipsLaengsschnittLayer.GraphSchraffur, "GIPS_LS_GRAPH_SCHRAFFUR" },
      { GipsLaengsschnittLayer.SchriftbandText, "GIPS_LS_BAND_TEXT" },
      { GipsLaengsschnittLayer.SchriftbandSchraffur, "GIPS_LS_BAND_SCHRAFFUR" },
      { GipsLaengsschnittLayer.SchriftbandStruktur, "GIPS_LS_BAND_STRUKTUR" },
      {GipsLaengsschnittLayer.HintergrundLaengsschnitt, "GIPS_LS_HINTERGRUND"}
    };

    /// <summary>
    /// Copy of the document's UserData, filled by BackupLSUserdata before the close in
    /// ReopenLaengsschnitt and written into the reopened document by RestoreLSUserData. It is not
    /// cleared after a restore.
    /// </summary>
    private Hashtable _lsDocumentUserdata = new Hashtable();
    /// <summary>
    /// Target directory for the drawing file, used by DwgPath only after OverrideDwgPath has set
    /// PathOverride.
    /// </summary>
    private string OverridePath = "";

    public string Title 
    { 
      get 
      { 
        return title; 
      } 
      set 
      { 
        title = value; 
      }
    }

    public GipsLaengsschnittColumnAttributes ColumnAttributes { get { return tableColumns; } }
    /// <summary>
    /// View height, width and centre captured by SaveViewExtents before a redraw and reapplied by
    /// ZoomDocument. A null centre point means no view is stored, and ZoomDocument then zooms to
    /// extents instead.
    /// </summary>
    private double _lastViewHeight;
    private double _lastViewWidth;
    private Point2d? _lastViewCenterPoint;

    private GipsLaengsschnittColumnAttributes tableColumns;

    public string GetLSLayer(GipsLaengsschnittLayer layer)
    {
      return LaengsschnittLayerDict[layer];
    }  

    /// <summary>
    /// Null until InitLaengsschnittData has found a valid profile, and null again after a failed
    /// validation.
    /// </summary>
    public Dictionary<short, GipsRechenlaufDO> Rechenlauefe
    { 
      get 
      {
        if (laengsschnitt != null)
        {
          return laengsschnitt.Rechenlauefe;
        }
        return null;
      } 
    }
    public GipsLaengsschnittDO Laengsschnitt { get { return laengsschnitt; }}

    /// <summary>
    /// Resolves the colour and line type for computation run nummer in its dry or wet variant. It
    /// returns false and leaves both ref values untouched when the configuration has no entry. An
    /// empty line type name falls back to the configured default and is logged. The id starts as
    /// ObjectId.Null and takes whatever GetLineTypId resolves in the profile database.
    /// </summary>
    public bool GetGraphAttributes(short nummer, bool trocken, ref short colorIndex, ref ObjectId lineTypeId)
    {
      string linetypeName = "";
      bool result = false;

      if (configuration.GetRechenlaufGraphAttributes(nummer, trocken, 
        ref colorIndex, ref linetypeName))
      {
        if (string.IsNullOrEmpty(linetypeName))
        {
          linetypeName = GipsLaengsschnittConfigurationDO.DefaultGraphLinienTyp;
          Logger.Log.Message("Linientyp für Nummer " + nummer + " ist null");
        }

        result = true;
        ObjectId objTypeId = ObjectId.Null;
        DBTools.GetLineTypId(this.AcadDatabase, linetypeName, ref objTypeId);
        lineTypeId = objTypeId;
      }

      return result;
    }

    /// <summary>
    /// Looks up the weir by id. Depth is the sill height plus Geometrie1: for example, a sill
    /// height of 1.2 and a Geometrie1 of 0.5 give 1.7. When no weir has that id, the method returns
    /// false and the ref values keep their inputs.
    /// </summary>
    public bool GetWehrAttributes(int id, ref double stegTiefe, ref double schwellenHoehe)
    {
      bool result = false;
      
      WehrDO wehr = Projekt.Daten.GetById<WehrDO>(id);
      if (wehr != null)
      {
        result = true;
        stegTiefe = wehr.Schwellenhoehe + wehr.Geometrie1;
        schwellenHoehe = wehr.Schwellenhoehe;
      }

      return result;
    }

    /// <summary>
    /// Returns false and leaves hoeheUnterkante unchanged when no bottom or side outlet with this
    /// id exists.
    /// </summary>
    public bool GetGrundSeitenAuslassAttributes(int id, ref double hoeheUnterkante)
    {
      bool result = false;
      
      GrundSeitenauslassDO grundSeitenauslassDO = Projekt.Daten.GetById<GrundSeitenauslassDO>(id);
      if (grundSeitenauslassDO != null)
      {
        result = true;
        hoeheUnterkante = grundSeitenauslassDO.HoeheUnterkante;
      }
      
      return result;
    }

    /// <summary>
    /// Returns the maximum lift height and the initial position of the gate with this id, or false
    /// with both ref values unchanged when it is not found.
    /// </summary>
    public bool GetSchieberAttributes(int id, ref double hubHoehe, 
      ref double anfangsStellung)
    {
      bool result = false;
      
      SchieberDO schieberDO = Projekt.Daten.GetById<SchieberDO>(id);
      if (schieberDO != null)
      {
        result = true;
        hubHoehe = schieberDO.MaximaleHubhoehe;
        anfangsStellung = schieberDO.Anfangsstellung;
      }
      
      return result;
    }

    /// <summary>
    /// Both drawers get this instance, so they can call back into the attribute getters and
    /// GetLSLayer. Column attributes are read relative to the application startup path.
    /// </summary>
    public GipsLaengsschnitt(GipsProject projekt)
      : base(projekt)
    {
      tableColumns = new GipsLaengsschnittColumnAttributes(GipsManager.Manager.StartupPath);
      graphDrawer = new GipsLaengsschnittGraphDrawer(this);
      tableDrawer = new GipsLaengsschnittTableDrawer(this);
    }

    /// <summary>
    /// After the base handling, and only if the closing document is this profile's own document,
    /// the project is told to close the profile entry with this id.
    /// </summary>
    protected override void docManager_DocumentToBeDestroyed(object sender, Bricscad.ApplicationServices.DocumentCollectionEventArgs e)
    {
      base.docManager_DocumentToBeDestroyed(sender, e);

      Bricscad.ApplicationServices.Document doc = GetDocument();
      if (doc != null && doc == e.Document && Laengsschnitt != null)
      {
        // Document is closing.
        // Close accompanying longitudinal profile document
        Projekt.CloseLaengsschnitt(Laengsschnitt.Id);
      }
    }

    /// <summary>
    /// Loads the configuration and the profile with this id and validates each with CheckDBObject.
    /// If either is missing or invalid, one message box shows the configuration text, the profile
    /// text, or both joined by a newline. Both fields are then set to null so that later drawing
    /// calls see no data. Returns true only when both are valid.
    /// </summary>
    public bool InitLaengsschnittData(int id)
    {
      bool result = false;
      bool confValid = false;
      string messageConf = "";
      configuration = GipsLaengsschnittConfigurationDO.GetConfiguration(Projekt.Daten);
      if (configuration != null)
      {
        confValid = CheckDBObject(configuration, ref messageConf);
      }
      else
      {
        messageConf = Properties.Resources.LaengsschnittConfigurationNichtGefunden;
      }
      
      bool lsValid = false;
      string messageLs = "";
      laengsschnitt = Projekt.Daten.GetById<GipsLaengsschnittDO>(id);
      if (laengsschnitt != null)
      {
        lsValid = CheckDBObject(laengsschnitt, ref messageLs);
      }
      else
      {
        messageLs = Properties.Resources.LaengsschnittNichtGefunden;
      }
      
      if (confValid && lsValid)
      {
        result = true;
      }
      else
      {
        string message;
        if (!confValid && !lsValid)
        {
          message = messageConf;
          message += System.Environment.NewLine;
          message += messageLs;
        }
        else if (!confValid)
        {
          message = messageConf;
        }
        else
        {
          message = messageLs;
        }
        MessageBox.Show(message, Properties.Resources.FehlerBeiAnzeigeLaengsschnitt);
        
        configuration = null;
        laengsschnitt = null;
      }
      
      return result;
    }

    /// <summary>
    /// Leaves message unchanged when the object has no errors. Otherwise it builds a "DisplayName:"
    /// line followed by one "Property: Message" line per error and returns false.
    /// </summary>
    private bool CheckDBObject(EvdaniaObjektDO evdaniaObjectDO, ref string message)
    {
      bool result = true;

      if (evdaniaObjectDO.HasErrors)
      {
        result = false;
        StringBuilder msg = new StringBuilder(evdaniaObjectDO.GetDisplayName());
        msg.Append(':');
        msg.Append(Environment.NewLine);
        foreach (KeyValuePair<int, Evdania.Business.Framework.ValidateResult> errorValue in evdaniaObjectDO.ErrorList)
        {
          msg.Append(evdaniaObjectDO.GetDisplayName(errorValue.Value.PropertyName)); msg.Append(": "); msg.Append(errorValue.Value.Message); msg.Append(Environment.NewLine);
        }
        message = msg.ToString();
      }

      return result;
    }

    /// <summary>
    /// File name of the drawing: for example, a profile named A1 gives LS_A1.dwg.
    /// </summary>
    private string DwgName { get { return "LS_" + laengsschnitt.Name + ".dwg"; } }
    /// <summary>
    /// Without an override, keeps the model database path up to and including its last backslash
    /// and appends DwgName, so dir\model.db becomes dir\LS_A1.dwg. If there is no backslash,
    /// LastIndexOf returns -1, Substring(0, 0) is empty, and only the bare file name remains.
    /// </summary>
    public string DwgPath
    {
      get
      {
        if (PathOverride)
        {
          return Path.Combine(OverridePath, DwgName);
        }
        return Projekt.Daten.ModelDatabaseName.Substring(0, Projekt.Daten.ModelDatabaseName.LastIndexOf("\\") + 1) + DwgName; 
      }
    }
    private bool PathOverride;

    /// <summary>
    /// Once set, the override stays in force for this instance, because nothing resets
    /// PathOverride.
    /// </summary>
    public void OverrideDwgPath(string path)
    {
      PathOverride = true;
      OverridePath = path;
    }

    /// <summary>
    /// Registers a part id for NeedsRefresh and ignores ids that are already listed. The list is
    /// cleared at the start of each successful CreateLaengsschnitt.
    /// </summary>
    public void AddPart(int id)
    {
      if (!lstParts.Contains(id))
      {
        lstParts.Add(id);
      }
    }

    /// <summary>
    /// Clears export so that ReopenLaengsschnitt may use the queued save-as commands. A missing
    /// document leads to creation and an existing one to a redraw. Zooming happens only after
    /// success.
    /// </summary>
    public bool ShowLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher)
    {
      export = false;
      bool result;
      if (IsNew())
      {
        result = CreateNewLaengsschnitt(laengsschnittLauncher);
      }
      else
      {
        result = UpdateLaengsschnitt(laengsschnittLauncher);
      }

      if (result)
      {
        ZoomDocument();
      }

      return result;
    }

    /// <summary>
    /// Property names whose change on a drawn part requires the profile to be redrawn. NeedsRefresh
    /// reads them.
    /// </summary>
    private static readonly HashSet<string> hsFields = new HashSet<string>()
    {
      "Kanalart", "Gelaendehoehe", "Deckelhoehe", "Sohlhoehe", "Durchmesser", "SohlhoeheOben",
      "SohlhoeheUnten", "Materialart", "DurchflussVollfuellung", "Profiltyp", "Geometrie1",
      "Geometrie2", "DurchflussVollfuellung", "GeschwindigkeitVollfuellung", "Anfangsstellung",
      "MaximaleHubhoehe", "Wanddicke", "AussenmassBreite", "AussenmassHoehe"
    };

    private List<int> lstParts = new List<int>();
    private bool export;

    /// <summary>
    /// Same create-or-update path as ShowLaengsschnitt, but export = true makes ReopenLaengsschnitt
    /// take the direct save-and-reopen branch. On success the document is saved under its own name
    /// when the COM name differs, and then closed with saving.
    /// </summary>
    public bool CreateLSForExport(IEvdaniaLaengssschnittLauncher laengsschnittLauncher)
    {
      export = true;
      bool result;
      if (IsNew())
      {
        result = CreateNewLaengsschnitt(laengsschnittLauncher);
      }
      else
      {
        result = UpdateLaengsschnitt(laengsschnittLauncher);
      }

      if (result)
      {
        Bricscad.ApplicationServices.Document doc = GetDocument();

        BricscadApp.AcadDocument aDoc = doc.AcadDocument as BricscadApp.AcadDocument;

        if (new FileInfo(aDoc.Name).FullName != new FileInfo(doc.Name).FullName)
          if (aDoc != null)
            aDoc.SaveAs(doc.Name);

        if (aDoc != null)
          aDoc.Close(true, doc.Name);
      }

      return result;
    }

    /// <summary>
    /// True only when the part id was drawn in this profile and the changed property is one of
    /// hsFields.
    /// </summary>
    public bool NeedsRefresh(int id, string propertyName)
    {
      return lstParts.Contains(id) ? hsFields.Contains(propertyName) : false;
    }

    /// <summary>
    /// Prepare must succeed first, because it creates the document and sets AcadDatabase. XData
    /// registration and drawing run under the document lock. The reopen is evaluated before
    /// "&amp;&amp; result", so it runs even when drawing failed. Master-data exceptions show an
    /// info message, other exceptions an error, and both switch the active document back to the
    /// network view.
    /// </summary>
    private bool CreateNewLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher)
    {
      bool result = false;
      
      if (!Prepare())
      {
        return false;
      }
      
      Bricscad.ApplicationServices.Document doc = GetDocumentForWrite();
      if (doc != null)
      {
        try
        {
          SetDocumentActive(doc);
          DisableAcadGrid();
          using (doc.LockDocument())
          {
            if (RegisterXData())
            {
              result = CreateLaengsschnitt(laengsschnittLauncher);
            }
          }

          result = ReopenLaengsschnitt(doc, true, true) && result;
        }
        catch (GipsLaengsschnittStammdatenException ex)
        {
          ShowInfo(Resources.LaengsschnittKannNichtGezeichnetWerden, ex);
          Drawing.MdiActiveDocument = (Projekt as GipsProject).Netz.GetDocument();
        }
        catch(Exception ex)
        {
          ShowError(Resources.LaengsschnittErstellen, ex);
          Drawing.MdiActiveDocument = (Projekt as GipsProject).Netz.GetDocument();
        }
      }
      
      if (result)
      {
        CheckDrawing();
      }
      return result;
    }

    /// <summary>
    /// Captures the view, erases every entity and redraws into the same database. A reopen is
    /// needed only when the document is not yet named after DwgName, for example after the profile
    /// was renamed.
    /// </summary>
    private bool UpdateLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher)
    {
      bool result = false;
      
      CheckDrawing();
      Bricscad.ApplicationServices.Document doc = GetDocumentForWrite();
      if (doc != null)
      {
        try
        {
          SetDocumentActive(doc);

          // Save current view extents, because they will be lost on doc activation
          bool nameChanged = NameChanged(doc);
          SaveViewExtents(nameChanged, doc);

          using (doc.LockDocument())
          {
            if (DBTools.EraseAllEntities(AcadDatabase))
            {
              result = CreateLaengsschnitt(laengsschnittLauncher);
            }
          }

          if(nameChanged)
            result = ReopenLaengsschnitt(doc, false, false) && result;
        }
        catch (GipsLaengsschnittStammdatenException ex)
        {
          ShowInfo(Resources.LaengsschnittKannNichtGezeichnetWerden, ex);
          Drawing.MdiActiveDocument = (Projekt as GipsProject).Netz.GetDocument();
        }
        catch (Exception ex)
        {
          ShowError(Resources.LaengsschnittAktualisieren, ex);
          Drawing.MdiActiveDocument = (Projekt as GipsProject).Netz.GetDocument();
        }
      }
      
      return result;
    }

    /// <summary>
    /// When the name changed, the stored centre is cleared, so that ZoomDocument zooms to extents
    /// rather than restoring a view from the old file.
    /// </summary>
    private void SaveViewExtents(bool nameChanged, Bricscad.ApplicationServices.Document doc)
    {
      if (nameChanged)
      {
        // Reset last View values
        _lastViewCenterPoint = null;
        return;
      }
      
      using (Transaction tx = doc.TransactionManager.StartTransaction())
      {
        ViewTableRecord view = doc.Editor.GetCurrentView();
        _lastViewCenterPoint = view.CenterPoint;
        _lastViewWidth = view.Width;
        _lastViewHeight = view.Height;
        tx.Commit();
      }
    }

    /// <summary>
    /// Compares only the file-name part of doc.Name with DwgName. If doc.Name cannot be parsed as a
    /// path, the whole string is compared. For example, an unsaved Drawing1.dwg compared with
    /// LS_A1.dwg yields true.
    /// </summary>
    private bool NameChanged(Bricscad.ApplicationServices.Document doc)
    {
      bool isValid = false;
      FileInfo docFileInfo = null;
      try
      {
        docFileInfo = new FileInfo(doc.Name);
        isValid = true;
      }
      catch (ArgumentException)
      {
      }
      catch (PathTooLongException)
      {
      }
      catch (NotSupportedException)
      {
      }
      
      return isValid ? (docFileInfo.Name != DwgName) : (doc.Name != DwgName);
    }

    /// <summary>
    /// Copies the template, opens a new document from it and binds AcadDatabase to it. It then
    /// creates the layers and copies the text style and line types from the network view document,
    /// which need configuration to be loaded. The new document becomes active and is marked
    /// JustCreated, and on BricsCAD V19 and later the navigation cube is hidden. Any exception is
    /// reported with the template path, and the method returns false.
    /// </summary>
    public override bool Prepare()
    {
      bool result = false;
      try
      {
        CopyTemplate(true);  // replace only if existing
        
        // Create LS Document outside Document Lock Region of Netzansicht
        Bricscad.ApplicationServices.Document lsDoc = null;
        lsDoc = NewDocument(TemplateName);

        AcadDatabase = lsDoc.Database;

        CreateLSLayer(lsDoc);
        CopyTextStyle(lsDoc, (Projekt as GipsProject).Netz.GetDocument());
        CopyLineStyles(lsDoc, (Projekt as GipsProject).Netz.GetDocument());

        Drawing.MdiActiveDocument = lsDoc;

        result = true;
        Condition = ECondition.JustCreated;
        if(Versions.IsBRX && Versions.GetBcVersion() >= Versions.EBcVersion.BcV19)
        {
          Bricscad.ApplicationServices.Application.SetSystemVariable("NAVVCUBEDISPLAY", 0);
        }
      }
      catch(Exception ex)
      {
        ShowError(AcadTemplatePath + "\\" + TemplateName, ex);
      }
      return result;
    }

    /// <summary>
    /// Existing layers are kept. The background layer gets grey RGB 128 and the extra argument 0.5,
    /// while every other layer is created with a null colour.
    /// </summary>
    private void CreateLSLayer(Bricscad.ApplicationServices.Document lsDoc)
    {
      using (lsDoc.LockDocument())
      {
        foreach (KeyValuePair<GipsLaengsschnittLayer, string> item in LaengsschnittLayerDict)
        {
          if (item.Key == GipsLaengsschnittLayer.HintergrundLaengsschnitt)
            LayerManager.CreateLayerIfNotExists(item.Value, Color.FromRgb(128, 128, 128), 0.5);
          else
            LayerManager.CreateLayerIfNotExists(item.Value, null);
        }
      }
    }

    /// <summary>
    /// The style id is resolved while the network view is locked, then cloned into the profile's
    /// text style table with Replace, so a same-named style is overwritten. The clone becomes the
    /// current style. Nothing is copied when the id is invalid.
    /// </summary>
    private void CopyTextStyle(Bricscad.ApplicationServices.Document lsDoc, Bricscad.ApplicationServices.Document netzansicht)
    {
      ObjectId textStyleId;
      using (netzansicht.LockDocument())
      {
        textStyleId = (Projekt as GipsProject).Netz.GetTextStyleId(configuration.TextStyleACAD);
      }

      if (textStyleId.IsValid)
      {
        using (lsDoc.LockDocument())
        {
          IdMapping mapping = new IdMapping();

          netzansicht.Database.WblockCloneObjects(new ObjectIdCollection(new[] { textStyleId }),
            lsDoc.Database.TextStyleTableId, mapping,
            DuplicateRecordCloning.Replace,
            false);

          // Set Current TextStyle
          if (mapping.Contains(textStyleId))
          {
            lsDoc.Database.Textstyle = mapping.Lookup(textStyleId).Value;
          }
        }
      }
    }

    /// <summary>
    /// Collects the line types of runs 1 to 4, dry and wet, which gives eight names. The returned
    /// colour is discarded. Distinct removes repeats, and PHANTOM2 and Continuous are not loaded. A
    /// failed load of any other name is caught: an undefined line type is logged and every other
    /// error is dropped.
    /// </summary>
    private void CopyLineStyles(Bricscad.ApplicationServices.Document lsDoc, Bricscad.ApplicationServices.Document netzansicht)
    {
      string[] linetypes = new string[8];
      short colorIndex = -1;
      configuration.GetRechenlaufGraphAttributes(1, true, ref colorIndex, ref linetypes[0]);
      configuration.GetRechenlaufGraphAttributes(1, false, ref colorIndex, ref linetypes[1]);
      configuration.GetRechenlaufGraphAttributes(2, true, ref colorIndex, ref linetypes[2]);
      configuration.GetRechenlaufGraphAttributes(2, false, ref colorIndex, ref linetypes[3]);
      configuration.GetRechenlaufGraphAttributes(3, true, ref colorIndex, ref linetypes[4]);
      configuration.GetRechenlaufGraphAttributes(3, false, ref colorIndex, ref linetypes[5]);
      configuration.GetRechenlaufGraphAttributes(4, true, ref colorIndex, ref linetypes[6]);
      configuration.GetRechenlaufGraphAttributes(4, false, ref colorIndex, ref linetypes[7]);

      List<String> presentLinetypes = new List<string>() { "PHANTOM2", "Continuous"};

      using (lsDoc.LockDocument())
      {
        foreach (string linetype in linetypes.Distinct().ToArray())
        {
          if (!presentLinetypes.Contains(linetype))
          {
            try
            {
              lsDoc.Database.LoadLineTypeFile(linetype, "acad.lin");
            }
            catch (Exception ex)
            {
              if (ex.Message.ToLower() == "eundefinedlinetype")
                Logger.Log.Message(String.Format("Linientyp {0} konnte nicht gefunden werden in acad.lin", linetype));
            }


          }
        }
      }
    }

    /// <summary>
    /// Public way to bring this profile's document to the front.
    /// </summary>
    public void SetDocumentActive()
    {
      CheckDrawing();
      Bricscad.ApplicationServices.Document doc = GetDocument();
      SetDocumentActive(doc);
    }

    /// <summary>
    /// Reads the profile data and, only from a GipsLaengsschnittLauncher, the background data. If
    /// there is no profile data, it returns false before lstParts is cleared or anything is drawn.
    /// The Y axis is set before InitDrawer, and the table height is read after it to indent the
    /// graph. The graph's Create returns yMinDefault, which is passed on to the background and the
    /// table. If the graph fails, result stays false and the transaction is aborted.
    /// </summary>
    private bool CreateLaengsschnitt(IEvdaniaLaengssschnittLauncher laengsschnittLauncher)
    {
      bool result = false;
      DataSet laengsschnittData = laengsschnittLauncher.GetLaengsschnittData(true);

      DataSet laengsschnittHgData = null;
      if (laengsschnittLauncher is GipsLaengsschnittLauncher)
      {
        laengsschnittHgData = ((GipsLaengsschnittLauncher)laengsschnittLauncher).GetLaengsschnittDataHintergrund(true);
      }

      if (laengsschnittData == null)
      {
        return result;
      }
      else
      {
        lstParts.Clear();
      }
      
      // Y-Achsen fuer Graph und Table festlegen
      double yMinValue = laengsschnittLauncher.YMinValue;
      double yMaxValue = laengsschnittLauncher.YMaxValue;
      graphDrawer.SetYAxisValues(yMinValue, yMaxValue);
      
      InitDrawer();
      graphDrawer.SetIndentionOffset(tableDrawer.TableHeight);
      
      using (Transaction t = AcadDatabase.TransactionManager.StartTransaction())
      {
        try
        {
          BlockTable bt = (BlockTable)t.GetObject(AcadDatabase.BlockTableId, OpenMode.ForRead);
          BlockTableRecord btr = (BlockTableRecord)t.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite);

          double yMinDefault = 0.0d;
          if (graphDrawer.Create(t, btr, laengsschnittData, ref yMinDefault))
          {
            if (laengsschnittHgData != null)
            {
              graphDrawer.CreateHintergrund(t, btr, laengsschnittHgData, yMinDefault, laengsschnitt.HgLSDrawVollLaenge, 
                laengsschnitt.HintergrundLSOffsetLinks ?? 0.0, laengsschnitt.HintergrundLSOffsetRechts ?? 0.0);
            }
            
            result = tableDrawer.Create(t, btr, laengsschnittData, ref yMinDefault);
            // Hatches and band structures from three layers are sent to the back, and text from
            // the band and graph text layers is brought to the front, so that labels stay readable
            // over fills.
            var schraffur = LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.GraphSchraffur));
            foreach (var item in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandSchraffur)))
              schraffur.Add(item);
            foreach (var item in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandStruktur)))
              schraffur.Add(item);

            var text = LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.SchriftbandText));
            foreach (var item in LayerManager.GetAllEntitiesFromLayer(GetLSLayer(GipsLaengsschnittLayer.GraphText)))
              text.Add(item);

            DrawOrderTable dt = (DrawOrderTable)t.GetObject(btr.DrawOrderTableId, OpenMode.ForWrite);
            if (text.Count > 0)
              dt.MoveToTop(text);
            if (schraffur.Count > 0)
              dt.MoveToBottom(schraffur);
          }
        }
        catch (Exception ex)
        {
          result = false;
          ShowError(Resources.LaengsschnittZeichnen, ex);
        }
        finally
        {
          // Commits only on full success, so a partly drawn profile is rolled back instead of left
          // in model space.
          if (result)
          {
            t.Commit();
          }
          else
          {
            t.Abort();
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Reapplies the view saved by SaveViewExtents when there is one. Otherwise it queues a
    /// zoom-to-extents command.
    /// </summary>
    private void ZoomDocument()
    {
      Bricscad.ApplicationServices.Document doc = GetDocument();
      if (_lastViewCenterPoint.HasValue)
      {
        // restore Last ViewValues
        using (Transaction tx = doc.TransactionManager.StartTransaction())
        {
          ViewTableRecord view = doc.Editor.GetCurrentView();
          view.Height = _lastViewHeight;
          view.Width = _lastViewWidth;
          view.CenterPoint = _lastViewCenterPoint.Value;
          doc.Editor.SetCurrentView(view);
          tx.Commit();
        }
      }
      else if (doc != null)
      {
        doc.SendStringToExecute("_zoom _e ", false, true, true);
      }
    }

    /// <summary>
    /// Registers the application name for profile XData in the current database. Drawing proceeds
    /// only when this returns true.
    /// </summary>
    private bool RegisterXData()
    {
      return new GipsXData(GipsXData.XDataType.Laengsschnitt).RegApp(this.AcadDatabase);
    }

    /// <summary>
    /// On BricsCAD V18 and later, and when not exporting, it queues commands: dialogs off, save as
    /// 2013 format to DwgPath, confirm overwrite, dialogs back on. It then returns true at once,
    /// and the commands run later. Otherwise it watches the document again only after a save, close
    /// and reopen, carrying the user data across. In that branch activate is taken from whether the
    /// document was active.
    /// </summary>
    private bool ReopenLaengsschnitt(Bricscad.ApplicationServices.Document doc, bool isNew, bool activate)
    {
      if(Versions.GetBcVersion() >= Versions.EBcVersion.BcV18 && !export)
      {
        doc.SendStringToExecute("FILEDIA 0 ", true, true, true);
        doc.SendStringToExecute("_saveas 2013 ", true, true, true);
        doc.SendStringToExecute("\"" + Path.GetFullPath(DwgPath) + "\" ", true, true, true);
        doc.SendStringToExecute("_yes ", true, true, true);
        doc.SendStringToExecute("FILEDIA 1 ", true, true, true);

        return true;
      }

      bool result = false;

      if (!activate)
      {
       activate = Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument == doc;
      }
      
      // Unwatch doc during save and close.
      if (!isNew)
        UnwatchDocument();

      BackupLSUserdata(doc);

      // Save & Close
      Bricscad.ApplicationServices.Document newLsDoc = null;

      BricscadApp.AcadDocument aDoc = doc.AcadDocument as BricscadApp.AcadDocument;

      if (new FileInfo(aDoc.Name).FullName != new FileInfo(DwgPath).FullName)
        if (aDoc != null)
          aDoc.SaveAs(DwgPath);

      if (aDoc != null)
        aDoc.Close(true, DwgPath);

      // Open new DrawingIni
      newLsDoc = Open(DwgPath, false);
      RestoreLSUserData(newLsDoc);
      if (newLsDoc != null)
      {
        result = true;
        AcadDatabase = newLsDoc.Database;

        // Watch
        WatchDocument();

        // Activate
        if (activate)
        {
          SetDocumentActive(newLsDoc);
        }
      }

      return result;
    }

    /// <summary>
    /// Returns early when the document has no user data, so an earlier backup is left as it is.
    /// Otherwise it replaces the backup with the current entries.
    /// </summary>
    void BackupLSUserdata(Bricscad.ApplicationServices.Document doc)
    {
      if (doc.UserData.Count == 0)
        return;

      _lsDocumentUserdata.Clear();
      foreach (object key in doc.UserData.Keys)
      {
        _lsDocumentUserdata.Add(key, doc.UserData[key]);
      }
    }

    /// <summary>
    /// Restores only into a document whose user data is empty, because Hashtable.Add would throw on
    /// a key that is already present.
    /// </summary>
    void RestoreLSUserData(Bricscad.ApplicationServices.Document doc)
    {
      if (doc.UserData.Count != 0)
        return;

      foreach (object key in _lsDocumentUserdata.Keys)
      {
        doc.UserData.Add(key, _lsDocumentUserdata[key]);
      }
    }
    
    /// <summary>
    /// A database whose document no longer exists counts as new. AcadDatabase is reset, so the next
    /// show creates a fresh document.
    /// </summary>
    private bool IsNew()
    {
      if(AcadDatabase != null && GetDocument() == null)
        AcadDatabase = null;
        
      return AcadDatabase == null;
    }

    private void CheckDrawing()
    {
    }

    /// <summary>
    /// Switches the MDI active document only when it differs, and traces the name of the previous
    /// one. When the document manager is null, it reports an error instead.
    /// </summary>
    private void SetDocumentActive(Bricscad.ApplicationServices.Document doc)
    {
      // If the passed doc is different from the current DocumentManager's MDI-active doc make it
      // the MDI-active doc.
      if (Bricscad.ApplicationServices.Application.DocumentManager != null)
      {
        if (Drawing.MdiActiveDocument != doc)
        {
          if (Drawing.MdiActiveDocument != null)
            OutputHelper.TraceInfo("SetDocActive", "MdiActiveDocument: " + Drawing.MdiActiveDocument.Name);
          else
            OutputHelper.TraceError("SetDocActive", "MdiActiveDocument: null");

          Drawing.MdiActiveDocument = doc;
        }
      }
      else
      {
        Drawing.ShowError("Docmanager ist null !!!", null);
      }
    }
    
    /// <summary>
    /// Each drawer receives the configuration and then the profile. This runs on every draw, so the
    /// latest data is used.
    /// </summary>
    void InitDrawer()
    {
      graphDrawer.Init(configuration);
      graphDrawer.Init(laengsschnitt);
      tableDrawer.Init(configuration);
      tableDrawer.Init(laengsschnitt);
    }

    GipsLaengsschnittGraphDrawer graphDrawer;
    GipsLaengsschnittTableDrawer tableDrawer;
    /// <summary>
    /// Set by InitLaengsschnittData, and null after a failed validation.
    /// </summary>
    GipsLaengsschnittConfigurationDO configuration;
    GipsLaengsschnittDO laengsschnitt;
  }
}
