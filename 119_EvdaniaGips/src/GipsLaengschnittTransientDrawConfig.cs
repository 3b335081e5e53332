/*
 * Holds the settings and playback state for an animated wave display in a longitudinal section,
 * shared between the code that draws it and the code that handles its control buttons. The setters
 * for colors, delay, coloring mode, loop, play and step flags raise HasChanged so that a reader
 * can notice edits; the timing, film and transparency properties do not. Colors and delay fall
 * back to the static defaults until they are first set, and the two step flags are cleared as soon
 * as they are read.
 */
using System;

namespace Evdania.Gips
{
    internal class GipsLaengschnittTransientDrawConfig
    {
        /// <summary>
        /// The DEFAULT_ values are mutable statics. The nullable-backed getters read them at each
        /// access, so changing one alters every instance whose matching property was never set. The
        /// bool and int fields below copy their default only once, at construction.
        /// </summary>
        public static short DEFAULT_COLOR_INDEX = 4;
        public static short DEFAULT_EINSTAU_COLOR_INDEX = 2;
        public static short DEFAULT_UEBERSTAU_COLOR_INDEX = 1;

        public static int DEFAULT_VERZOEGERUNG_ZEHNTEL = 2;
        public static bool DEFAULT_PLAYING = true;
        public static bool DEFAULT_SINGLESTEPPING = false;
        public static bool DEFAULT_UEBERSTAUEINSTAUANDERS = true;
        public static int DEFAULT_ZEITSCHRITT = 1;

        public Action StopAction;
        public Action PlayPauseAction;
        public Action StepBackwardAction;
        public Action StepForwardAction;
        
        private bool _onePass;
        public bool Film { get; set; }

        public bool OnePass
        {
            get { return _onePass; }
            set { _onePass = value; }
        }

        public string ResultDb { get; private set; }

        public WellenErgebnisExtranParameter Parametersatz { get; private set; }
        
        private bool _einstauUeberstauAnders = DEFAULT_UEBERSTAUEINSTAUANDERS;
        private int _zeitschritt = DEFAULT_ZEITSCHRITT;
        private bool _playing = DEFAULT_PLAYING;
        private bool _stepping = DEFAULT_SINGLESTEPPING;

        /// <summary>
        /// Null means not set yet, and the getters then return the matching DEFAULT_ value. Any
        /// set, even to the default value, pins the value for this instance.
        /// </summary>
        private int? _verzoegerungZehntel;
        private short? _farbeWasserBisScheitel;
        private short? _farbeWasserZwischenScheitelUndGOK;
        private short? _farbeWasserUeberGOK;
        private bool _loop;
        private bool _stepForward;
        private bool _stepBackward;

        public GipsLaengschnittTransientDrawConfig(string resultDb, WellenErgebnisExtranParameter parametersatz)
        {
            WelleMitTransparenz = false;
            ResultDb = resultDb;
            Parametersatz = parametersatz;
        }

        /// <summary>
        /// Set to true by most setters below; nothing in this class sets it back to false.
        /// </summary>
        public bool HasChanged { get; set; }

        #region Job-Control

        public bool EinstauUeberstauAndersFaerben
        {
            get { return _einstauUeberstauAnders; }
            set
            {
                _einstauUeberstauAnders = value;
                HasChanged = true;
            }
        }


        public int VerzoegerungZehntel
        {
            get { return _verzoegerungZehntel ?? DEFAULT_VERZOEGERUNG_ZEHNTEL; }
            set
            {
                _verzoegerungZehntel = value;
                HasChanged = true;
            }
        }

        #endregion

        public bool WelleMitTransparenz { get; set; }

        #region Colors
        public short FarbeWasserBisScheitel
        {
            get { return _farbeWasserBisScheitel ?? DEFAULT_COLOR_INDEX; }
            set
            {
                HasChanged = true;
                _farbeWasserBisScheitel = value;
            }
        }

        public short FarbeWasserZwischenScheitelUndGOK
        {
            get { return _farbeWasserZwischenScheitelUndGOK ?? DEFAULT_EINSTAU_COLOR_INDEX; }
            set
            {
                HasChanged = true;
                _farbeWasserZwischenScheitelUndGOK = value;
            }
        }

        public short FarbeWasserUeberGOK
        {
            get { return _farbeWasserUeberGOK ?? DEFAULT_UEBERSTAU_COLOR_INDEX; }
            set
            {
                HasChanged = true;
                _farbeWasserUeberGOK = value;
            }
        }       
        #endregion

        public DateTime ZeitpunktBeginn { get; set; }
        public DateTime ZeitpunktEnde { get; set; }

        /// <summary>
        /// Unlike most settings, changing it does not raise HasChanged.
        /// </summary>
        public int Zeitschritt
        {
            get { return _zeitschritt; }
            set { _zeitschritt = value; }
        }

        #region ControlButtons

        public bool Loop
        {
            get { return _loop; }
            set
            {
                _loop = value;
                HasChanged = true;
            }
        }

        public bool Playing
        {
            get { return _playing; }
            set
            {
                _playing = value;
                HasChanged = true;
            }
        }

        public bool Stepping
        {
            get { return _stepping; }
            set
            {
                _stepping = value;
                HasChanged = true;
            }
        }

        /// <summary>
        /// Read-once flag: the getter returns the stored value and clears it. After StepForward =
        /// true, the first read yields true and every later read yields false until it is set
        /// again. Any extra read, such as one from logging, uses up the step.
        /// </summary>
        public bool StepForward
        {
            get
            {
                var toret = _stepForward;
                _stepForward = false;
                return toret;
            }
            set
            {
                _stepForward = value;
                HasChanged = true;
            }
        }

        /// <summary>
        /// Same read-once rule as StepForward, applied to a step backwards.
        /// </summary>
        public bool StepBackward
        {
            get
            {
                var toret = _stepBackward;
                _stepBackward = false;
                return toret;
            }
            set
            {
                _stepBackward = value;
                HasChanged = true;
            }
        } 
        #endregion
    }
}
