/*
 * Abstract base for a module coupled to other models through an engine. It keeps the engine passed
 * to the constructor and gives subclasses small protected wrappers that register rows and columns
 * in the engine's exchange table, read and write cells by those indices, and report balance
 * entries to the engine. Every lifecycle step of ICouplingModule is left abstract. The message
 * callback is only stored here for subclasses to use. Validated is raised only when a subclass
 * calls OnValidated.
 */
using System;
using Evdania.Business.Framework;

namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Implementastion of ICouplingModule for coupling with Hystem-Exatran using a data exchange table.
    /// </summary>
    public abstract class CouplingModule : ICouplingModule
    {
        protected readonly ICouplingEngine _engine;
        /// <summary>
        /// Stays null until SetMessageDelegate is called, so a subclass must check it before
        /// invoking.
        /// </summary>
        protected Action<ValidateResult> _messageCallback;

        public abstract string Name { get; }


        #region [Implementation of ICouplingModule]

        public string Jobname { get; set; }

        public double PrintInterval { get; set; }

        public abstract void InitModule();

        public abstract void WriteInitialExchangeTableData();

        public abstract void ReadData();

        public abstract void InitSim(DateTime simulationStart, double simulationDuration, string rainFileName);

        public abstract double GetNextExchangeTimestep(double currentEngineTime);

        public abstract void SimulateToTime(double t);

        public abstract void WriteBalanceData();

        public abstract void TerminateSimulation();

        public abstract string GetLastError();




        /// <summary>
        /// Replaces any earlier callback, and passing null clears it; being virtual, a subclass can
        /// wrap or forward it.
        /// </summary>
        public virtual void SetMessageDelegate(Action<ValidateResult> callback)
        {
            _messageCallback = callback;
        }

        /// <summary>
        /// Occurs when validate is invoked
        /// </summary>
        public event EventHandler Validated;

        protected void OnValidated()
        {
            // The null-conditional call turns raising the event into a no-op when nobody has
            // subscribed.
            Validated?.Invoke(this, new EventArgs());
        }


        #endregion

        /// <summary>
        /// The engine is stored without a null check; each protected helper below dereferences it,
        /// so a null engine fails only at first use.
        /// </summary>
        protected CouplingModule(ICouplingEngine engine)
        {
            _engine = engine;
        }


        #region [Methods for child classes]

        /// <summary>
        /// The returned row index is the locationIndex that GetExchangeValue and SetExchangeValue
        /// expect, so subclasses keep it.
        /// </summary>
        protected int RegisterExchangeLocationName(string locationName)
        {
            return _engine.ExchangeTable.RegisterRow(locationName);
        }

        /// <summary>
        /// The returned column index is the attributeIndex used for the same cell access.
        /// </summary>
        protected int RegisterExchangeAttribute(IColumnDefinition columnDefinition)
        {
            return _engine.ExchangeTable.RegisterColumn(columnDefinition);
        }

        protected double GetExchangeValue(int locationIndex, int attributeIndex)
        {
            return _engine.ExchangeTable.GetValue(locationIndex, attributeIndex);
        }

        protected void SetExchangeValue(int locationIndex, int attributeIndex, double value)
        {
            _engine.ExchangeTable.SetValue(locationIndex, attributeIndex, value);
        }

        protected void AnnounceBalanceEntry(string name, string comment, EBalanceType type, double value)
        {
            _engine.AnnounceBalanceEntry(name, comment, type, value);
        }

        #endregion

    }
}
