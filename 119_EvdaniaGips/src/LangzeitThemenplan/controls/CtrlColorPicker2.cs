// Written for the build from its callers (the three-colour plan assistant, the model object choice, the long-term
// thematic map's labels and drawing code): the AutoCAD colour picker, which no part held. It is 090's
// CtrlColorPicker with the AutoCAD colour index (ACI, over 067's EvdaniaColor palette) its base leaves to a subclass.
using System.Drawing;
using Autodesk.AutoCAD.Colors;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using AcadColor = Autodesk.AutoCAD.Colors.Color;

namespace Evdania.Gips.LangzeitThemenplan.controls
{
    public class CtrlColorPicker2 : CtrlColorPicker
    {
        private short colorIndex = -1;

        public Point ButtonLocation { get; set; }

        public Size ButtonSize { get; set; }

        public bool ShowACITab { get; set; } = true;

        public bool ShowTrueColorTab { get; set; } = true;

        public override void Initialize(short col)
        {
            ColorIndex = col;
        }

        /// <summary>AutoCAD colour index; -1 for a true colour without index.</summary>
        public override short ColorIndex
        {
            get { return colorIndex; }
            set
            {
                colorIndex = value;
                if (value >= 0 && value < 256)
                    base.Color = EvdaniaColor.ColorOf(value);
            }
        }

        public override System.Drawing.Color Color
        {
            get { return base.Color; }
            set
            {
                var evdaniaColor = new EvdaniaColor(value);
                colorIndex = evdaniaColor.ColorIndex ?? (short)-1;
                base.Color = value;
            }
        }

        public EvdaniaColor EvdaniaColor
        {
            get { return colorIndex >= 0 ? new EvdaniaColor(colorIndex, Color) : new EvdaniaColor(Color); }
            set
            {
                if (value == null)
                    return;
                if (value.ColorIndex.HasValue)
                    ColorIndex = value.ColorIndex.Value;
                else
                    Color = value.GetColor();
            }
        }

        /// <summary>
        /// An index colour the user chooses in the host's colour dialog (GipsManager hands it to 080's colour buttons):
        /// only the index tab when <paramref name="onlyAci"/>, "by layer" offered when <paramref name="byLayer"/>, opened at
        /// the preset; cancelled, the preset (-1 without one).
        /// </summary>
        public static short GetAciColor(bool onlyAci, bool byLayer, short? preset)
        {
            var dialog = new Autodesk.AutoCAD.Windows.ColorDialog { IncludeByBlockByLayer = byLayer };
            if (onlyAci)
                dialog.SetDialogTabs(Autodesk.AutoCAD.Windows.ColorDialog.ColorTabs.ACITab);
            if (preset.HasValue)
                dialog.Color = AcadColor.FromColorIndex(preset.Value == 256 ? ColorMethod.ByLayer : ColorMethod.ByAci, preset.Value);
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return preset ?? -1;
            return dialog.Color.ColorIndex;
        }

        /// <summary>The drawing colour of a colour: by index where it has one, else the true colour.</summary>
        public static AcadColor GetAcadColor(EvdaniaColor farbe)
        {
            if (farbe == null)
                return AcadColor.FromColorIndex(ColorMethod.ByLayer, 256);
            if (farbe.ColorIndex.HasValue)
                return AcadColor.FromColorIndex(ColorMethod.ByAci, farbe.ColorIndex.Value);
            return AcadColor.FromColor(farbe.GetColor());
        }
    }
}
