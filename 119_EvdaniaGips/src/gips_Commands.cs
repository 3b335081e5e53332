/*
 * Registers the AutoCAD entry points of Gips: each method tagged CommandMethod becomes a command
 * typed at the AutoCAD prompt, and each method tagged LispFunction becomes a function that
 * AutoLISP code can call. Almost every method forwards to one GipsManager.Manager method, usually
 * with a fixed argument such as a Gips7Classes value, an area type, an enum member or a list
 * index, and most hand that call to ResourceSwitcher.Use as a lambda. Many commands first call
 * DisableInGipsLight and return at once when EditorManager.Manager.IsGipsAdvanced is false. The
 * only state kept here is the static directfile path: c:gips_setdirectfile stores it and
 * gips_opendirect later reads it, so a caller must run them in that order. Every CommandMethod
 * names Gips.chm as its help file, and its flags decide whether the command runs in a document's
 * context (Modal) or the application's (Session), and whether it may read the selection made
 * before it started (UsePickSet).
 */
using System;
using System.Windows;
using Business.Framework;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Acad = Autodesk.AutoCAD.ApplicationServices.Application;
using Evdania.Basestructures;
using Evdania.HE_Editor.Core;
using Evdania.Extran.Data.DataObjects;
using System.IO;
using Evdania.HE_Editor.Core.ResultEntity;
using Evdania.Dwg.Drawing.Base;
using Evdania.Dwg;
using System.Linq;
using Evdania.Gips.Core.Interface;
using Gips.Interface;
using EFlaechentyp = global::Gips.Interface.EFlaechentyp;
using Evdania.IO.Logger;
using Evdania.Dwg.Model.Wrapper;
using Evdania.Dwg.Drawing.Base.MenuLayer;
using Gips.Acad;
using System.Windows.Interop;
using Evdania.IO;
using Evdania.HE_Editor.Core.FlaechenAutomZuordnen;

//This file defines the type used for non-exported calls back into AutoCAD. It uses the LispFunction and CommandMethod attributes to expose certain functions to AutoCAD LISP and expose others as AutoCAD commands, respectively.

namespace Evdania.Gips
{  
  /// <summary>
  /// Keeps no instance state of its own; its only field is static. Eight members are instance
  /// methods: the six LISP functions from gips_removeelement to gips_setpolygongeometry, plus
  /// gips_BigProject and gips_ElementsForUpdate. For instance methods AutoCAD creates an instance
  /// of this class per document before the first call, and these methods read nothing from that
  /// instance. All other members are static.
  /// </summary>
  public class gips_Commands
  {
    /// <summary>
    /// Path stored by the LISP function c:gips_setdirectfile and read by gips_opendirect. It starts
    /// as null, is only ever overwritten with a non-empty string, and nothing here clears it. Each
    /// later gips_opendirect therefore reuses the last path that was set. Because the field is
    /// static, all open drawings share one value.
    /// </summary>
    private static string directfile;
    /// <summary>
    /// Opens the link kept in Properties.Resources.LinkHilfeYoutube. Unlike the other help
    /// commands, it goes through HelperClass instead of GipsManager.Manager, so the target can
    /// change in the resources without touching this method.
    /// </summary>
    [CommandMethod(null, "gips_helpYoutube", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_helpYoutube()
    {
      // The work is put in a lambda and passed to ResourceSwitcher.Use. Most commands in this
      // class follow that pattern, so a new command written in the same style behaves like its
      // neighbours.
      ResourceSwitcher.Use(() => {                
        HelperClass.OpenWebResource(Properties.Resources.LinkHilfeYoutube);
      });
    }

    /// <summary>
    /// AutoCAD knows this command as gips_AssistentDifferenzflaechen; the C# method name plays no
    /// part in registration. The fixed argument -1 is passed straight on, and its meaning is
    /// decided by DifferenzflaechenFlurstuecke.
    /// </summary>
    [CommandMethod(null, "gips_AssistentDifferenzflaechen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_differenzflaechenflurstuecke()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.DifferenzflaechenFlurstuecke(-1);
      });
    }

    /// <summary>
    /// A Modal command: AutoCAD runs it in the active document's context and locks that document
    /// while it runs, so the callee may change the drawing without taking its own lock.
    /// </summary>
    [CommandMethod(null, "gips_shapefileonlayer", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_shapefileonlayer()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShapefileOnLayer();
      });
    }

    /// <summary>
    /// Exposed to AutoLISP as gips_removeelement. The ResultBuffer from the LISP call goes on
    /// unchanged, so reading and checking the arguments is left to
    /// GipsManager.Manager.RemoveElement. Unlike most commands, none of the LISP functions use
    /// ResourceSwitcher.Use.
    /// </summary>
    [LispFunction("gips_removeelement")]
    public void gips_RemoveElement(ResultBuffer args)
    {
      GipsManager.Manager.RemoveElement(args);
    }

    /// <summary>
    /// LISP name gips_uneraseentities. As with the other LISP functions here, the whole argument
    /// buffer is forwarded and nothing is returned to the LISP caller from this method.
    /// </summary>
    [LispFunction("gips_uneraseentities")]
    public void gips_UnEraseEntities(ResultBuffer args)
    {
      GipsManager.Manager.UnEraseEntities(args);
    }

    /// <summary>
    /// The LISP name gips_updateentity is what LISP code must call. The C# spelling
    /// gips_UndateEntity is never seen by AutoCAD, so renaming the method would not affect callers,
    /// while changing the attribute string would.
    /// </summary>
    [LispFunction("gips_updateentity")]
    public void gips_UndateEntity(ResultBuffer args)
    {
      GipsManager.Manager.UpdateEntity(args);
    }

    /// <summary>
    /// Forwards the LISP arguments of gips_setdocument to SetDocument. Any check on which document
    /// the arguments name happens there, not here.
    /// </summary>
    [LispFunction("gips_setdocument")]
    public void gips_SetDocument(ResultBuffer args)
    {
      GipsManager.Manager.SetDocument(args);
    }

    /// <summary>
    /// LISP counterpart to the command gips_objectdialog, but it reaches a different method,
    /// ShowObjectDialog, and hands over the LISP arguments; the command calls Objectdialog with no
    /// arguments.
    /// </summary>
    [LispFunction("gips_showobjectdialog")]
    public void gips_ShowObjectDialog(ResultBuffer args)
    {
      GipsManager.Manager.ShowObjectDialog(args);
    }

    /// <summary>
    /// LISP name gips_setpolygongeometry. The geometry data in the buffer is passed through without
    /// being looked at here.
    /// </summary>
    [LispFunction("gips_setpolygongeometry")]
    public void gips_SetPolygonGeometry(ResultBuffer args)
    {
      GipsManager.Manager.SetPolygonGeometry(args);
    }

    /// <summary>
    /// Session command that lets SetLastFiles run outside any one document's context. AutoCAD takes
    /// no document lock for Session commands, so any drawing change further down has to lock the
    /// document itself.
    /// </summary>
    [CommandMethod(null, "gips_setlastfiles", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_SetLastFiles()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.SetLastFiles();
      });
    }

