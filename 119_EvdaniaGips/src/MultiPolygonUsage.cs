/*
 * Finds area objects whose geometry is multipart or has holes and replaces each with separate
 * single-part objects. The static Split flag gates the splitting but not the checks.
 * FlaechenGeometrienSplitNecessary scans FlaecheDO, GipsEinzugsflaecheDO and FlurstueckDO objects
 * and stops at the first hit. CheckFlaechenGeometrieAndSplit picks a name separator, splits each
 * affected object, and queues originals for deletion and parts for addition. The queued deletions
 * and additions reach the ExtranSystem only after the whole list has been processed.
 */
using Evdania.Extran.Data.DataObjects;
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;
using System.Windows.Forms;

namespace Evdania.Gips
{
    internal class MultiPolygonUsage
    {
        private GipsMap _map;

        /// <summary>
        /// Static, so one setting governs every instance and both split paths; when false, nothing
        /// is split, added or deleted.
        /// </summary>
        public static bool Split { get; set; }

        public MultiPolygonUsage(GipsMap map)
        {
            _map = map;
        }

        public void CheckFlaechenGeometrieAndSplit()
        {
            // Splits only FlaecheDO and GipsEinzugsflaecheDO objects and passes null so every
            // object of each type in the project data is scanned; FlurstueckDO is tested for
            // necessity but not split here.
            if (Split)
            {
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<FlaecheDO>(_map.Projekt.Daten, null);
                MultiPolygonUsage.CheckFlaechenGeometrieAndSplit<GipsEinzugsflaecheDO>(_map.Projekt.Daten, null);
            }
        }
        
        public static bool FlaechenGeometrienSplitNecessary(
            ExtranSystem evdaniaSystem, 
            bool force = false)
        {
            // Types are tested in this order, and later types are skipped once one reports true.
            var necessary = FlaechenGeometrienSplitNecessary<FlaecheDO>(evdaniaSystem, null, force);
                    if (!necessary)
                    {
                        necessary = FlaechenGeometrienSplitNecessary<GipsEinzugsflaecheDO>(evdaniaSystem, null, force);
                    }
                    if (!necessary)
                    {
                        necessary = FlaechenGeometrienSplitNecessary<FlurstueckDO>(evdaniaSystem, null, force);
                    }

            return necessary;
        }

        public static bool FlaechenGeometrienSplitNecessary<T>(
            ExtranSystem evdaniaSystem, 
            IEnumerable<IBusinessEntity> entities = null, 
            bool force = false) 
            where T : EvdaniaObjektDO, IFlaeche
        {
            
            // A non-null entities sequence replaces the system lookup; each item must be a T or
            // the cast below throws.
            var flaechenObjekte = entities ?? evdaniaSystem.GetEnum<T>();
            foreach (var entity in flaechenObjekte.Cast<EvdaniaObjektDO>())
            {
                var flaechenObjekt = (T)entity;
                // Without force, only objects flagged GeomChanged are tested.
                if (flaechenObjekt.GeomChanged
                    || force)
                {
                    var necessary = Acad2DotSpatial.IsMultipartOrDonut(flaechenObjekt);

                    if (necessary)
                    {
                        return true;
                    }
                }
            }
            return false;
        }



