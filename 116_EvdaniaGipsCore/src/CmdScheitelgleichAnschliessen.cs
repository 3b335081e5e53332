/*
 * Makes two sewer pipes that meet at a shared manhole crown-equal: Haltung2's invert at that
 * manhole is set so that both pipe crowns lie at the same height, and the manhole floor is lowered
 * if the new invert falls below it. Berechne does the work for both uses. The public properties
 * call it without writing, as a preview, while ScheitelgleichAnschliessen validates the pair and
 * then calls it with set=true. Results are held in two nullable fields, and every Berechne call
 * resets them first.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core
{
    public class CmdScheitelgleichAnschliessen
    {
        /// <summary>
        /// Haltung2's new invert at the shared manhole; null when the pair cannot be matched.
        /// </summary>
        private double? sohlhoehe2Neu;
        /// <summary>
        /// Filled only when the new invert lies below the manhole's existing floor, meaning the
        /// floor has to follow the pipe down.
        /// </summary>
        private double? sohlhoeheSchachtNeu;

        public RohrDO Haltung1 { get; set; }
        public RohrDO Haltung2 { get; set; }

        /// <summary>
        /// Prüft ob die Scheitelhöhen korrekt sind (dies ist der Fall, wenn die Profilhöhe vorhanden ist und die Haltungen über einen Schacht verbunden sind)
        /// und setzt, wenn alles in Ordnung ist, die Scheitelgleichheit
        /// </summary>
        /// <returns>True, wenn die Scheitelhöhen abgeglichen werden, ansonsten false</returns>
        public bool ScheitelgleichAnschliessen()
        {
            // Rejects missing or identical pipes, and pairs that share no manhole in flow order. A
            // pair is accepted if Haltung1's upper manhole is Haltung2's lower one, or if
            // Haltung1's lower manhole is Haltung2's upper one.
            if (this.Haltung1 == null || this.Haltung2 == null
                || this.Haltung1 == this.Haltung2
                || ((this.Haltung1.SchachtObenRef == null || this.Haltung1.SchachtObenRef != this.Haltung2.SchachtUntenRef) && (this.Haltung1.SchachtUntenRef == null || this.Haltung1.SchachtUntenRef != this.Haltung2.SchachtObenRef)))
                return false;

            if (!this.Haltung1.GetProfilHoeheMM().HasValue || !this.Haltung2.GetProfilHoeheMM().HasValue)
                return false;

            this.Berechne(true);
            return true;
        }

        /// <summary>
        /// With set=false only the two fields are filled; with set=true Haltung2 and its manhole
        /// are written as well. It repeats the checks of ScheitelgleichAnschliessen because the
        /// property getters call it directly.
        /// </summary>
        private void Berechne(bool set = false)
        {
            this.sohlhoehe2Neu = null;
            this.sohlhoeheSchachtNeu = null;

            if (this.Haltung1 == null || this.Haltung2 == null
                || this.Haltung1 == this.Haltung2
                || ((this.Haltung1.SchachtObenRef == null || this.Haltung1.SchachtObenRef != this.Haltung2.SchachtUntenRef) && (this.Haltung1.SchachtUntenRef == null || this.Haltung1.SchachtUntenRef != this.Haltung2.SchachtObenRef))
            )
                return;

            if (!this.Haltung1.GetProfilHoeheMM().HasValue || !this.Haltung2.GetProfilHoeheMM().HasValue)
                return;

            // Profile heights are in millimetres, and dividing by 1000 gives metres. Example: 500
            // mm and 300 mm give 0.2, so an invert of 100.00 yields 100.20, and both crowns then
            // sit at 100.50.
            double diffProfilhoehe = (this.Haltung1.GetProfilHoeheMM().Value - this.Haltung2.GetProfilHoeheMM().Value) / 1000.0;

            if (this.Haltung1.SchachtUntenRef != null && this.Haltung1.SchachtUntenRef == this.Haltung2.SchachtObenRef
                && this.Haltung1.SohlhoeheUntenNullable.HasValue)
            {
                this.sohlhoehe2Neu = this.Haltung1.SohlhoeheUntenOr0 + diffProfilhoehe;
                if (set)
                {
                    this.Haltung2.SohlhoeheOben = this.sohlhoehe2Neu.Value;
                }

                // The comparison is false when the floor is null, and the branch only lowers the
                // manhole floor, never raises it.
                if (this.Haltung2.SchachtObenRef.Sohlhoehe0.HasValue && this.sohlhoehe2Neu < this.Haltung2.SchachtObenRef.Sohlhoehe0)
                {
                    this.sohlhoeheSchachtNeu = this.sohlhoehe2Neu;
                    if (set)
                    {
                        this.Haltung2.SchachtObenRef.Sohlhoehe0 = this.sohlhoehe2Neu;
                    }
                }
            }
            else if (this.Haltung1.SchachtObenRef != null && this.Haltung1.SchachtObenRef == this.Haltung2.SchachtUntenRef)
            {
                // Haltung2 flows into Haltung1's upper manhole, so Haltung2's lower invert is
                // matched to Haltung1's upper invert.
                this.sohlhoehe2Neu = this.Haltung1.SohlhoeheObenOr0 + diffProfilhoehe;
                if (set)
                {
                    this.Haltung2.SohlhoeheUnten = this.sohlhoehe2Neu.Value;
                }

                if (this.Haltung2.SchachtUntenRef.Sohlhoehe0.HasValue && this.sohlhoehe2Neu < this.Haltung2.SchachtUntenRef.Sohlhoehe0)
                {
                    this.sohlhoeheSchachtNeu = this.sohlhoehe2Neu;
                    if (set)
                    {
                        this.Haltung2.SchachtUntenRef.Sohlhoehe0 = this.sohlhoehe2Neu;
                    }
                }
            }
        }

        public double? Sohlhoehe2Neu
        {
            get
            {
                // Recomputed on each read so the preview follows the current pipes; nothing is
                // written.
                this.Berechne();
                return this.sohlhoehe2Neu;
            }
        }

        public double? SohlhoeheSchachtNeu
        {
            get
            {
                this.Berechne();
                return this.sohlhoeheSchachtNeu;
            }
        }

        public void Reset()
        {
            // Clears both pipes and the cached results so the command can be reused for a new
            // pair.
            this.Haltung1 = this.Haltung2 = null;
            this.sohlhoehe2Neu = this.sohlhoeheSchachtNeu = null;
        }
    }
}
