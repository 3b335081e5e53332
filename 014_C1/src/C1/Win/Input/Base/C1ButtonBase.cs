/*
 * Implements an abstract WinForms button base that stores its text, alignment, trimming and hotkey
 * display in a ButtonElement2 supplied by the derived class, and keeps its image settings in a
 * ButtonImageState whose events repaint the control or pass the icon on to that element. ForeColor
 * and BackColor are also written into the current theme's styles. An optional ICommand drives
 * Enabled through CanExecute and is executed after each Click. The keyboard path clicks on Enter
 * at key down, or presses on Space and clicks at Space key up, with Escape cancelling the press.
 * With AutoSize on, the size comes from laying out the element and is cached until the element is
 * dirty or the control's size changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Input;
using C1.Framework;
using C1.Util.Win;
using C1.Win.Accessibility;
using C1.Win.Accessibility.Items;
using C1.Win.Accessibility.Items.BaseInterfaces;
using C1.Win.Input.Localization;
using C1.Win.Input.Styles;
using C1.Win.Themes;

namespace C1.Win.Input.Base
{
	/// <summary>
	/// Base class for most C1 button controls.
	/// </summary>
	[ToolboxItem(false)]
	public abstract class C1ButtonBase : C1InputControl, IButtonElementHost
	{
		// fields
		private readonly ButtonImageState _iconAccessor;
		private bool _useMnemonic;
		private ICommand _command;
		private bool _disableVisualStyles;

		// abstract properties
		internal abstract ButtonElement2 ElementCore { get; }

		private Size _prefSize = Size.Empty;

		// constructor
		protected C1ButtonBase(BaseThemeProvider provider) : base(provider)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | 
				ControlStyles.CacheText | 
				ControlStyles.StandardClick | 
				ControlStyles.ResizeRedraw, 
				true);

			// The image state owns Image, ImageIndex, ImageKey, ImageList, Icon and
			// DefaultIconSize; this control only forwards those properties to it.
			_iconAccessor = new ButtonImageState();
			// Property changes only repaint, while a changed icon is copied into the element so it
			// can lay it out and draw it.
			_iconAccessor.PropertyChanged += new EventHandler(OnAccessorPropertyChanged);
			_iconAccessor.IconChanged += new EventHandler<IconChangedEventArgs>(OnIconChanged);

			ImageAlign = ContentAlignment.MiddleCenter;
			TextAlign = ContentAlignment.MiddleCenter;

			// _useMnemonic starts false, so this assignment goes through the setter and sets the
			// element's HotkeyPrefix to Hide.
			UseMnemonic = true;

			// ElementCore is abstract and is read here during base construction, so the derived
			// override runs before the derived constructor body and must already return a usable
			// element.
			Element = ElementCore;
			// Styles the element as soon as it is attached, so the first layout uses the current
			// theme.
			ApplyStyle();
		}

		// Clean up any resources being used.
		protected override void Dispose(bool disposing)
		{
			// Guards against a second disposal, which would dispose the element and image state
			// again.
			if (IsDisposed)
				return;

			if (disposing)
			{
				// Unsubscribes first so the command no longer holds a delegate that calls
				// UpdateEnabled on a disposed control.
				if (_command != null)
					_command.CanExecuteChanged -= OnCanExecuteChanged;
				ElementCore.Dispose();
				_iconAccessor.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void ApplyStyle()
		{
			// Styles the element before base.ApplyStyle, which then resets the background defaults
			// on Element.Style.
			ElementCore.ApplyStyle(ThemeProvider.CurrentTheme);
			base.ApplyStyle();
		}

		#region Icon

		private void OnIconChanged(object sender, IconChangedEventArgs e)
		{
			ElementCore.Icon = e.Icon;
		}

		private void OnAccessorPropertyChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		#endregion

		#region Settings

		protected bool IsDefault
		{
			get
			{
				// DesignDefault is how the element is told whether it is the form's default
				// button.
				return ElementCore.DesignDefault;
			}
			set
			{
				ElementCore.DesignDefault = value;
			}
		}

		#endregion

		#region Command Implementation

		private void UpdateEnabled()
		{
			// Enabled mirrors CanExecute for the current CommandParameter; with no command the
			// result is true, so clearing Command sets Enabled to true.
			Enabled = Command?.CanExecute(CommandParameter) ?? true;
		}

		private void OnCanExecuteChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		#endregion

		#region Properties

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="ForeColor"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set
			{
				base.ForeColor = value;
				// Sets the colour on both the control and the theme so the element draws it; for a
				// ButtonBaseStyles theme only the Default state changes, for a CheckBoxBaseStyles
				// theme both text and box, and for any other theme only the control's own colour.
				if (ThemeProvider.CurrentTheme is ButtonBaseStyles style)
				{
					style.Default.ForeColor = value;
				}
				else if (ThemeProvider.CurrentTheme is CheckBoxBaseStyles boxStyle)
				{
					boxStyle.Normal.Text.Default.ForeColor = value;
					boxStyle.Button.Default.ForeColor = value;
				}
			}
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="BackColor"]/*' />
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
				// Follows the same theme rules as ForeColor.
				if (ThemeProvider.CurrentTheme is ButtonBaseStyles style)
				{
					style.Default.BackColor = value;
				}
				else if (ThemeProvider.CurrentTheme is CheckBoxBaseStyles boxStyle)
				{
					boxStyle.Normal.Text.Default.BackColor = value;
					boxStyle.Button.Default.BackColor = value;
				}
			}
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			// Without AutoSize, and during disposal, the base size logic applies.
			if (!AutoSize || IsDisposed || Disposing)
				return base.GetPreferredSize(proposedSize);

			// Recomputes only when the element is dirty or the control's size differs from the
			// size cached by the last measurement.
			if (Element.IsDirty || !_prefSize.Equals(Size))
			{
				// Starts from MinimumSize so the auto-sized pass grows from the smallest allowed
				// size rather than from the current one.
				Element.Size = MinimumSize;

				// ApplyStyle may lead back into this method; the flag keeps such a nested call
				// from applying the style again.
				if (!_disableVisualStyles)
				{
					_disableVisualStyles = true;

					ApplyStyle();

					_disableVisualStyles = false;
				}

				// The first pass lays out at the fixed minimum size, and the second, with
				// automatic width and height, measures the content.
				Element.SetDirty();
				Element.Layout();

				Element.AutoHeight = true;
				Element.AutoWidth = true;

				Element.SetDirty();
				Element.Layout();

				// Caching the measured size lets later calls at that size return immediately.
				_prefSize = Element.Size;
			}

			// proposedSize is ignored on the AutoSize path; the element's laid-out size is the
			// answer.
			return Element.Size;
		}

		protected override ImeMode DefaultImeMode
		{
			get
			{
				return ImeMode.Disable;
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return LayoutDefaults.ButtonSize;
			}
		}

		#endregion

		#region Interceptors

		protected override void WndProc(ref Message m)
		{
			// WM_UPDATEUISTATE tells the control whether keyboard cues such as mnemonic underlines
			// should be visible, and it is only followed when mnemonics are on.
			if (m.Msg == 0x0128 && UseMnemonic) // WM_UPDATEUISTATE
			{
				// Action 2 (clear) with flag 2 (hide accelerators) means underlines should now
				// show.
				if (Win32.LOWORDU(m.WParam) == 2 && Win32.HIWORDU(m.WParam) == 2)
					ElementCore.HotkeyPrefix = HotkeyPrefix.Show;
				// Action 1 (set) hides the underlines, whichever flag accompanies it.
				if (Win32.LOWORDU(m.WParam) == 1)
					ElementCore.HotkeyPrefix = HotkeyPrefix.Hide;
			}

			base.WndProc(ref m);
		}

		#endregion

		#region Overrides

		protected override void OnClick(EventArgs e)
		{
			// Click handlers run before the command, and the command runs only if CanExecute
			// returns true at that moment; with no command nothing runs.
			base.OnClick(e);

			if (Command?.CanExecute(CommandParameter) ?? false)
				Command.Execute(CommandParameter);
		}

		#endregion

		#region C1Button properties

		/// <summary>
		/// Gets or sets how to trim characters that do not fit in the available space.
		/// </summary>
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.Trimming", "A value indicating how to trim characters that do not fit in the space available."),
		]
		[DefaultValue(StringTrimming.None)]
		public StringTrimming Trimming
		{
			get { return ElementCore.Trimming; }
			set { ElementCore.Trimming = value; }
		}

		/// <remarks>
		/// Text may contain Mnemonics designated by '&amp;'
		/// </remarks>
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.Text", "The text associated with this control."),
		DefaultValue(""),
		Editor("System.ComponentModel.Design.MultilineStringEditor, System.Design.Core",
			typeof(System.Drawing.Design.UITypeEditor)),
		]
		[SettingsBindable(true)]
		public override string Text
		{
			get { return ElementCore.Text; }
			set
			{
				// Text lives in the element, not in the base control, so TextChanged has to be
				// raised here, and an unchanged value raises nothing.
				if (ElementCore.Text != value)
				{
					ElementCore.Text = value;
					OnTextChanged(EventArgs.Empty);
					// An auto-sized button must re-measure after a text change.
					if (AutoSize)
						PerformLayout();
				}
			}
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="UseMnemonic"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.UseMnemonic", "A value indicating whether the first character that is preceded by an ampersand (&) is used as the mnemonic key of the control."),
		DefaultValue(true),
		]
		public bool UseMnemonic
		{
			get { return _useMnemonic; }
			set
			{
				if (_useMnemonic != value)
				{
					_useMnemonic = value;
					// Hide keeps the mnemonic underlined only when WM_UPDATEUISTATE reveals it,
					// while None drops prefix handling entirely.
					ElementCore.HotkeyPrefix = value ? HotkeyPrefix.Hide : HotkeyPrefix.None;
				}
			}
		}

		#endregion

		#region Icon Properties

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="Icon"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.Icon", "The C1Icon that is displayed on a button control."),
		DefaultValue((string)null),
		]
		public C1Icon Icon
		{
			get { return _iconAccessor.Icon; }
			set { _iconAccessor.Icon = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="DefaultIconSize"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.DefaultIconSize", "The default icon size of control."),
		DefaultValue(typeof(Size), "16, 16"),
		]
		public Size DefaultIconSize
		{
			get { return _iconAccessor.DefaultIconSize; }
			set { _iconAccessor.DefaultIconSize = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="TextImageRelation"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.TextImageRelation", "The position of text and image relative to each other."),
		DefaultValue(TextImageRelation.Overlay),
		]
		public TextImageRelation TextImageRelation
		{
			get { return ElementCore.TextImageRelation; }
			set { ElementCore.TextImageRelation = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="TextAlign"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.TextAlign", "The alignment of the text on the button control."),
		DefaultValue(ContentAlignment.MiddleCenter),
		]
		public virtual ContentAlignment TextAlign
		{
			get { return ElementCore.TextAlign; }
			set { ElementCore.TextAlign = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="ImageAlign"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.ImageAlign", "The alignment of the image on the button control."),
		DefaultValue(ContentAlignment.MiddleCenter),
		]
		public ContentAlignment ImageAlign
		{
			get { return ElementCore.ImageAlign; }
			set { ElementCore.ImageAlign = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="Image"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.Image", "The image that is displayed on a button control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DefaultValue((string)null),
		]
		public Image Image
		{
			get { return _iconAccessor.Image; }
			set { _iconAccessor.Image = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="ImageIndex"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.Image", "The image list index value of the image displayed on the button control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design.Core",
			typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.Repaint),
		TypeConverter(typeof(ImageIndexConverter)),
		DefaultValue(-1),
		]
		public int ImageIndex
		{
			get { return _iconAccessor.ImageIndex; }
			set { _iconAccessor.ImageIndex = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="ImageKey"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.ImageKey", "The key accessor for the image in the ImageList property."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Editor("System.Windows.Forms.Design.ImageIndexEditor, System.Design.Core",
			typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.Repaint),
		TypeConverter(typeof(ImageKeyConverter)),
		DefaultValue(""),
		]
		public string ImageKey
		{
			get { return _iconAccessor.ImageKey; }
			set { _iconAccessor.ImageKey = value; }
		}

		/// <include file='Doc/C1ButtonBase.xml' path='doc/members[@name="ImageList"]/*' />
		[
		C1Category("Appearance"),
		C1Description("C1ButtonBase.ImageList", "The ImageList that contains the Imagedisplayed on a button control."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		RefreshProperties(RefreshProperties.Repaint),
		DefaultValue((string)null),
		]
		public ImageList ImageList
		{
			get { return _iconAccessor.ImageList; }
			set { _iconAccessor.ImageList = value; }
		}

		#endregion

		#region AutoSize

		/// <remarks>
		/// If AutoSize is true then the text (the Text property), the colors (ForeColor, BackColor properties),
		/// and any other stuff changes take effect.
		/// </remarks>
		[
		C1Category("Layout"),
		C1Description("C1ButtonBase.AutoSize", "A value that indicates whether the control resizes based on its contents."),
		Browsable(true),
		EditorBrowsable(EditorBrowsableState.Always),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		DefaultValue(false),
		]
		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set
			{
				if (base.AutoSize != value)
				{
					// The element switches to auto-sizing first; turning AutoSize on also clears
					// Trimming so text is not trimmed while the control sizes to it.
					ElementCore.AutoSize(value);

					if (value)
						Trimming = StringTrimming.None;

					// Setting base.AutoSize last raises AutoSizeChanged after the element and
					// trimming are already updated.
					base.AutoSize = value;
				}
			}
		}

		/// <summary>
		/// Occurs when the <b>AutoSize</b> property value changes.
		/// </summary>
		[
		C1Category("Property Changed"),
		C1Description("C1ButtonBase.AutoSizeChanged", "Occurs when the AutoSize property changes."),
		Browsable(true),
		EditorBrowsable(EditorBrowsableState.Always),
		]
		public new event EventHandler AutoSizeChanged
		{
			// Redeclared only to make the event visible in the designer; handlers are stored on
			// the base event.
			add { base.AutoSizeChanged += value; }
			remove { base.AutoSizeChanged -= value; }
		}

		#endregion

		#region Command

		[
		C1Category("Behavior"),
		C1Description("C1ButtonBase.Command", "The ICommand whose Execute method will be called when the Click event gets invoked."),
		DefaultValue(null),
		]
		public ICommand Command
		{
			get
			{
				return _command;
			}
			set
			{
				// Assigning the same command again does nothing, so its handler is never
				// subscribed twice.
				if (value == _command)
					return;

				if (_command != null)
				{
					_command.CanExecuteChanged -= OnCanExecuteChanged;
				}

				_command = value;

				if (_command != null)
				{
					_command.CanExecuteChanged += OnCanExecuteChanged;
				}

				// Enabled is re-evaluated at once for the new command, or reset to true when the
				// command is cleared.
				UpdateEnabled();
			}
		}

		[
		C1Category("Behavior"),
		C1Description("C1ButtonBase.CommandParameter", "Parameter to pass to the Command property."),
		DefaultValue(null),
		]
		public object CommandParameter
		{
			// Changing the parameter does not re-evaluate Enabled; that happens only on
			// CanExecuteChanged or when Command is set.
			get;
			set;
		}

		#endregion

		#region Interceptors

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Enter clicks on key down, unlike Space, which clicks on key up.
			if (e.KeyCode == Keys.Enter && !e.Handled)
			{
				OnClick(EventArgs.Empty);
				e.Handled = true;
			}

			if (e.KeyCode == Keys.Space && !e.Handled)
			{
				// Space only marks the element pressed; OnKeyUp turns that into a click.
				ElementCore.IsMouseSpaceDown = true;
				e.Handled = true;
			}

			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// The click needs the press flag, so Space down, then Escape up, then Space up gives
			// no click, because Escape cleared the flag.
			if (e.KeyCode == Keys.Space && !e.Handled && ElementCore.IsMouseSpaceDown)
			{
				OnClick(EventArgs.Empty);
				ElementCore.IsMouseSpaceDown = false;
				e.Handled = true;
			}

			if (e.KeyCode == Keys.Escape && !e.Handled)
			{
				ElementCore.IsMouseSpaceDown = false;
				e.Handled = true;
			}

			base.OnKeyUp(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// A captured element takes priority, so a press that began on the button is released
			// even when the mouse is let go elsewhere.
			var captureElement = CapturedElement ?? base.HitTest(e.Location);

			// Only a left-button release clears the pressed state.
			if (captureElement is ButtonElement2 && captureElement.IsPressed && e.Button == MouseButtons.Left)
			{
				captureElement.IsPressed = false;
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// Gives other classes a way to raise Click through the full OnClick path, including
		/// command execution.
		/// </summary>
		internal void RaiseClick() => OnClick(EventArgs.Empty);

		protected override void OnGotFocus(EventArgs e)
		{
			if (IsDisposed)
				return;

			// When the control gets focus with no focused element, its root element takes focus so
			// keyboard input reaches it.
			if (FocusedElement == null)
				Focus(Element);

			base.OnGotFocus(e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Without element focus handling, every key is treated as input except Tab, Shift+Tab,
			// Left and Right, which stay free for the form's focus navigation.
			if (!HandleElementFocus)
			{
				switch (keyData)
				{
					case Keys.Tab:
					case Keys.Tab | Keys.Shift:
					case Keys.Right:
					case Keys.Left:
						return false;
				}

				return true;
			}

			return base.IsInputKey(keyData);
		}
		#endregion
	}
}
