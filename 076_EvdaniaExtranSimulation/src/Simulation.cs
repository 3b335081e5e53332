/*
 * Implements ExtSimDll on top of the native exports. It turns the callbacks that ExtranSim.dll
 * fires during a run into .NET events, exposes error, unit, time-step and test-result queries, and
 * supplies GetValue for the Add overloads in Simulation.Scen.cs. Each Fire* method converts the
 * native OLE Automation time to DateTime, builds a TimeStepEventArg and lets subscribers change
 * it. It then hands one of its flags back to native code as the callback result.
 */
using Evdania.Basestructures;
using Evdania.Extran.Simulation.Netzobjekte;
using System;
using System.Text;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    ///     Implementiert die Schnittstellenbeschreibung IExtSimDLL und bietet somit einen Zugriff
    ///     auf die Simulation.
    /// </summary>
    internal partial class Simulation : ExtSimDll
    {
        #region Attributes

        /// <summary>
        /// These fields hold the delegates registered with native code, so they must stay
        /// referenced for the object's whole lifetime.
        /// </summary>
        private EventCallbackStep TimeStepEventCallback;
        private EventCallback FinishDryWeatherEventCallback;
        private EventCallback FinishEventCallback;
        private EventCallback GetInflowEventCallback;
        private EventCallback HotStartEventCallback;
        private EventCallback ErrorEventCallback;

        #endregion

        #region Methods

        protected void Clear()
        {
        }

        /// <summary>
        /// Returns -1e+111 for a missing value so the native side always gets a plain double. For
        /// example, GetValue((double?)null) yields -1e+111 and GetValue(2.5) yields 2.5.
        /// </summary>
        protected double GetValue(double? value_)
        {
            if (!value_.HasValue)
            {
                return -1e+111;
            }
            return value_.Value;
        }

        /// <summary>
        /// The int counterpart turns null into -2121212121 and passes any present value through
        /// unchanged.
        /// </summary>
        protected int GetValue(int? value_)
        {
            if (!value_.HasValue)
            {
                return -2121212121;
            }
            return value_.Value;
        }

        #endregion

        #region IExtSimDll Members

        /// <summary>
        /// Each read queries native code again and returns a new ErrorDTO. The message buffer holds
        /// up to 1024 characters, and the short level is cast directly to ErrorLevel.
        /// </summary>
        public IErrorDTO Error
        {
            get
            {
                short level = 0;
                long number = 0;
                var message = new StringBuilder(1024);
                GetError(out level, out number, message);

                return new ErrorDTO((ErrorLevel)level, number, message.ToString());
            }
        }

        /// <summary>
        /// The property is write-only: US selects US units, and every other value selects SI.
        /// </summary>
        public EEinheitensystem Einheitensystem
        {
            set
            {
                if (value == EEinheitensystem.US)
                {
                    SetUnitUS();
                }
                else
                {
                    SetUnitSI();
                }
            }
        }

        public double RoutingTimestepMin
        {
            get
            {
                return RoutingGetTimestepMin();
            }
        }

        public double RoutingTimestepMax
        {
            get
            {
                return RoutingGetTimestepMax();
            }
        }

        public void ResetTimestepRecord()
        {
            RoutingResetTimestepRecord();
        }

        /// <summary>
        /// Returns the native result. name gets the buffer text only on true and string.Empty on
        /// false, while value holds whatever the native call wrote.
        /// </summary>
        public bool GetExtranTestResult(out string name, out double value)
        {
            var res = false;

            value = 0.0;

            var message = new StringBuilder(1024);

            res = GetExtranTestResult_(message, out value);

            if (res)
            {
                name = message.ToString();
                return res;
            }
            else
            {
                name = string.Empty;
                return res;
            }
        }
        #endregion

        #region IExtSimDll event members

        public event TimeStepEventHandler TimeStepEvent;

        public event TimeStepEventHandler FinishDryWeatherEvent;

        public event TimeStepEventHandler FinishEvent;

        public event TimeStepEventHandler GetInflowEvent;

        public event TimeStepEventHandler HotStartEvent;

        public event TimeStepEventHandler ErrorEvent;

        /// <summary>
        /// The native time is an OLE Automation date, whole days plus a fraction of a day, so a
        /// fraction of .5 means noon. RoutingDryWeatherInit is asked on every step, and the Stop
        /// flag left by subscribers is what native code receives.
        /// </summary>
        public bool FireTimeStepEvent(long step, double time, double laenge)
        {
            DateTime date = DateTime.FromOADate(time);

            ITimeStepEventArgs args = new TimeStepEventArg(ETimeStep.TimeStep, step, date, laenge);

            if (RoutingDryWeatherInit())
            {
                args.Trockenwetterinitialisierung = true;
            }
            // As with the other handlers, nothing is invoked when no TimeStepEvent subscriber is
            // attached.
            if (TimeStepEvent != null)
            {
                TimeStepEvent.Invoke(args);
            }

            return args.Stop;
        }

        public bool FireFinishDryWeatherEvent(long step, double time)
        {
            DateTime date = DateTime.FromOADate(time);

            ITimeStepEventArgs args = new TimeStepEventArg(ETimeStep.FinishDryWeather, step, date, 0);

            if (FinishDryWeatherEvent != null)
            {
                FinishDryWeatherEvent.Invoke(args);
            }

            return args.Stop;
        }

        public bool FireFinishEvent(long step, double time)
        {
            DateTime date = DateTime.FromOADate(time);

            ITimeStepEventArgs args = new TimeStepEventArg(ETimeStep.Finish, step, date, 0);

            if (FinishEvent != null)
            {
                FinishEvent.Invoke(args);
            }

            return args.Stop;
        }

        /// <summary>
        /// Unlike the other handlers, this one returns DatenGesetzt instead of Stop, so the native
        /// caller learns whether subscribers supplied inflow data.
        /// </summary>
        public bool FireGetInflowEvent(long step, double time)
        {
            DateTime date = DateTime.FromOADate(time);

            ITimeStepEventArgs args = new TimeStepEventArg(ETimeStep.GetInflow, step, date, 0);

            if (RoutingDryWeatherInit())
            {
                args.Trockenwetterinitialisierung = true;
            }

            if (GetInflowEvent != null)
            {
                GetInflowEvent.Invoke(args);
            }

            return args.DatenGesetzt;
        }

        public bool FireHotStartEvent(long step, double time)
        {
            DateTime date = DateTime.FromOADate(time);

            ITimeStepEventArgs args = new TimeStepEventArg(ETimeStep.HotStart, step, date, 0);

            if (HotStartEvent != null)
            {
                HotStartEvent.Invoke(args);
            }

            return args.Stop;
        }

        public bool FireErrorEvent(long step, double time)
        {
            DateTime date = DateTime.FromOADate(time);

            // Error callbacks reuse the Finish step kind.
            TimeStepEventArg args = new TimeStepEventArg(ETimeStep.Finish, step, date, 0);

            if (ErrorEvent != null)
            {
                ErrorEvent.Invoke(args);
            }

            return args.Stop;
        }
        #endregion
    }
}
