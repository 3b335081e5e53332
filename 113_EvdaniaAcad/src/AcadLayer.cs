/*
 * Holds the settings of one drawing layer as a plain data object behind the IGipsLayer interface.
 * It stores the name, color index, transparency, line type, comment, display text and the
 * Objekttyp value, plus on, freeze, lock and create-on-demand flags. The overloaded constructors
 * differ only in which of name, color index and transparency they set, and everything else keeps
 * its default.
 */
using Bricscad.ApplicationServices;
using Teigha.DatabaseServices;
using Evdania.Acad.Std;
using Gips.Interface;

namespace Evdania.Acad
{
    public class AcadLayer : IGipsLayer
    {
        /// <summary>
        /// A new layer starts switched on, while Freeze, Locked and CreateOnDemand start false.
        /// </summary>
        private bool onOff = true;

        public string? Name { get; set; }
        public short Transparency { get; set; }
        public short ColorIndex { get; set; }
        public string? Kommentar { get; set; }
        public string? DisplayText { get; set; }
        public Gips.Interface.Gips7Classes Objekttyp { get; set; }

        public bool OnOff
        {
            get { return onOff; }
            set { onOff = value; }
        }
        private bool freeze = false;
        public bool Freeze
        {
            get { return freeze; }
            set { freeze = value; }
        }

        private bool locked = false;
        public bool Locked
        {
            get { return locked; }
            set { locked = value; }
        }
        
        private bool createOnDemand = false;
        public bool CreateOnDemand
        {
            get { return createOnDemand; }
            set { createOnDemand = value; }
        }

        public string? LineType { get; set; }

        public AcadLayer(string name)
        {
            this.Name = name;
            this.Transparency = 0;
            this.ColorIndex = 0;
        }
        public AcadLayer(string name, short colorindex)
        {
            this.Name = name;
            this.Transparency = 0;
            this.ColorIndex = colorindex;
        }

        public AcadLayer(string name, short colorindex, short transparency)
        {
            this.Name = name;
            this.Transparency = transparency;
            this.ColorIndex = colorindex;
        }
        /// <summary>
        /// Leaves Name null, so callers must set it through the property.
        /// </summary>
        public AcadLayer()
        {
            this.Transparency = 0;
            this.ColorIndex = 0;
        }
    }
}
