/*
 * Sets a new degree of sealing on catchment areas and splits the area of every pipe into sealed
 * and unsealed parts. DoBefestigungsgrad turns the areas into pipe/polygon pairs.
 * SetzeBefestigungsgrad computes the parts in parallel, sums them per pipe in a concurrent
 * dictionary and then writes all of them to the model in one step. Merge errors are gathered
 * during the loop and logged afterwards. The inherited ErrorFlag decides which closing message is
 * shown and is reset after it.
 */
#region Using Directives

using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evdania.ProgramManagement;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Extran.DataAccess.DataAccessUnits;
using Evdania.UiControls;
using Process = Evdania.IO.Logger.Process;
using Evdania.Acad.Std;
using Evdania.IO.Logger;
using Evdania.Gips.Acad.Flaechenbauer;
using NetTopologySuite.Geometries;

#endregion

namespace Evdania.Gips.Einzugsflaechen
{
    class CmdEFBefGrade : CmdEFOperation
    {
        #region ctor

        public CmdEFBefGrade(GipsProject projekt,
            AbflussParameterDO befestigterParameter = null, AbflussParameterDO unbefestigterParameter = null)
        {
            this._projekt = projekt;

            this._befParameter = befestigterParameter;
            this._unbefParameter = unbefestigterParameter;
        }

        #endregion

        /// <summary>
        /// Führt die Berechnung des Befestigungsgrades aus
        /// </summary>
        /// <remarks>
        /// Übergeben muss eine Liste von EZG-Flächen, deren Befestigungsgrad geändert werden sollen
        /// </remarks>
        public void DoBefestigungsgrad(List<GipsEinzugsflaecheDO> einzugsflaechen,
            double befestigungsgrad, List<ModellObjektDO> einschraenkungAufDOs = null)
        {
            // Each tuple pairs a pipe with a multipolygon assigned to it, and a pipe may appear in
            // several tuples.
            var haltungsflaechen = GetGeometrieFlaeche(einzugsflaechen.ToList<IFlaeche>());
            
            this.SetzeBefestigungsgrad(haltungsflaechen, befestigungsgrad, einschraenkungAufDOs);
        }


        private void SetzeBefestigungsgrad(
            List<Tuple<RohrDO, MultiPolygon>> haltungsflaechen,
            double befestigungsGrad, List<ModellObjektDO> einschraenkungAufDOs)
        {
            ConcurrentBag<string> logCollection;
            ConcurrentDictionary<RohrDO, Tuple<double, double>> resultCollection;

            try
            {
                logCollection = new ConcurrentBag<string>();
                resultCollection = new ConcurrentDictionary<RohrDO, Tuple<double, double>>();

                // Runs the pairs concurrently; inside the loop only the concurrent collections and
                // ErrorFlag are written.
                Parallel.ForEach(haltungsflaechen, (rohrPolygonTuple) =>
                {
                   var haltung = rohrPolygonTuple.Item1;
                   var geometrieFlaeche = rohrPolygonTuple.Item2;
                   if (haltung == null) return;
                   // With a restriction list, only pipes contained in it are changed; null means
                   // all pipes.
                   if (einschraenkungAufDOs != null && !einschraenkungAufDOs.Contains(haltung)) return;
                   // The percentage is turned into a fraction, so 40 becomes 0.4.
                   var result = new GipsHaltungsflacheMultiPolygon(geometrieFlaeche, haltung)
                       .BerechneBefUnbefFuerBefestigungsgrad(befestigungsGrad / 100);

                   // TryAdd fails when another pair for the same pipe has already stored a result.
                   // In that case both components are summed, so (120, 80) plus (30, 20) gives
                   // (150, 100).
                   if (!resultCollection.TryAdd(haltung, result))
                   {
                       try
                       {
                           resultCollection.AddOrUpdate(haltung, result, (key, oldTuple) => new FlaechenGroesseBefUnbef(
                               oldTuple.Item1 + result.Item1,
                               oldTuple.Item2 + result.Item2
                           ));
                       }
                       catch (Exception e)
                       {
                           logCollection.Add("Error occurred at element {haltung?.Name}. " + e.Message);
                           ErrorFlag = true;
                       }
                   }
                });
                
                // Runs only after the parallel loop has finished, so the summed result of every
                // pipe is applied at once.
                UpdateModelFromResults(resultCollection);

                // Messages are written here on the calling thread, after the loop.
                foreach (var s in logCollection)
                {
                    Log.Message(s);
                }
            }
            catch (Exception)
            {
                // Any exception from the loop or from the model update ends here. Only the
                // critical message is shown, and the method returns before ErrorFlag is reset.
                Log.Message(Properties.Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(
                    Properties.Resources.VerschneidungKritischerFehler,
                    Properties.Resources.GeneralCriticalError
                );
                return;
            }

            MessageBox.Show(!ErrorFlag
                                ? Properties.Resources.VerschneidungErfolgreich
                                : Properties.Resources.VerschneidungBehebbareFehlerAufgetreten);
            // Reset so that the next run on this instance starts without the error state.
            ErrorFlag = false;
        }
    }
}
