/*
 * Builds a composite input editor out of a two-row, seven-column grid: an icon strip, a floating
 * placeholder label above the editor element, optional up/down spin buttons on either side, and
 * drop-down, modal and custom buttons on the right. The ButtonsSettings object drives which
 * buttons exist, how wide they are, which icons they show and whether they are enabled, with each
 * property change routed to the matching button. Holding an up or down button starts a timer that
 * keeps raising UpDownButtonClick at a rising rate until the press ends. The theme pass builds
 * per-state button styles, an underline and the placeholder look. Layout decides whether the
 * floating placeholder row fits, and the same button set is exposed to UI Automation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Cryptography;
using System.Linq;


using System.Data.Common;
using C1.Framework;
using C1.Win.Input.Styles;
using C1.Win.Input.Styles.Primitives;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using System.Drawing.Text;

namespace C1.Win.Input.Base.Views
{
    /// <summary>
    /// Derived views supply the editor element through GetEditorElement and the automation edit
    /// item through CreateUiaEdit. This base owns the grid, buttons and timer around them.
    /// </summary>
    public abstract class InputEditorViewBase : InputPanel, IInputEditorViewBase, ISupportUiaContainer
    {
        #region Fields
        /// <summary>
        /// Backs FloatingPlaceHolderEnabled. When it is false, Layout hides the placeholder label
        /// and releases its row.
        /// </summary>
        private bool m_visibleFloatingPlaceHolder;
        private C1.Framework.C1Icon m_icon;
        private string m_placeHolderText;

        private System.Windows.Forms.VisualStyles.VerticalAlignment m_verticalAlign;
        private HorizontalAlignment m_horizontalAlign;
        private ContentAlignment m_iconAlign;

        // UI elements
        private C1.Framework.GridPanel m_maingrid;
        /// <summary>
        /// Comes from GetEditorElement during construction and sits in row 1, column 2 of the main
        /// grid. The alignment setters and Layout read and write its style.
        /// </summary>
        private IInputEditorElement m_editorElement;
        private EditorButton m_upLeftButtonAnnotation;
        private EditorButton m_downRightButtonAnnotation;
        private EditorButton m_upRightButtonAnnotation;
        private EditorButton m_downLeftButtonAnnotation;
        private EditorButton m_modalButtonAnnotation;
        private EditorButton m_customButtonAnnotation;
        private EditorButton m_dropDownButtonAnnotation;
        /// <summary>
        /// Stacked up/down pair used for UpDownButtonAlignment.Default. It always goes in column 3,
        /// and column 0 stays hidden.
        /// </summary>
        private UpDownButtonPanel m_volumeEditBtnsAnnotationVertical;
        private TextElement m_placeHolderLabel;
        /// <summary>
        /// Taken from the theme in ApplyStyle when the theme supports underlines. While it is null,
        /// Render draws no underline.
        /// </summary>
        private UnderlineStyle m_Underline;

        // states
        private bool m_enableUpDownButtonFlag = true;
        /// <summary>
        /// Counts auto-repeat ticks since the last StopRepeat and drives the speed-up steps in
        /// M_volumePulseTimer_Tick. It stops growing once it passes 125.
        /// </summary>
        private int m_timerTicksCount;
        private System.Windows.Forms.Timer m_volumePulseTimer;

        // tm
        private const int VolumePulseTimerStartInterval = 330;
        private const int VolumePulseTimerInterval1 = 1;
        private const int VolumePulseTimerInterval2 = 100;
        private const int VolumePulseTimerInterval3 = 15;
        private const int VolumePulseTimerInterval4 = 30;
        private const int VolumePulseTimerInterval5 = 125;
        private const int VolumePulseTimerInterval6 = 10;
        #endregion Fields

        #region Protected abstract methods
        /// <summary>
        /// Called from the base constructor, so an override runs before the derived constructor
        /// body and cannot rely on fields that body sets. The returned element's GetElement() is
        /// placed in the grid.
        /// </summary>
        protected abstract IInputEditorElement GetEditorElement();
        #endregion Protected abstract methods

        #region ctor
        /// <summary>
        /// The order matters here: IconPanel must exist before ImageAlign is assigned, and the
        /// buttons must exist before UpdateButtons applies the settings to them. A null
        /// buttonsSettings is replaced with a settings object built from four false arguments.
        /// </summary>
        protected InputEditorViewBase(ButtonsSettings buttonsSettings = null)
        {
            this.HitTestable = true;

            // Any add, remove or replace in ExtraIcons rebuilds the icon strip, so callers never
            // refresh it by hand.
            ExtraIcons.CollectionChanged += (s, e) => UpdateExtraIconPanel();

            // tm
            m_volumePulseTimer = new System.Windows.Forms.Timer();
            // The timer is created but not started. Only a left mouse-down on an up/down button
            // starts it.
            m_volumePulseTimer.Interval = VolumePulseTimerStartInterval;
            m_volumePulseTimer.Tick += M_volumePulseTimer_Tick;

            // create main grid
            C1.Framework.GridPanel maingrid = new C1.Framework.GridPanel();
            // The grid fills the whole view. Every other part is a cell of this grid.
            this.AddChild(maingrid, System.Windows.Forms.DockStyle.Fill);
            m_maingrid = maingrid;

            // create rows and columns
            maingrid.Rows.Add();
            maingrid.Rows[0].AutoHeight = false;
            maingrid.Rows.Add();
            // Column map: 0 is the left spin button, 1 is the icon strip, 2 is the placeholder and
            // editor, 3 is the right spin button or the stacked pair, 4 is drop-down, 5 is modal
            // and 6 is custom. Every column except 2 starts hidden and is shown only when its
            // content is enabled.
            maingrid.Columns.Add(); // 0 buttons UP/DN
            maingrid.Columns[0].Width = 16;
            maingrid.Columns[0].Visible = false;
            maingrid.Columns.Add();  // 1 icon
            maingrid.Columns[1].Width = -1;
            maingrid.Columns[1].Visible = false;
            maingrid.Columns.Add(); // 2 edit
            maingrid.Columns.Add(); // 3 buttons UP/DN
            maingrid.Columns[3].Width = 16;
            maingrid.Columns[3].Visible = false;
            maingrid.Columns.Add();  // 4 button DropDown
            maingrid.Columns[4].Width = 16;
            maingrid.Columns[4].Visible = false;
            maingrid.Columns.Add();  // 5 button Modal
            maingrid.Columns[5].Width = 16;
            maingrid.Columns[5].Visible = false;
            maingrid.Columns.Add();  // 6 button Custom
            maingrid.Columns[6].Width = 16;
            maingrid.Columns[6].Visible = false;

            // The icon strip spans both rows. Layout sets column 1's width to the strip's measured
            // width.
            IconPanel = new C1.Framework.RowPanel();
            this.IconPanel.Style = new C1.Framework.Style();
            // m_iconAlign starts at 0, which differs from MiddleCenter, so the setter's change
            // check passes and the alignment reaches IconPanel.Style.
            this.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            maingrid[0, 1].Element = this.IconPanel;
            maingrid[0, 1].RowSpan = 2;

            // Shares column 2 with the editor, placed above it in row 0.
            m_placeHolderLabel = new C1.Framework.TextElement();
            maingrid[0, 2].Element = m_placeHolderLabel;

            m_editorElement = GetEditorElement();
            maingrid[1, 2].Element = m_editorElement.GetElement();

            // create elements
            C1.Framework.C1PathIcon pathIconU1 = global::ButtonIcons.ArrowUpSmall;
            pathIconU1.Size = LayoutDefaults.SmallArrowSize;

            C1.Framework.C1PathIcon pathIconD1 = global::ButtonIcons.ArrowDownSmall;
            pathIconD1.Size = LayoutDefaults.SmallArrowSize;

            // The null default is needed because every button update below reads the
            // DropDownButton, ModalButton, CustomButton and UpDownButton entries of this object.
            ButtonsSettings = buttonsSettings;
            if (ButtonsSettings == null)
            {
                ButtonsSettings = new ButtonsSettings(false, false, false, false);
            }

            // From here on, each settings change is routed by property name to the matching button
            // (see OnButtonsSettinsPropertyChanged).
            ButtonsSettings.PropertyChanged += OnButtonsSettinsPropertyChanged;

            // The drop-down button reuses the small down-arrow icon object that is also given to
            // the stacked panel's down button.
            m_dropDownButtonAnnotation = new EditorButton(pathIconD1) { AnnotationName = "DropDown button" };
            m_dropDownButtonAnnotation.Click += OnDropDownButtonClick;
            maingrid[0, 4].Element = m_dropDownButtonAnnotation;
            maingrid[0, 4].RowSpan = 2;

            C1.Framework.C1PathIcon pathIconDE = global::ButtonIcons.Ellipsis;
            pathIconDE.Size = LayoutDefaults.ArrowSize;

            // The modal and custom buttons are built from the same ellipsis icon object. SetIcon
            // can later give either one its own icon.
            m_modalButtonAnnotation = new EditorButton(pathIconDE) { AnnotationName = "Modal button" };
            m_modalButtonAnnotation.Click += OnModalButtonClick;
            maingrid[0, 5].Element = m_modalButtonAnnotation;
            maingrid[0, 5].RowSpan = 2;

            m_customButtonAnnotation = new EditorButton(pathIconDE) { AnnotationName = "Custom button" };
            m_customButtonAnnotation.Click += OnCustomButtonClick;
            maingrid[0, 6].Element = m_customButtonAnnotation;
            maingrid[0, 6].RowSpan = 2;

            // two buttons Up/Down
            m_volumeEditBtnsAnnotationVertical = new UpDownButtonPanel(pathIconU1, pathIconD1);
            // Both buttons of the stacked pair share one mouse-down handler, which starts the
            // repeat timer. Each Click gives a single step: +1 for up, -1 for down.
            m_volumeEditBtnsAnnotationVertical.UpButton.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_volumeEditBtnsAnnotationVertical.UpButton.Click += OnVolumeEditBtnsAnnotationUp_Click;
            m_volumeEditBtnsAnnotationVertical.DownButton.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_volumeEditBtnsAnnotationVertical.DownButton.Click += OnVolumeEditBtnsAnnotationDn_Click;

            C1.Framework.C1PathIcon pathIconU2 = global::ButtonIcons.ArrowUp;
            pathIconU2.Size = LayoutDefaults.ResizeGripSize;

            C1.Framework.C1PathIcon pathIconD2 = global::ButtonIcons.ArrowDown;
            pathIconD2.Size = LayoutDefaults.ResizeGripSize;

            // Four separate arrow buttons serve the two split layouts: up-left with down-right,
            // and up-right with down-left. Only the pair that matches the current alignment is
            // placed in the grid and made visible.
            m_upLeftButtonAnnotation = new EditorButton(pathIconU2) { AnnotationName = "Up button" };
            m_upLeftButtonAnnotation.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_upLeftButtonAnnotation.Click += OnVolumeEditBtnsAnnotationUp_Click;

            m_downRightButtonAnnotation = new EditorButton(pathIconD2) { AnnotationName = "Down button" };
            m_downRightButtonAnnotation.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_downRightButtonAnnotation.Click += OnVolumeEditBtnsAnnotationDn_Click;

            m_upRightButtonAnnotation = new EditorButton(pathIconU2) { AnnotationName = "Up button" };
            m_upRightButtonAnnotation.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_upRightButtonAnnotation.Click += OnVolumeEditBtnsAnnotationUp_Click;

            m_downLeftButtonAnnotation = new EditorButton(pathIconD2) { AnnotationName = "Down button" };
            m_downLeftButtonAnnotation.mouseDown += VolumeEditBtnsAnnotation_On_MouseDown;
            m_downLeftButtonAnnotation.Click += OnVolumeEditBtnsAnnotationDn_Click;

            // Applies visibility and then width for every button from the initial settings.
            UpdateButtons();
        }
        #endregion ctor

        #region IsDisposed
        /// <summary>
        /// Disposes the styles of the icon strip, of the stacked pair's buttons, of each direct
        /// child and of the view itself, clears their registry entries, then stops and releases the
        /// repeat timer.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Makes a repeated Dispose call a no-op.
            if (this.IsDisposed) return;
            if (disposing)
            {
                ElementRegistry.DisposeProperty(IconPanel);

                if (IconPanel.Style != null)
                {
                    IconPanel.Style.Dispose();
                }

                // The stacked pair's buttons are children of their own panel, not of this view, so
                // they are visited separately from this.Children.
                foreach (Element icon in m_volumeEditBtnsAnnotationVertical.Children)
                {
                    ElementRegistry.DisposeProperty(icon);
                    if (icon.Style != null)
                    {
                        icon.Style.Dispose();
                    }
                }

                foreach (Element icon in this.Children)
                {
                    ElementRegistry.DisposeProperty(icon);
                    if (icon.Style != null)
                    {
                        icon.Style.Dispose();
                    }
                }

                if (base.Style != null)
                {
                    base.Style.Dispose();
                }

                ElementRegistry.DisposeProperty(this);

                // Unhooking Tick before disposal means a pending tick can no longer reach the
                // handler.
                if (m_volumePulseTimer != null)
                {
                    m_volumePulseTimer.Stop();
                    m_volumePulseTimer.Tick -= M_volumePulseTimer_Tick;
                    m_volumePulseTimer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion IsDisposed

        #region Public members
        // ui elements
        public IInputEditorElement EditorElement
        {
            get { return this.m_editorElement; }
        }

        protected StackPanel IconPanel { get; }
        public string PlaceHolder
        {
            get { return m_placeHolderText; }
            set 
            {
                // A change only forces a new layout while the floating placeholder is on, because
                // that is the only time Layout uses the text.
                if (m_placeHolderText != value)
                {
                    m_placeHolderText = value;
                    // SetDirty marks the view for a new layout, and Layout then re-decides whether
                    // the placeholder row fits.
                    if (FloatingPlaceHolderEnabled)
                        SetDirty();
                }
            }
        }
        
        // properties
        public HorizontalAlignment HorizontalAlignment
        {
            get
            {
                return m_horizontalAlign;
            }
            set
            {
                if (m_horizontalAlign != value)
                {
                    m_horizontalAlign = value;

                    // Maps Left to Near, Right to Far and Center to Center on the editor's style.
                    // Any other value leaves the style unchanged but is still stored. ApplyStyle
                    // then pushes the result to the editor.
                    C1.Framework.Style st = m_editorElement.Style;
                    switch (value)
                    {
                        case HorizontalAlignment.Left:
                            st.HorizontalAlignment = Alignment.Near;
                            break;
                        case HorizontalAlignment.Right:
                            st.HorizontalAlignment = Alignment.Far;
                            break;
                        case HorizontalAlignment.Center:
                            st.HorizontalAlignment = Alignment.Center;
                            break;
                        default:
                            break;
                    }
                    m_editorElement.ApplyStyle();
                }
            }
        }
        public System.Windows.Forms.VisualStyles.VerticalAlignment VerticalAlignment
        {
            get
            {
                return m_verticalAlign;
            }
            set
            {
                if (m_verticalAlign != value)
                {
                    m_verticalAlign = value;

                    // Maps Top to Near, Bottom to Far and Center to Center on the editor's own
                    // style, not on the grid cell.
                    C1.Framework.Style st = m_editorElement.Style;
                    switch (value)
                    {
                        case System.Windows.Forms.VisualStyles.VerticalAlignment.Top:
                            st.VerticalAlignment = Alignment.Near;
                            break;
                        case System.Windows.Forms.VisualStyles.VerticalAlignment.Bottom:
                            st.VerticalAlignment = Alignment.Far;
                            break;
                        case System.Windows.Forms.VisualStyles.VerticalAlignment.Center:
                            st.VerticalAlignment = Alignment.Center;
                            break;
                    }
                    m_editorElement.ApplyStyle();
                }
            }
        }
        public C1Icon Icon
        {
            get
            {
                return m_icon;
            }
            set
            {
                // The main icon is always placed first in the strip, ahead of any ExtraIcons.
                if (m_icon != value)
                {
                    m_icon = value;
                    UpdateExtraIconPanel();
                }
            }
        }

        /// <summary>
        /// Each entry becomes an icon element after Icon, in collection order. Null entries are
        /// skipped.
        /// </summary>
        public ObservableCollection<C1Icon> ExtraIcons { get; } = new ObservableCollection<C1Icon>();

        public ContentAlignment ImageAlign
        {
            get
            {
                return m_iconAlign;
            }
            set
            {
                if (m_iconAlign != value)
                {
                    m_iconAlign = value;
                    // Only the icon strip's style alignment changes. Column width and visibility
                    // are left to UpdateExtraIconPanel and Layout.
                    BackgroundStyleHelper.SetAlignment(IconPanel.Style, value);
                }
            }
        }

        /// <summary>
        /// Set once in the constructor. Its PropertyChanged event stays subscribed for the life of
        /// the view.
        /// </summary>
        public ButtonsSettings ButtonsSettings { get; }

        public Boolean FloatingPlaceHolderEnabled
        {
            get
            {
                return m_visibleFloatingPlaceHolder;
            }
            set
            {
                if (m_visibleFloatingPlaceHolder != value)
                {
                    m_visibleFloatingPlaceHolder = value;
                    // Turning the feature off hides the label at once, because the early-exit path
                    // in Layout only hides it again on the next pass.
                    if (!m_visibleFloatingPlaceHolder)
                        m_placeHolderLabel.Visible = false;
                    SetDirty();
                }
            }
        }

        /// <summary>
        /// Exposes the stacked up/down pair to other internal code, for example to reach its
        /// UpButton and DownButton.
        /// </summary>
        internal InputEditorViewBase.UpDownButtonPanel UpDownPanel
        {
            get { return this.m_volumeEditBtnsAnnotationVertical; }
        }
        #endregion Public members;

        /// <summary>
        /// The view is itself the framework element that hosts place in their element tree.
        /// </summary>
        public C1.Framework.Element GetElement()
        {
            return this;
        }

        /// <summary>
        /// Re-evaluates the enabled state of the spin buttons and the three side buttons. Each one
        /// ends up enabled only if its own setting and isEnabled are both true.
        /// </summary>
        public void ChangeEnabledButtonState(bool isEnabled)
        {
            m_enableUpDownButtonFlag = isEnabled;

            SetActualVisibilityButton("Enabled");
            SetActualVisibilityButton("Enabled", m_dropDownButtonAnnotation, ButtonsSettings.DropDownButton);
            SetActualVisibilityButton("Enabled", m_modalButtonAnnotation, ButtonsSettings.ModalButton);
            SetActualVisibilityButton("Enabled", m_customButtonAnnotation, ButtonsSettings.CustomButton);
        }

        #region Handler volume button
        /// <summary>
        /// Runs for each auto-repeat tick. It raises one step for the direction whose button is
        /// still pressed, enabled and visible, checks up before down, and stops repeating when
        /// neither is held or the view is disabled.
        /// </summary>
        private void M_volumePulseTimer_Tick(object sender, EventArgs e)
        {
            if (this.Enabled == false)
            {
                StopRepeat();
                return;
            }

            if (FindActiveUpButton())
            {
                UpDownButtonClick?.Invoke(this, new UpDownButtonClickEventArgs(1, false));
            }
            else if (FindActiveDownButton())
            {
                UpDownButtonClick?.Invoke(this, new UpDownButtonClickEventArgs(-1, false));
            }
            else
            {
                StopRepeat();
                return;
            }

            // Once the count passes 125 the interval is already at its fastest (10 ms), so the
            // count is no longer advanced.
            if (m_timerTicksCount > VolumePulseTimerInterval5)
            {
                return;
            }

            // Speed-up schedule: the first tick comes after 330 ms and sets 100 ms. At the 15th
            // tick the interval becomes 30 ms, and at the 125th it becomes 10 ms. For example,
            // holding the button for about 1.7 s gives roughly 1 + 13 ticks at 100 ms before the
            // 30 ms phase starts.
            m_timerTicksCount += 1;

            if (m_timerTicksCount == 1)
            {
                m_volumePulseTimer.Interval = VolumePulseTimerInterval2;
            }
            else if (m_timerTicksCount == VolumePulseTimerInterval3)
            {
                m_volumePulseTimer.Interval = VolumePulseTimerInterval4;
            }
            else if (m_timerTicksCount == VolumePulseTimerInterval5)
            {
                m_volumePulseTimer.Interval = VolumePulseTimerInterval6;
            }
        }
        #endregion Handler volume button

        #region IInputEditorViewBase events
        /// <summary>
        /// Property names arrive as "Prefix_Aspect", for example "DropDown_Visible" or
        /// "UpDown_Alignment". The prefix picks the button and the suffix picks which aspect to
        /// reapply. After each change the automation children are refreshed, because visibility and
        /// layout decide which buttons are exposed there.
        /// </summary>
        private void OnButtonsSettinsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Prefixes other than the four handled below are ignored.
            var changedProperty = e.PropertyName.Split('_');
            switch (changedProperty[0])
            {
                case "UpDown":
                    SetActualVisibilityButton(changedProperty[1]);
                    UpdateUiaItems();
                    break;
                case "DropDown":
                    SetActualVisibilityButton(changedProperty[1], m_dropDownButtonAnnotation, ButtonsSettings.DropDownButton);
                    UpdateUiaItems();
                    break;
                case "Modal":
                    SetActualVisibilityButton(changedProperty[1], m_modalButtonAnnotation, ButtonsSettings.ModalButton);
                    UpdateUiaItems();
                    break;
                case "Custom":
                    SetActualVisibilityButton(changedProperty[1], m_customButtonAnnotation, ButtonsSettings.CustomButton);
                    UpdateUiaItems();
                    break;
            }
        }

        /// <summary>
        /// Clicking also ends any auto-repeat in progress and resets the timer to its starting
        /// interval before raising the single step.
        /// </summary>
        private void OnVolumeEditBtnsAnnotationDn_Click(object sender, EventArgs e)
        {
            StopRepeat();
            UpDownButtonClick?.Invoke(this, new UpDownButtonClickEventArgs(-1, false));
        }

        private void OnVolumeEditBtnsAnnotationUp_Click(object sender, EventArgs e)
        {
            StopRepeat();
            UpDownButtonClick?.Invoke(this, new UpDownButtonClickEventArgs(1, false));
        }

        /// <summary>
        /// Only the left button starts repeating. The first repeat step arrives after the 330 ms
        /// start interval, so a quick click produces only the Click step.
        /// </summary>
        private void VolumeEditBtnsAnnotation_On_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_volumePulseTimer.Start();
            }
        }

        private void OnModalButtonClick(object sender, EventArgs e)
        {
            ModalButtonClick?.Invoke(this, e);
        }

        private void OnCustomButtonClick(object sender, EventArgs e)
        {
            CustomButtonClick?.Invoke(this, e);
        }

        private void OnDropDownButtonClick(object sender, EventArgs e)
        {
            DropDownButtonClick?.Invoke(this, e);
        }

        /// <summary>
        /// Rebuilds the strip from scratch: it clears the old elements, adds Icon, then each
        /// ExtraIcons entry, skipping nulls.
        /// </summary>
        private void UpdateExtraIconPanel()
        {
            this.IconPanel.Children.Clear();

            CreateAndAddIconElementIfNotNull(Icon);
            // ToList takes a copy, so the loop works on the collection as it was at this moment.
            ExtraIcons.ToList().ForEach(CreateAndAddIconElementIfNotNull);

            // The column is shown whenever Icon is set or ExtraIcons has any entries, even if
            // those entries were all null and were skipped.
            m_maingrid.Columns[1].Visible = m_icon != null || ExtraIcons.Count > 0;
        }
        #endregion IInputEditorViewBase events


        #region Change buttons visibility
        /// <summary>
        /// Visibility must come before widths. The three-argument width path finds a button's
        /// column from its parent row, and the visibility path for the spin buttons is what places
        /// them into columns 0 and 3.
        /// </summary>
        private void UpdateButtons()
        {
            SetActualVisibilityButton("Visible", m_dropDownButtonAnnotation, ButtonsSettings.DropDownButton);
            SetActualVisibilityButton("Visible", m_modalButtonAnnotation, ButtonsSettings.ModalButton);
            SetActualVisibilityButton("Visible", m_customButtonAnnotation, ButtonsSettings.CustomButton);
            SetActualVisibilityButton("Visible");
            UpdateButtonsWidth();
        }

        /// <summary>
        /// Also called after a DPI change so that every button width is rescaled from the logical
        /// widths in the settings.
        /// </summary>
        private void UpdateButtonsWidth()
        {
            SetActualVisibilityButton("Width", m_dropDownButtonAnnotation, ButtonsSettings.DropDownButton);
            SetActualVisibilityButton("Width", m_modalButtonAnnotation, ButtonsSettings.ModalButton);
            SetActualVisibilityButton("Width", m_customButtonAnnotation, ButtonsSettings.CustomButton);
            SetActualVisibilityButton("Width");
        }

        /// <summary>
        /// Handles the spin buttons as a group: all six up/down button elements across the three
        /// layouts, plus columns 0 and 3.
        /// </summary>
        private void SetActualVisibilityButton(string propertyName)
        {
            var upDownButton = ButtonsSettings.UpDownButton;
            switch (propertyName)
            {
                case "Width":
                    m_upRightButtonAnnotation.Width = ScaleToDeviceDPI(upDownButton.Width);
                    m_upLeftButtonAnnotation.Width = ScaleToDeviceDPI(upDownButton.Width);
                    m_volumeEditBtnsAnnotationVertical.UpButton.Width = ScaleToDeviceDPI(upDownButton.Width);
                    m_volumeEditBtnsAnnotationVertical.DownButton.Width = ScaleToDeviceDPI(upDownButton.Width);
                    m_downRightButtonAnnotation.Width = ScaleToDeviceDPI(upDownButton.Width);
                    m_downLeftButtonAnnotation.Width = ScaleToDeviceDPI(upDownButton.Width);

                    // Both spin columns take the scaled width, even when one of them is hidden for
                    // the current alignment.
                    m_maingrid.Columns[0].Width = m_downLeftButtonAnnotation.Width;
                    m_maingrid.Columns[3].Width = m_downLeftButtonAnnotation.Width;
                    return;
                case "Alignment":
                case "Visible":
                    // Hides everything first so that switching alignment never leaves buttons from
                    // the previous layout on screen. It then shows only the pair that matches the
                    // alignment.
                    m_upRightButtonAnnotation.Visible = false;
                    m_upLeftButtonAnnotation.Visible = false;
                    m_volumeEditBtnsAnnotationVertical.Visible = false;
                    m_downRightButtonAnnotation.Visible = false;
                    m_downLeftButtonAnnotation.Visible = false;

                    m_maingrid.Columns[0].Visible = false;
                    m_maingrid.Columns[3].Visible = false;

                    if (!upDownButton.Visible)
                    {
                        return;
                    }

                    // In this layout the up arrow goes in the right column (3) and the down arrow
                    // in the left column (0).
                    if (upDownButton.Alignment == UpDownButtonAlignment.UpRightDownLeft)
                    {
                        m_upRightButtonAnnotation.Visible = true;
                        m_maingrid.Columns[3].Visible = true;

                        m_maingrid[0, 3].Element = m_upRightButtonAnnotation;
                        m_maingrid[0, 3].RowSpan = 2;

                        m_downLeftButtonAnnotation.Visible = true;
                        m_maingrid.Columns[0].Visible = true;

                        m_maingrid[0, 0].Element = m_downLeftButtonAnnotation;
                        m_maingrid[0, 0].RowSpan = 2;
                    }
                    if (upDownButton.Alignment == UpDownButtonAlignment.UpLeftDownRight)
                    {
                        m_upLeftButtonAnnotation.Visible = true;
                        m_maingrid.Columns[0].Visible = true;

                        m_maingrid[0, 0].Element = m_upLeftButtonAnnotation;
                        m_maingrid[0, 0].RowSpan = 2;

                        m_downRightButtonAnnotation.Visible = true;
                        m_maingrid.Columns[3].Visible = true;

                        m_maingrid[0, 3].Element = m_downRightButtonAnnotation;
                        m_maingrid[0, 3].RowSpan = 2;
                    }
                    // The stacked pair occupies only the right column, and column 0 stays hidden.
                    if (upDownButton.Alignment == UpDownButtonAlignment.Default)
                    {
                        m_volumeEditBtnsAnnotationVertical.Visible = true;
                        m_maingrid.Columns[3].Visible = true;

                        m_maingrid[0, 3].Element = m_volumeEditBtnsAnnotationVertical;
                        m_maingrid[0, 3].RowSpan = 2;
                    }

                    return;
                case "Enabled":
                    // A button is enabled only when the settings and ChangeEnabledButtonState both
                    // allow it.
                    m_upRightButtonAnnotation.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;
                    m_upLeftButtonAnnotation.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;
                    m_volumeEditBtnsAnnotationVertical.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;

                    m_downRightButtonAnnotation.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;
                    m_downLeftButtonAnnotation.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;
                    return;
                case "DownIcon":
                    // A null icon makes each button fall back to the icon it was built with (see
                    // EditorButton.SetIcon).
                    m_downRightButtonAnnotation.SetIcon(upDownButton.DownIcon);
                    m_downLeftButtonAnnotation.SetIcon(upDownButton.DownIcon);
                    m_volumeEditBtnsAnnotationVertical.DownButton.SetIcon(upDownButton.DownIcon);
                    return;
                case "UpIcon":
                    m_upRightButtonAnnotation.SetIcon(upDownButton.UpIcon);
                    m_upLeftButtonAnnotation.SetIcon(upDownButton.UpIcon);
                    m_volumeEditBtnsAnnotationVertical.UpButton.SetIcon(upDownButton.UpIcon);
                    return;
            }
        }

        /// <summary>
        /// Handles one side button and its settings entry. Aspects it does not name, such as
        /// Alignment, are ignored.
        /// </summary>
        private void SetActualVisibilityButton(string propertyName, EditorButton buttonAnotation, ButtonSettings upDownButton)
        {
            switch (propertyName)
            {
                case "Width":
                    buttonAnotation.Width = ScaleToDeviceDPI(upDownButton.Width);

                    // The button is placed directly in a grid row, so its index among that row's
                    // children equals its column number. For example, the drop-down button gives
                    // index 4.
                    var index = (buttonAnotation.Parent as GridRow).Children.IndexOf(buttonAnotation);
                    m_maingrid.Columns[index].Width = buttonAnotation.Width;
                    return;
                case "Visible":
                    buttonAnotation.Visible = upDownButton.Visible;

                    index = (buttonAnotation.Parent as GridRow).Children.IndexOf(buttonAnotation);
                    m_maingrid.Columns[index].Visible = upDownButton.Visible;

                    // Forces a repaint so the shown or hidden column takes effect at once.
                    m_maingrid.Invalidate();
                    return;
                case "Enabled":
                    buttonAnotation.Enabled = upDownButton.Enabled && m_enableUpDownButtonFlag;
                    return;
                case "Icon":
                    buttonAnotation.SetIcon(upDownButton.Icon);
                    return;
            }
        }
        #endregion Change buttons visibility

        #region Find buttons
        /// <summary>
        /// Checks the stacked pair first, then the two split-layout up arrows. Any one that is
        /// pressed, enabled and visible counts.
        /// </summary>
        private bool FindActiveUpButton()
        {
            return FindActiveButton(m_volumeEditBtnsAnnotationVertical.UpButton)
                || FindActiveButton(m_upRightButtonAnnotation)
                || FindActiveButton(m_upLeftButtonAnnotation);
        }

        private bool FindActiveDownButton()
        {
            return FindActiveButton(m_volumeEditBtnsAnnotationVertical.DownButton)
                || FindActiveButton(m_downRightButtonAnnotation)
                || FindActiveButton(m_downLeftButtonAnnotation);
        }

        /// <summary>
        /// Visibility is part of the check, so a hidden button left over from another alignment
        /// never drives the repeat.
        /// </summary>
        private bool FindActiveButton(EditorButton volumeBtnsAnnotation)
        {
            return volumeBtnsAnnotation.IsPressed && volumeBtnsAnnotation.IsEnabled && volumeBtnsAnnotation.IsVisible;
        }
        #endregion Find buttons

        #region Other
        /// <summary>
        /// Resets all repeat state so that the next mouse-down again waits the full starting delay.
        /// </summary>
        internal void StopRepeat()
        {
            m_volumePulseTimer.Stop();
            m_volumePulseTimer.Interval = VolumePulseTimerStartInterval;
            m_timerTicksCount = 0;
        }
        #endregion Other

        #region Events
        /// <summary>
        /// The first argument is +1 for up and -1 for down. Both the click handlers and the repeat
        /// timer raise this event.
        /// </summary>
        public event EventHandler<UpDownButtonClickEventArgs> UpDownButtonClick;
        public event EventHandler ModalButtonClick;
        public event EventHandler CustomButtonClick;
        public event EventHandler DropDownButtonClick;
        #endregion Events

        #region Style
        /// <summary>
        /// Gives a button a base style named after prefix, created only on the first call with the
        /// given border scaled to device DPI. It then builds five named state styles, prefix +
        /// Default, Hot, Pressed, HotPressed and Disabled, which GetActualStyle later looks up.
        /// </summary>
        private void EnsureButtonStyleSet(ItemStyle itemStyle, EditorButton buttonAnotation, string prefix, Thickness border)
        {
            // The border is fixed when the style is first created, so later theme passes do not
            // change it.
            if (buttonAnotation.Style == null)
            {
                buttonAnotation.Style = new Style(buttonAnotation)
                {
                    Name = prefix,
                    HorizontalAlignment = Alignment.Center,
                    VerticalAlignment = Alignment.Center,
                    Border = ScaleToDeviceDPI(border)
                };
            }

            var baseStyle = buttonAnotation.Style;

            // Margins and corners are copied again on every theme pass.
            baseStyle.Margins = itemStyle.Margins;
            baseStyle.Corners = itemStyle.Corners;

            var style = this.CreateStyle(prefix + "Default");
            itemStyle.Default.ApplyToStyle(style);
            // Each state style takes the button's own border thickness in place of the theme's, so
            // a button keeps the same border shape in every state.
            style.Border = buttonAnotation.Style.Border;

            var styleHot = this.CreateStyle(prefix + "Hot");
            itemStyle.Hot.ApplyToStyle(styleHot);
            styleHot.Border = buttonAnotation.Style.Border;

            var stylePressed = this.CreateStyle(prefix + "Pressed");
            itemStyle.Pressed.ApplyToStyle(stylePressed);
            stylePressed.Border = buttonAnotation.Style.Border;

            var stylePressedHot = this.CreateStyle(prefix + "HotPressed");
            itemStyle.HotPressed.ApplyToStyle(stylePressedHot);
            stylePressedHot.Border = buttonAnotation.Style.Border;

            var styleDisabled = this.CreateStyle(prefix + "Disabled");
            itemStyle.Disabled.ApplyToStyle(styleDisabled);
            styleDisabled.Border = buttonAnotation.Style.Border;
        }

        /// <summary>
        /// Pulls the parts of the theme this view understands through type tests: input-editor
        /// basics, underline and button styles. Themes without a given part leave that part of the
        /// view as it was.
        /// </summary>
        public override void ApplyStyle(C1.Win.Themes.BaseStyle style)
        {
            base.ApplyStyle(style);
            var inputStyle = style as InputEditorStyles;
            if (inputStyle != null)
            {
                ApplyInputStyle(inputStyle);
            }

            // Makes sure the editor always has a style for the alignment setters and Layout to
            // work with.
            if (this.EditorElement.Style == null)
            {
                this.EditorElement.Style = new Style { Name = "ContentElement" };
            }

            if (style is IUnderlineStyleSupport is_style)
            {
                this.m_Underline = is_style.Underline;
            }
            
            // Fixing the row here gives it its font-based height before the first Layout pass.
            if (this.FloatingPlaceHolderEnabled)
            {
                IsPlaceHolderRowFixed = true;
            }

            // Without button styles, the buttons keep whatever styles they already had.
            if (!(style is IButtonStyleSupport style_button))
            {
                return;
            }

            // The split-layout arrows get no border. The stacked pair and the side buttons get
            // border thicknesses that differ by side.
            EnsureButtonStyleSet(style_button.Button, m_upLeftButtonAnnotation, "UpLeftButton", new Thickness(0));
            EnsureButtonStyleSet(style_button.Button, m_upRightButtonAnnotation, "UpRightButton", new Thickness(0));
            EnsureButtonStyleSet(style_button.Button, m_volumeEditBtnsAnnotationVertical.UpButton, "UpButton", new Thickness(1, 0, 0, 1));

            EnsureButtonStyleSet(style_button.Button, m_downLeftButtonAnnotation, "DownLeftButton", new Thickness(0));
            EnsureButtonStyleSet(style_button.Button, m_downRightButtonAnnotation, "DownRightButton", new Thickness(0));
            EnsureButtonStyleSet(style_button.Button, m_volumeEditBtnsAnnotationVertical.DownButton, "DownButton", new Thickness(1, 1, 0, 0));

            EnsureButtonStyleSet(style_button.Button, m_dropDownButtonAnnotation, "DropDownButton", new Thickness(1, 0, 0, 0));
            EnsureButtonStyleSet(style_button.Button, m_modalButtonAnnotation, "ModalButton", new Thickness(1, 0, 0, 0));
            EnsureButtonStyleSet(style_button.Button, m_customButtonAnnotation, "CustomButton", new Thickness(1, 0, 0, 0));
        }

        /// <summary>
        /// Names the view's style "InputEditor" and copies font, border and corners. Text-box
        /// themes also style the placeholder label.
        /// </summary>
        private void ApplyInputStyle(InputEditorStyles inputStyle)
        {
            Style.Name = "InputEditor";
            Style.Font = inputStyle.Font;
            Style.Border = inputStyle.Border;
            Style.Corners = inputStyle.Corners;

            var inputStyleTextBox = inputStyle as TextBoxStyles;
            if (inputStyleTextBox != null)
            {
                ApplyInputStyleTextBox(inputStyle, inputStyleTextBox);
            }
        }

        /// <summary>
        /// Creates the label's style on first use. The label takes the disabled text color, or
        /// GrayText when none is given, and the horizontal padding of the input, with no vertical
        /// padding.
        /// </summary>
        private void ApplyInputStyleTextBox(InputEditorStyles inputStyle, TextBoxStyles inputStyleTextBox)
        {
            if (m_placeHolderLabel.Style == null)
            {
                m_placeHolderLabel.Style = new Style { Name = "LabelElement" };
            }

            m_placeHolderLabel.Style.ForeColor = inputStyleTextBox?.Disabled?.ForeColor ?? System.Drawing.SystemColors.GrayText;
            m_placeHolderLabel.Style.Padding = new Thickness(inputStyle.Padding.Left, 0, inputStyle.Padding.Right, 0);
        }

        /// <summary>
        /// Every button style name ends in "Button", so this branch resolves button states. Other
        /// names go to the base class.
        /// </summary>
        protected override Style GetActualStyle(string name, C1.Framework.Element targetElement)
        {
            if (name.EndsWith("Button"))
            {
                var st = GetStyle(name + "Default");
                // State priority: disabled (the view or the button) first, then hot and pressed
                // together, then pressed, then hot, otherwise the default.
                if (!this.IsEnabled || !targetElement.IsEnabled)
                {
                    st = GetStyle(name + "Disabled");
                }
                else if (targetElement.IsHot && targetElement.IsPressed)
                {
                    st = GetStyle(name + "HotPressed");
                }
                else if (targetElement.IsPressed)
                {
                    st = GetStyle(name + "Pressed");
                }
                else if (targetElement.IsHot)
                {
                    st = GetStyle(name + "Hot");
                }
                return st;
            }

            return base.GetActualStyle(name, targetElement);
        }

        /// <summary>
        /// True fixes row 0 at the height of the view's font so the placeholder has room. False
        /// turns AutoHeight back on with a height of 0.
        /// </summary>
        private bool IsPlaceHolderRowFixed
        {
            set 
            {
                // Guards against a grid that has no rows yet.
                if (this.m_maingrid.Rows.Count == 0)
                    return;
                if (value)
                {
                    this.m_maingrid.Rows[0].AutoHeight = false;
                    this.m_maingrid.Rows[0].Height = this.Style.Font.Height;
                }
                else
                {
                    this.m_maingrid.Rows[0].AutoHeight = true;
                    this.m_maingrid.Rows[0].Height = 0;
                }
            }
        }

        /// <summary>
        /// For button styles, copies the brush, colors and border from the state style that
        /// GetActualStyle resolves, and returns true. Other names are left to the base class.
        /// </summary>
        protected override bool UpdateStyle(DynamicStyle ds, Element targetElement)
        {
            if (ds.Name.EndsWith("Button"))
            {
                var actStyle = GetActualStyle(ds.Name, targetElement);
                ds.BackBrushProvider = actStyle.BackBrushProvider;
                ds.ForeColor = actStyle.ForeColor;
                // A transparent border color collapses the border to zero thickness instead of
                // keeping an invisible one.
                ds.Border = (actStyle.BorderColor == Color.Transparent) ? new Thickness(0) : actStyle.Border;
                ds.BorderBrush = actStyle.BorderBrush;
                return true;
            }
            return base.UpdateStyle(ds, targetElement);
        }
        #endregion Style
        #region Enter/Leave
        /// <summary>
        /// The floating placeholder text depends on focus (see Layout), so a focus change forces a
        /// new layout when the feature is on.
        /// </summary>
        public override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
            if (FloatingPlaceHolderEnabled)
                SetDirty();
        }

        public override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
            if (FloatingPlaceHolderEnabled)
                SetDirty();
        }
        #endregion Enter/Leave

        #region Layout
        /// <summary>
        /// Up to three layout passes. The first fixes the placeholder row, the editor's resulting
        /// height is then measured, and a final pass applies the decision about whether the row
        /// stays.
        /// </summary>
        public override void Layout(Graphics g)
        {
            // The icon strip is measured only when the view is dirty. Its width then becomes
            // column 1's width.
            if (this.IsDirty)
            {
                this.IconPanel.Layout(g);
                this.m_maingrid.Columns[1].Width = this.IconPanel.Width;
            }

            // With no floating placeholder, or no text to float, the label is hidden, the row is
            // released and one pass is enough.
            if ( this.FloatingPlaceHolderEnabled == false
                || String.IsNullOrEmpty(this.PlaceHolder))
            {
                this.IsPlaceHolderRowFixed = this.m_placeHolderLabel.Visible = false;
                base.Layout(g);
                return;
            }
            this.IsPlaceHolderRowFixed = this.m_placeHolderLabel.Visible = true;

            // This pass runs with the row fixed, so the editor's bounds reflect the height that is
            // left for it.
            base.Layout(g);
            var found_bounds = this.m_editorElement.Style.InflateHeight(Style.Font.Height);
            // The host counts as holding a value when it has focus or when its text is not blank
            // after trimming. For example, "  " counts as empty.
            var hasValue = HostControl.Focused || !String.IsNullOrEmpty(HostControl.Text?.Trim());
            // The label is kept only if the editor still has at least the height that
            // InflateHeight returns for one font line. Otherwise the row is released and the label
            // hidden.
            var suitSize = found_bounds <= m_editorElement.Bounds.Height;
            this.IsPlaceHolderRowFixed = this.m_placeHolderLabel.Visible = suitSize;
            // The label shows the placeholder text only while the host is focused or has a value.
            // Otherwise its text is cleared.
            m_placeHolderLabel.Text = hasValue ? this.PlaceHolder : null;
            base.Layout(g);
        }

        /// <summary>
        /// After the base rescales its constants, button widths are rebuilt from their logical
        /// values at the new DPI.
        /// </summary>
        protected override void RescaleConstantsForDpi(int deviceDpiOld, int deviceDpiNew)
        {
            base.RescaleConstantsForDpi(deviceDpiOld, deviceDpiNew);
            UpdateButtonsWidth();
        }
        #endregion

        #region Render
        /// <summary>
        /// Draws an underline along the bottom edge after normal rendering, unless no theme
        /// underline is set or high-contrast mode is on.
        /// </summary>
        public override void Render(Graphics g, Rectangle r)
        {
            base.Render(g, r);
            if (m_Underline == null)
                return;
            if (SystemInformation.HighContrast)
                return;
            // State priority: disabled, then a read-only text-box host, then focus on the view or
            // its host, then hot, otherwise the default style.
            var style = m_Underline.Default;
            if (!IsEnabled)
                style = m_Underline.Disabled;
            else if (HostControl is ITextBoxBase tb && tb.ReadOnly)
                style = m_Underline.Readonly;
            else if (Focused || (HostControl != null && HostControl.Focused))
                style = m_Underline.Focused;
            else if (IsHot)
                style = m_Underline.Hot;
            // A zero or negative width, or a fully transparent color, means no underline for this
            // state.
            var w = ScaleToDeviceDPI(style.Width);
            if (w <= 0)
                return;
            var c = style.Color;
            if (c == Color.Transparent || c.A == 0)
                return;
            var i = ScaleToDeviceDPI(style.Indent);
            // For example, with Width 200, Height 30, indent 4 and w 2, the bar is (4, 28, 192,
            // 2), inset from both sides and sitting on the bottom edge.
            var r2 = new Rectangle(i, Height - w, Width - (i * 2), w);
            // The bar is drawn only when it lies fully inside the area being repainted. Partial
            // repaints skip it.
            if (!r.Contains(r2))
                return;
            using (var b = new SolidBrush(c))
                g.FillRectangle(b, r2);
        }
        #endregion

        #region ISupportUiaContainer
        /// <summary>
        /// Asks the host view to rebuild its automation children. Nothing happens when there is no
        /// host view.
        /// </summary>
        private void UpdateUiaItems()
        {
            HostView?.RefreshInnerUiaItems(null);
        }

        /// <summary>
        /// Exposes only the buttons the settings make visible, in this order: modal, drop-down,
        /// custom, then the up/down pair that matches the alignment. The placeholder comes next
        /// when enabled, and the edit item is always last. This order differs from the visual
        /// column order, where drop-down comes before modal.
        /// </summary>
        IEnumerable<UiaItem> ISupportUiaContainer.GetInnerItems(UiaItem parent)
        {
            var result = new List<UiaItem>();
            
            // These checks read the settings, not the elements, so they stay consistent with
            // SetActualVisibilityButton.
            if (ButtonsSettings.ModalButton.Visible)
            {
                result.Add(new EditorButtonAutomation(parent, m_modalButtonAnnotation));
            }

            if (ButtonsSettings.DropDownButton.Visible)
            {
                result.Add(new EditorButtonAutomation(parent, m_dropDownButtonAnnotation));
            }

            if (ButtonsSettings.CustomButton.Visible)
            {
                result.Add(new EditorButtonAutomation(parent, m_customButtonAnnotation));
            }

            if (ButtonsSettings.UpDownButton.Visible)
            {
                switch (ButtonsSettings.UpDownButton.Alignment)
                {
                    case UpDownButtonAlignment.UpLeftDownRight:
                        result.Add(new EditorButtonAutomation(parent, m_upLeftButtonAnnotation));
                        result.Add(new EditorButtonAutomation(parent, m_downRightButtonAnnotation));
                        break;
                    case UpDownButtonAlignment.UpRightDownLeft:
                        result.Add(new EditorButtonAutomation(parent, m_upRightButtonAnnotation));
                        result.Add(new EditorButtonAutomation(parent, m_downLeftButtonAnnotation));
                        break;
                    case UpDownButtonAlignment.Default:
                        result.Add(new EditorButtonAutomation(parent, m_volumeEditBtnsAnnotationVertical.UpButton));
                        result.Add(new EditorButtonAutomation(parent, m_volumeEditBtnsAnnotationVertical.DownButton));
                        break;
                }
            }

            // The placeholder label is exposed as text whenever the feature is on, even while
            // Layout has it hidden.
            if (this.FloatingPlaceHolderEnabled)
            {
                result.Add(new UiaText(this.m_placeHolderLabel, parent, this.HostControl, "Placeholder"));

            }
            // The edit item always comes last, whatever buttons are shown.
            result.Add(CreateUiaEdit(parent));
            return result;
        }

        /// <summary>
        /// Derived views build the automation item for their own editor element.
        /// </summary>
        protected abstract UiaEdit CreateUiaEdit(UiaItem uiaItem);

        /// <summary>
        /// Skips a null icon, and also skips an icon that IconElement.CreateElement cannot turn
        /// into an element.
        /// </summary>
        private void CreateAndAddIconElementIfNotNull(C1.Framework.C1Icon icon)
        {
            if (icon == null) return;

            var iconElement = C1.Framework.IconElement.CreateElement(icon);
            if (iconElement == null) return;
            this.IconPanel.Children.Add(iconElement);
        }
        #endregion ISupportUiaContainer

        /// <summary>
        /// Button element used for every button in this view. It remembers its starting icon and
        /// exposes mouse-down through a public delegate field.
        /// </summary>
        internal class EditorButton : ButtonElement3
        {
            private readonly C1Icon _icon;
            /// <summary>
            /// Raised after the base mouse-down handling. Handlers are attached with += to this
            /// field.
            /// </summary>
            public MouseEventHandler mouseDown;

            public EditorButton()
            {
            }

            public EditorButton(C1Icon icon) : this()
            {
                _icon = icon;
                this.Children.Add(C1.Framework.IconElement.CreateElement(icon));
            }

            /// <summary>
            /// Replaces the button's content with the given icon. A null icon restores the icon
            /// passed to the constructor, and the parameterless constructor leaves that icon null.
            /// </summary>
            public void SetIcon(C1Icon icon)
            {
                this.Children.Clear();
                if (icon == null)
                {
                    icon = _icon;
                }
                var iconElement = C1.Framework.IconElement.CreateElement(icon);
                if (iconElement == null) return;
                this.Children.Add(iconElement);
            }

            /// <summary>
            /// The empty override never calls the base, so a double click triggers nothing beyond
            /// the Click events of its individual presses.
            /// </summary>
            public override void OnDoubleClick(EventArgs e)
            {
            }

            /// <summary>
            /// The base handling runs first, so the pressed state is already set when handlers such
            /// as VolumeEditBtnsAnnotation_On_MouseDown run.
            /// </summary>
            public override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                mouseDown?.Invoke(this, e);
            }
        }

        /// <summary>
        /// A one-column, two-row grid that holds the up button at the top and the down button below
        /// it.
        /// </summary>
        internal class UpDownButtonPanel : GridPanel
        {
            private readonly EditorButton _gridAnnotationElement1;
            private readonly EditorButton _gridAnnotationElement2;

            public UpDownButtonPanel(C1Icon icon1, C1Icon icon2)
            {
                _gridAnnotationElement1 = new EditorButton(icon1) { AnnotationName = "Up button" };
                _gridAnnotationElement2 = new EditorButton(icon2) { AnnotationName = "Down button" };

                // The grid indexer takes (row, column), so [0, 0] is the top cell and [1, 0] is
                // the bottom cell.
                this.Columns.Add();
                this.Rows.Add();
                this.Rows.Add();
                this[0, 0].Element = this.UpButton;
                this[1, 0].Element = this.DownButton;
            }

            public EditorButton UpButton
            {
                get { return _gridAnnotationElement1; }
            }

            public EditorButton DownButton
            {
                get { return _gridAnnotationElement2; }
                
            }
        }
    }
}
