/*
 * Exposes the results of one native structure record in ExtranSim.dll, keyed by an integer id.
 * Each instance method forwards its id, plus an optional category or event kind, to a Cdecl entry
 * point and returns the value unchanged. Time values are the exception: they arrive as OLE
 * Automation date doubles and are turned into DateTime. AddElement registers elements under the id
 * on the native side. Nothing is cached in this class, so every getter reads the native library's
 * current value at the moment it is called.
 */
using System.Runtime.InteropServices;
using System;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class BauwerkDTO : ExtSimDll, IBauwerkDTO
    {
        /// <summary>
        /// Native key for every call. Within this class only the constructor assigns it.
        /// </summary>
        protected int id;

        /// <summary>
        /// The string crosses as a pointer to a null-terminated UTF-16 buffer. The bool uses
        /// default P/Invoke marshalling as a 4-byte Win32 BOOL. The native signature must match
        /// both.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "AddBauwerkElement", CallingConvention = CallingConvention.Cdecl)]
        private static extern void AddBauwerkElement(int id_, [MarshalAs(UnmanagedType.LPWStr)] string name_, bool isNode_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkVolume(int id_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkDauer", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkDauer(int id_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkAnfangDurchfluss", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkAnfangDurchfluss(int id_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEndeDurchfluss", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkEndeDurchfluss(int id_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkMaxVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkMaxVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkMaxDrosselabfluss", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkMaxDrosselabfluss(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkTimeMaxVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkTimeMaxVolume(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEreignisse", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetBauwerkEreignisse(int id_, int kategorie_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkKalendertage", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetBauwerkKalendertage(int id_, int kategorie_);

        /// <summary>
        /// Default bool return marshalling reads a 4-byte BOOL, so any nonzero native value becomes
        /// true.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkInEvent", CallingConvention = CallingConvention.Cdecl)]
        private static extern bool GetBauwerkInEvent(int id_, int kategorie_);

        /// <summary>
        /// This group takes the enum itself rather than an int. It is marshalled as the enum's
        /// underlying integer value.
        /// </summary>
        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEventVolume", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventVolume(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEventStart", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventStart(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEventEnd", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetEventEnd(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkEventCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetEventCount(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "SetBauwerkEventCount", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetEventCount(int id_, EBauwerkEreignis kategorie, int value_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkDrosselAbfluss", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetDrosselAbfluss(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkDrosselAbflussStart", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetDrosselAbflussStart(int id_, EBauwerkEreignis kategorie);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkZentralbeckenEntlastungsvolumen", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkZentralbeckenEntlastungsvolumen(int id_);

        [DllImport("ExtranSim.dll", EntryPoint = "GetBauwerkZentralbeckenEntlastungsfracht", CallingConvention = CallingConvention.Cdecl)]
        private static extern double GetBauwerkZentralbeckenEntlastungsfracht(int id_, int index_);

        public BauwerkDTO(int id_)
        {
            id = id_;
        }

        /// <summary>
        /// Casts the category to int and passes name and isNode through unchanged, registering the
        /// element under this object's id.
        /// </summary>
        public void AddElement(string name, bool isNode, EKategorieBauwerk kategorie)
        {
            AddBauwerkElement(id, name, isNode, (int)kategorie);
        }

        public double GetVolume(EKategorieBauwerk kategorie)
        {
            return GetBauwerkVolume(id, (int)kategorie);
        }

        public double GetMaxVolume()
        {
            return GetBauwerkMaxVolume(id);
        }

        public double GetMaxDrosselabfluss()
        {
            return GetBauwerkMaxDrosselabfluss(id);
        }

        /// <summary>
        /// The native double is an OLE Automation date: the whole part counts days and the fraction
        /// is the time of day, so x.5 is noon. FromOADate throws ArgumentException if the value
        /// lies outside its supported range.
        /// </summary>
        public DateTime GetTimeMaxVolume()
        {
            return DateTime.FromOADate(GetBauwerkTimeMaxVolume(id));
        }

        public double GetDauer(EKategorieBauwerk kategorie)
        {
            return GetBauwerkDauer(id, (int)kategorie);
        }

        /// <summary>
        /// Same OA-date conversion as GetTimeMaxVolume, selected by category.
        /// </summary>
        public DateTime GetAnfangDurchfluss(EKategorieBauwerk kategorie)
        {
            return DateTime.FromOADate(GetBauwerkAnfangDurchfluss(id, (int)kategorie));
        }

        public DateTime GetEndeDurchfluss(EKategorieBauwerk kategorie)
        {
            return DateTime.FromOADate(GetBauwerkEndeDurchfluss(id, (int)kategorie));
        }

        /// <summary>
        /// Takes an event kind but sends it through the int-typed import via a cast, unlike the
        /// enum-typed event methods below.
        /// </summary>
        public int GetEreignisse(EBauwerkEreignis kategorie)
        {
            return GetBauwerkEreignisse(id, (int)kategorie);
        }

        public int GetKalendertage(EBauwerkEreignis kategorie)
        {
            return GetBauwerkKalendertage(id, (int)kategorie);
        }

        public double Wasserstand { get { return 0; } set { } }

        public void Validate()
        {
        }

        public bool GetImEreignis(EBauwerkEreignis kategorie)
        {
            return GetBauwerkInEvent(id, (int)kategorie);
        }

        public double GetEreignisVolumen(EBauwerkEreignis kategorie)
        {
            return GetEventVolume(id, kategorie);
        }

        public DateTime GetEreignisAnfang(EBauwerkEreignis kategorie)
        {
            // Start and end use the same OA-date conversion, per event kind.
            return DateTime.FromOADate(GetEventStart(id, kategorie));
        }

        public DateTime GetEreignisEnde(EBauwerkEreignis kategorie)
        {
            return DateTime.FromOADate(GetEventEnd(id, kategorie));
        }

        public int GetEreignisAnzahl(EBauwerkEreignis kategorie)
        {
            return GetEventCount(id, kategorie);
        }

        /// <summary>
        /// The count is held only on the native side. This object stores nothing, so
        /// GetEreignisAnzahl asks the native library again.
        /// </summary>
        public void SetEreignisAnzahl(EBauwerkEreignis kategorie, int anzahl)
        {
            SetEventCount(id, kategorie, anzahl);
        }

        public double GetDrosselabfluss(EBauwerkEreignis kategorie)
        {
            return GetDrosselAbfluss(id, kategorie);
        }

        public double GetDrosselabflussStart(EBauwerkEreignis kategorie)
        {
            return GetDrosselAbflussStart(id, kategorie);
        }

        public double GetZentralbeckenEntlastungsvolumen()
        {
            return GetBauwerkZentralbeckenEntlastungsvolumen(id);
        }

        /// <summary>
        /// stoffId is passed as the native index argument; nothing here checks its range.
        /// </summary>
        public double GetZentralbeckenEntlastungsfracht(int stoffId)
        {
            return GetBauwerkZentralbeckenEntlastungsfracht(id, stoffId);
        }
    }
}
