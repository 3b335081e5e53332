/*
 * Computes a design-flow sweep over a sewer network. It walks every edge from the network's start
 * edges down to the outlets, accumulating rain and foul flows, flow times and the time coefficient
 * on the way. Where redesign is enabled, it also picks pipe diameters and shifts invert levels.
 * ZebevNetzverfolgung keeps one VerfolgungKante per edge in a dictionary. StepRunter only computes
 * an edge once every upstream edge has reached it, then recurses to the single downstream edge.
 * Reihenfolge seeds that walk and afterwards copies each edge's working values into its MaxZebev
 * results and the pipe's dry-weather values.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Working state of one edge during the sweep. Upstream edges hand themselves over through the
    /// oberhalb stack, and their totals are merged into this object when the edge is computed.
    /// </summary>
    internal class VerfolgungKante
    {
        #region Felder

        /// <summary>
        /// Order in which the edge was computed; it stays -1 if StepRunter never finished this
        /// edge.
        /// </summary>
        public int Nummer = -1;
        public KanteDO Kante;
        /// <summary>
        /// Longest count of edges on any path from a start edge down to this one.
        /// </summary>
        public int MaxSchritteBisAnfang;
        public int SchritteBisEnde = 0;
        /// <summary>
        /// Total length of this edge plus all upstream edges.
        /// </summary>
        public double LaengeOberhalb = 0;
        /// <summary>
        /// Summed rain inflow before applying Phi; with Gleichung18 the merge of two branches can
        /// replace a plain sum with a reduced value.
        /// </summary>
        public double Qregen = 0;
        public double Qschmutz = 0;
        /// <summary>
        /// Discharge of this edge as computed in the StepRunter iteration.
        /// </summary>
        public double Qabfluss = 0;
        /// <summary>
        /// Sum over upstream edges of Qregen times Phi, plus the edge's own QRegen unreduced; used
        /// as discharge when the edge itself has no rain inflow.
        /// </summary>
        public double Qtransport = 0;
        /// <summary>
        /// Largest upstream (Qabfluss - Qschmutz), used as a lower bound so discharge does not drop
        /// below what arrives from above.
        /// </summary>
        public double QabMax = 0;
        /// <summary>
        /// Longest upstream flow time, i.e. the maximum over upstream edges of their TfliesOberhalb
        /// + Tflies.
        /// </summary>
        public double TfliesOberhalb = 0;
        /// <summary>
        /// Flow time inside this pipe in minutes, from length divided by the iterated velocity and
        /// by 60.
        /// </summary>
        public double Tflies = 0;
        public double Phi = 0;
        /// <summary>
        /// Phi of the upstream branch with the longest flow time, adopted when the edge has no own
        /// rain inflow.
        /// </summary>
        public double PhiOberhalb = 0;
        /// <summary>
        /// Partial-fill velocity; Reihenfolge uses Qabfluss divided by it as flow area to get the
        /// water height.
        /// </summary>
        public double Vteilfuellung = 0;
        public double Vtrocken = 0;
        /// <summary>
        /// Ratio of Qabfluss to full-fill capacity.
        /// </summary>
        public double Auslastung = 0;

        /// <summary>
        /// Upstream edges that have arrived but are not yet merged; emptied by StepRunter once all
        /// have arrived.
        /// </summary>
        internal Stack<VerfolgungKante> oberhalb = new Stack<VerfolgungKante>();
        /// <summary>
        /// Countdown of upstream edges still to arrive; the edge is computed when it reaches zero.
        /// </summary>
        internal int anzahlOberhalbBerechnen;
        /// <summary>
        /// Fixed number of upstream edges, used to choose between the single-branch and the
        /// multi-branch merge.
        /// </summary>
        internal int anzahlOberhalb;
        /// <summary>
        /// Smallest allowed diameter in millimetres; it is taken as the maximum over upstream
        /// edges, so a redesigned pipe is never narrower than any pipe above it.
        /// </summary>
        internal int mindestdurchmesser;

        #endregion Felder

        /// <summary>
        /// Both counters start at the number of inflow edges at the upper manhole, so a start edge
        /// gets zero and is computed on its first call.
        /// </summary>
        public VerfolgungKante( KanteDO k )
        {
            this.Kante = k;
            this.anzahlOberhalbBerechnen = k.SchachtObenRef.GetZuflussKanten().Count();
            this.anzahlOberhalb = this.anzahlOberhalbBerechnen;
            // For profiled edges the current Geometrie1 (in metres) becomes the minimum in
            // millimetres, e.g. 0.3 becomes 300.
            if ( k is KanteProfilDO )
                this.mindestdurchmesser = (int)Math.Round( ( ( k as KanteProfilDO ).Geometrie1 ) * 1000 );
        }
    }

    /// <summary>
    /// One call to Reihenfolge per instance: liste is filled with Add and never cleared, so a
    /// second call throws on duplicate keys.
    /// </summary>
    public class ZebevNetzverfolgung
    {
        #region Felder

        /// <summary>
        /// Set from a report handler; once true, StepRunter stops descending further.
        /// </summary>
        private bool abbruch = false;

        /// <summary>
        /// One VerfolgungKante per edge of the system, looked up when moving downstream.
        /// </summary>
        private Dictionary<KanteDO, VerfolgungKante> liste = new Dictionary<KanteDO, VerfolgungKante>();
        private ZebevParametersatzDO zebpar = null;

        /// <summary>
        /// Phi without reduction, the starting value of every pipe's Phi iteration.
        /// </summary>
        private double phiUngemindert;
        private int reportabstand;

        /// <summary>
        /// Number of edges passed on downstream, sent as progress and compared with reportabstand.
        /// </summary>
        private int fertigeRohre;
        /// <summary>
        /// Running counter behind VerfolgungKante.Nummer.
        /// </summary>
        private int nummer;

        #endregion Felder

        public delegate void ReportEventHandler( ReportEventArgs args );

        public event ReportEventHandler ReportEvent;

        #region Methoden

        /// <summary>
        /// Sends the progress count to subscribers and takes back their abort flag; nothing happens
        /// without subscribers.
        /// </summary>
        private void FireReportEvent()
        {
            if ( this.ReportEvent != null )
            {
                var args = new ReportEventArgs();
                args.abbruch = false;
                args.abschnitt = "";
                args.simulationszeit = null;
                args.status = ReportState.Simulation;
                args.aktuellerSchritt = fertigeRohre;

                this.ReportEvent( args );

                this.abbruch = args.abbruch;
            }
        }

        #endregion Methoden

        /// <param name="parameter">
        /// Die Parameter für die Berechnung.
        /// </param>
        /// <param name="reportschritte">
        /// Wie viele Kanten sollen berechnet werden, bis ein Report geschickt wird?
        /// </param>
        public void Reihenfolge( ZebevParametersatzDO parameter, int reportschritte )
        {
            // Entry point. reportschritte must be positive, since zero makes the modulo in
            // StepRunter throw. After an abort, every remaining start edge is still computed, but
            // nothing further downstream.
            var sys = parameter.EvdaniaSystem;

            this.zebpar = parameter;
            this.reportabstand = reportschritte;
            this.phiUngemindert = this.zebpar.Phi();
            // All edges must be in liste before the walk, because StepRunter looks up downstream
            // edges by key.
            sys.GetList<KanteDO>().ForEach( k => liste.Add( k, new VerfolgungKante( k ) ) );

            // In redesign mode the existing diameters must not act as lower bounds, so only the
            // global and upstream minimums remain.
            if ( zebpar.Neubemessung )
            {
                foreach ( var item in liste )
                {
                    item.Value.mindestdurchmesser = 0;
                }
            }

            // Endsuche
            foreach ( var ende in sys.GetList<KanteDO>().Where( k => k.SchachtObenRef.GetZuflussKanten().Count() == 0 ) )
            {
                // Start edges are those whose upper manhole has no inflow edges; each starts its
                // own chain, and merging edges wait until every chain has arrived.
                var vonvorheruberhalb = liste[ende];
                StepRunter( null, vonvorheruberhalb );
            }

            // Speichern der Ergebnisse
            foreach ( var item in liste )
            {
                var vonvorher = item.Value;
                var kante = vonvorher.Kante;

                // Edges never computed keep their initial zeros and Nummer -1.
                kante.MaxZebev.ReihenfolgeNr = vonvorher.Nummer;
                kante.MaxZebev.Laenge = vonvorher.LaengeOberhalb;
                kante.MaxZebev.QRegenSumme = vonvorher.Qregen;
                kante.MaxZebev.QSchmutzSumme = vonvorher.Qschmutz;
                kante.MaxZebev.QAbfluss = vonvorher.Qabfluss;
                // Total flow time up to the lower end of the edge.
                kante.MaxZebev.FliesszeitSumme = vonvorher.TfliesOberhalb + vonvorher.Tflies;
                kante.MaxZebev.Fliesszeit = vonvorher.Tflies;
                kante.MaxZebev.Zeitbeiwert = vonvorher.Phi;

                // Load is discharge over full-fill capacity for pipes; other edges get 0.
                if ( kante is RohrDO )
                    kante.MaxZebev.Auslastung = vonvorher.Qabfluss / ( kante as RohrDO ).DurchflussVollfuellung.Value;
                else
                    kante.MaxZebev.Auslastung = 0;

                // The height comes from the partial-fill relation with the flow area Qabfluss /
                // Vteilfuellung, e.g. 0.05 m³/s at 1.25 m/s gives an area of 0.04.
                if ( vonvorher.Vteilfuellung > 0 )
                {
                    if ( kante is RohrDO )
                        kante.MaxZebev.Hoehe = ZebevTeilfuellung.HTeil( kante as RohrDO, ( vonvorher.Qabfluss / vonvorher.Vteilfuellung ) );
                    else
                        kante.MaxZebev.Hoehe = 0;

                    // Practically zero discharge reports zero velocity even though a partial-fill
                    // velocity was computed.
                    if ( vonvorher.Qabfluss < 1e-5 )
                        vonvorher.Vteilfuellung = 0;

                    kante.MaxZebev.Geschwindigkeit = vonvorher.Vteilfuellung;
                }
                else
                {
                    kante.MaxZebev.Hoehe = 0;
                    kante.MaxZebev.Geschwindigkeit = 0;
                }
                if ( kante is RohrDO )
                {
                    var rohr = kante as RohrDO;
                    // Dry-weather load uses only the summed foul flow; at 1 or more the design
                    // velocity is used instead of the partial-fill curve.
                    var aus_rohr = kante.MaxZebev.QSchmutzSumme / rohr.DurchflussVollfuellung.Value;

                    if ( aus_rohr < 1 )
                        rohr.GeschwindigkeitTrocken = rohr.GeschwindigkeitVollfuellung.Value * ZebevTeilfuellung.VTeil( rohr, aus_rohr );
                    else
                        rohr.GeschwindigkeitTrocken = kante.MaxZebev.Geschwindigkeit;

                    rohr.DurchflussTrocken = kante.MaxZebev.QSchmutzSumme;
                }
            }
        }

        /// <summary>
        /// Called once per upstream edge (or once with null for a start edge). Only the call that
        /// brings the countdown to zero merges, computes and recurses downstream, so each edge is
        /// computed after all its upstream edges and exactly once.
        /// </summary>
        private void StepRunter( VerfolgungKante oberhalb, VerfolgungKante kante )
        {
            if ( oberhalb != null )
            {
                kante.oberhalb.Push( oberhalb );
            }
            if ( kante.anzahlOberhalbBerechnen > 0 )
                kante.anzahlOberhalbBerechnen--;
            // Earlier arrivals stop here and leave their edge on the stack for the last arrival.
            if ( kante.anzahlOberhalbBerechnen > 0 )
                return;

            var rohr = kante.Kante as RohrDO;
            // Diameter in millimetres before any redesign, compared later to shift invert levels.
            var dalt = rohr != null ? rohr.Geometrie1MM : 0;
            double tflies_alt = 0;
            double qregen_alt = 0;
            bool erster = true;
            double phi_alt = 0;

            // System 2 muss eigentlich nicht durchlaufen werden
            while ( kante.oberhalb.Count > 0 )
            {
                var von = kante.oberhalb.Pop();

                kante.MaxSchritteBisAnfang = Math.Max( von.MaxSchritteBisAnfang + 1, kante.MaxSchritteBisAnfang );
                kante.LaengeOberhalb += von.LaengeOberhalb;
                kante.Qschmutz += von.Qschmutz;
                kante.mindestdurchmesser = Math.Max( kante.mindestdurchmesser, von.mindestdurchmesser );
                // Only the rain part of upstream discharge counts here; foul flow is added back
                // separately below.
                kante.QabMax = Math.Max( von.Qabfluss - von.Qschmutz, kante.QabMax );
                kante.Qtransport += von.Qregen * von.Phi;

                // Teilfläche beim Fließvorgang
                if ( kante.anzahlOberhalb > 1 )
                {
                    // The min/max values follow flow time, not flow size: the min values belong to
                    // the branch with the shorter flow time.
                    double tfliesmax = 0;
                    double tfliesmin = 0;
                    double qregenmax = 0;
                    double qregenmin = 0;
                    double phimax = 0;
                    double phimin = 0;

                    // The first popped branch only seeds the _alt values; comparison starts with
                    // the second.
                    if ( !erster )
                    {
                        if ( tflies_alt <= von.TfliesOberhalb + von.Tflies )
                        {
                            // Aktuelle Fließzeiten sind länger
                            tfliesmin = tflies_alt;
                            tfliesmax = von.TfliesOberhalb + von.Tflies;
                            qregenmin = qregen_alt;
                            qregenmax = von.Qregen;
                            phimin = phi_alt;
                            phimax = von.Phi;
                        }
                        else
                        {
                            // Vorher berechnete Fließzeiten sind länger
                            tfliesmax = tflies_alt;
                            tfliesmin = von.TfliesOberhalb + von.Tflies;
                            qregenmax = qregen_alt;
                            qregenmin = von.Qregen;
                            phimax = phi_alt;
                            phimin = von.Phi;
                        }
                    }

                    // The Phi of the branch with the longest flow time becomes PhiOberhalb.
                    if ( von.TfliesOberhalb + von.Tflies > kante.TfliesOberhalb )
                        kante.PhiOberhalb = von.Phi;

                    kante.TfliesOberhalb = Math.Max( von.TfliesOberhalb + von.Tflies, kante.TfliesOberhalb );

                    // Branch reduction is used only past the first branch, for non-foul systems,
                    // with Gleichung18 on, a pipe with area, positive flow times, and a long-time
                    // branch that is at most qregenmin * tfliesmax / 9.
                    if ( !erster
                        && zebpar.System != EKanalart.Schmutzwasser
                        && zebpar.Gleichung18
                        && rohr != null
                        && rohr.Gesamtflaeche > 1E-5
                        && tfliesmin > 0
                        && tfliesmax > 0
                        && qregenmax <= ( qregenmin * tfliesmax / 9 ) )
                    {
                        // The previous branch's contribution is removed and replaced by the
                        // combined value instead of adding von.Qregen, e.g. qregen_alt 200 at 5
                        // min and von 150 at 10 min: 200 <= 200*10/9 holds, so 200 + 150*5/10 =
                        // 275 replaces 200.
                        kante.Qregen -= qregen_alt;
                        // The combined value carries the shorter flow time forward for merging
                        // with the next branch.
                        qregen_alt = qregenmin + qregenmax * tfliesmin / tfliesmax;
                        tflies_alt = tfliesmin;
                        phi_alt = phimin; // Vorsicht. Jetzt muss sowieso neu berechnet werden
                        kante.Qregen += qregen_alt;
                    }
                    else
                    {
                        // Without reduction branches add plainly, and the _alt values keep the
                        // longest time and the summed rain for the next comparison.
                        kante.Qregen += von.Qregen;
                        if ( erster )
                        {
                            tflies_alt = von.TfliesOberhalb + von.Tflies;
                            phi_alt = von.Phi;
                            qregen_alt = von.Qregen;
                        }
                        else
                        {
                            tflies_alt = tfliesmax;
                            qregen_alt = qregenmax + qregenmin;
                            phi_alt = phimax;
                        }
                    }
                }
                else
                {
                    // A single upstream edge passes its values straight through.
                    kante.Qregen += von.Qregen;
                    kante.TfliesOberhalb = Math.Max( von.TfliesOberhalb + von.Tflies, kante.TfliesOberhalb );
                    kante.PhiOberhalb = von.Phi;
                }
                erster = false;
            }

            // Numbering after all upstream edges gives a topological order from sources to
            // outlets.
            kante.Nummer = ++nummer;

            // The pipe's own length and inflows are added only after upstream merging.
            if ( kante.Kante is RohrDO )
            {
                kante.LaengeOberhalb += rohr.Laenge;
                kante.Qregen += rohr.MaxZebev.QRegen;
                kante.Qtransport += rohr.MaxZebev.QRegen;
                kante.Qschmutz += rohr.MaxZebev.QSchmutz;
            }

            if ( kante.Kante is RohrDO )
            {
                // zeit_schritte acts as the assumed velocity: it starts at 2 and is replaced by
                // the computed partial-fill velocity until both agree.
                double zeit_schritte = 2;
                kante.Phi = phiUngemindert;
                var fertig = false;
                var iter = 0;
                int dralt_fa = 0;
                int dr_fa = 0;
                double tflies;
                double tfliesp0;
                do
                {
                    //Fließzeit innerhalb Rohr
                    tflies = rohr.Laenge / zeit_schritte / 60;
                    // Total flow time to the lower end, which decides whether Phi is reduced.
                    tfliesp0 = kante.TfliesOberhalb + tflies;

                    // Abminderung des Phi
                    if ( tfliesp0 >= zebpar.MinRegendauer.Value )
                    {
                        // Phi is only reduced once the flow time reaches MinRegendauer; below that
                        // it keeps the previous value.
                        if ( zebpar.Abminderung )
                            kante.Phi = zebpar.Phi( tfliesp0 );
                        else
                            kante.Phi = this.phiUngemindert;
                    }

                    // Die Fließzeit im Rohr muss auch für den nächsten Iterationsschritt gleich sein. *Achtung -> Spagat*
                    kante.Tflies = tflies;

                    // Abfluss
                    if ( rohr.MaxZebev.QRegen < 1e-5 )
                    {
                        // Without own rain inflow, the upstream Qregen * Phi products are used and
                        // this edge inherits PhiOberhalb.
                        switch ( zebpar.System )
                        {
                            case EKanalart.Mischwasser:
                                kante.Qabfluss = kante.Qtransport + kante.Qschmutz;
                                break;

                            case EKanalart.Regenwasser:
                                kante.Qabfluss = kante.Qtransport;
                                break;

                            case EKanalart.Schmutzwasser:
                                kante.Qabfluss = kante.Qschmutz;
                                break;
                        }
                        kante.Phi = kante.PhiOberhalb;
                    }
                    else
                    {
                        // With own rain inflow, the merged Qregen is scaled by this edge's Phi.
                        switch ( zebpar.System )
                        {
                            case EKanalart.Mischwasser:
                                kante.Qabfluss = kante.Qregen * kante.Phi + kante.Qschmutz;
                                break;

                            case EKanalart.Regenwasser:
                                kante.Qabfluss = kante.Qregen * kante.Phi;
                                break;

                            case EKanalart.Schmutzwasser:
                                kante.Qabfluss = kante.Qschmutz;
                                break;
                        }
                    }

                    // An edge without discharge and without upstream flow time gets no flow time
                    // of its own.
                    if ( kante.Qabfluss < 1e-5 && kante.TfliesOberhalb < 1e-5 )
                        kante.Tflies = 0;

                    // Bei Regenwasser darf der Abfluss an einer Kante niemals unter dem Abfluss der darauf treffenden Kante liegen.
                    if ( zebpar.System == EKanalart.Regenwasser )
                        kante.Qabfluss = Math.Max( kante.Qabfluss, kante.QabMax );
                    else
                        kante.Qabfluss = Math.Max( kante.Qabfluss, kante.QabMax + kante.Qschmutz );

                    // Redesign picks a diameter per iteration; a larger one than last time
                    // restarts the step with a raised assumed velocity.
                    if ( zebpar.Neubemessung )
                    {
                        dralt_fa = dr_fa;
                        dr_fa = Durchmesser( kante, dralt_fa );
                        // The first iteration never restarts, because dralt_fa is still 0 there.
                        if (iter > 0 && dralt_fa < dr_fa)
                        {// Mit Durchmesser größer als im letzten Schritt muss Berechnung wieder durchgenommen werden
                            zeit_schritte++;
                            iter++;
                            continue;
                        }
                    }

                    // Capacity and velocity here already reflect a diameter chosen by Durchmesser
                    // in redesign mode.
                    kante.Auslastung = kante.Qabfluss / rohr.DurchflussVollfuellung.Value;
                    // When overloaded and not redesigning, velocity is capped at full-fill
                    // velocity.
                    if ( kante.Auslastung < 1 || zebpar.Neubemessung )
                        kante.Vteilfuellung = rohr.GeschwindigkeitVollfuellung.Value * ZebevTeilfuellung.VTeil( rohr, kante.Auslastung );
                    else
                        kante.Vteilfuellung = rohr.GeschwindigkeitVollfuellung.Value;

                    // Iteration der Fließzeit innerhalb des Rohres
                    fertig = ( Math.Abs( zeit_schritte - kante.Vteilfuellung ) < 0.05 || iter > 100 );
                    // Converged when assumed and computed velocity differ by less than 0.05, or
                    // after more than 100 iterations.
                    if ( !fertig )
                    {
                        zeit_schritte = kante.Vteilfuellung;
                    }
                    else
                    {
                        // On the iteration cap the loop ends without the Phi check below.
                        if ( iter > 100 )
                            break;
                        if ( zebpar.System != EKanalart.Schmutzwasser )
                        {
                            // A reduced Phi with total flow time still under MinRegendauer and
                            // real discharge is reset to the unreduced value, and the loop runs
                            // again.
                            if ( kante.Phi != phiUngemindert
                                && kante.Tflies + kante.TfliesOberhalb < zebpar.MinRegendauer
                                && kante.Qabfluss > 0.001 )
                            {
                                // Fertig, aber noch nicht im bemessenen Bereich
                                // Iterieren
                                fertig = false;
                                zeit_schritte++;
                                kante.Phi = phiUngemindert;
                            }
                        }
                    }

                    ++iter;
                } while ( !fertig );

                // If no catalogue diameter fitted, dr_fa is 0 and the current diameter is kept as
                // the minimum passed downstream.
                if ( zebpar.Neubemessung )
                {
                    if ( dr_fa == 0 )
                        dr_fa = (int)Math.Round( rohr.Geometrie1 * 1000 );
                    kante.mindestdurchmesser = dr_fa;
                    if ( rohr != null )
                    {
                        // Anpassung der Schachthöhen
                        var dmm_diff = ( dalt - dr_fa ) / 1000.0;
                        // Difference in metres, rounded to millimetres; e.g. 300 mm old and 400 mm
                        // new gives -0.1.
                        dmm_diff = Math.Round( dmm_diff, 3 ); // Erst ab 1mm weitermachen, wg. Rundungsfehlern
                        if ( Math.Abs( dmm_diff ) > 0 )
                        {
                            // Crown-aligned shifts both inverts by the full difference (-0.1
                            // lowers them by 0.1); axis-aligned by half (0.05).
                            if ( zebpar.Orientierung == ZebevParametersatzDO.EOrientierung.Scheitelgleich )
                            {
                                if ( rohr.SohlhoeheObenNullable.HasValue )
                                    rohr.SohlhoeheOben += dmm_diff;
                                if ( rohr.SohlhoeheUntenNullable.HasValue )
                                    rohr.SohlhoeheUnten += dmm_diff;
                            }
                            else if ( zebpar.Orientierung == ZebevParametersatzDO.EOrientierung.Achsgleich )
                            {
                                if ( rohr.SohlhoeheObenNullable.HasValue )
                                    rohr.SohlhoeheOben += dmm_diff / 2;
                                if ( rohr.SohlhoeheUntenNullable.HasValue )
                                    rohr.SohlhoeheUnten += dmm_diff / 2;
                            }
                        }

                        // Falls Verringerung des Durchmessers, darauf Rücksicht nehmen...
                        if ( dmm_diff < 0 )
                        {
                            // With a negative difference the new diameter is larger and the
                            // inverts were lowered, so manhole floors above the new invert are
                            // lowered to match.
                            if ( rohr.SchachtObenRef != null && rohr.SchachtObenRef.Sohlhoehe > rohr.SohlhoeheObenOr0 )
                                rohr.SchachtObenRef.Sohlhoehe = rohr.SohlhoeheObenOr0;
                            if ( rohr.SchachtUntenRef != null && rohr.SchachtUntenRef.Sohlhoehe > rohr.SohlhoeheUntenOr0 )
                                rohr.SchachtUntenRef.Sohlhoehe = rohr.SohlhoeheUntenOr0;
                        }
                    }
                }
            }

            // Step weiter runter
            IEnumerable<KanteDO> kanten = null;
            // An edge without a lower manhole or without outflow edges is an outlet and ends the
            // chain.
            if ( kante.Kante.SchachtUntenRef != null )
                kanten = kante.Kante.SchachtUntenRef.GetAbflussKanten();

            if ( kanten == null || kanten.Count() == 0 ) return;

            // A manhole with more than one outflow edge stops the whole computation with an
            // exception.
            if ( kanten.Count() > 1 )
                throw new InvalidOperationException( string.Format( Resources.ZebevAufteilungUnzulaessig, kante.Kante.Name ) );

            var naechste_kante = kanten.First();
            var naechste = liste[naechste_kante];
            fertigeRohre++;
            // Progress is reported every reportabstand handed-over edges.
            if ((fertigeRohre % reportabstand) == 0)
                this.FireReportEvent();
            // This edge counts as one arrival at the downstream edge; that edge proceeds only once
            // all its upstream edges have done the same.
            if ( !this.abbruch )
                StepRunter( kante, naechste );
        }

        /// <summary>
        /// Tries catalogue diameters in ascending order and keeps the first that meets both
        /// minimums and loads below AuslastungsgradFaktor. Each candidate is written into the pipe
        /// and its DTO before testing, so on failure the pipe keeps the last candidate that met the
        /// minimums.
        /// </summary>
        private int Durchmesser( VerfolgungKante kante, int dralt )
        {
            var rohr = kante.Kante as RohrDO;
            // The circular list applies unless the profile is egg or mouth shaped.
            var kreis = this.zebpar.DurchmesserKreis;
            switch ( rohr.Profiltyp )
            {
                case EProfiltyp.Ei:
                    kreis = this.zebpar.DurchmesserEi;
                    break;

                case EProfiltyp.Maul:
                    kreis = this.zebpar.DurchmesserMaul;
                    break;
            }

            kreis.Sort();
            foreach ( var d in kreis )
            {
                // Example: list 300, 400, 500 with minimums 250 and 300, Qabfluss 0.12 and
                // capacities 0.1 and 0.2 at factor 0.9: 300 gives 1.2 and fails, 400 gives 0.6 and
                // is returned.
                if ( d >= zebpar.Mindestdurchmesser.Value && d >= kante.mindestdurchmesser )
                {
                    rohr.Geometrie1 = d * .001;
                    rohr.Geometrie2 = null;
                    ( rohr.DTO as IRohrDTO ).SetGeometrie( rohr.Profiltyp, rohr.Geometrie1, 0 );
                    // Capacity, velocity and area are recomputed from the DTO for the new geometry
                    // and rounded to configured precision.
                    rohr.DurchflussVollfuellung = Math.Round( ( rohr.DTO as IRohrDTO ).DurchflussVollfuellung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitDurchfluss );
                    rohr.GeschwindigkeitVollfuellung = Math.Round( ( rohr.DTO as IRohrDTO ).GeschwindigkeitVollfuellung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitGeschwindigkeit );
                    rohr.Querschnitt = Math.Round( ( rohr.DTO as IRohrDTO ).FlaecheVollfuellung, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitGeschwindigkeit );

                    rohr.MaxZebev.HydraulischerRadius = Math.Round((rohr.DTO as IRohrDTO).HydraulischerRadius, Evdania.Business.Framework.Configuration.Cfg.ExtranIO.GenauigkeitGeschwindigkeit);
                    if (kante.Qabfluss / rohr.DurchflussVollfuellung < zebpar.AuslastungsgradFaktor.Value)
                    {
                        rohr.MaxZebev.BerechneteHoehe = rohr.Geometrie1;
                        return d; // wird so stehen gelassen (kein dmin erreicht)
                    }
                }
            }

            // 0 means no diameter fitted; StepRunter treats it as keeping the current diameter.
            return 0;
        }
    }
}
