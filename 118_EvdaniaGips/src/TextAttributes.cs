using Gips.Interface;
using Evdania.IO;
using System;
using System.Windows.Forms;
using Teigha.DatabaseServices;
namespace Evdania.Gips
{
	/// <summary>
	/// Represents a text attribute  including horizontal and vertical alignment, height, scaling-factor, textStyle etcetera.
	/// </summary>
	public class TextAttributes
	{
		/// <summary>
		/// Conctructor.
		/// </summary>
		public TextAttributes()
		{ }
		/// <summary>
		/// Destructor.
		/// </summary>
		~TextAttributes()
		{ }
		/// <summary>
		/// Frees resources.
		/// </summary>
		public virtual void Dispose()
		{ }
		/// <summary>
		/// Overall Attachment Point. <br/><br/>
		/// If Attachment is set then the corresponding HorizontalMode and 
		/// VerticalMode(only for MText) are also inialized properly.
		/// </summary>
		public EGipsTextAttachment Attachment
		{
			get { return attachment; }
			set
			{
				attachment = value;
				// Assigning Attachment overwrites HorizontalMode and VerticalMode, so set those
				// afterwards if they should differ from the attachment mapping.
				TextAttributes.ConvertTextAttachment(attachment,
					out horizontalMode,
					out verticalMode,
					out setAlignmentPoint);
			}
		}
		/// <summary>
		/// True for every attachment except Not_Aligned and the Left_ values; values without a case
		/// leave it false.
		/// </summary>
		bool setAlignmentPoint = false;
		/// <summary>
		/// Use Alignment Point instead of for example insertion point
		/// </summary>
		bool SetAlignmentPoint
		{
			get { return setAlignmentPoint; }
		}

		/// <summary>
		/// Until Attachment is assigned, the two mode fields keep their type defaults and are not
		/// derived from it.
		/// </summary>
		EGipsTextAttachment attachment;
		double height;  // Height of characters
		double widthFactor; // Character Stretching factor 
		ObjectId textStyleId; // Id for Textstyle
		TextHorizontalMode horizontalMode;
		TextVerticalMode verticalMode;

		/// <summary>
		/// Gets and sets the text height.
		/// </summary>
		public double Height
		{
			get { return height; }
			set { height = value; }
		}
		/// <summary>
		/// Gets and sets the text width factor.
		/// </summary>
		public double WidthFactor
		{
			get { return widthFactor; }
			set { widthFactor = value; }
		}
		/// <summary>
		/// Gets and sets the text style id.
		/// </summary>
		public ObjectId TextStyleId
		{
			get { return textStyleId; }
			set { textStyleId = value; }
		}
		/// <summary>
		/// Gets and sets the definig horizontal alignment.
		/// </summary>
		public TextHorizontalMode HorizontalMode
		{
			get { return horizontalMode; }
			set { horizontalMode = value; }
		}
		/// <summary>
		/// Gets and sets the vertical alignment.
		/// </summary>
		public TextVerticalMode VerticalMode
		{
			get { return verticalMode; }
			set { verticalMode = value; }
		}