    /// <summary>
    /// Starts the configuration assistant; the command name is gips_AssistentKonfiguration and the
    /// GipsManager method is KonfigurationsAssistent.
    /// </summary>
    [CommandMethod(null, "gips_AssistentKonfiguration", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_AssistentKonfiguration()
    {
      ResourceSwitcher.Use(() => {         
        GipsManager.Manager.KonfigurationsAssistent();
      });
    }

    /// <summary>
    /// Modal wrapper around AbflussKonzParAssistent; it has no Light guard, so it runs whatever
    /// IsGipsAdvanced says.
    /// </summary>
    [CommandMethod(null, "gips_AbflussKonzParAssistent", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_AbflussKonzParAssistent()
    {
      ResourceSwitcher.Use(() => {         
        GipsManager.Manager.AbflussKonzParAssistent();
      });
    }

    /// <summary>
    /// Opens the Risikoklassen assignment assistant through RisikoklassenZuordnungAssistent, inside
    /// ResourceSwitcher.Use like its neighbours.
    /// </summary>
    [CommandMethod(null, "gips_AssistentRisikoklassenZuordnung", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_AssistentRisikoklassenZuordnung()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.RisikoklassenZuordnungAssistent();
      });
    }

    /// <summary>
    /// One of the few commands that does not use ResourceSwitcher.Use. It writes a log line first,
    /// so a start shows up in the log even when Start then fails. gips_opendirect calls this method
    /// before anything else, so any change here also runs at the start of every direct open.
    /// </summary>
    [CommandMethod(null, "gips_start", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_start()
    {
      // The log text is the command name itself, which makes a start easy to find in the log.
      Logger.Log.Message("gips_start");
      GipsManager.Manager.Start();
    }

    /// <summary>
    /// Calls QuitWithoutSaving directly, without ResourceSwitcher.Use. It is Modal, while gips_quit
    /// is a Session command.
    /// </summary>
    [CommandMethod(null, "gips_quitWithoutSaving", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_quitWithoutSaving()
    {
      GipsManager.Manager.QuitWithoutSaving();
    }

    /// <summary>
    /// A Session command: it runs in the application context instead of a document's, and AutoCAD
    /// does not lock a document for it. Quit is called directly, without ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_quit", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_quit()
    {
      GipsManager.Manager.Quit();
    }

    /// <summary>
    /// Shows the about dialog; it needs no project or Light check.
    /// </summary>
    [CommandMethod(null, "gips_about", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_about()
    {
      ResourceSwitcher.Use(() =>
      {  
        GipsManager.Manager.ShowAboutDialog();
      });
    }

    /// <summary>
    /// Opens the licence assistant through ShowLizenzassistent, inside ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_lizenzassistent", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_lizenzassistent()
    {
      ResourceSwitcher.Use(() => {  
        GipsManager.Manager.ShowLizenzassistent();
      });
    }

    /// <summary>
    /// Always passes false to ShowEinstellungen, so from this command the settings dialog opens
    /// only in the mode that false selects.
    /// </summary>
    [CommandMethod(null, "gips_einstellungen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_einstellungen()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ShowEinstellungen(false);
      });
    }

    /// <summary>
    /// Session command, like gips_new, gips_newfromdb, gips_save, gips_saveas,
    /// gips_closewithoutsaving, gips_opendirect and gips_open0 to gips_open6. Of the project open,
    /// new, save and close commands, only gips_close is Modal.
    /// </summary>
    [CommandMethod(null, "gips_open", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenProject();
      });
    }

    /// <summary>
    /// The c: prefix also makes this callable as a command at the AutoCAD prompt; from LISP it is
    /// called with the path as its first argument. It only stores the path for gips_opendirect and
    /// opens nothing. Whether the file exists is checked only when gips_opendirect runs.
    /// </summary>
    [LispFunction("c:gips_setdirectfile")]
    public static void gips_setdirectfile(ResultBuffer args)
    {
      // A call with no argument buffer leaves any earlier stored path untouched.
      if (args != null)
      {
        // AsArray gives the LISP arguments as TypedValues in call order; only index 0 is read
        // below, and any further arguments are ignored.
        var items = args.AsArray();
        // An empty argument list also leaves the stored path as it was.
        if (items.Count() > 0)
        {
          // The as cast gives null when the first argument is not a string, for example a number,
          // so such a call is ignored by the check below instead of throwing.
          var absolutePath = items[0].Value as string;
          // Example: a first call with a path stores it; a second call with an empty string fails
          // this test and keeps the first path.
          if (!String.IsNullOrEmpty(absolutePath))
          {
            // The value is stored as given: it is not normalised, not made absolute and not
            // checked against the file system.
            directfile = absolutePath;
          }
        }
      }
    }

    /// <summary>
    /// Reads the path left by c:gips_setdirectfile. Gips is always started first. The project is
    /// opened only when a path is stored and a file exists there; otherwise the command ends after
    /// the start with no message from this method. Like gips_start, it does not use
    /// ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_opendirect", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_opendirect()
    {
      // Runs before the path check, so Start happens even when no file will be opened, and the
      // project is opened only after Start has returned.
      gips_start();
      // Both tests are needed: an unset field is null, and File.Exists returns false for a missing
      // file and for a path it cannot check. Either way the open is skipped and no exception comes
      // from here.
      if (!String.IsNullOrEmpty(directfile) && File.Exists(directfile))
      {
        // The stored path is not cleared after use, so running gips_opendirect again opens the
        // same file unless c:gips_setdirectfile has set a new one.
        GipsManager.Manager.OpenProjectDirect(directfile);
      }
      // Sets the FILEDIA system variable to 1, which makes AutoCAD show file dialogs again for
      // later commands. It sits outside the if and after the open, so it runs on every call,
      // whether or not a file was opened.
      Autodesk.AutoCAD.ApplicationServices.Application.SetSystemVariable("FILEDIA", 1);
    }

    /// <summary>
    /// Passes index 0 to OpenProjectMRU, the entry at the front of the most-recently-used list.
    /// gips_open0 to gips_open6 differ only in this index.
    /// </summary>
    [CommandMethod(null, "gips_open0", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open0()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.OpenProjectMRU(0);
      });
    }

    /// <summary>
    /// Same as gips_open0 with index 1.
    /// </summary>
    [CommandMethod(null, "gips_open1", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open1()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(1);
      });
    }

    /// <summary>
    /// Index 2 of the most-recently-used list.
    /// </summary>
    [CommandMethod(null, "gips_open2", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open2()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(2);
      });
    }

    /// <summary>
    /// Index 3 of the most-recently-used list.
    /// </summary>
    [CommandMethod(null, "gips_open3", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open3()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(3);
      });
    }

    /// <summary>
    /// Index 4 of the most-recently-used list.
    /// </summary>
    [CommandMethod(null, "gips_open4", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open4()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(4);
      });
    }

    /// <summary>
    /// Index 5 of the most-recently-used list.
    /// </summary>
    [CommandMethod(null, "gips_open5", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open5()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(5);
      });
    }

    /// <summary>
    /// Index 6 is the highest index any command here passes, so seven entries, 0 to 6, can be
    /// opened by command; a further entry would need another command like these.
    /// </summary>
    [CommandMethod(null, "gips_open6", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_open6()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenProjectMRU(6);
      });
    }

