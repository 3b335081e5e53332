/*
 * Declares the ExtranSim.dll exports for routing time-step queries, callback registration and
 * error or test-result retrieval, plus the two delegate shapes that native code calls back
 * through. The Register* functions take an EventCallback or EventCallbackStep, and the constructor
 * in Simulation.Scen.cs passes delegates held in fields so they stay reachable while native code
 * keeps them. GetError and GetExtranTestResult_ write a UTF-16 string into a StringBuilder buffer
 * supplied by the caller.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Evdania.Extran.Simulation
{
    /// <summary>
    ///     ext_sim_dll Schnittstelle
    /// </summary>
    internal partial class Simulation
    {
        #region External methods

        /// <summary>
        /// The I1 return marshalling reads the native boolean as a single byte instead of the
        /// default four-byte value.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool RoutingDryWeatherInit();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern double RoutingGetTimestepMin();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern double RoutingGetTimestepMax();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RoutingResetTimestepRecord();

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterTimeStepCallback(EventCallbackStep callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterBeforeRoutingStepCallback(EventCallback callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterFinishDryWeatherCallback(EventCallback callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterFinishCallback(EventCallback callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterGetInflowCallback(EventCallback callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterHotStartCallback(EventCallback callback);

        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void RegisterErrorCallback(EventCallback callback);

        /// <summary>
        /// Writes the level, number and message of the current error. The caller must pass a
        /// StringBuilder with enough capacity, as the Error property does with 1024 characters.
        /// </summary>
        [DllImport("ExtranSim.dll", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        static extern void GetError(out short level_, out long number_, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder message_);

        /// <summary>
        /// EntryPoint binds the native GetExtranTestResult to this trailing-underscore name, which
        /// leaves GetExtranTestResult free for the public wrapper in Simulation.cs.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "GetExtranTestResult", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.I1)]
        static extern bool GetExtranTestResult_([MarshalAs(UnmanagedType.LPWStr)] StringBuilder message_, out double number_);
        #endregion

        #region public Functions

        /// <summary>
        /// Native code invokes this shape for the step events, and the bool result goes back to the
        /// native caller; for example, FireFinishEvent returns its Stop flag through it.
        /// </summary>
        public delegate bool EventCallback(long step_, double time_);

        public delegate bool EventCallbackStep(long step_, double time_, double laenge_);

        #endregion
    }
}