		/// <summary>
		/// Setzt Eigenschaften an die <see cref="DBText"/> weiter.
		/// </summary>
		/// <param name="text"><see cref="DBText"/>. </param>
		public void Set(DBText text)
		{
			// Properties are assigned in order, so an exception shown here leaves the text with
			// only the earlier ones applied.
			try
			{
				// Hinweis: SetAlignmentPoint wird momentan nicht verwendet, AlignmentPoint muss bereits gesetzt sein.
				text.Height = this.height;
				text.WidthFactor = this.widthFactor;
				text.TextStyleId = this.textStyleId;
				text.HorizontalMode = this.horizontalMode;
				text.VerticalMode = this.verticalMode;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Setzt Eigenschaften an den Labelconfig weiter.
		/// </summary>
		/// <param name="attrib"><see cref="TextAttributes"/>. </param>
		/// <param name="config"><see cref="IGipsLabelConfiguration"/>. </param>
		public static void Set(TextAttributes attrib, IGipsLabelConfiguration config)
		{
			// Only attachment, height and width factor are copied; the style id and the two modes
			// are not passed on.
			config.TPAttachment = attrib.Attachment;
			config.TPHeight = attrib.Height;
			config.TPWidthFactor = attrib.WidthFactor;
		}

		/// <summary>
		/// Zum Setzen der Textattribute im <see cref="DBText"/> ab GiPS 8.0.0.3.<br/>
		/// Wird die Datendefinierte TextID bzw. TextStyleId nicht gefunden, so wird eine neue Textart in der Zeichnung angelegt.
		/// Ansonsten wird die an das Objekt übergebene Drawing genutzt, um die DBText mit den verschiedenen Schriftart-Eigenschafte zu belegen.
		/// </summary>
		/// <param name="zeichnung">Die Drawing.</param>
		/// <param name="config">Das <see cref="LabelConfig"/></param>
		/// <param name="text">Das <see cref="DBText"/></param>
		public static void Set(Drawing zeichnung, LabelConfig config, DBText text)
		{
			try
			{
				// Setze Textattribute
				text.Height = config.TPHeightEff; 
				text.WidthFactor = config.TPWidthFactor; 
				// Hinweis: AlignmentPoint wird momentan noch nicht geprüft, könnte direkt im DBText angepasst werden.

				// Die Textart mit TextStyleId, LongFont und FileName muss verglichen werden mit den einstellungen die im Drawing gesetzt ist.
				// Ist Die Textart in den Daten nicht in der Zeichnung eingestellt oder ungültig, dann nimm die Zeichungsvorgabe für die Textart.
				// Ist die Textart in der Zeichnung nicht vorhanden, dann wird eine neue Texart in der Zeichnung angelegt.
				ObjectId textStyleId = ObjectId.Null;
				GipsTextStyle tStyle = null;
				string textStyleName = config.TPTextStyle;
				// A null or empty style name falls back to "Standard".
				if (string.IsNullOrEmpty(textStyleName))
				{
					textStyleName = "Standard";
				}
				// The style cache is loaded once per drawing; if loading yields null, the style
				// step is skipped and the text keeps its current style.
				if (zeichnung.dictTextStyle == null)
				{
					zeichnung.dictTextStyle = zeichnung.GetTextStyleDict();
				}
				if (zeichnung.dictTextStyle != null)
				{
					zeichnung.dictTextStyle.TryGetValue(textStyleName, out tStyle);
					if (tStyle != null)
					{
						textStyleId = tStyle.ObjectId;
					}
					// A cached entry is used only when its id is still valid; otherwise it is
					// dropped and the style is resolved again from the drawing.
					if (tStyle == null || !textStyleId.IsValid)
					{
						if (zeichnung.dictTextStyle.ContainsKey(textStyleName))
						{
							zeichnung.dictTextStyle.Remove(textStyleName);
						}
						textStyleId = zeichnung.GetTextStyleId(textStyleName);
						// The name is not in the drawing, so a new style is created with it.
						if (textStyleId.IsNull)
						{
							tStyle = zeichnung.CreateTextStyle(textStyleName);
							if (tStyle != null)
							{
								textStyleId = tStyle.ObjectId;
							}
						}
						// The style exists in the drawing but there is no style object, so one is
						// fetched through CreateTextStyle to provide the slant below.
						if (!textStyleId.IsNull && tStyle == null)
						{
							tStyle = zeichnung.CreateTextStyle(textStyleName);
						}
					}
					// An id that is not null but invalid is not assigned, and the text keeps its
					// previous style.
					if (textStyleId.IsValid)
					{
						try
						{
							text.TextStyleId = textStyleId;
							if (tStyle != null)
							{
								// The slant is taken from the resolved style so the text matches
								// it; it is skipped when no style object is available.
								text.Oblique = tStyle.Oblique;
							}
						}
						catch (Exception ex)
						{
							// A failure here is only logged, so the alignment below is still
							// applied.
							Logger.Log.Message(ex);
						}
					}
				}

				// Setze Darstellung der LabelAttachPoints
				// Somit kann justiert werden, wo der Labelpoint zum Label platziert wird.
				// atach-point		horizontalMode			verticalMode
				// left_bottom			TextLeft				TextVerticalBOTTOM
				// left_middle			TextLeft				TextVerticalMID
				// left_top			TextLeft				TextTop
				// center_bottom		TextCenter				TextVerticalBOTTOM
				// center_middle		TextCenter				TextVerticalMID
				// center_top			TextCenter				TextTop
				// right_bottom		TextRight				TextVerticalBOTTOM
				// right_middle		TextRight				TextVerticalMID
				// right_top			TextRight				TextTop
				bool setAlignmentPoint = false;
				TextHorizontalMode horizontalMode = TextHorizontalMode.TextLeft;
				TextVerticalMode verticalMode = TextVerticalMode.TextBase;
				// With no attachment, the text stays left aligned on the baseline.
				if (config.TPAttachment != EGipsTextAttachment.None)
				{
					ConvertTextAttachment(config.TPAttachment, out horizontalMode,
						out verticalMode,
						out setAlignmentPoint);
				}
				text.HorizontalMode = horizontalMode;
				text.VerticalMode = verticalMode;
			}
			catch (Exception ex)
			{
				// Any failure above leaves the text with only the properties set before it.
				Drawing.ShowError(null, ex);
			}
		}

		/// <summary>
		/// Convert from <see cref="EGipsTextAttachment"/> to MText HorizontalMode and VerticalMode
		/// </summary>
		/// <param name="horizontalMode"></param>
		/// <param name="verticalMode"></param>
		/// <param name="setAlignmentPoint"></param>
		/// <param name="tPAttachment"></param>
		public static void ConvertTextAttachment(EGipsTextAttachment tPAttachment,
			out TextHorizontalMode horizontalMode,
			out TextVerticalMode verticalMode,
			out bool setAlignmentPoint)
		{
			// These defaults also cover None and any value without its own case: left, baseline,
			// no alignment point.
			horizontalMode = TextHorizontalMode.TextLeft;
			verticalMode = TextVerticalMode.TextBase;
			setAlignmentPoint = false;
			switch (tPAttachment)
			{
				case EGipsTextAttachment.Not_Aligned:
					setAlignmentPoint = false;
					horizontalMode = TextHorizontalMode.TextLeft;
					verticalMode = TextVerticalMode.TextBase;
					break;
				case EGipsTextAttachment.Center_Baseline:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextCenter;
					verticalMode = TextVerticalMode.TextBase;
					break;
				case EGipsTextAttachment.Right_Baseline:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextRight;
					verticalMode = TextVerticalMode.TextBase;
					break;
				case EGipsTextAttachment.Middle:
					setAlignmentPoint = true;
					// Middle uses TextMid with the baseline, unlike Center_Middle, which uses
					// TextCenter with TextVerticalMid.
					horizontalMode = TextHorizontalMode.TextMid;
					verticalMode = TextVerticalMode.TextBase;
					break;
				case EGipsTextAttachment.Left_Top:
					setAlignmentPoint = false;
					horizontalMode = TextHorizontalMode.TextLeft;
					verticalMode = TextVerticalMode.TextTop;
					break;
				case EGipsTextAttachment.Center_Top:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextCenter;
					verticalMode = TextVerticalMode.TextTop;
					break;
				case EGipsTextAttachment.Right_Top:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextRight;
					verticalMode = TextVerticalMode.TextTop;
					break;
				case EGipsTextAttachment.Left_Middle:
					setAlignmentPoint = false;
					horizontalMode = TextHorizontalMode.TextLeft;
					verticalMode = TextVerticalMode.TextVerticalMid;
					break;
				case EGipsTextAttachment.Center_Middle:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextCenter;
					verticalMode = TextVerticalMode.TextVerticalMid;
					break;
				case EGipsTextAttachment.Right_Middle:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextRight;
					verticalMode = TextVerticalMode.TextVerticalMid;
					break;
				case EGipsTextAttachment.Left_Bottom:
					setAlignmentPoint = false;
					horizontalMode = TextHorizontalMode.TextLeft;
					verticalMode = TextVerticalMode.TextBottom;
					break;
				case EGipsTextAttachment.Center_Bottom:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextCenter;
					verticalMode = TextVerticalMode.TextBottom;
					break;
				case EGipsTextAttachment.Right_Bottom:
					setAlignmentPoint = true;
					horizontalMode = TextHorizontalMode.TextRight;
					verticalMode = TextVerticalMode.TextBottom;
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// set standard label configuration
		/// </summary>
		public void SetStandard()
		{
			this.height = 1.0;
			this.widthFactor = 1.0;
			this.textStyleId = ObjectId.Null;
			// Assigning through the property rather than the field also derives the two modes,
			// here TextCenter and TextTop.
			this.Attachment = EGipsTextAttachment.Center_Top;
		}

		/// <summary>
		/// Same as SetStandard except the attachment is Left_Top, giving TextLeft and TextTop with
		/// no alignment point.
		/// </summary>
		public void SetStandardLine()
		{
			this.height = 1.0;
			this.widthFactor = 1.0;
			this.textStyleId = ObjectId.Null;
			this.Attachment = EGipsTextAttachment.Left_Top;
		}

		/// <summary>
		/// Currently sets the same values as SetStandardLine.
		/// </summary>
		public void SetStandardPoint()
		{
			this.height = 1.0;
			this.widthFactor = 1.0;
			this.textStyleId = ObjectId.Null;
			this.Attachment = EGipsTextAttachment.Left_Top;
		}
	}
}