    /// <summary>
    /// Passes true for all three CloseProject flags. gips_closewithoutsaving differs only in the
    /// second flag, which it sets to false. This command is Modal, while that variant is a Session
    /// command.
    /// </summary>
    [CommandMethod(null, "gips_close", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_close()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.CloseProject(true, true, true);
      });
    }

    /// <summary>
    /// Same call as gips_close except that the second flag is false; what that flag changes is
    /// decided inside CloseProject.
    /// </summary>
    [CommandMethod(null, "gips_closewithoutsaving", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_closewithoutsaving()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.CloseProject(true, false, true);
      });
    }

    /// <summary>
    /// Session command that starts a new project through NewProject.
    /// </summary>
    [CommandMethod(null, "gips_new", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_new()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.NewProject();
      });
    }

    /// <summary>
    /// Session command that creates a project through NewProjectFromDb, a separate entry point from
    /// gips_new.
    /// </summary>
    [CommandMethod(null, "gips_newfromdb", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_newfromdb()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewProjectFromDb();
      });
    }

    /// <summary>
    /// Saves through SaveProject; as a Session command it runs with no document lock taken by
    /// AutoCAD.
    /// </summary>
    [CommandMethod(null, "gips_save", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_save()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.SaveProject();
      });
    }

    /// <summary>
    /// Save-as counterpart of gips_save, calling SaveProjectAs.
    /// </summary>
    [CommandMethod(null, "gips_saveas", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_saveas()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.SaveProjectAs();
      });
    }

    /// <summary>
    /// Modal command that calls ZoomNet, so the active document is locked while the view changes.
    /// </summary>
    [CommandMethod(null, "gips_zoom", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_zoom()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ZoomNet();
      });
    }

    /// <summary>
    /// The command name is gips_openGerinneDialog, with capitals, while the method is lower case;
    /// AutoCAD matches command names without regard to case.
    /// </summary>
    [CommandMethod(null, "gips_openGerinneDialog", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_opengerinnedialog()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.OpenGerinneDialog();
      });
    }

    /// <summary>
    /// UsePickSet lets the command read objects the user selected before typing it. Redraw keeps
    /// that pickfirst and grip selection once it has been read instead of clearing it, so the
    /// selection is still shown while the group dialog works.
    /// </summary>
    [CommandMethod(null, "gips_opengroupdialog", null, CommandFlags.Modal | CommandFlags.UsePickSet | CommandFlags.Redraw, null, "Gips.chm", "")]
    public static void gips_opengroupdialog()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenGruppenDialog();
      });
    }

    /// <summary>
    /// Opens the problem report through ShowProblembericht as a Session command.
    /// </summary>
    [CommandMethod(null, "gips_errorreport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_errorreport()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ShowProblembericht();
      });
    }

    /// <summary>
    /// Command form of the object dialog; it calls Objectdialog with no arguments, while the LISP
    /// function gips_showobjectdialog passes its arguments to ShowObjectDialog.
    /// </summary>
    [CommandMethod(null, "gips_objectdialog", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_objectdialog()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.Objectdialog();
      });
    }

    /// <summary>
    /// Uses the parameterless DeleteObject overload. The gips_loeschen commands further down call
    /// the overloads that take a class or an area type. Its flags match gips_opengroupdialog, so a
    /// selection made before the command is available to it.
    /// </summary>
    [CommandMethod(null, "gips_deleteobject", null, CommandFlags.Modal | CommandFlags.UsePickSet | CommandFlags.Redraw, null, "Gips.chm", "")]
    public static void gips_deleteobject()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DeleteObject();
      });
    }

    /// <summary>
    /// Guard first: when DisableInGipsLight returns true, the command ends before
    /// ResourceSwitcher.Use and the user sees only the message the guard writes.
    /// </summary>
    [CommandMethod(null, "gips_convertpolyline2areas", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_convertpolyline2areas()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ConvertPolyline2Areas();
      });
    }

    /// <summary>
    /// The command is gips_resultgraph and the method name ends in dialog; AutoCAD registers the
    /// attribute name.
    /// </summary>
    [CommandMethod(null, "gips_resultgraph", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_resultgraphdialog()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ResultGraphDialog();
      });
    }

    /// <summary>
    /// Opens the palette inside ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_palette", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_palette()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ShowPalette();
      });
    }

    /// <summary>
    /// Unlike gips_palette, this closes the palette with a direct call, without
    /// ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_paletteclose", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_paletteclose()
    {
        GipsManager.Manager.ClosePalette();
    }

    /// <summary>
    /// Direct call with no Light guard and no ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_admin_palettecreatekey", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_admin_palettecreatekey()
    {
      GipsManager.Manager.PaletteCreateKey();
    }

    /// <summary>
    /// Calls RedrawAll as a Modal command, so the drawing is locked while it runs.
    /// </summary>
    [CommandMethod(null, "gips_redrawall", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_redrawall()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.RedrawAll();
      });
    }

    /// <summary>
    /// An instance method, unlike most commands here. AutoCAD creates an instance of this class for
    /// the document before the first call, though SetBigProject uses nothing from it.
    /// </summary>
    [CommandMethod(null, "gips_bigproject", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public void gips_BigProject()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.SetBigProject();
      });
    }

    /// <summary>
    /// Also an instance method; it passes no arguments to SetElementsForUpdate.
    /// </summary>
    [CommandMethod(null, "gips_elementsforupdate", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public void gips_ElementsForUpdate()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.SetElementsForUpdate();
      });
    }

    /// <summary>
    /// Calls CloseAllWindows; it takes no selection and no argument.
    /// </summary>
    [CommandMethod(null, "gips_closeallwindows", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_closeallwindows()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.CloseAllWindows();
      });
    }

    /// <summary>
    /// Guarded by DisableInGipsLight like gips_convertpolyline2areas, so both polyline tools need
    /// IsGipsAdvanced to be true.
    /// </summary>
    [CommandMethod(null, "gips_checkpolylines", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_checkpolylines()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.CheckPolylines();
      });
    }

    /// <summary>
    /// Calls ShowHelp. gips_documentation and gips_helpYoutube are separate commands, each with its
    /// own target.
    /// </summary>
    [CommandMethod(null, "gips_help", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_help()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ShowHelp();
      });
    }

    /// <summary>
    /// Calls ShowDocumentation with no arguments.
    /// </summary>
    [CommandMethod(null, "gips_documentation", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_documentation()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ShowDocumentation();
      });
    }

    /// <summary>
    /// Opens the result tab through OpenResultTab.
    /// </summary>
    [CommandMethod(null, "gips_openresulttab", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_openresulttab()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenResultTab();
      });
    }

    /// <summary>
    /// Session command without UsePickSet; the two commands after it add UsePickSet so they can use
    /// a selection made before they start.
    /// </summary>
    [CommandMethod(null, "gips_clearfreistellung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_clearfreistellung()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ClearFreistellung();
      });
    }

    /// <summary>
    /// UsePickSet gives ClearSelectedFreistellungen access to objects selected before the command
    /// began.
    /// </summary>
    [CommandMethod(null, "gips_clearselectedfreistellungen", null, CommandFlags.Session | CommandFlags.UsePickSet, null, "Gips.chm", "")]
    public static void gips_clearselectedfreistellungen()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ClearSelectedFreistellungen();
      });
    }

    /// <summary>
    /// AutoCAD knows this as gips_clearallfreistellungen. The method name has an extra l, which
    /// does not matter because only the attribute string is registered.
    /// </summary>
    [CommandMethod(null, "gips_clearallfreistellungen", null, CommandFlags.Session | CommandFlags.UsePickSet, null, "Gips.chm", "")]
    public static void gips_clearalllfreistellungen()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ClearAllFreistellungen();
      });
    }

    /// <summary>
    /// Session command with UsePickSet, like the clear commands above it.
    /// </summary>
    [CommandMethod(null, "gips_movefreistellungen", null, CommandFlags.Session | CommandFlags.UsePickSet, null, "Gips.chm", "")]
    public static void gips_movefreistellungen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.MoveFreistellungen();
      });
    }

    /// <summary>
    /// Session command, so menu loading runs in the application context and not tied to one
    /// drawing; gips_menuunload below mirrors it.
    /// </summary>
    [CommandMethod(null, "gips_menuload", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_menuload()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.MenuLoad();
      });
    }

    /// <summary>
    /// Counterpart of gips_menuload, also a Session command.
    /// </summary>
    [CommandMethod(null, "gips_menuunload", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_menuunload()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.MenuUnload();
      });
    }

    /// <summary>
    /// The short command name gips_olsd is what users type; the method name spells out the
    /// longitudinal section dialog it opens.
    /// </summary>
    [CommandMethod(null, "gips_olsd", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_openLaengsSchnittDialog()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenLaengsSchnittDialog();
      });
    }

    /// <summary>
    /// Opens the longitudinal section configuration through OpenLaengsSchnittConfigurationDialog.
    /// </summary>
    [CommandMethod(null, "gips_laengsschnittconfig", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_openLaengsSchnittConfigurationDialog()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenLaengsSchnittConfigurationDialog();
      });
    }

    /// <summary>
    /// Opens the dialog through Open3FarbplanDialog.
    /// </summary>
    [CommandMethod(null, "gips_3farbplan", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_3FarbplanDialog()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.Open3FarbplanDialog();
      });
    }

    /// <summary>
    /// The command is gips_deleteWorkspace while the method is spelled gips_deleteWorkspce; only
    /// the attribute string reaches AutoCAD.
    /// </summary>
    [CommandMethod(null, "gips_deleteWorkspace", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_deleteWorkspce()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.DeleteWorkspace();
      });
    }

    /// <summary>
    /// Calls PolySelect as a Modal command.
    /// </summary>
    [CommandMethod(null, "gips_polyselect", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_polyselect()
    {
      ResourceSwitcher.Use(() => { 
        GipsManager.Manager.PolySelect();
      });
    }

    /// <summary>
    /// Calls ResetColor with no arguments.
    /// </summary>
    [CommandMethod(null, "gips_resetcolor", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_resetcolor()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ResetColor();
      });
    }

    /// <summary>
    /// Opens the profile dialog through ShowProfilDialog.
    /// </summary>
    [CommandMethod(null, "gips_profildialog", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_profildialog()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowProfilDialog();
      });
    }

    /// <summary>
    /// Opens the measurement data dialog through ShowMessdatenDialog.
    /// </summary>
    [CommandMethod(null, "gips_messdaten", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_messdaten()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowMessdatenDialog();
      });
    }

    /// <summary>
    /// The command gips_resultmgr calls ShowAddiotionalResultDbForm, spelled as in GipsManager.
    /// </summary>
    [CommandMethod(null, "gips_resultmgr", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_resultmgr()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowAddiotionalResultDbForm();
      });
    }

    /// <summary>
    /// Calls ShowGipsLayerKopie.
    /// </summary>
    [CommandMethod(null, "gips_layercopy", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_layercopy()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowGipsLayerKopie();
      });
    }

    /// <summary>
    /// Calls ShowGipsLayerSchraffur.
    /// </summary>
    [CommandMethod(null, "gips_layerschraffur", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_layerschraffur()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowGipsLayerSchraffur();
      });
    }

    /// <summary>
    /// Needs IsGipsAdvanced to be true; otherwise it returns after the guard's message.
    /// </summary>
    [CommandMethod(null, "gips_durchdrhaltungen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_durchdrhaltungen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowDurchdrHaltungenDialog();
      });
    }

    /// <summary>
    /// Guarded, while gips_hydrInfo below is not, so the info view stays available when this
    /// command is blocked.
    /// </summary>
    [CommandMethod(null, "gips_hydr", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_hydr()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowHydrZustandsklassifizierungGUI();
      });
    }

    /// <summary>
    /// No Light guard, in contrast to gips_hydr.
    /// </summary>
    [CommandMethod(null, "gips_hydrInfo", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_hydrInfo()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowHydrInfo();
      });
    }

    /// <summary>
    /// Session command that calls DoAltprojektImport.
    /// </summary>
    [CommandMethod(null, "gips_apimport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_apimport()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DoAltprojektImport();
      });
    }

    /// <summary>
    /// Passes EFlaechenZuweisenTyp.Haltung. The type is written with its namespace path even though
    /// that namespace is imported, and gips_flzuweisungFlurstueck differs only in passing
    /// Flurstueck.
    /// </summary>
    [CommandMethod(null, "gips_flzuweisung", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_flzuweisung()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.FlaechenAutomZuweisen(HE_Editor.Core.FlaechenAutomZuordnen.EFlaechenZuweisenTyp.Haltung);
      });
    }

    /// <summary>
    /// Same as gips_flzuweisung but with EFlaechenZuweisenTyp.Flurstueck.
    /// </summary>
    [CommandMethod(null, "gips_flzuweisungFlurstueck", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_flzuweisungFlurstueck()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.FlaechenAutomZuweisen(HE_Editor.Core.FlaechenAutomZuordnen.EFlaechenZuweisenTyp.Flurstueck);
      });
    }

    /// <summary>
    /// Guarded call to FlaechenAktualisieren; it takes no argument.
    /// </summary>
    [CommandMethod(null, "gips_einzelflaechenAktualisieren", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_einzelflaechenAktualisieren()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.FlaechenAktualisieren();
      });
    }

    /// <summary>
    /// Calls CopyTemplate through GipsManager.
    /// </summary>
    [CommandMethod(null, "gips_copytemplate", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_copytemplate()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.CopyTemplate();
      });
    }

    /// <summary>
    /// Goes through HelperClass.CopyBeispiele instead of GipsManager and always passes true.
    /// </summary>
    [CommandMethod(null, "gips_copyexamplefiles", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_copyexamplefiles()
    {
      ResourceSwitcher.Use(() =>
      {
        HelperClass.CopyBeispiele(true);
      });
    }

    [CommandMethod(null, "gips_lsnewdocument", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_lsnewdocument()
    {
    }

    /// <summary>
    /// Calls NewGipsDocument inside ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_newdocument", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_newdocument()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewGipsDocument();
      });
    }

    /// <summary>
    /// Calls CopyToolbarIcons.
    /// </summary>
    [CommandMethod(null, "gips_copytoolbaricons", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_copytoolbaricons()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.CopyToolbarIcons();
      });
    }

    /// <summary>
    /// Modal, like gips_importfreistellungen, whereas the clear and move Freistellung commands are
    /// Session commands.
    /// </summary>
    [CommandMethod(null, "gips_exportfreistellungen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_exportfreistellungen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ExportFreistellungen();
      });
    }

    /// <summary>
    /// Import counterpart of gips_exportfreistellungen.
    /// </summary>
    [CommandMethod(null, "gips_importfreistellungen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_importfreistellungen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportFreistellungen();
      });
    }

    /// <summary>
    /// Passes true to ShowLangzeitThemenplan; gips_lzeinstau uses the same method with false, so
    /// this flag alone selects between the two views.
    /// </summary>
    [CommandMethod(null, "gips_lzueberstau", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_lzueberstau()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowLangzeitThemenplan(true);
      });
    }

    /// <summary>
    /// Not guarded, unlike the two ShowLangzeitThemenplan commands around it.
    /// </summary>
    [CommandMethod(null, "gips_lzinfo", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_lzinfo()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowLangzeitInfo();
      });
    }

    /// <summary>
    /// Same method as gips_lzueberstau with false.
    /// </summary>
    [CommandMethod(null, "gips_lzeinstau", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_lzeinstau()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ShowLangzeitThemenplan(false);
      });
    }

    /// <summary>
    /// The height model commands from here to gips_hoehenmodellAusKnoten each start with the Light
    /// guard.
    /// </summary>
    [CommandMethod(null, "gips_importHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_importHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.StartDEMImport();
      });
    }

    /// <summary>
    /// Guarded load of the height model through LadeHoehenmodell.
    /// </summary>
    [CommandMethod(null, "gips_ladeHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_ladeHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        ResourceSwitcher.Use(() =>
        {
          GipsManager.Manager.LadeHoehenmodell();
        });
      });
    }

    /// <summary>
    /// Unloads the height model through EntladeHoehenmodell.
    /// </summary>
    [CommandMethod(null, "gips_entladeHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_entladeHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EntladeHoehenmodell();
      });
    }

    /// <summary>
    /// Calls LoescheHoehenmodell after the guard.
    /// </summary>
    [CommandMethod(null, "gips_loescheHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_loescheHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.LoescheHoehenmodell();
      });
    }

    /// <summary>
    /// Modal render command; the pixel variant below is a Session command.
    /// </summary>
    [CommandMethod(null, "gips_renderHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_renderHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.RenderHoehenmodell();
      });
    }

    /// <summary>
    /// The only Session command in the height model group; it calls RenderHoehenmodellPng.
    /// </summary>
    [CommandMethod(null, "gips_renderHoehenmodellPixel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_renderHoehenmodellPixel()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.RenderHoehenmodellPng();
      });
    }

    /// <summary>
    /// Calls RenderHoehenmodellUmgrenzung.
    /// </summary>
    [CommandMethod(null, "gips_renderHoehenmodellUmgrenzung", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_renderHoehenmodellUmgrenzung()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.RenderHoehenmodellUmgrenzung();
      });
    }

    /// <summary>
    /// Calls HoehenmodellZPick as a Modal command.
    /// </summary>
    [CommandMethod(null, "gips_HoehenmodellZPick", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HoehenmodellZPick()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HoehenmodellZPick();
      });
    }

    /// <summary>
    /// Calls HoehenmodellStatus after the guard.
    /// </summary>
    [CommandMethod(null, "gips_HoehenmodellStatus", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HoehenmodellStatus()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HoehenmodellStatus();
      });
    }

    /// <summary>
    /// The command is spelled gips_assisstentHoehenmodell, and users must type it that way; it
    /// calls HoehenmodellKnotenAssistent.
    /// </summary>
    [CommandMethod(null, "gips_assisstentHoehenmodell", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_assisstentHoehenmodell()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HoehenmodellKnotenAssistent();
      });
    }

    /// <summary>
    /// Calls HoehenmodellAusKnotenErzeugen after the guard.
    /// </summary>
    [CommandMethod(null, "gips_hoehenmodellAusKnoten", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_hoehenmodellAusKnoten()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HoehenmodellAusKnotenErzeugen();
      });
    }

    /// <summary>
    /// The switch works on a local result that is fixed to Yes, so this command always passes
    /// BefGrad.
    /// </summary>
    [CommandMethod(null, "gips_BefGradThiessen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_BefGradThiessen()
    {
      // The guard comes before the type is chosen, so a blocked call never reaches the switch.
      if (DisableInGipsLight()) return;
      // BefGrad is set here as well, so it is also the value if result matched neither case.
      EGipsEinzugsflaechenTypExtended typ = EGipsEinzugsflaechenTypExtended.BefGrad;
      MessageBoxResult result = MessageBoxResult.Yes;
      switch (result)
      {
        case MessageBoxResult.Yes:
          typ = EGipsEinzugsflaechenTypExtended.BefGrad;
          break;
        // Flurstueck is what gips_FlurstueckEinzelflaechenThiessen passes directly.
        case MessageBoxResult.No:
          typ = EGipsEinzugsflaechenTypExtended.Flurstueck;
          break;
      }
      // The lambda captures typ, so the value chosen above is the one EFThiessenGenerierung
      // receives.
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFThiessenGenerierung(typ);
      });
    }

    /// <summary>
    /// Passes EGipsEinzugsflaechenTypExtended.Flurstueck to the same Thiessen generator that the
    /// EF, HF, TwEF and BefGrad commands use.
    /// </summary>
    [CommandMethod(null, "gips_FlurstueckEinzelflaechenThiessen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_FlurstueckEinzelflaechenThiessen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.Flurstueck);
      });
    }

    /// <summary>
    /// Thiessen generation for EF. The HF and TwEF commands call the same method and change only
    /// the enum value.
    /// </summary>
    [CommandMethod(null, "gips_EFThiessen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_EFThiessen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.EF);
      });
    }

    /// <summary>
    /// Uses EGipsEinzugsflaechenTyp, not the Extended enum that the Thiessen and colouring commands
    /// use. It is a Session command, like gips_HFAutomZuordnen, while gips_TwEFAutomZuordnen is
    /// Modal.
    /// </summary>
    [CommandMethod(null, "gips_EFAutomZuordnen", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_EFAutomZuordnen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFAutomZuordnen(EGipsEinzugsflaechenTyp.EF);
      });
    }

    /// <summary>
    /// Not guarded, so colouring works when the EF commands that create or assign areas are
    /// blocked.
    /// </summary>
    [CommandMethod(null, "gips_EFEinfaerben", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_EFEinfaerben()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFEinfaerben(EGipsEinzugsflaechenTypExtended.EF);
      });
    }

    /// <summary>
    /// Guarded, unlike the EF, HF and TwEF colouring commands, although it calls the same
    /// EFEinfaerben with Flurstueck.
    /// </summary>
    [CommandMethod(null, "gips_FlurstueckZuordnungEinfaerben", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_FlurstueckZuordnungEinfaerben()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFEinfaerben(EGipsEinzugsflaechenTypExtended.Flurstueck);
      });
    }

    /// <summary>
    /// Session command with UsePickSet, so the objects selected before the command can be handed to
    /// EFZuordnungVererben.
    /// </summary>
    [CommandMethod(null, "gips_EFZuordVererben", null, CommandFlags.Session | CommandFlags.UsePickSet, null, "Gips.chm", "")]
    public static void gips_EFZuordVererben()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFZuordnungVererben(EGipsEinzugsflaechenTyp.EF);
      });
    }

    /// <summary>
    /// HF variant of the Thiessen generation.
    /// </summary>
    [CommandMethod(null, "gips_HFThiessen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HFThiessen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.HF);
      });
    }

    /// <summary>
    /// HF variant of the automatic assignment; Session, like the EF one.
    /// </summary>
    [CommandMethod(null, "gips_HFAutomZuordnen", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_HFAutomZuordnen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFAutomZuordnen(EGipsEinzugsflaechenTyp.HF);
      });
    }

    /// <summary>
    /// Colours HF areas; not guarded, like gips_EFEinfaerben.
    /// </summary>
    [CommandMethod(null, "gips_HFEinfaerben", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HFEinfaerben()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFEinfaerben(EGipsEinzugsflaechenTypExtended.HF);
      });
    }

    /// <summary>
    /// Calls HFVerschneidung after the guard.
    /// </summary>
    [CommandMethod(null, "gips_HFVerschneidung", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HFVerschneidung()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HFVerschneidung();
      });
    }

    /// <summary>
    /// Combines UsePickSet with Modal, so it can read a selection made beforehand and runs with the
    /// document locked.
    /// </summary>
    [CommandMethod(null, "gips_HFBefestigungsgradSetzen", null, CommandFlags.UsePickSet | CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HFBefestigungsgradSetzen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HFBefestigungsgrad();
      });
    }

    /// <summary>
    /// Calls FlurstueckBefGradErmitteln after the guard.
    /// </summary>
    [CommandMethod(null, "gips_FlurstueckBefGradErmitteln", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_FlurstueckBefGradErmitteln()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.FlurstueckBefGradErmitteln();
      });
    }

    /// <summary>
    /// TwEF variant of the Thiessen generation.
    /// </summary>
    [CommandMethod(null, "gips_TwEFThiessen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_TwEFThiessen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFThiessenGenerierung(EGipsEinzugsflaechenTypExtended.TwEF);
      });
    }

    /// <summary>
    /// TwEF variant of the automatic assignment, but Modal where the EF and HF ones are Session
    /// commands.
    /// </summary>
    [CommandMethod(null, "gips_TwEFAutomZuordnen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_TwEFAutomZuordnen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFAutomZuordnen(EGipsEinzugsflaechenTyp.TwEF);
      });
    }

    /// <summary>
    /// Colours TwEF areas without a Light guard.
    /// </summary>
    [CommandMethod(null, "gips_TwEFEinfaerben", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_TwEFEinfaerben()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.EFEinfaerben(EGipsEinzugsflaechenTypExtended.TwEF);
      });
    }

    /// <summary>
    /// Opens TwEFBerechnenDialog; not guarded.
    /// </summary>
    [CommandMethod(null, "gips_TwEFBerechnen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_TwEFBerechnen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.TwEFBerechnenDialog();
      });
    }

    /// <summary>
    /// The gips_konfig commands each open OpenConfigDialog for one Gips7Classes value. None has a
    /// Light guard, including the Bauwerk and Isy ones, whose neu, aendern, loeschen and layer
    /// commands are guarded.
    /// </summary>
    [CommandMethod(null, "gips_konfigPauschalflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigPauschalflaeche()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.PauschalflaecheDO);
      });
    }

    /// <summary>
    /// Config dialog for SchachtDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigSchacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigSchacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.SchachtDO);
      });
    }

    /// <summary>
    /// Config dialog for SpeicherschachtDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigSpeicherschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigSpeicherschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.SpeicherschachtDO);
      });
    }

    /// <summary>
    /// The command word is Auslassschacht, but the class passed is AuslassDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigAuslassschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigAuslassschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.AuslassDO);
      });
    }

    /// <summary>
    /// The command word is Versickerungsschacht, but the class passed is VersickerungselementDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigVersickerungsschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigVersickerungsschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.VersickerungselementDO);
      });
    }

    /// <summary>
    /// Config dialog for RegenwasserbehandlungDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigRegenwasserbehandlung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigRegenwasserbehandlung()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.RegenwasserbehandlungDO);
      });
    }

    /// <summary>
    /// gips_konfigHaltung passes RohrDO; the Haltung commands below map to RohrDO in the same way.
    /// </summary>
    [CommandMethod(null, "gips_konfigHaltung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigHaltung()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.RohrDO);
      });
    }

    /// <summary>
    /// Config dialog for PumpeDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigPumpe", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigPumpe()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.PumpeDO);
      });
    }

    /// <summary>
    /// Config dialog for WehrDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigWehr", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigWehr()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.WehrDO);
      });
    }

    /// <summary>
    /// Config dialog for GrundSeitenauslassDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigGrundSeitenauslass", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigGrundSeitenauslass()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.GrundSeitenauslassDO);
      });
    }

    /// <summary>
    /// Config dialog for SchieberDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigSchieber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigSchieber()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.SchieberDO);
      });
    }

    /// <summary>
    /// Config dialog for DrosselDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigDrossel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigDrossel()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.DrosselDO);
      });
    }

    /// <summary>
    /// Config dialog for QReglerDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigQRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigQRegler()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.QReglerDO);
      });
    }

    /// <summary>
    /// Config dialog for HReglerDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigHRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigHRegler()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.HReglerDO);
      });
    }

    /// <summary>
    /// Config dialog for RegenschreiberDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigRegenschreiber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigRegenschreiber()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.RegenschreiberDO);
      });
    }

    /// <summary>
    /// Config dialog for EinzeleinleiterDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigEinzeleinleiter", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.EinzeleinleiterDO);
      });
    }

    /// <summary>
    /// Config dialog for BauwerkDO, with no guard.
    /// </summary>
    [CommandMethod(null, "gips_konfigBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigBauwerk()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.BauwerkDO);
      });
    }

    /// <summary>
    /// Config dialog for NotizDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigNotiz", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigNotiz()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.NotizDO);
      });
    }

    /// <summary>
    /// Passes Gips7Classes.EINZELFLAECHE, which has no DO suffix, unlike its neighbours.
    /// </summary>
    [CommandMethod(null, "gips_konfigEinzelflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigEinzelflaeche()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.EINZELFLAECHE);
      });
    }

    /// <summary>
    /// Config dialog for FlurstueckDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigFlurstueck", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigFlurstueck()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.FlurstueckDO);
      });
    }

    /// <summary>
    /// Passes GipsEinzugsflaecheDO for the catchment area configuration.
    /// </summary>
    [CommandMethod(null, "gips_konfigEinzugsflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigEinzugsflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.GipsEinzugsflaecheDO);
      });
    }

    /// <summary>
    /// Config dialog for IsyLeitungDO, reachable even when the other Isy commands are blocked.
    /// </summary>
    [CommandMethod(null, "gips_konfigIsyLeitung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigIsyLeitung()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.IsyLeitungDO);
      });
    }

    /// <summary>
    /// Config dialog for IsyBauwerkDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigIsyBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigIsyBauwerk()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.IsyBauwerkDO);
      });
    }

    /// <summary>
    /// Config dialog for IsyAnschlusspunktDO.
    /// </summary>
    [CommandMethod(null, "gips_konfigIsyAnschlusspunkt", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_konfigIsyAnschlusspunkt()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenConfigDialog(Gips7Classes.IsyAnschlusspunktDO);
      });
    }

    /// <summary>
    /// Calls OpenGipsMassstab as a Session command.
    /// </summary>
    [CommandMethod(null, "gips_massstab", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_massstab()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenGipsMassstab();
      });
    }

    /// <summary>
    /// The gips_neu commands from here call NewObject with a Gips7Classes value. The area,
    /// Flurstueck and catchment commands further down reach other overloads or methods.
    /// </summary>
    [CommandMethod(null, "gips_neuPauschalflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuPauschalflaeche()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.NewObject(Gips7Classes.PauschalflaecheDO);
      });
    }

    /// <summary>
    /// Creates a SchachtDO; a Session command, whereas gips_neuSchachtAbstand is Modal.
    /// </summary>
    [CommandMethod(null, "gips_neuSchacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuSchacht()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.NewObject(Gips7Classes.SchachtDO);
      });
    }

    /// <summary>
    /// NewObject with SpeicherschachtDO.
    /// </summary>
    [CommandMethod(null, "gips_neuSpeicherschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuSpeicherschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.SpeicherschachtDO);
      });
    }

    /// <summary>
    /// NewObject with AuslassDO.
    /// </summary>
    [CommandMethod(null, "gips_neuAuslassschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuAuslassschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.AuslassDO);
      });
    }

    /// <summary>
    /// NewObject with VersickerungselementDO.
    /// </summary>
    [CommandMethod(null, "gips_neuVersickerungsschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuVersickerungsschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.VersickerungselementDO);
      });
    }

    /// <summary>
    /// NewObject with RegenwasserbehandlungDO.
    /// </summary>
    [CommandMethod(null, "gips_neuRegenwasserbehandlung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuRegenwasserbehandlung()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.RegenwasserbehandlungDO);
      });
    }

    /// <summary>
    /// gips_neuHaltung creates a RohrDO.
    /// </summary>
    [CommandMethod(null, "gips_neuHaltung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuHaltung()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.RohrDO);
      });
    }

    /// <summary>
    /// NewObject with PumpeDO.
    /// </summary>
    [CommandMethod(null, "gips_neuPumpe", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuPumpe()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.PumpeDO);
      });
    }

    /// <summary>
    /// NewObject with WehrDO.
    /// </summary>
    [CommandMethod(null, "gips_neuWehr", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuWehr()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.WehrDO);
      });
    }

    /// <summary>
    /// NewObject with GrundSeitenauslassDO.
    /// </summary>
    [CommandMethod(null, "gips_neuGrundSeitenauslass", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuGrundSeitenauslass()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.GrundSeitenauslassDO);
      });
    }

    /// <summary>
    /// NewObject with SchieberDO.
    /// </summary>
    [CommandMethod(null, "gips_neuSchieber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuSchieber()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.NewObject(Gips7Classes.SchieberDO);
      });
    }

    /// <summary>
    /// NewObject with DrosselDO.
    /// </summary>
    [CommandMethod(null, "gips_neuDrossel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuDrossel()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.DrosselDO);
      });
    }

    /// <summary>
    /// NewObject with QReglerDO.
    /// </summary>
    [CommandMethod(null, "gips_neuQRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuQRegler()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.QReglerDO);
      });
    }

    /// <summary>
    /// NewObject with HReglerDO.
    /// </summary>
    [CommandMethod(null, "gips_neuHRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuHRegler()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.HReglerDO);
      });
    }

    /// <summary>
    /// NewObject with RegenschreiberDO.
    /// </summary>
    [CommandMethod(null, "gips_neuRegenschreiber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuRegenschreiber()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.RegenschreiberDO);
      });
    }

    /// <summary>
    /// NewObject with EinzeleinleiterDO.
    /// </summary>
    [CommandMethod(null, "gips_neuEinzeleinleiter", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.EinzeleinleiterDO);
      });
    }

    /// <summary>
    /// Calls the NewObject overload that takes EFlaechentyp; the alias at the top ties that name to
    /// Gips.Interface. These four area commands are guarded, while the matching aendern and
    /// loeschen commands are not.
    /// </summary>
    [CommandMethod(null, "gips_neuGebaeudeflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuGebaeudeflaeche()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        // Gebaeudeflaeche selects the area kind; the next three commands differ only in this
        // value.
        GipsManager.Manager.NewObject(EFlaechentyp.Gebaeudeflaeche);
      });
    }

    /// <summary>
    /// Same overload with Strassenflaeche.
    /// </summary>
    [CommandMethod(null, "gips_neuStrassenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuStrassenflaeche()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(EFlaechentyp.Strassenflaeche);
      });
    }

    /// <summary>
    /// Same overload with Gruenflaeche.
    /// </summary>
    [CommandMethod(null, "gips_neuGruenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuGruenflaeche()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(EFlaechentyp.Gruenflaeche);
      });
    }

    /// <summary>
    /// Same overload with Gewaesserflaeche.
    /// </summary>
    [CommandMethod(null, "gips_neuGewaesserflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuGewaesserflaeche()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(EFlaechentyp.Gewaesserflaeche);
      });
    }

    /// <summary>
    /// Guarded, although gips_aendernAussengebiet and gips_loeschenAussengebiet are not.
    /// </summary>
    [CommandMethod(null, "gips_neuAussengebiet", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuAussengebiet()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.AussengebietDO);
      });
    }

    /// <summary>
    /// Guarded, like every other Bauwerk command except gips_konfigBauwerk.
    /// </summary>
    [CommandMethod(null, "gips_neuBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuBauwerk()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.BauwerkDO);
      });
    }

    /// <summary>
    /// Notiz creation has no guard.
    /// </summary>
    [CommandMethod(null, "gips_neuNotiz", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuNotiz()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.NotizDO);
      });
    }

    /// <summary>
    /// Guarded creation of an IsyAnschlusspunktDO.
    /// </summary>
    [CommandMethod(null, "gips_neuIsyAnschlusspunkt", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuIsyAnschlusspunkt()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.IsyAnschlusspunktDO);
      });
    }

    /// <summary>
    /// Guarded creation of an IsyBauwerkDO.
    /// </summary>
    [CommandMethod(null, "gips_neuIsyBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuIsyBauwerk()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.IsyBauwerkDO);
      });
    }

    /// <summary>
    /// Guarded creation of an IsyLeitungDO.
    /// </summary>
    [CommandMethod(null, "gips_neuIsyLeitung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuIsyLeitung()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(Gips7Classes.IsyLeitungDO);
      });
    }

    /// <summary>
    /// The node class is chosen by the generic argument of NewKnotenMitAbstand and not by a runtime
    /// value. These four Abstand commands are Modal, unlike the Session gips_neu commands.
    /// </summary>
    [CommandMethod(null, "gips_neuSchachtAbstand", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuSchachtAbstand()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewKnotenMitAbstand<SchachtDO>();
      });
    }

    /// <summary>
    /// Generic argument SpeicherschachtDO; the command name spells out Speicherschacht while the
    /// method shortens it.
    /// </summary>
    [CommandMethod(null, "gips_neuSpeicherschachtAbstand", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuSpeichAbstand()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewKnotenMitAbstand<SpeicherschachtDO>();
      });
    }

    /// <summary>
    /// Generic argument AuslassDO.
    /// </summary>
    [CommandMethod(null, "gips_neuAuslassAbstand", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuAuslassAbstand()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewKnotenMitAbstand<AuslassDO>();
      });
    }

    /// <summary>
    /// Generic argument VersickerungselementDO.
    /// </summary>
    [CommandMethod(null, "gips_neuVersickElemAbstand", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuVersickElemAbstand()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewKnotenMitAbstand<VersickerungselementDO>();
      });
    }

    /// <summary>
    /// NewEinzugsflaeche takes the basic EGipsEinzugsflaechenTyp. The three area drawing commands
    /// have no guard, unlike the Thiessen generation for the same types.
    /// </summary>
    [CommandMethod(null, "gips_neuHaltungsflaeche", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuHaltungsflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewEinzugsflaeche(EGipsEinzugsflaechenTyp.HF);
      });
    }

    /// <summary>
    /// Same as gips_neuHaltungsflaeche with EF.
    /// </summary>
    [CommandMethod(null, "gips_neuEinzugsflaeche", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuEinzugsflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewEinzugsflaeche(EGipsEinzugsflaechenTyp.EF);
      });
    }

    /// <summary>
    /// Same with TwEF.
    /// </summary>
    [CommandMethod(null, "gips_neuTwEinzugsflaeche", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_neuTwEinzugsflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewEinzugsflaeche(EGipsEinzugsflaechenTyp.TwEF);
      });
    }

    /// <summary>
    /// Calls CreateHaltungsstrang as a Session command.
    /// </summary>
    [CommandMethod(null, "gips_neustrang", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neustrang()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.CreateHaltungsstrang();
      });
    }

    /// <summary>
    /// A third NewObject overload, taking EFlurstueckTyp; Einzelflaechen and Befestigungsgrad are
    /// the two values used here.
    /// </summary>
    [CommandMethod(null, "gips_neuFlurstueckEinzelflaechen", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuFlurstueckEinzelflaechen()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(EFlurstueckTyp.Einzelflaechen);
      });
    }

    /// <summary>
    /// Same overload with EFlurstueckTyp.Befestigungsgrad.
    /// </summary>
    [CommandMethod(null, "gips_neuFlurstueckBefGrad", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_neuFlurstueckBefGrad()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.NewObject(EFlurstueckTyp.Befestigungsgrad);
      });
    }

    /// <summary>
    /// Calls LaunchWelle.
    /// </summary>
    [CommandMethod(null, "gips_laengsschnittwelle", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_laengsschnittwelle()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.LaunchWelle();
      });
    }

    /// <summary>
    /// Calls DoHaltungsStrangGefaelleAnpassen.
    /// </summary>
    [CommandMethod(null, "gips_stranggefaelle", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_stranggefaelle()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DoHaltungsStrangGefaelleAnpassen();
      });
    }

    /// <summary>
    /// Calls HaltungTeilen as a Modal command.
    /// </summary>
    [CommandMethod(null, "gips_haltungTeilen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_haltungTeilen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HaltungTeilen();
      });
    }

    /// <summary>
    /// Calls HaltungenZusammenfassen, the counterpart of gips_haltungTeilen.
    /// </summary>
    [CommandMethod(null, "gips_haltungZusammenfassen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_haltungZusammenfassen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HaltungenZusammenfassen();
      });
    }

    /// <summary>
    /// Calls HaltungsstrangUmbenennen.
    /// </summary>
    [CommandMethod(null, "gips_HaltungsstrangUmbenennen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_HaltungsstrangUmbenennen()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.HaltungsstrangUmbenennen();
      });
    }

    /// <summary>
    /// Calls ObjekteUebertragen.
    /// </summary>
    [CommandMethod(null, "gips_ObjekteUebertragen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_ObjekteUebertragen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ObjekteUebertragen();
      });
    }

    /// <summary>
    /// Session command that calls ExportLaengsschnitte.
    /// </summary>
    [CommandMethod(null, "gips_lsExport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_lsExport()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ExportLaengsschnitte();
      });
    }

    /// <summary>
    /// The four Idbf import commands from here are Session commands that differ only in which
    /// GipsManager import method they call.
    /// </summary>
    [CommandMethod(null, "gips_configImport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_configImport()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportConfigDOsFromIdbf();
      });
    }

    /// <summary>
    /// Imports longitudinal section data objects through ImportLsDOsFromIdbf.
    /// </summary>
    [CommandMethod(null, "gips_lsImport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_lsImport()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportLsDOsFromIdbf();
      });
    }

    /// <summary>
    /// Imports group data objects through ImportGruppeDOsFromIdbf.
    /// </summary>
    [CommandMethod(null, "gips_gruppenImport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_gruppenImport()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportGruppeDOsFromIdbf();
      });
    }

    /// <summary>
    /// Imports special profile data objects through ImportHESonderprofilDOsFromIdbf.
    /// </summary>
    [CommandMethod(null, "gips_heSonderprofilImport", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_heSonderprofilImport()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportHESonderprofilDOsFromIdbf();
      });
    }

    /// <summary>
    /// Calls HFVerschneidungLayerBefestigungsGrad as a Session command, with no Light guard, unlike
    /// gips_HFVerschneidung.
    /// </summary>
    [CommandMethod(null, "gips_layerbef", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerbef()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.HFVerschneidungLayerBefestigungsGrad();
      });
    }

    /// <summary>
    /// Calls HfDoHaltungsflaechenVerschneidungLayerEel.
    /// </summary>
    [CommandMethod(null, "gips_layereel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layereel()
    {
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.HfDoHaltungsflaechenVerschneidungLayerEel();
      });
    }

    /// <summary>
    /// Calls AddWFS.
    /// </summary>
    [CommandMethod(null, "gips_wfs", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_wfs()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.AddWFS();
      });
    }

    /// <summary>
    /// Calls Export3d.
    /// </summary>
    [CommandMethod(null, "gips_export3d", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_Export3d()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.Export3d();
      });
    }

    /// <summary>
    /// Guarded import through ImportFlurstueck.
    /// </summary>
    [CommandMethod(null, "gips_importflurstueck", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_importflurstueck()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportFlurstueck();
      });
    }

    /// <summary>
    /// Guarded; calls Schachtliste.
    /// </summary>
    [CommandMethod(null, "gips_schachtliste", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_schachtliste()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.Schachtliste();
      });
    }

    /// <summary>
    /// Guarded; calls ScheitelgleichAnschliessen.
    /// </summary>
    [CommandMethod(null, "gips_scheitelglanschl", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_scheitelglanschl()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ScheitelgleichAnschliessen();
      });
    }

    /// <summary>
    /// Guarded; calls RegenschreiberZuordnung.
    /// </summary>
    [CommandMethod(null, "gips_RegenschreiberZuordnung", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_Regenschreiberzuordnung()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.RegenschreiberZuordnung();
      });
    }

    /// <summary>
    /// Not guarded, while gips_DevideMpolygonAssistent and gips_creatempolygon are.
    /// </summary>
    [CommandMethod(null, "gips_multipartteilen", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_MultipartTeilen()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.MultipartTeilen();
      });
    }

    /// <summary>
    /// The command and method names keep the spelling Devide; users must type
    /// gips_DevideMpolygonAssistent.
    /// </summary>
    [CommandMethod(null, "gips_DevideMpolygonAssistent", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_DevideMpolygonAssistent()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DevideMPolygonAssistent();
      });
    }

    /// <summary>
    /// Guarded; calls CreateMPolygon.
    /// </summary>
    [CommandMethod(null, "gips_creatempolygon", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_CreateMPolygon()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.CreateMPolygon();
      });
    }

    /// <summary>
    /// Passes true to Welcome.
    /// </summary>
    [CommandMethod(null, "gips_welcome", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_Welcome()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.Welcome(true);
      });
    }

    /// <summary>
    /// Calls GipsCopyClip directly with true; gips_pasteclip uses the same method with false, so
    /// this flag alone picks copy or paste.
    /// </summary>
    [CommandMethod(null, "gips_copyclip", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_copyclip()
    {
      GipsManager.Manager.GipsCopyClip(true);
    }

    /// <summary>
    /// Paste side of GipsCopyClip, also without ResourceSwitcher.Use.
    /// </summary>
    [CommandMethod(null, "gips_pasteclip", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_pasteclip()
    {
      GipsManager.Manager.GipsCopyClip(false);
    }

    /// <summary>
    /// Calls FindObjectByHandle.
    /// </summary>
    [CommandMethod(null, "gips_findObjectbyhandle", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gips_FindObjectByHandle()
    {
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.FindObjectByHandle();
      });
    }

    //Objekt bearbeiten
    [CommandMethod(null, "gips_aendernPauschalflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernPauschalflaeche()
    {
      // The aendern commands from here call ChangeObject with a Gips7Classes value; the four area
      // types use ChangeArea instead.
      ResourceSwitcher.Use(() => {
        GipsManager.Manager.ChangeObject(Gips7Classes.PauschalflaecheDO);
      });
    }

    [CommandMethod(null, "gips_aendernSchacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernSchacht()
    {
      ResourceSwitcher.Use(() => {
        // ChangeObject with SchachtDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.SchachtDO);
      });
    }

    [CommandMethod(null, "gips_aendernSpeicherschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernSpeicherschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with SpeicherschachtDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.SpeicherschachtDO);
      });
    }

    [CommandMethod(null, "gips_aendernAuslassschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernAuslassschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with AuslassDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.AuslassDO);
      });
    }

    [CommandMethod(null, "gips_aendernVersickerungsschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernVersickerungsschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with VersickerungselementDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.VersickerungselementDO);
      });
    }

    [CommandMethod(null, "gips_aendernRegenwasserbehandlung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernRegenwasserbehandlung()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with RegenwasserbehandlungDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.RegenwasserbehandlungDO);
      });
    }

    [CommandMethod(null, "gips_aendernHaltung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernHaltung()
    {
      ResourceSwitcher.Use(() =>
      {
        // The Haltung change command passes RohrDO, as the neu and konfig variants do.
        GipsManager.Manager.ChangeObject(Gips7Classes.RohrDO);
      });
    }

    [CommandMethod(null, "gips_aendernPumpe", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernPumpe()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with PumpeDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.PumpeDO);
      });
    }

    [CommandMethod(null, "gips_aendernWehr", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernWehr()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with WehrDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.WehrDO);
      });
    }

    [CommandMethod(null, "gips_aendernGrundSeitenauslass", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernGrundSeitenauslass()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with GrundSeitenauslassDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.GrundSeitenauslassDO);
      });
    }

    [CommandMethod(null, "gips_aendernSchieber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernSchieber()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with SchieberDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.SchieberDO);
      });
    }

    [CommandMethod(null, "gips_aendernDrossel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernDrossel()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with DrosselDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.DrosselDO);
      });
    }

    [CommandMethod(null, "gips_aendernQRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernQRegler()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with QReglerDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.QReglerDO);
      });
    }

    [CommandMethod(null, "gips_aendernHRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernHRegler()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with HReglerDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.HReglerDO);
      });
    }

    [CommandMethod(null, "gips_aendernRegenschreiber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernRegenschreiber()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with RegenschreiberDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.RegenschreiberDO);
      });
    }

    [CommandMethod(null, "gips_aendernEinzeleinleiter", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with EinzeleinleiterDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.EinzeleinleiterDO);
      });
    }

    [CommandMethod(null, "gips_aendernGebaeudeflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernGebaeudeflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeArea takes the EFlaechentyp value. Unlike gips_neuGebaeudeflaeche, this command
        // has no guard.
        GipsManager.Manager.ChangeArea(EFlaechentyp.Gebaeudeflaeche);
      });
    }

    [CommandMethod(null, "gips_aendernStrassenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernStrassenflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeArea with Strassenflaeche.
        GipsManager.Manager.ChangeArea(EFlaechentyp.Strassenflaeche);
      });
    }

    [CommandMethod(null, "gips_aendernGruenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernGruenflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeArea with Gruenflaeche.
        GipsManager.Manager.ChangeArea(EFlaechentyp.Gruenflaeche);
      });
    }

    [CommandMethod(null, "gips_aendernGewaesserflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernGewaesserflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeArea with Gewaesserflaeche.
        GipsManager.Manager.ChangeArea(EFlaechentyp.Gewaesserflaeche);
      });
    }

    [CommandMethod(null, "gips_aendernAussengebiet", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernAussengebiet()
    {
      ResourceSwitcher.Use(() =>
      {
        // Aussengebiet goes through ChangeObject, not ChangeArea, and has no guard.
        GipsManager.Manager.ChangeObject(Gips7Classes.AussengebietDO);
      });
    }

    [CommandMethod(null, "gips_aendernBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernBauwerk()
    {
      // Guarded, matching gips_neuBauwerk.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ChangeObject(Gips7Classes.BauwerkDO);
      });
    }

    [CommandMethod(null, "gips_aendernNotiz", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernNotiz()
    {
      ResourceSwitcher.Use(() =>
      {
        // ChangeObject with NotizDO.
        GipsManager.Manager.ChangeObject(Gips7Classes.NotizDO);
      });
    }

    [CommandMethod(null, "gips_aendernIsyAnschlusspunkt", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernIsyAnschlusspunkt()
    {
      // Guarded change of an IsyAnschlusspunktDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ChangeObject(Gips7Classes.IsyAnschlusspunktDO);
      });
    }

    [CommandMethod(null, "gips_aendernIsyBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernIsyBauwerk()
    {
      // Guarded change of an IsyBauwerkDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ChangeObject(Gips7Classes.IsyBauwerkDO);
      });
    }

    [CommandMethod(null, "gips_aendernIsyLeitung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_aendernIsyLeitung()
    {
      // Guarded change of an IsyLeitungDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ChangeObject(Gips7Classes.IsyLeitungDO);
      });
    }

    [CommandMethod(null, "gips_loeschenPauschalflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenPauschalflaeche()
    {
      ResourceSwitcher.Use(() => {
        // The gips_loeschen commands from here call the DeleteObject overload that takes a
        // Gips7Classes value; area types use the EFlaechentyp overload further down.
        GipsManager.Manager.DeleteObject(Gips7Classes.PauschalflaecheDO);
      });
    }

    [CommandMethod(null, "gips_loeschenSchacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenSchacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with SchachtDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.SchachtDO);
      });
    }

    [CommandMethod(null, "gips_loeschenSpeicherschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenSpeicherschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with SpeicherschachtDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.SpeicherschachtDO);
      });
    }

    [CommandMethod(null, "gips_loeschenAuslassschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenAuslassschacht()
    {
      ResourceSwitcher.Use(() => {
        // DeleteObject with AuslassDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.AuslassDO);
      });
    }

    [CommandMethod(null, "gips_loeschenVersickerungsschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenVersickerungsschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with VersickerungselementDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.VersickerungselementDO);
      });
    }

    [CommandMethod(null, "gips_loeschenRegenwasserbehandlung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenRegenwasserbehandlung()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with RegenwasserbehandlungDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.RegenwasserbehandlungDO);
      });
    }

    [CommandMethod(null, "gips_loeschenHaltung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenHaltung()
    {
      ResourceSwitcher.Use(() =>
      {
        // Haltung deletion passes RohrDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.RohrDO);
      });
    }

    [CommandMethod(null, "gips_loeschenPumpe", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenPumpe()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with PumpeDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.PumpeDO);
      });
    }

    [CommandMethod(null, "gips_loeschenWehr", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenWehr()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with WehrDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.WehrDO);
      });
    }

    [CommandMethod(null, "gips_loeschenGrundSeitenauslass", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenGrundSeitenauslass()
    {
      ResourceSwitcher.Use(() => {
        // DeleteObject with GrundSeitenauslassDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.GrundSeitenauslassDO);
      });
    }

    [CommandMethod(null, "gips_loeschenSchieber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenSchieber()
    {
      ResourceSwitcher.Use(() => { 
        // DeleteObject with SchieberDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.SchieberDO);
      });
    }

    [CommandMethod(null, "gips_loeschenDrossel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenDrossel()
    {
      ResourceSwitcher.Use(() => {
        // DeleteObject with DrosselDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.DrosselDO);
      });
    }

    [CommandMethod(null, "gips_loeschenQRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenQRegler()
    {
      ResourceSwitcher.Use(() => { 
        // DeleteObject with QReglerDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.QReglerDO);
      });
    }

    [CommandMethod(null, "gips_loeschenHRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenHRegler()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with HReglerDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.HReglerDO);
      });
    }

    [CommandMethod(null, "gips_loeschenRegenschreiber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenRegenschreiber()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with RegenschreiberDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.RegenschreiberDO);
      });
    }

    [CommandMethod(null, "gips_loeschenEinzeleinleiter", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with EinzeleinleiterDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.EinzeleinleiterDO);
      });
    }

    [CommandMethod(null, "gips_loeschenGebaeudeflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenGebaeudeflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject overload for EFlaechentyp; no guard, unlike the matching neu command.
        GipsManager.Manager.DeleteObject(EFlaechentyp.Gebaeudeflaeche);
      });
    }

    [CommandMethod(null, "gips_loeschenStrassenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenStrassenflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // Area deletion for Strassenflaeche.
        GipsManager.Manager.DeleteObject(EFlaechentyp.Strassenflaeche);
      });
    }

    [CommandMethod(null, "gips_loeschenGruenflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenGruenflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // Area deletion for Gruenflaeche.
        GipsManager.Manager.DeleteObject(EFlaechentyp.Gruenflaeche);
      });
    }

    [CommandMethod(null, "gips_loeschenGewaesserflaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenGewaesserflaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // Area deletion for Gewaesserflaeche.
        GipsManager.Manager.DeleteObject(EFlaechentyp.Gewaesserflaeche);
      });
    }

    [CommandMethod(null, "gips_loeschenAussengebiet", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenAussengebiet()
    {
      ResourceSwitcher.Use(() =>
      {
        // Aussengebiet deletion goes through the Gips7Classes overload without a guard.
        GipsManager.Manager.DeleteObject(Gips7Classes.AussengebietDO);
      });
    }

    [CommandMethod(null, "gips_loeschenBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenBauwerk()
    {
      // Guarded, matching the other Bauwerk commands.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DeleteObject(Gips7Classes.BauwerkDO);
      });
    }

    [CommandMethod(null, "gips_loeschenNotiz", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenNotiz()
    {
      ResourceSwitcher.Use(() =>
      {
        // DeleteObject with NotizDO.
        GipsManager.Manager.DeleteObject(Gips7Classes.NotizDO);
      });
    }

    [CommandMethod(null, "gips_loeschenIsyAnschlusspunkt", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenIsyAnschlusspunkt()
    {
      // Guarded deletion of an IsyAnschlusspunktDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DeleteObject(Gips7Classes.IsyAnschlusspunktDO);
      });
    }

    [CommandMethod(null, "gips_loeschenIsyBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenIsyBauwerk()
    {
      // Guarded deletion of an IsyBauwerkDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DeleteObject(Gips7Classes.IsyBauwerkDO);
      });
    }

    [CommandMethod(null, "gips_loeschenIsyLeitung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_loeschenIsyLeitung()
    {
      // Guarded deletion of an IsyLeitungDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.DeleteObject(Gips7Classes.IsyLeitungDO);
      });
    }

    [CommandMethod(null, "gips_layerSchacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerSchacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // The gips_layer commands from here open OpenLayerDialog for one Gips7Classes value.
        // gips_layerFlaeche at the end passes AreaObject for all areas.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.SchachtDO);
      });
    }

    [CommandMethod(null, "gips_layerSpeicherschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerSpeicherschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for SpeicherschachtDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.SpeicherschachtDO);
      });
    }

    [CommandMethod(null, "gips_layerAuslassschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerAuslassschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for AuslassDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.AuslassDO);
      });
    }

    [CommandMethod(null, "gips_layerVersickerungsschacht", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerVersickerungsschacht()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for VersickerungselementDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.VersickerungselementDO);
      });
    }

    [CommandMethod(null, "gips_layerRegenwasserbehandlung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerRegenwasserbehandlung()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for RegenwasserbehandlungDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.RegenwasserbehandlungDO);
      });
    }

    [CommandMethod(null, "gips_layerHaltung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerHaltung()
    {
      ResourceSwitcher.Use(() =>
      {
        // Haltung layers are set through RohrDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.RohrDO);
      });
    }

    [CommandMethod(null, "gips_layerPumpe", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerPumpe()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for PumpeDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.PumpeDO);
      });
    }

    [CommandMethod(null, "gips_layerWehr", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerWehr()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for WehrDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.WehrDO);
      });
    }

    [CommandMethod(null, "gips_layerGrundSeitenauslass", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerGrundSeitenauslass()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for GrundSeitenauslassDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.GrundSeitenauslassDO);
      });
    }

    [CommandMethod(null, "gips_layerSchieber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerSchieber()
    {
      ResourceSwitcher.Use(() => {
        // Layer dialog for SchieberDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.SchieberDO);
      });
    }

    [CommandMethod(null, "gips_layerDrossel", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerDrossel()
    {
      ResourceSwitcher.Use(() => {
        // Layer dialog for DrosselDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.DrosselDO);
      });
    }

    [CommandMethod(null, "gips_layerQRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerQRegler()
    {
      ResourceSwitcher.Use(() => {
        // Layer dialog for QReglerDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.QReglerDO);
      });
    }

    [CommandMethod(null, "gips_layerHRegler", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerHRegler()
    {
      ResourceSwitcher.Use(() => {
        // Layer dialog for HReglerDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.HReglerDO);
      });
    }

    [CommandMethod(null, "gips_layerRegenschreiber", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerRegenschreiber()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for RegenschreiberDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.RegenschreiberDO);
      });
    }

    [CommandMethod(null, "gips_layerEinzeleinleiter", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerEinzeleinleiter()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for EinzeleinleiterDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.EinzeleinleiterDO);
      });
    }

    [CommandMethod(null, "gips_layerBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerBauwerk()
    {
      // Guarded, matching the other Bauwerk commands.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.BauwerkDO);
      });
    }

    [CommandMethod(null, "gips_layerNotiz", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerNotiz()
    {
      ResourceSwitcher.Use(() =>
      {
        // Layer dialog for NotizDO.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.NotizDO);
      });
    }

    [CommandMethod(null, "gips_layerIsyAnschlusspunkt", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerIsyAnschlusspunkt()
    {
      // Guarded layer dialog for IsyAnschlusspunktDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.IsyAnschlusspunktDO);
      });
    }

    [CommandMethod(null, "gips_layerIsyBauwerk", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerIsyBauwerk()
    {
      // Guarded layer dialog for IsyBauwerkDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.IsyBauwerkDO);
      });
    }

    [CommandMethod(null, "gips_layerIsyLeitung", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerIsyLeitung()
    {
      // Guarded layer dialog for IsyLeitungDO.
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.IsyLeitungDO);
      });
    }

    [CommandMethod(null, "gips_layerFlaeche", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gips_layerFlaeche()
    {
      ResourceSwitcher.Use(() =>
      {
        // Passes Gips7Classes.AreaObject, so one dialog covers the area layers instead of one
        // command per area type.
        GipsManager.Manager.OpenLayerDialog(Gips7Classes.AreaObject);
      });
    }

    /// <summary>
    /// Shared guard for commands that need IsGipsAdvanced. It returns true when the command must
    /// stop, and callers return at once on true. Every call in this class uses the default
    /// showMessage of true. Because the method is public, other code can call it with false to test
    /// silently.
    /// </summary>
    public static Boolean DisableInGipsLight(Boolean showMessage = true)
    {
      // b is the negation of IsGipsAdvanced, so true means blocked. Example: IsGipsAdvanced false
      // gives b true, the message is written and true is returned; IsGipsAdvanced true gives b
      // false, nothing is written and the caller goes on.
      Boolean b = !EditorManager.Manager.IsGipsAdvanced;
      // The message is written only when both conditions hold, so a caller passing false gets the
      // same return value with no output.
      if (b && showMessage)
        ResourceSwitcher.Use(() => {
          // Writes the text of Properties.Resources.BefehlNVInGipsLight to the command line of the
          // active document's editor. This is the only ResourceSwitcher.Use reached by a blocked
          // command, because callers return before their own Use.
          Drawing.MdiActiveDocument.Editor.WriteMessage(Properties.Resources.BefehlNVInGipsLight);
        });
      // The returned value does not depend on showMessage, only on IsGipsAdvanced.
      return b;
    }

    /// <summary>
    /// Guarded import as a Session command; the three export commands below are Modal.
    /// </summary>
    [CommandMethod(null, "gipsil_importisyltg", null, CommandFlags.Session, null, "Gips.chm", "")]
    public static void gipsil_importisyltg()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ImportIsyLtg();
      });
    }

    /// <summary>
    /// Each Isy export format has its own command and GipsManager method, with the year in both
    /// names; this one calls ExportIsyLtg2013.
    /// </summary>
    [CommandMethod(null, "gipsil_exportisyltg2013", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gipsil_exportisyltg2013()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ExportIsyLtg2013();
      });
    }

    /// <summary>
    /// Same pattern, calling ExportIsyLtg2024.
    /// </summary>
    [CommandMethod(null, "gipsil_exportisyltg2024", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gipsil_exportisyltg2024()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ExportIsyLtg2024();
      });
    }

    /// <summary>
    /// Same pattern, calling ExportIsyLtg2006; all three exports are guarded by DisableInGipsLight.
    /// </summary>
    [CommandMethod(null, "gipsil_exportisyltg2006", null, CommandFlags.Modal, null, "Gips.chm", "")]
    public static void gipsil_exportisyltg2006()
    {
      if (DisableInGipsLight()) return;
      ResourceSwitcher.Use(() =>
      {
        GipsManager.Manager.ExportIsyLtg2006();
      });
    }
  }
}
