using Evdania.Business.Framework;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Basis der Ergebnisschreiber in die Ergebnisdatenbank (ReportDatabase) des Systems.
    /// </summary>
    public abstract class ReportDBBasis
    {
        protected EvdaniaSystem extranSystem;

        /// <summary>
        /// Das System, in dessen Ergebnisdatenbank geschrieben wird.
        /// </summary>
        public EvdaniaSystem ExtranSystem
        {
            get { return extranSystem; }
            set { extranSystem = value; }
        }

        /// <summary>
        /// Während einer Online-Simulation werden keine Zeitschritte geschrieben.
        /// </summary>
        public bool IsHEOnlineSim { get; set; }

        public virtual void Open()
        {
        }

        public virtual void Close()
        {
        }

        /// <summary>
        /// Ende des letzten Zeitschritts: jeder Zeitschritt ist beim Aufruf schon geschrieben, nichts steht aus.
        /// </summary>
        public virtual void EndTimestep()
        {
        }
    }
}
