using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    /// <summary>
    /// Combobox for the HydrZVerfahren (Überflutung, Überstau, Zebev)
    /// </summary>
    public class HydrZustComboBox : ComboBox
    {
        private IContainer components;

        /// <summary>
        /// constructor, adds the combobox to the container
        /// </summary>
        public HydrZustComboBox(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }
        
        /// <summary>
        /// Fills the HydrZustComboboxItems into combobox
        /// </summary>
        public void FillComboBox()
        {
            var hets = Enum.GetValues(typeof(HydrZVerfahren));

            foreach (HydrZVerfahren het in hets)
            {
                Items.Add(new TaggedHydrZustComboBoxItem(het));
            }

            this.DropDownWidthAnpassen();
        }
        
        private void DropDownWidthAnpassen()
        {
            System.Drawing.Graphics g = this.CreateGraphics();
            float width;
            float maxWidth = 0;

            foreach (TaggedHydrZustComboBoxItem item in Items)
            {
                width = g.MeasureString((string)item, Font).Width;
                if (width > maxWidth)
                {
                    maxWidth = width;
                }
            }

            DropDownWidth = (int)maxWidth + 10;
        }
        
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            DropDownStyle = ComboBoxStyle.DropDownList;
            Sorted = true;
            ResumeLayout(false);
            this.SelectedIndexChanged += HydrZustComboBox_SelectedIndexChanged;
        }

        private void HydrZustComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.SelectedItem = Items[((HydrZustComboBox)sender).SelectedIndex];
        }
    }

    /// <summary>
    /// Für eine kombobox zugeschnittenes item für die Hydraulischen Verfahren
    /// </summary>
    /// <remarks>
    /// Die Enum-Names werden für die ComboBox nicht sprechend genug übersetzt.
    /// Daher die Klasse TaggedComboboxITem als Parameter für die FillCombobox-Methoden.
    /// </remarks>
    class TaggedHydrZustComboBoxItem
    {
        private HydrZVerfahren item;
        public HydrZVerfahren Item => item;

        /// <summary>
        /// Der Konstruktor
        /// </summary>
        public TaggedHydrZustComboBoxItem(HydrZVerfahren item)
        {
            this.item = item;
        }

        /// <summary>
        /// Der ToString-Override sorgt für eine gute Darstellung im Item selbst
        /// </summary>
        /// <returns>Meaningfull Text instead of enum.ToString()</returns>
        public override string ToString()
        {
            switch (Item)
            {
                case HydrZVerfahren.Ueberflutung:
                    return Properties.Resources.HydrZVerfahren_Ueberflutung;
                case HydrZVerfahren.Ueberstau:
                    return Properties.Resources.HydrZVerfahren_Ueberstau;
                case HydrZVerfahren.Zebev:
                    return Properties.Resources.HydrZVerfahren_Zebev;
                default:
                    return "";
            }
        }
        
        public static explicit operator string(TaggedHydrZustComboBoxItem value)
        {
            return value.ToString();
        }
    }
}
