using System.Runtime.InteropServices;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    /// <summary>
    /// Kante eines Datennetzwerks.
    /// </summary>
    internal class PumpeDTO : LinkDTO, IPumpeDTO
    {
        // ReSharper disable InconsistentNaming
        [DllImport("ExtranSim.dll", EntryPoint = "PumpGetStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetStatus(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "PumpSetStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetStatus(int id_, double value_);
        
        /// <summary>
        /// The engine returns a one-byte bool, so I1 is required. Without it the default 4-byte
        /// BOOL would read extra bytes into the result.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "PumpGetStatusAN", CallingConvention = CallingConvention.Cdecl)]
        [return:MarshalAs(UnmanagedType.I1)]
        static extern bool GetStatusAN(int id_);
        
        /// <summary>
        /// Without MarshalAs, the bool argument is passed as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "PumpSetStatusAN", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetStatusAN(int id_, bool value_);

        [DllImport("ExtranSim.dll", EntryPoint = "PumpGetLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern int GetLevel(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "PumpSetLevel", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetLevel(int id_, int value_);

        /// <summary>
        /// level_ selects the stage whose accumulated time or volume is returned. It is not checked
        /// here.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "PumpGetLevelTime", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetLevelTime(int id_, int level_);

        [DllImport("ExtranSim.dll", EntryPoint = "PumpGetLevelVolume", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetLevelVolume(int id_, int level_);

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="id_">Id der Pumpe.</param>
        public PumpeDTO(int id_)
        {
            // Assigns the inherited id directly. All pump calls use it.
            id = id_;
        }

        /// <summary>
        /// Gibt den Anpassungsstatus der Pumpe zurück bzw. setzt diesen.
        /// </summary>
        public bool StatusAN
        {
            get
            {   
                return GetStatusAN(id);
            }
            set
            {
                SetStatusAN(id, value);
            }
        }

        /// <summary>
        /// Gibt die Stufe der Pumpe zurück bzw. setzt diese.
        /// </summary>
        public int Stufe
        {
            get
            {                
                return GetLevel(id);
            }
            set
            {
                SetLevel(id, value);
            }
        }

        /// <summary>
        /// Gibt den Status der Pumpe zurück bzw. setzt diesen.
        /// -1 - 0 : aus, 1 - x: an.
        /// </summary>
        public override double Status
        {
            // By the summary's convention, values from -1 to 0 mean off and values of 1 and above
            // mean on.
            get
            {
                return GetStatus(id);
            }
            set
            {
                SetStatus(id, value);
            }
        }

        /// <summary>
        /// Liefert die Zeitdauer der Stufe an.
        /// </summary>
        /// <param name="stufe"></param>
        /// <returns></returns>
        public double StufeDauer(int stufe)
        {
            // The stage number is passed through to the engine unchecked.
            return GetLevelTime(id, stufe);
        }
       
        /// <summary>
        /// Liefert das Gesamtvolumen der Stufe an.
        /// </summary>
        /// <param name="stufe"></param>
        /// <returns></returns>
        public double StufeVolumen(int stufe)
        {
            return GetLevelVolume(id, stufe);
        }
    }
}
