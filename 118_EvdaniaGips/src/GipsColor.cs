/*
 * Converts between this color's stored ACI index and RGB value and a Teigha color object; the
 * getter prefers the index, and the setter fills or clears the two stored fields depending on the
 * color method of the value it is given.
 */
namespace Evdania.Gips
{
    using Evdania.Basestructures;

    public class GipsColor : EvdaniaColor
    {
        public GipsColor()
            : base()
        {
        }

        public GipsColor(short? index, int? farbe) : base(index, farbe) { }


        public Teigha.Colors.Color AcadColor
        {
            get
            {
                // The index wins over the RGB value, so a color carrying both comes back as an ACI
                // color.
                if (this.ColorIndex.HasValue)
                {
                    return Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, this.ColorIndex.Value);
                }
                else if (this.Color.HasValue)
                {
                    return Teigha.Colors.Color.FromColor(this.Color.Value);

                }
                else
                {
                    // With neither field set, ACI 256 is returned, which in the ACI scheme means
                    // ByLayer.
                    return Teigha.Colors.Color.FromColorIndex(Teigha.Colors.ColorMethod.ByAci, (short)256);
                }
            }
            set
            {
                // A null value clears both fields, which is what makes the getter fall back to ACI
                // 256.
                if (value == null)
                {
                    this.Color = null;
                    this.ColorIndex = null;
                }
                else if (value.IsByAci)
                {
                    // For an ACI color the RGB field is also filled, from ColorOf for that index,
                    // so both representations stay in step.
                    this.ColorIndex = (short)value.ColorIndex;
                    this.Color = ColorOf((short)value.ColorIndex);
                }
                else if (value.IsByColor)
                {
                    // For a true color the index is cleared so the getter does not prefer a stale
                    // index; a value with any other color method leaves both fields unchanged.
                    this.ColorIndex = null;
                    this.Color = value.ColorValue;
                }
            }
        }

    }
}
