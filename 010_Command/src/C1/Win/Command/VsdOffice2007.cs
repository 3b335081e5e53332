/*
 * Defines an abstract Office 2007 visual style descriptor that supplies color records for each
 * toolbar state. A subclass adds the button records in FillBtnColorTable, which runs on every
 * InternalReset, and returns the menu record from FillMenuColorTable, which is called once on
 * first access to MenuColor. Page caption and arrow colors are the Text color of the TS_NORMAL or
 * TS_CHECKED button record, and page back colors reuse DefaultBackColor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using C1.Util.Win;

namespace C1.Win.Command {
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	public abstract class VsdOffice2007 : VisualStyleDescriptor {
		#region BtnColors class
		// Button colors
		public class BtnColors {
			// Colors
			public Color Background;
			public Color OuterBorder;
			public Color InnerBorder;
			public Color Arrow;

			public Color ArrowShadow;

			public Color Text;

			// Gradient colors
			public Color[] TopDownColors;
			public Color[] SelBorderColors;
			public float[] TopDownPositions;
			// Pseudo draw opacity
			public Color[] LightTopDownColors;

			#region constructor
			/// <summary>
			/// Stores the given colors and arrays as passed, then adds a lightened gradient copy
			/// and themed defaults: zero corners and a transparent border with empty edges. A null
			/// topDownColors fails at the Clone call.
			/// </summary>
			public BtnColors(Color outerBorder, Color innerBorder, Color arrow,
				Color arrowShadow, Color text, Color[] selBorderColors, Color[] topDownColors,
				float[] topDownPositions) {
				OuterBorder = outerBorder;
				InnerBorder = innerBorder;
				Arrow = arrow;

				ArrowShadow = arrowShadow;

				Text = text;

				SelBorderColors = selBorderColors;
				TopDownColors = topDownColors;
				TopDownPositions = topDownPositions;

				// Clone copies the array, and Color is a struct, so lightening the copy leaves
				// TopDownColors unchanged.
				LightTopDownColors = topDownColors.Clone() as Color[];
				for (int i = 0; i < LightTopDownColors.Length; i++) {
					LightTopDownColors[i] = ControlPaint.LightLight(LightTopDownColors[i]);
				}
				ThemeValues = new SettingsNodeFactory();
				ThemedCorners = 0;
				Border = new ThemedBorder();
			}
			#endregion
			public int ThemedCorners;

			#region ThemedBorder
			public class ThemedBorder {
				internal ThemedBorder() { 
					BorderEdges = new ThemedBorderEdges();
					Color = Color.Transparent;
				}
				public Color Color { get; set; }
				public Padding Thickness { get; set; }
				public ThemedBorderEdges BorderEdges { get; set; }



				/// <summary>
				/// Keys are built by appending to the group path, so "Btn" reads "Btn\Color". Color
				/// is replaced only when its key exists and otherwise stays Transparent. Thickness
				/// is read on every call, whether or not a key is present.
				/// </summary>
				internal void LoadFrom(MappedSettings themeParser, string groupName){
					if (themeParser.HasValue(groupName + @"\Color")) {
						Color = themeParser.GetColor(groupName + @"\Color");
					}
					Thickness = ThemeReader.GetThickness(themeParser, groupName + @"\Thickness");
					BorderEdges.LoadFrom(themeParser, groupName + @"\BorderEdges");
				}

				#region ThemedBorderEdges
				public class ThemedBorderEdges {
					internal ThemedBorderEdges() {
						Left = Color.Empty;
						Right = Color.Empty;
						Top = Color.Empty;
						Bottom = Color.Empty;
					}

					/// <summary>
					/// Each edge is set only when its key exists. A missing edge keeps its current
					/// value, which is Color.Empty after construction.
					/// </summary>
					internal void LoadFrom(MappedSettings themeParser, string groupName) {
						if (themeParser.HasValue(groupName + @"\Left")) {
							Left = themeParser.GetColor(groupName + @"\Left");
						}
						if (themeParser.HasValue(groupName + @"\Right")) {
							Right = themeParser.GetColor(groupName + @"\Right");
						}
						if (themeParser.HasValue(groupName + @"\Top")) {
							Top = themeParser.GetColor(groupName + @"\Top");
						}
						if (themeParser.HasValue(groupName + @"\Bottom")) {
							Bottom = themeParser.GetColor(groupName + @"\Bottom");
						}
					}

					public Color Left { get; set; }
					public Color Top { get; set; }
					public Color Right { get; set; }
					public Color Bottom { get; set; }

					/// <summary>
					/// True when no edge has a visible color. For example, a Left edge of red makes
					/// it false, while four Transparent edges make it true.
					/// </summary>
					public bool IsEmpty {
						get {
							return	(Left.IsEmpty || Left == Color.Transparent) && 
									(Right.IsEmpty || Right == Color.Transparent) && 
									(Top.IsEmpty || Top == Color.Transparent) && 
									(Bottom.IsEmpty || Bottom == Color.Transparent);
						}
					}
				}
				#endregion
			}
			#endregion
			public ThemedBorder Border;

			private SettingsNodeFactory _themeValues;
			internal SettingsNodeFactory ThemeValues {
				get { return _themeValues; }
				set { _themeValues = value; }
			}

			/// <summary>
			/// Padding.All is -1 when the four sides differ. So a default Thickness (all 0) returns
			/// true, while sides of (1,0,1,0) return false.
			/// </summary>
			public bool HasThemedBorder { get { return Border.Thickness.All != -1; } }
		}
		#endregion

		#region MenuColors class
		// Menu & check colors
		public class MenuColors {
			public Color Border;
			public Color ImageBarArea;
			public Color Separator;
			public Color SeparatorShadow;

			public Color CheckBorder;
			public Color CheckArea;
			public Color CheckMark;

			public Color ItemArea;
			public Color ItemText;
			public Color SubmenuArrow;

			public Color CaptionArea;
			public Color MainArea;
			public Color MainText;

			public Color[] SelItemBorder;
			public Color[] SelItemColors;
			public float[] SelItemPositions;

			#region constructor
			public MenuColors(Color border, Color imageBarArea, Color separator, Color checkBorder,
				Color checkArea, Color checkMark, Color itemArea, Color itemText, Color submenuArrow,
				Color captionArea, Color mainArea, Color mainText, Color[] selBorder,
				Color[] selColors, float[] selPositions, Color separatorShadow) {
				Border = border;
				ImageBarArea = imageBarArea;
				Separator = separator;
				SeparatorShadow = separatorShadow;

				CheckBorder = checkBorder;
				CheckArea = checkArea;
				CheckMark = checkMark;

				ItemArea = itemArea;
				ItemText = itemText;
				SubmenuArrow = submenuArrow;

				CaptionArea = captionArea;
				MainArea = mainArea;
				MainText = mainText;

				SelItemBorder = selBorder;
				SelItemColors = selColors;
				SelItemPositions = selPositions;
			}
			#endregion
		}
		#endregion

		#region member variables
		//color tables
		private Dictionary<C1.Util.Win.TOOLBAR, BtnColors> _btnColorTable = new Dictionary<C1.Util.Win.TOOLBAR, BtnColors>();
		private Dictionary<C1.Util.Win.TOOLBAR, BtnColors> _pageColorTable = new Dictionary<C1.Util.Win.TOOLBAR, BtnColors>();
		#endregion

		#region constructor
		public VsdOffice2007(IC1StyledControl bar)
			: base(bar) { }
		#endregion
		/// <summary>
		/// Defaults to false. Subclasses may override it to report a custom page style.
		/// </summary>
		internal virtual bool IsCustomPageStyle { get { return false; } }
		#region common interface
		/// <summary>
		/// After the base reset, the same dictionary instance is handed to the subclass to fill. It
		/// is not cleared here first.
		/// </summary>
		protected override void InternalReset() {
			base.InternalReset();
			FillBtnColorTable(_btnColorTable);
		}
		#endregion

		#region color table interface
		// Protected resources
		protected abstract void FillBtnColorTable(Dictionary<C1.Util.Win.TOOLBAR, BtnColors> btnColorTable);

		// Button colors
		public BtnColors GetBtnColors(C1.Util.Win.TOOLBAR btnState) { return _btnColorTable[btnState]; }
		/// <summary>
		/// Both getters use the Dictionary indexer, so a state with no entry raises
		/// KeyNotFoundException.
		/// </summary>
		public BtnColors GetPageColors(C1.Util.Win.TOOLBAR btnState) { return _pageColorTable[btnState]; }

		// Menu & check colors
		private MenuColors menuColor;
		protected abstract MenuColors FillMenuColorTable();
		/// <summary>
		/// Built on first read and cached from then on. InternalReset does not clear menuColor, so
		/// a reset keeps the record built earlier.
		/// </summary>
		public MenuColors MenuColor {
			get {
				if (menuColor == null) {
					menuColor = FillMenuColorTable();
				}
				return menuColor;
			}
		}
		#endregion

		#region resource getter
		/// <summary>
		/// Color.FromArgb(int) takes alpha from the top byte, so 0x336699 would come out fully
		/// transparent. Re-wrapping it with alpha 255 gives an opaque color with the same RGB.
		/// </summary>
		protected internal Color SolidColor(int rgb) {
			return Color.FromArgb(255, Color.FromArgb(rgb));
		}
		#endregion

		#region IVSDescriptor Members

		/// <summary>
		/// The bar uses the TS_NORMAL button record.
		/// </summary>
		public virtual BtnColors BarColors { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL); } }

		// Menu Caption
		public override Color DefaultPageCaptionForeColor { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL).Text; } }
		/// <summary>
		/// Special pages take their text color from the TS_CHECKED record, while default pages use
		/// TS_NORMAL.
		/// </summary>
		public override Color SpecialPageCaptionForeColor { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_CHECKED).Text; } }

		// Page background color : Office2007 not use page background color
		public override Color DefaultPageBackColor { get { return this.DefaultBackColor; } }
		/// <summary>
		/// Neither page kind has its own background here, so both return DefaultBackColor.
		/// </summary>
		public override Color SpecialPageBackColor { get { return this.DefaultBackColor; } }

		// Page arrow color
		public override Color DefaultPageArrowColor { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL).Text; } }
		/// <summary>
		/// Hot and pressed arrows use the same TS_NORMAL Text color as the plain arrow, so hover
		/// and press do not change the arrow's color.
		/// </summary>
		public override Color DefaultPageArrowColorHot { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL).Text; } }
		public override Color DefaultPageArrowColorPressed { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_NORMAL).Text; } }
		public override Color SpecialPageArrowColor { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_CHECKED).Text; } }
		/// <summary>
		/// Special page arrows likewise use TS_CHECKED Text for all three states.
		/// </summary>
		public override Color SpecialPageArrowColorHot { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_CHECKED).Text; } }
		public override Color SpecialPageArrowColorPressed { get { return GetBtnColors(C1.Util.Win.TOOLBAR.TS_CHECKED).Text; } }
		#endregion
	}

}
