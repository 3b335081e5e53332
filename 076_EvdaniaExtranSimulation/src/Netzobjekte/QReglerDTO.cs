using System.Runtime.InteropServices;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    /// <summary>
    /// Kante eines Datennetzwerks.
    /// </summary>
    internal class QReglerDTO : RohrDTO, IQReglerDTO
    {
        // ReSharper disable InconsistentNaming

        [DllImport("ExtranSim.dll", EntryPoint = "QReglerGetStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern double GetStatus(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "QReglerSetStatus", CallingConvention = CallingConvention.Cdecl)]
        static extern void SetStatus(int id_, double value_);

        // ReSharper restore InconsistentNaming

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="id_">Id des Q-Reglers.</param>
        public QReglerDTO(int id_) : base(id_)
        {
        }

        /// <summary>
        /// Gibt den Status des Q-Reglers zurück bzw. setzt diesen.
        /// 0 - geöffnet, -1 - geschlossen, 1 - volle Öffnung.
        /// </summary>
        public override double Status
        {
            // By the summary's convention, 0 means open, -1 closed and 1 fully open.
            get
            {
                return GetStatus(id);
            }
            set
            {
                SetStatus(id, value);
            }
        }
    }
}
