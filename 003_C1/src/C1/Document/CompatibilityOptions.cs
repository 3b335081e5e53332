/*
 * Stores rendering and export compatibility switches as bits packed into one integer, with a
 * separate borders mode. Each boolean property reads or writes its own bit through Utils.GetFlag
 * and Utils.SetFlag on the shared _flags field. AssignFrom copies the flag bits and the borders
 * mode from another instance, and Reset returns both to their defaults.
 */
using System.ComponentModel;

namespace C1.Document
{
    public class CompatibilityOptions
    {
        internal const int FlagOne = 0x01;
        internal const int FlagTwo = 0x02;
        internal const int FlagFour = 0x04;
        internal const int FlagEight = 0x08;
        internal const int KeepImagesFlag = 0x10; 
        internal const int StretchBarCodesFlag = 0x20;
        internal const int UseGdiLinesFlag = 0x40;
        internal const int ClipPageFlag = 0x80;
        internal const int UseGdiTextLayoutFlag = 0x100;
        /// <summary>
        /// Equals KeepImagesFlag alone, so a new or reset instance has KeepImages true and every
        /// other flag property false. This matches the DefaultValue attributes below.
        /// </summary>
        internal const int DefaultFlags = 0x10;

        /// <summary>
        /// Every boolean option lives in this one field. Reading or writing one option changes only
        /// its own bit.
        /// </summary>
        private int _flags = DefaultFlags;

        internal const BordersModeEnum DefaultBordersMode = BordersModeEnum.Default;
        internal const bool ReservedOptionL = false;
        internal const bool ReservedOptionM = false;
        internal const bool ReservedOptionN = false;
        internal const bool ReservedOptionO = false;
        internal const bool ReservedOptionP = true;
        internal const bool ReservedOptionQ = false;
        internal const bool ReservedOptionR = false;
        internal const bool ReservedOptionS = false;


        private BordersModeEnum _bordersMode;

        /// <summary>
        /// Copies only the two backing fields, so the copy does not depend on the source
        /// afterwards. A null source throws.
        /// </summary>
        public void AssignFrom(CompatibilityOptions source)
        {
            _flags = source._flags;
            _bordersMode = source._bordersMode;
        }

        public void Reset()
        {
            // Flags return to 0x10, which turns KeepImages back on and the other flag bits off.
            _flags = DefaultFlags;
            _bordersMode = BordersModeEnum.Default;
        }


        [DefaultValue(BordersModeEnum.Default)]
        public BordersModeEnum BordersMode
        {
            get
            {
                return _bordersMode;
            }
            set
            {
                _bordersMode = value;
            }
        }

        [DefaultValue(true)]
        public bool KeepImages
        {
            get { return Utils.GetFlag(_flags, KeepImagesFlag); }
            set { Utils.SetFlag(ref _flags, KeepImagesFlag, value); }
        }

        [DefaultValue(false)]
        public bool StretchBarCodesAsImages
        {
            get { return Utils.GetFlag(_flags, StretchBarCodesFlag); }
            set { Utils.SetFlag(ref _flags, StretchBarCodesFlag, value); }
        }

        [DefaultValue(false)]
        public bool UseGdiLinesInPdfExport
        {
            get { return Utils.GetFlag(_flags, UseGdiLinesFlag); }
            set { Utils.SetFlag(ref _flags, UseGdiLinesFlag, value); }
        }

        /// <summary>
        /// Has no DefaultValue attribute, but it starts false because ClipPageFlag is not set in
        /// DefaultFlags.
        /// </summary>
        public bool ClipPage
        {
            get { return Utils.GetFlag(_flags, ClipPageFlag); }
            set { Utils.SetFlag(ref _flags, ClipPageFlag, value); }
        }

        /// <summary>
        /// Also starts false, since UseGdiTextLayoutFlag is not part of DefaultFlags.
        /// </summary>
        public bool UseGdiCompatibleTextLayout
        {
            get { return Utils.GetFlag(_flags, UseGdiTextLayoutFlag); }
            set { Utils.SetFlag(ref _flags, UseGdiTextLayoutFlag, value); }
        }


    }
}