        /// <summary>
        /// Führt die Flächenverschneidung auf allen Zeichenobjekten aus
        /// </summary>
        public static void CheckFlaechenGeometrieAndSplit<T>(
            ExtranSystem evdaniaSystem,
            IEnumerable<IBusinessEntity> entities = 
            null) 
            where T : EvdaniaObjektDO, IFlaeche
        {
            if (!Split)
            {
                return;
            }
            var deleteList = new List<T>();
            var addList = new List<T>();

            var flaechenObjekte = entities ?? evdaniaSystem.GetEnum<T>();
            // Materialised once, so the separator scan and the split loop both work on this same
            // snapshot.
            var flaechenObjektList = flaechenObjekte.Cast<EvdaniaObjektDO>().ToList();

            /// <summary>
            ///  example: 
            /// 
            ///   +--------+    +-------- +
            ///   |   G    |    |   G     |
            ///   |        |    |         |
            ///   |        |    |         |
            ///   |        |    | +-------+
            ///   |        |    | |       |
            ///   |  +--+  | =>   |       |
            ///   |  |W |  |    |    A  |
            ///   |  +--+  |    |       |
            ///   |        |    |       |
            ///   |  A     |    + ------+ 
            ///   +--------+
            /// 
            /// 
            /// If a splitter separation character like "_" already exists in the names, we
            /// should take another separation character e.g. "#". 
            //.Like in this case where a area is named A1.1   to avoid strange splittet area names 
            // like A2.1.1.1 or A2.1.2.1 or A2.1.3.1 
            // solution: we take a (by them) unused separator character
            //
           
            string EvaluateBestTrennzeichen()
            {   // versuche als Trennzeichen _, # oder ~  als Trennzeichen z.B. A_1  oder A#1, da die User in den meisten -
                // Fällen als Trennzeichen eher beliebt sind, wir wollen aber auch unschöne im wirren Namen als A.1.2.3.4
                // verhindern, z.B. ein Teilstück einer Teilung von A.1 soll aber A.1.1 sein.
                var defaultTrennzeichen = new List<string>() { "_", "#", "~" };
                defaultTrennzeichen.AddRange("ABCDEFGHIJKLMNOPQRSTUVWXYZ".Distinct().Select(c => c.ToString()));
                var suffixListOfAllNames = from flaechenObjekt in flaechenObjektList
                                               select flaechenObjekt.Name;
                var trennzeichen = defaultTrennzeichen.First();
                foreach (var test in defaultTrennzeichen)
                {
                    var isTrennzeichenok = true;
                    trennzeichen = test;        // anderer Kandidat
                    // A candidate is rejected if any name ends in it followed by digits. Example:
                    // names "A_1" and "B" reject "_" and accept "#", so the parts of A_1 become
                    // A_1#1 and A_1#2.
                    var regexpTrennz = new System.Text.RegularExpressions.Regex(trennzeichen + @"\d+$");
                    foreach (var element in suffixListOfAllNames)
                    {
                        if (regexpTrennz.IsMatch(element))
                        {
                            isTrennzeichenok = false;
                            break;
                        }
                    }
                    if (isTrennzeichenok)
                    {
                        break;
                    }
                }
                // If every candidate is already in use, the last one tried, "Z", is returned
                // anyway.
                return trennzeichen;
            }
           
            var trennzeichen = EvaluateBestTrennzeichen();

            bool zeigeFehlermeldung = true;
            bool doDeleteArea = false;
            foreach (var entity in flaechenObjektList)
            {
                var flaechenObjekt = (T)entity;

                if (Acad2DotSpatial.IsMultipartOrDonut(flaechenObjekt))
                {
                    var newFlaechenObjekte = Acad2DotSpatial.SplitFlaeche<T>(flaechenObjekt);

                    var newFlaechenIndex = 1;
                    foreach (var newFlaechenObjekt in newFlaechenObjekte)
                    {
                        // Parts are numbered from 1 in the order SplitFlaeche returns them, e.g.
                        // area A with separator "_" gives A_1, A_2.
                        newFlaechenObjekt.Name = string.Format("{0}{1}{2}",flaechenObjekt.Name, trennzeichen, newFlaechenIndex);
                        // The Kommentar is built from a resource format using the part index, the
                        // part count and the original name, and is appended after a line break.
                        string newFlaechenObjektKommentar = string.Format(Evdania.Gips.Properties.Resources.FlaechenTeilungSplitKommentar, newFlaechenIndex, newFlaechenObjekte.Count, flaechenObjekt.Name);                        
                        newFlaechenObjekt.AppendKommentar(newFlaechenObjektKommentar, Environment.NewLine);
                        newFlaechenIndex++;
                    }
                    // The original is queued for deletion whenever splitting returned at least one
                    // part, even if the size filter below drops every part; with no parts, the
                    // user's answer decides.
                    if (newFlaechenObjekte.Count > 0)
                    {
                      deleteList.Add(flaechenObjekt);
                    }
                    else
                    {
                        var msg = GipsProject.ObjektName(flaechenObjekt) + ". " + Evdania.Gips.Properties.Resources.MultiPolygonUsage_ObjektKannNichtGeteiltWerdenFuerFlaechenverschneidung;
                        Evdania.IO.Logger.Log.Message(msg);
                        msg = msg + "\n\n" + Evdania.Gips.Properties.Resources.MultiPolygonUsage_SollEsGeloeschtWerden;
                        // Only the first object that cannot be split triggers a dialog; its Yes/No
                        // answer is reused for every later one, and those later objects are only
                        // logged.
                        if (zeigeFehlermeldung)
                        {
                            doDeleteArea = MessageBox.Show(msg + "\n\n" + Evdania.Gips.Properties.Resources.MultiPolygonUsage_WeitereFlaechenKommenInDenProblembericht, "GIPS", MessageBoxButtons.YesNo) == DialogResult.Yes;
                        }
                        zeigeFehlermeldung = false;
                        if (doDeleteArea)
                        {
                            deleteList.Add(flaechenObjekt);
                        }
                    }
                    foreach (var newFlaechenObjekt in newFlaechenObjekte)
                    {
                      // A part is kept only if Groesse rounded to four decimals is at least
                      // 0.0001: 0.00012 stays and 0.00004 is dropped. A FlurstueckDO part is still
                      // kept if its GroesseGeom passes the same test.
                      if (System.Math.Round(newFlaechenObjekt.Groesse, 4) >= 0.0001)
                      {
                        addList.Add(newFlaechenObjekt);
                      }
                      else
                      {
                        var flurstueckFlaechenObjekt = newFlaechenObjekt as FlurstueckDO;
                        if (flurstueckFlaechenObjekt != null
                            && System.Math.Round(flurstueckFlaechenObjekt.GroesseGeom, 4) >= 0.0001)
                        {
                          addList.Add(newFlaechenObjekt);
                        }
                      }
                    }
                }
            }
            
            // Deletions run before additions, and each list is walked from its end, so originals
            // leave the system before their parts are added.
            for (int i = deleteList.Count - 1; i >= 0; i--)
            {
              evdaniaSystem.Delete(deleteList[i]);
            }
            for (int i = addList.Count - 1; i >= 0; i--)
            {
                evdaniaSystem.Add(addList[i]);
            }
        }
    }
}
