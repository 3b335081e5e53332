/*
 * Sets the Befestigungsgrad of Einzugsflaechen per pipe. DoBefestigungsgrad turns the given areas
 * into pairs of pipe and multipolygon. SetzeBefestigungsgrad then computes the two area sizes for
 * each pair in parallel and sums pairs that share a pipe. It writes the totals back through
 * UpdateModelFromResults and reports the outcome in a message box. ErrorFlag carries recoverable
 * errors from the worker threads to that final message.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.IO.Logger;
using Evdania.Gips.Core.GeoNetUtils;
using NetTopologySuite.Geometries;

namespace Evdania.Gips.Einzugsflaechen
{
    internal class CmdEFBefGrade : CmdEFOperation
    {
        #region ctor
        public CmdEFBefGrade(GipsProject projekt, AbflussParameterDO befestigterParameter = null, AbflussParameterDO unbefestigterParameter = null)
        {
            _projekt = projekt;
            _befParameter = befestigterParameter;
            _unbefParameter = unbefestigterParameter;
        }
        #endregion ctor

        #region public
        /// <summary>
        /// befestigungsgrad is a percentage and is divided by 100 further down. A null
        /// einschraenkungAufDOs means no restriction, so every pipe that has a polygon is
        /// processed.
        /// </summary>
        public void DoBefestigungsgrad(List<GipsEinzugsflaecheDO> einzugsflaechen, double befestigungsgrad, List<ModellObjektDO> einschraenkungAufDOs = null)
        {
            List<Tuple<RohrDO, NetTopologySuite.Geometries.MultiPolygon>> geometrieFlaechen = GetGeometrieFlaeche(einzugsflaechen.Cast<IFlaeche>().ToList());
            SetzeBefestigungsgrad(geometrieFlaechen, befestigungsgrad, einschraenkungAufDOs);
        }
        #endregion public

        #region private

        /// <summary>
        /// The sizes of all pairs for one pipe are summed, so a pipe covered by several polygons
        /// ends up with one combined result.
        /// </summary>
        private void SetzeBefestigungsgrad(List<Tuple<RohrDO, MultiPolygon>> haltungsflaechen, double befestigungsGrad, List<ModellObjektDO> einschraenkungAufDOs)
        {
            ConcurrentDictionary<RohrDO, Tuple<double, double>> resultCollection;
            ConcurrentBag<string> logCollection;

            try
            {
                logCollection = new ConcurrentBag<string>();
                resultCollection = new ConcurrentDictionary<RohrDO, Tuple<double, double>>();

                // Parallel.ForEach wraps exceptions thrown in the body in an AggregateException,
                // which the outer catch treats as a critical error. Only failures in the merge
                // below are logged while the loop keeps going.
                Parallel.ForEach(haltungsflaechen, rohrPolygonTuple =>
                {
                    RohrDO haltung = rohrPolygonTuple.Item1;
                    MultiPolygon flaeche = rohrPolygonTuple.Item2;

                    // A pair without a pipe has nothing to attach its result to, so it is skipped.
                    if (haltung == null)
                    {
                        return;
                    }

                    if (einschraenkungAufDOs != null)
                    {
                        if (!einschraenkungAufDOs.Contains(haltung))
                        {
                            return;
                        }
                    }

                    GipsHaltungsflacheMultiPolygon haltungsFlaeche = new GipsHaltungsflacheMultiPolygon(flaeche, haltung);

                    // Percent to fraction: 35 becomes 0.35.
                    FlaechenGroesseBefUnbef rb = haltungsFlaeche.BerechneBefUnbefFuerBefestigungsgrad(befestigungsGrad / 100);
                    // The first pair for a pipe is stored as it is, and a later pair for the same
                    // pipe falls through to the merge. Example: (120, 80) followed by (30, 20)
                    // gives (150, 100).
                    if (resultCollection.TryAdd(haltung, rb))
                        return;
                    try
                    {
                        resultCollection.AddOrUpdate(haltung, rb,
                            (key, oldValue) => new FlaechenGroesseBefUnbef(oldValue.Item1 + rb.Item1, oldValue.Item2 + rb.Item2));
                    }
                    catch (Exception e)
                    {
                        logCollection.Add($"Error occurred at element {haltung?.Name}. " + e.Message);
                        ErrorFlag = true;
                    }

                });

                // The results are applied only after all workers have finished. The collected
                // messages are logged afterwards on the calling thread.
                UpdateModelFromResults(resultCollection);
                foreach (string message in logCollection)
                {
                    Log.Message(message);
                }
            }
            catch (Exception)
            {
                Log.Message(Resources.VerschneidungKritischerFehler);
                DeactivatableMessageBox.Show(Resources.VerschneidungKritischerFehler, Resources.GeneralCriticalError,
                    MessageBoxButtons.OK, null);
                // Returning here skips the summary message box below.
                return;
            }

            MessageBox.Show(ErrorFlag ? Resources.VerschneidungBehebbareFehlerAufgetreten : Resources.VerschneidungErfolgreich);
            // Reset so that the next run starts without the recoverable-error state.
            ErrorFlag = false;
        }

        #endregion private
    }
}
