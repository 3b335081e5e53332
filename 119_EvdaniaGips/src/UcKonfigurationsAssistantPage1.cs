using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Gips.Interface;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Der erste Schritt des Gipskonfigurations-Assistenten: der Anwender waehlt die Elementklasse, fuer die eine neue
    /// Konfiguration erstellt wird. No part held it; written from FrmKonfigurationsAssistent's calls (the chosen class,
    /// a suggested name for page 2) and the texts of this part: the classes offered are those with a point or line
    /// configuration, as the wizard creates one of the two.
    /// </summary>
    public class UcKonfigurationsAssistantPage1 : UserControl, IKonfigurationsAssistentPage
    {
        private readonly GipsProject _projekt;
        private Label lblElementClass;
        private ListBox lbElementClass;

        public UcKonfigurationsAssistantPage1(GipsProject projekt)
        {
            _projekt = projekt;
            InitializeComponent();
            // The enum's named classes (those with a description; its aliases have none).
            foreach (var field in typeof(Gips7Classes).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var description = field.GetCustomAttributes(typeof(DescriptionAttribute), false).OfType<DescriptionAttribute>().FirstOrDefault();
                var cls = (Gips7Classes)field.GetValue(null);
                if (description != null && (GipsObjekttyp.IsPoint(cls) || GipsObjekttyp.ToLineConfigObjekttyp(cls) != null))
                    lbElementClass.Items.Add(new ClassItem(cls, description.Description));
            }
        }

        /// <summary>
        /// Die gewaehlte Elementklasse (undefined, solange keine gewaehlt ist).
        /// </summary>
        public Gips7Classes ElementClass
        {
            get { return (lbElementClass.SelectedItem as ClassItem)?.Class ?? Gips7Classes.undefined; }
        }

        /// <summary>
        /// Vorschlag fuer den Namen der neuen Konfiguration: der Name der Standardkonfiguration der Klasse mit "Kopie".
        /// </summary>
        public string GetSuggestedNewKonfigName()
        {
            return (_projekt.ObjectConfigManager.ConfigName(ElementClass, "") + " " + Resources.Kopie).Trim();
        }

        public bool RequestNextPageFreigabe()
        {
            if (lbElementClass.SelectedItem != null)
                return true;
            MessageBox.Show(Resources.UcKonfigurationsAssistantPage1_ElementtypMeldung);
            return false;
        }

        public bool RequestPreviousPageFreigabe()
        {
            return true;
        }

        private sealed class ClassItem
        {
            public readonly Gips7Classes Class;
            private readonly string _text;

            public ClassItem(Gips7Classes cls, string text)
            {
                Class = cls;
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }

        private void InitializeComponent()
        {
            lblElementClass = new Label();
            lbElementClass = new ListBox();
            SuspendLayout();
            lblElementClass.AutoSize = true;
            lblElementClass.Location = new System.Drawing.Point(24, 28);
            lblElementClass.Name = "lblElementClass";
            lblElementClass.Text = "Elementklasse der neuen Konfiguration";
            lbElementClass.Location = new System.Drawing.Point(27, 54);
            lbElementClass.Name = "lbElementClass";
            lbElementClass.Size = new System.Drawing.Size(323, 225);
            lbElementClass.TabIndex = 1;
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lbElementClass);
            Controls.Add(lblElementClass);
            Name = "UcKonfigurationsAssistantPage1";
            Size = new System.Drawing.Size(364, 293);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
