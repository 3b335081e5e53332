/*
 * Edits the multiline-text settings of a GipsLabelConfigurationDO taken from the parent
 * UcGipsLabelConfiguration, with most fields bound through designer data members. Call Init once
 * the control sits in that parent. Init fills the text style list, swaps the colour text box for a
 * shared colour picker, loads the stored fill colour, and moves the PropertyChanged subscription
 * to the current entity. After that, changes to the fill flags refresh the enabled states, and
 * picker changes write the colour index back to the entity.
 */
using System;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace Evdania.HE_Editor.Core
{
    public partial class UCGipsMTextProperties : EvdaniaControlContainer
    {
        /// <summary>
        /// Ruft eine Boolsche Variable ab oder legt diese fest, der angibt, ob der User Control - Rahmen angezeigt werden darf oder nicht.
        /// <para>Bestimmt die Sichtbarkeit des User Controls Rahmen auf Basis des von der Property übergebenen Wertes.</para>
        /// <para>Wert = true ==&gt; User Control Rahmen wird sichtbar angezeigt.</para>
        /// <para>Wert = false ==&gt; User Control Rahmen wird nicht angezeigt.</para>
        /// </summary>
        /// <remarks> Konfguration der <see cref="UCGipsMTextProperties"/> bzw. den Unterelementen.
        /// <para>Der Standardwert ist false!</para></remarks>
        public bool ShowUcRahmen
        {
            get { return showUcRahmen; }
            set
            {
                // The field is kept as well because Init reapplies it to ucRahmen on every call.
                showUcRahmen = value;
                ucRahmen.Visible = showUcRahmen;
            }
        }


        private BusinessEntity CurrentEntity
        {
            get
            {
                // Returns null unless the direct parent is a UcGipsLabelConfiguration, so every
                // caller must handle a missing entity.
                if (Parent is UcGipsLabelConfiguration)
                {
                    return (Parent as UcGipsLabelConfiguration).CurrentEntity;
                }

                return null;
            }
        }


        /// <summary>
        /// Initialisiert die <see cref="UCGipsMTextProperties"/>.
        /// </summary>
        public UCGipsMTextProperties()
        {
            InitializeComponent();
        }

        public void Init()
        {
            InitTextStyles();
            InitColorIndex();

            SetColorIndex();

            // Detaches from the previous entity first, so switching entities never leaves a
            // handler on an old one; if the parent now has no entity, none stays subscribed.
            if (lastEntity != null)
            {
                lastEntity.PropertyChanged -= LastEntityOnPropertyChanged;
            }
            if (CurrentEntity != null)
            {
                lastEntity = CurrentEntity;
                lastEntity.PropertyChanged += LastEntityOnPropertyChanged;
            }

            // Setzen des ShowUcRahmen Flags im User Control Rahmen - Visible Eigenschaft....
            ucRahmen.Visible = showUcRahmen;

            // Runs after the subscription so the enabled states match the entity now shown.
            InitBackgroundFill();
        }

        private void LastEntityOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Only the two flags that drive the enabled states trigger a refresh.
            if (propertyChangedEventArgs.PropertyName == "MTPBackgroundFill" || propertyChangedEventArgs.PropertyName == "MTPNotUseBackgroundColor")
            {
                InitBackgroundFill();
            }
        }

        private void InitBackgroundFill()
        {
            GipsLabelConfigurationDO entity = CurrentEntity as GipsLabelConfigurationDO;
            if (entity == null)
            {
                return;
            }

            // The own-colour switch needs fill on, while the label and picker need both flags; for
            // example, fill true with own colour false disables the picker.
            ucMTPNotUseBackgroundColor.Enabled = entity.MTPBackgroundFill;
            lblTexthintergrundfarbe.Enabled = entity.MTPBackgroundFill && entity.MTPNotUseBackgroundColor;
            colorPicker.Enabled = entity.MTPBackgroundFill && entity.MTPNotUseBackgroundColor;
        }

        private void InitTextStyles()
        {
            if (GipsLabelConfigurationDO.listTextStyle != null)
            {
                ucMTPTextStyle.SetListCombo(GipsLabelConfigurationDO.listTextStyle, "");
            }
        }
        private void InitColorIndex()
        {
            // The picker is created once per control, and later calls keep the existing one and
            // its handler.
            if (colorPicker != null)
            {
                return;
            }
            colorPicker = EditorManager.Manager.NetzansichtOwner.GetColorPicker();
            groupBoxMTextProerties.Controls.Add(colorPicker);

            // The picker takes over the text box's place and tab order, and the text box is then
            // hidden and disabled.
            colorPicker.Bounds = txtColorIndex.Bounds;
            colorPicker.Location = txtColorIndex.Location;
            colorPicker.TabIndex = txtColorIndex.TabIndex;
            colorPicker.ByLayer = true;

            txtColorIndex.Visible = false;
            txtColorIndex.Enabled = false;

            colorPicker.ColorChanged += colorPicker_ColorChanged;
        }

        void colorPicker_ColorChanged(object sender, PropertyChangedEventArgs e)
        {
            GipsLabelConfigurationDO entity = CurrentEntity as GipsLabelConfigurationDO;
            if (entity == null)
            {
                return;
            }
            short colorIndex;
            // The picker passes the chosen index as PropertyName text: "7" stores 7, and anything
            // that does not parse as a short stores 256.
            if (short.TryParse(e.PropertyName, out colorIndex))
            {
                entity.MTPBackgroundFillColor = colorIndex;
            }
            else
            {
                entity.MTPBackgroundFillColor = 256;
            }
        }

        private void SetColorIndex()
        {
            if (colorPicker == null)
            {
                InitColorIndex();
            }

            if (colorPicker == null)
            {
                return;
            }

            // Starts at 256 and is overwritten only when the entity holds a colour, so a null
            // MTPBackgroundFillColor shows 256.
            colorPicker.ColorIndex = 256;
            if (CurrentEntity is GipsLabelConfigurationDO && colorPicker != null)
            {
                short? colorIndex = (CurrentEntity as GipsLabelConfigurationDO).MTPBackgroundFillColor;

                if (colorIndex.HasValue)
                {
                    colorPicker.ColorIndex = colorIndex.Value;
                }
            }
        }
    }
}
