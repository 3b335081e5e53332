/*
 * Holds the playback and colour settings for animating water levels in a longitudinal section,
 * together with the result database name and run parameters fixed at construction. Nullable
 * backing fields fall back to the public static defaults when read, and most setters raise
 * HasChanged so that code polling this object can detect edits. StepForward and StepBackward are
 * one-shot requests: a read returns the pending value and clears it. The four Action fields are
 * public hooks that this class never invokes itself.
 */
using System;
using Evdania.Extran.Database;

namespace Evdania.Gips
{
    internal class GipsLaengschnittTransientDrawConfig
    {
        /// <summary>
        /// Defaults are mutable static fields, not constants. Getters read them whenever a nullable
        /// field is unset, so changing one affects every instance whose value was never set.
        /// </summary>
        public static short DEFAULT_COLOR_INDEX = 4;
        public static short DEFAULT_EINSTAU_COLOR_INDEX = 2;
        public static short DEFAULT_UEBERSTAU_COLOR_INDEX = 1;
        public static int DEFAULT_VERZOEGERUNG_ZEHNTEL = 2;
        public static int DEFAULT_ZEITSCHRITT = 1;
        public static bool DEFAULT_PLAYING = true;
        public static bool DEFAULT_SINGLESTEPPING = false;
        public static bool DEFAULT_UEBERSTAUEINSTAUANDERS = true;

        private bool _einstauUeberstauAnders = DEFAULT_UEBERSTAUEINSTAUANDERS;
        private int _zeitschritt = DEFAULT_ZEITSCHRITT;
        private bool _playing = DEFAULT_PLAYING;
        private bool _stepping = DEFAULT_SINGLESTEPPING;

        /// <summary>
        /// Callbacks assigned from outside; nothing in this class invokes them.
        /// </summary>
        public Action StopAction;
        public Action PlayPauseAction;
        public Action StepBackwardAction;
        public Action StepForwardAction;

        public GipsLaengschnittTransientDrawConfig(string resultDb, WellenErgebnisExtranParameter parametersatz)
        {
            WelleMitTransparenz = false;

            ResultDb = resultDb;
            Parametersatz = parametersatz;
        }
        
        /// <summary>
        /// Null means the value was never set, and the matching getter then returns the current
        /// default.
        /// </summary>
        private int? _verzoegerungZehntel;
        private short? _farbeWasserBisScheitel;
        private short? _farbeWasserZwischenScheitelUndGOK;
        private short? _farbeWasserUeberGOK;
        private bool _onePass;
        private bool _loop;
        private bool _stepForward;
        private bool _stepBackward;

        /// <summary>
        /// Most setters set this to true, and nothing here resets it, so whoever reads it must
        /// clear it.
        /// </summary>
        public bool HasChanged { get; set; }

        public bool Film { get; set; }

        public bool EinstauUeberstauAndersFaerben
        {
            get => _einstauUeberstauAnders;
            set
            {
                _einstauUeberstauAnders = value;
                HasChanged = true;
            }
        }

        public int VerzoegerungZehntel
        {
            get => _verzoegerungZehntel.HasValue ? _verzoegerungZehntel.Value : DEFAULT_VERZOEGERUNG_ZEHNTEL;
            set
            {
                _verzoegerungZehntel = value;
                HasChanged = true;
            }
        }

        /// <summary>
        /// Unlike most setters, this one does not raise HasChanged; Zeitschritt, Film,
        /// WelleMitTransparenz and the time range behave the same way.
        /// </summary>
        public bool OnePass { get => _onePass; set => _onePass = value; }

        public bool WelleMitTransparenz { get; set; }

        public short FarbeWasserBisScheitel
        {
            get => _farbeWasserBisScheitel.HasValue ? _farbeWasserBisScheitel.Value : DEFAULT_COLOR_INDEX;

            set
            {
                HasChanged = true;
                _farbeWasserBisScheitel = value;
            }
        }

        public short FarbeWasserZwischenScheitelUndGOK
        {
            get => _farbeWasserZwischenScheitelUndGOK.HasValue ? _farbeWasserZwischenScheitelUndGOK.Value : DEFAULT_EINSTAU_COLOR_INDEX;

            set
            {
                HasChanged = true;
                _farbeWasserZwischenScheitelUndGOK = value;
            }
        }

        public short FarbeWasserUeberGOK
        {
            get => _farbeWasserUeberGOK.HasValue ? _farbeWasserUeberGOK.Value : DEFAULT_UEBERSTAU_COLOR_INDEX;

            set
            {
                HasChanged = true;
                _farbeWasserUeberGOK = value;
            }
        }

        public string ResultDb { get; private set; }

        public WellenErgebnisExtranParameter Parametersatz { get; private set; }

        public DateTime ZeitpunktBeginn { get; set; }

        public DateTime ZeitpunktEnde { get; set; }

        public int Zeitschritt { get => _zeitschritt; set => _zeitschritt = value; }

        public bool Loop { get => _loop; set { _loop = value; HasChanged = true; } }

        public bool Playing { get => _playing; set { _playing = value; HasChanged = true; } }

        public bool Stepping { get => _stepping; set { _stepping = value; HasChanged = true; } }

        public bool StepForward
        {
            get
            {
                // Read-once: the first read after a set returns true and clears the flag, so a
                // second read in the same frame sees false.
                var ret = _stepForward;
                _stepForward = false;
                return ret;
            }
            set
            {
                _stepForward = value;
                HasChanged = true;
            }
        }

        public bool StepBackward
        {
            get
            {
                var ret = _stepBackward;
                _stepBackward = false;
                return ret;
            }
            set
            {
                _stepBackward = value;
                HasChanged = true;
            }
        }
    }
}
