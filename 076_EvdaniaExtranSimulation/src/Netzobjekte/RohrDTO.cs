/*
 * Wraps one conduit of the native ExtranSim model behind managed properties and methods,
 * identified only by the integer id given to the constructor. Every member passes that id to a
 * matching Cdecl export of ExtranSim.dll and returns the native result unchanged, so values are
 * read live on each access and nothing is cached on the managed side. SetGeometrie writes the
 * conduit's geometry. Online flow adjustment is started with one of the two
 * OnlineAnpassungDurchfluss overloads and ended with OnlineAnpassungDurchflussStop. The only
 * managed checks reject a non-finite flow and a null options object.
 */
using System;
using Evdania.Extran.Simulation.Netzobjekte;

namespace Evdania.Extran.Simulation.Netzobjekte
{
    internal class RohrDTO : Evdania.Extran.Simulation.Netzobjekte.LinkDTO, Evdania.Extran.Simulation.IRohrDTO, Evdania.Extran.Simulation.IKanteDTO, Evdania.Extran.Simulation.INetzobjektDTO
    {
        /// <summary>
        /// Each extern binds to the export named in its EntryPoint, so the managed name can differ
        /// from the native one. The library is loaded and the entry point resolved on the first
        /// call, so DllNotFoundException or EntryPointNotFoundException shows up at that call and
        /// not at construction.
        /// </summary>
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetFlowFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetFlowFull (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetVeloFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetVeloFull (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetAreaFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetAreaFull (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetHeightFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetHeightFull (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetMaxWidth", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetMaxWidth (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetRadiusFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetRadiusFull (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetSlope", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetSlope (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetSimLength", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetSimLength (int id_);

        /// <summary>
        /// The extra double carries the flaeche argument of GetHoeheTeilfuellung through to the
        /// native side unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetHeighPartFull", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetHeighPartFull (int id_, double area_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitSetGeometry", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void SetGeometry (int id_, int profile_, double geo1_, double geo2_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetWandschubspannung", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetWandschubspannung (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetWandschubspannungMin", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetWandschubspannungMin (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetZeitMitAblagerung", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetZeitMitAblagerung (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetZeitOhneAblagerung", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetZeitOhneAblagerung (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetZeitMitAblagerungProzent", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double GetZeitMitAblagerungProzent (int id_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitGetVolume", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern double ConduitGetVolume (int id_, double hoehe1, double hoehe2);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitAdjustFlow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void ConduitAdjustFlow (int id_, double measuredFlow_);

        /// <summary>
        /// The flow and eleven option values are passed by position, so their order here and in the
        /// call below must match the native signature exactly. Swapping two doubles still compiles
        /// and silently mixes up settings.
        /// </summary>
        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitAdjustFlowWithOptions", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void ConduitAdjustFlowWithOptions (int id_, double measuredFlow_, double maxMeasurementAgeSeconds_,
            double minimumMeasurementWeight_, double fadeOutDurationSeconds_, double flowAdjustmentGain_, double flowAdjustmentIntegralTimeSeconds_,
            double flowAdjustmentDeadband_, double maximumFlowAdjustment_, double maximumFlowAdjustmentRateChange_, int flowAdjustmentMethod_,
            double flowConstraintTimeConstantSeconds_, double flowConstraintStrength_);

        [System.Runtime.InteropServices.DllImport (@"ExtranSim.dll", EntryPoint = "ConduitStopAdjustFlow", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern void ConduitStopAdjustFlow (int id_);

        /// <summary>
        /// Only stores the id in the inherited id field and makes no native call. An id the native
        /// model does not know is therefore not detected until the first property read or method
        /// call.
        /// </summary>
        public RohrDTO(int id_)
        {
            this.id = id_;
        }

        public double DurchflussVollfuellung
        {
            get { return RohrDTO.GetFlowFull(this.id); }
        }

        public double GeschwindigkeitVollfuellung
        {
            get { return RohrDTO.GetVeloFull(this.id); }
        }

        public double FlaecheVollfuellung
        {
            get { return RohrDTO.GetAreaFull(this.id); }
        }

        public double HoeheVollfuellung
        {
            get { return RohrDTO.GetHeightFull(this.id); }
        }

        public double MaximaleBreite
        {
            get { return RohrDTO.GetMaxWidth(this.id); }
        }

        public double HydraulischerRadius
        {
            get { return RohrDTO.GetRadiusFull(this.id); }
        }

        public double Gefaelle
        {
            get { return RohrDTO.GetSlope(this.id); }
        }

        /// <summary>
        /// Overrides the base member, so callers holding a LinkDTO also get the length from the
        /// conduit export.
        /// </summary>
        public override double LaengeSimulation
        {
            get { return RohrDTO.GetSimLength(this.id); }
        }

        public double Wandschubspannung
        {
            get { return RohrDTO.GetWandschubspannung(this.id); }
        }

        public double WandschubspannungMin
        {
            get { return RohrDTO.GetWandschubspannungMin(this.id); }
        }

        public double ZeitMitAblagerung
        {
            get { return RohrDTO.GetZeitMitAblagerung(this.id); }
        }

        public double ZeitOhneAblagerung
        {
            get { return RohrDTO.GetZeitOhneAblagerung(this.id); }
        }

        public double ZeitMitAblagerungProzent
        {
            get { return RohrDTO.GetZeitMitAblagerungProzent(this.id); }
        }

        /// <summary>
        /// Overrides the base member. flaeche is passed on unchecked, so negative or oversized
        /// areas get whatever ExtranSim returns.
        /// </summary>
        public override double GetHoeheTeilfuellung(double flaeche)
        {
            return RohrDTO.GetHeighPartFull(this.id, flaeche);
        }

        /// <summary>
        /// The enum is cast to its underlying integer, so the native side relies on the numeric
        /// values of the EProfiltyp members. Renumbering or reordering the enum changes which
        /// profile gets set. geo1 and geo2 are passed on without checks.
        /// </summary>
        public void SetGeometrie(EProfiltyp profil, double geo1, double geo2)
        {
            RohrDTO.SetGeometry(this.id, (int)profil, geo1, geo2);
        }

        /// <summary>
        /// Both heights go to the native side unchanged. This instance's id selects the conduit.
        /// </summary>
        public double GetVolume(double hoehe1, double hoehe2)
        {
            return RohrDTO.ConduitGetVolume(this.id, hoehe1, hoehe2);
        }

        /// <summary>
        /// Fixes flow in the conduit. For online flow adjustment. Default parameter
        /// for online adjustment are used.
        /// </summary>
        public void OnlineAnpassungDurchfluss(double durchfluss)
        {
            // NaN and both infinities are rejected before anything reaches native code. Zero and
            // negative finite flows pass and are sent on.
            if (double.IsNaN(durchfluss) || double.IsInfinity(durchfluss))
                throw new ArgumentOutOfRangeException("durchfluss");

            RohrDTO.ConduitAdjustFlow(this.id, durchfluss);
        }

        /// <summary>
        /// Fixes flow in the conduit. For online flow adjustment.
        /// Customized parameter settings are used
        /// </summary>
        public void OnlineAnpassungDurchfluss (double durchfluss, OnlineAdjustmentOptions options)
        {
            // The checks run in this order: the flow value, then null options, then
            // options.Validate(). An exception from any of them ends the call before the native
            // side is touched.
            if (double.IsNaN(durchfluss) || double.IsInfinity(durchfluss))
                throw new ArgumentOutOfRangeException("durchfluss");

            if (options == null)
                throw new ArgumentNullException("options");

            options.Validate();

            // FlowAdjustmentMethod is cast to int, so the native side sees the enum's numeric
            // value. The unqualified id is the same inherited field that the other members read as
            // this.id.
            RohrDTO.ConduitAdjustFlowWithOptions(id,
                durchfluss,
                options.MaxMeasurementAgeSeconds,
                options.MinimumMeasurementWeight,
                options.FadeOutDurationSeconds,
                options.FlowAdjustmentGain,
                options.FlowAdjustmentIntegralTimeSeconds,
                options.FlowAdjustmentDeadband,
                options.MaximumFlowAdjustment,
                options.MaximumFlowAdjustmentRateChange,
                (int)options.FlowAdjustmentMethod,
                options.FlowConstraintTimeConstantSeconds,
                options.FlowConstraintStrength);
        }

        /// <summary>
        /// The managed side keeps no flag for whether an adjustment is running. A stop call with no
        /// adjustment active is left entirely to ExtranSim.
        /// </summary>
        public void OnlineAnpassungDurchflussStop ()
        {
            RohrDTO.ConduitStopAdjustFlow(id);
        }
    }
}
