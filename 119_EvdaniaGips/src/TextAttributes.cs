/*
 * Holds text formatting and applies it to AutoCAD DBText entities. The formatting covers height,
 * width factor, text style and an attachment value from which the horizontal and vertical
 * justification are derived. ConvertTextAttachment is the single mapping from attachment to
 * justification; both the Attachment setter and the static label path use it. The static Set that
 * takes a drawing resolves the text style by name through the drawing's cached TextStyleDict,
 * rebuilding stale entries and creating missing styles. GipsTextStyle is a small snapshot of a
 * text style record, and TextStyleDict keys these snapshots by style name.
 */
using System.Collections.Generic;
using Gips.Interface;

namespace Evdania.Gips
{
   using System;
   using Autodesk.AutoCAD.DatabaseServices;
   using System.Windows.Forms;

   public class TextAttributes
   {
      #region aktuelle Settings

      #region Eigenschaften

      /// <summary>
      /// Setting this through Attachment also overwrites horizontalMode, verticalMode and
      /// setAlignmentPoint.
      /// </summary>
      private EGipsTextAttachment attachment;
      /// <summary>
      /// True for every centered, middle or right attachment, false for the left ones and for
      /// unmapped values.
      /// </summary>
      private bool setAlignmentPoint;
      private double height;
      private double widthFactor;
      private ObjectId textStyleId;
      private TextHorizontalMode horizontalMode;
      private TextVerticalMode verticalMode;

      #endregion


      #region Construktor
      /// <summary>
      /// Standard-Konstruktor
      /// </summary>
      public TextAttributes()
      {
      }

      /// <summary>
      /// Destruktor
      /// </summary>
      ~TextAttributes()
      {
      }
      #endregion

      /// <summary>
      /// Methode zum Aufräumen
      /// </summary>
      public virtual void Dispose()
      {
      }

      /// <summary>
      /// Textausrichtung des Textes
      /// </summary>
      public EGipsTextAttachment Attachment
      {
         get { return attachment; }
         set
         {
            attachment = value;
            // The modes are recomputed on every assignment. Setting HorizontalMode or VerticalMode
            // afterwards can make them disagree with Attachment.
            ConvertTextAttachment(attachment, out horizontalMode, out verticalMode, out this.setAlignmentPoint);
         }
      }

      /// <summary>
      /// TRUE falls Einfügepunkt gesetzt werden soll; sonst FALSE
      /// </summary>
      private bool SetAlignmentPoint
      {
         get { return setAlignmentPoint; }
      }

      /// <summary>
      /// Beschriftungshöhe
      /// </summary>
      public double Height
      {
         get { return height; }      // Gets the height
         set                         // Sets the height
         {
            height = value;
         }
      }

      /// <summary>
      /// Individueller Stauchfaktor der Beschriftung
      /// </summary>
      public double WidthFactor
      {
         get { return widthFactor; }
         set { widthFactor = value; }
      }

      /// <summary>
      /// ObjektId des genutzten Schriftstils
      /// </summary>
      public ObjectId TextStyleId
      {
         get { return textStyleId; }
         set { textStyleId = value; }
      }

      public TextHorizontalMode HorizontalMode
      {
         get { return horizontalMode; }
         set { horizontalMode = value; }
      }

      public TextVerticalMode VerticalMode
      {
         get { return verticalMode; }
         set { verticalMode = value; }
      }
      #endregion

      #region Methoden
      /// <summary>
      /// Copies the stored values onto text without checking them. An exception from any assignment
      /// is shown in a message box, and assignments after it are skipped.
      /// </summary>
      public void Set(DBText text)
      {
         try
         {
            text.Height = height;
            text.WidthFactor = widthFactor;
            text.TextStyleId = textStyleId;
            text.HorizontalMode = horizontalMode;
            text.VerticalMode = verticalMode;
         }
         catch (Exception e)
         {
            MessageBox.Show(e.Message);
         }
      }

      /// <summary>
      /// Transfers only attachment, height and width factor into the label configuration; the text
      /// style id is not carried over.
      /// </summary>
      public static void Set(TextAttributes attrib, IGipsLabelConfiguration config)
      {
         config.TPAttachment = attrib.Attachment;
         config.TPHeight = attrib.Height;
         config.TPWidthFactor = attrib.WidthFactor;        
      }

      /// <summary>
      /// Applies a label configuration to text. It sets the effective height and width factor, then
      /// resolves the style, then sets the justification. Any error is reported through ShowError
      /// instead of being thrown.
      /// </summary>
      public static void Set(Drawing zeichnung, LabelConfig config, DBText text)
      {
         try
         {
            text.Height = config.TPHeightEff;
            text.WidthFactor = config.TPWidthFactor;

            ObjectId textStyleId = ObjectId.Null;
            GipsTextStyle gts = null;
            string tss = config.TPTextStyle;
            // An empty or null style name falls back to "Standard".
            if (string.IsNullOrEmpty(tss)) { tss = "Standard"; }
            if (zeichnung.dictTextStyle == null)
            {
               // The style dictionary is loaded lazily, once per drawing, and reused by later
               // calls.
               zeichnung.dictTextStyle = zeichnung.GetTextStyleDict();
            }
            if (zeichnung.dictTextStyle != null)
            {
               zeichnung.dictTextStyle.TryGetValue(tss, out gts);
               if (gts != null)
               {
                  textStyleId = gts.ObjectId;
               }
               // A cached entry that is missing, or whose id is no longer valid, is dropped. The
               // style is then looked up in the drawing and created if the lookup returns a null
               // id.
               if ((gts == null) || (textStyleId.IsValid == false))
               {

                  // ----------------------------
                  //vorhandene Einträge löschen
                  if (zeichnung.dictTextStyle.ContainsKey(tss))
                  {
                     zeichnung.dictTextStyle.Remove(tss);
                  }
                  // ----------------------------

                  textStyleId = zeichnung.GetTextStyleId(tss);
                  if (textStyleId.IsNull)
                  {
                     gts = zeichnung.CreateTextStyle(tss);
                     if (gts != null)
                     {
                        textStyleId = gts.ObjectId;
                     }
                  }

                  // A style found in the drawing but absent from the cache still needs a
                  // GipsTextStyle for its oblique angle, so CreateTextStyle is called for it as
                  // well.
                  if (!textStyleId.IsNull && gts == null)
                  {
                     gts = zeichnung.CreateTextStyle(tss);
                  }
               }
               if (textStyleId.IsValid)
               {

                  try
                  {
                     // A failure to assign the style or oblique angle is only logged, so the
                     // justification below is still applied.
                     text.TextStyleId = textStyleId;
                     if (gts != null)
                     {
                        text.Oblique = gts.Oblique;
                     }
                  }
                  catch (Exception exc)
                  {
                     Evdania.IO.Logger.Log.Message(exc);
                  }
               }
            }

            bool setAlignmentPoint = false;
            TextHorizontalMode horizontalMode = TextHorizontalMode.TextLeft;
            TextVerticalMode verticalMode = TextVerticalMode.TextBase;
            // Standardwert, like any unmapped value, keeps left and baseline justification.
            if (config.TPAttachment != EGipsTextAttachment.Standardwert)
            {
               ConvertTextAttachment(config.TPAttachment, out horizontalMode, out verticalMode, out setAlignmentPoint);
            }

            text.HorizontalMode = horizontalMode;
            text.VerticalMode = verticalMode;
         }
         catch (Exception ex)
         {
            Drawing.ShowError(null, ex);
         }
      }

      /// <summary>
      /// Maps an attachment to AutoCAD justification. The first word picks the vertical mode: Oben
      /// gives top, Mitte gives vertical middle, Unten gives bottom, and a plain value gives
      /// baseline. The second word picks the horizontal mode. Example: UntenRechts gives TextRight,
      /// TextBottom and setAlignmentPoint true. The plain Mitte gives TextMid on the baseline.
      /// </summary>
      public static void ConvertTextAttachment(EGipsTextAttachment tPAttachment, out TextHorizontalMode horizontalMode, out TextVerticalMode verticalMode, out bool setAlignmentPoint)
      {
         // These defaults stay in place for values with no case below.
         horizontalMode = TextHorizontalMode.TextLeft;
         verticalMode = TextVerticalMode.TextBase;
         setAlignmentPoint = false;
         switch (tPAttachment)
         {
            case EGipsTextAttachment.Links:
               setAlignmentPoint = false;
               horizontalMode = TextHorizontalMode.TextLeft;
               verticalMode = TextVerticalMode.TextBase;
               break;
            case EGipsTextAttachment.Zentrum:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextCenter;
               verticalMode = TextVerticalMode.TextBase;
               break;
            case EGipsTextAttachment.Rechts:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextRight;
               verticalMode = TextVerticalMode.TextBase;
               break;
            case EGipsTextAttachment.Mitte:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextMid;
               verticalMode = TextVerticalMode.TextBase;
               break;
            case EGipsTextAttachment.ObenLinks:
               setAlignmentPoint = false;
               horizontalMode = TextHorizontalMode.TextLeft;
               verticalMode = TextVerticalMode.TextTop;
               break;
            case EGipsTextAttachment.ObenZentr:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextCenter;
               verticalMode = TextVerticalMode.TextTop;
               break;
            case EGipsTextAttachment.ObenRechts:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextRight;
               verticalMode = TextVerticalMode.TextTop;
               break;
            case EGipsTextAttachment.MitteLinks:
               setAlignmentPoint = false;
               horizontalMode = TextHorizontalMode.TextLeft;
               verticalMode = TextVerticalMode.TextVerticalMid;
               break;
            case EGipsTextAttachment.MitteZentr:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextCenter;
               verticalMode = TextVerticalMode.TextVerticalMid;
               break;
            case EGipsTextAttachment.MitteRechts:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextRight;
               verticalMode = TextVerticalMode.TextVerticalMid;
               break;
            case EGipsTextAttachment.UntenLinks:
               setAlignmentPoint = false;
               horizontalMode = TextHorizontalMode.TextLeft;
               verticalMode = TextVerticalMode.TextBottom;
               break;
            case EGipsTextAttachment.UntenZentr:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextCenter;
               verticalMode = TextVerticalMode.TextBottom;
               break;
            case EGipsTextAttachment.UntenRechts:
               setAlignmentPoint = true;
               horizontalMode = TextHorizontalMode.TextRight;
               verticalMode = TextVerticalMode.TextBottom;
               break;
            default:
               break;
         }
      }

      /// <summary>
      /// Attachment is set through the property, not the field, so the justification modes are
      /// recomputed. The default style id is null.
      /// </summary>
      public void SetStandard()
      {
         height = 1.0;
         widthFactor = 1.0;
         textStyleId = ObjectId.Null;
         this.Attachment = EGipsTextAttachment.ObenZentr;
      }

      public void SetStandardLine()
      {
         height = 1.0;
         widthFactor = 1.0;
         textStyleId = ObjectId.Null;
         this.Attachment = EGipsTextAttachment.ObenLinks;
      }

      /// <summary>
      /// Same values as SetStandardLine: top-left attachment with unit height and width factor.
      /// </summary>
      public void SetStandardPoint()
      {
         height = 1.0;
         widthFactor = 1.0;
         textStyleId = ObjectId.Null;
         this.Attachment = EGipsTextAttachment.ObenLinks;
      }
      #endregion
   }

   public class GipsTextStyle
   {
      #region Construktor ---------------------------------------------------------------------------------
      public GipsTextStyle()
      {
      }

      public GipsTextStyle(TextStyleTableRecord rec)
      {
         SetFromTextStlye(rec);
      }
      #endregion

      #region Properties --------------------------------------------------------------------------------
      public string Name { get; set; }
      public double Oblique { get; set; }
      public ObjectId ObjectId { get; set; }
      #endregion
      /// <summary>
      /// Copies the name, the obliquing angle and the id once; later changes to the record are not
      /// reflected.
      /// </summary>
      public void SetFromTextStlye(TextStyleTableRecord rec)
      {
         Name = rec.Name;
         Oblique = rec.ObliquingAngle;
         ObjectId = rec.ObjectId;
      }
   }

   /// <summary>
   /// Style snapshots keyed by style name; the key is case-sensitive, as the default Dictionary
   /// comparer is used.
   /// </summary>
   public class TextStyleDict : Dictionary<string, GipsTextStyle>
   {
      public void Add(TextStyleTableRecord rec)
      {
         GipsTextStyle gts = new GipsTextStyle(rec);
         // Removing first lets a duplicate name replace the older entry, where Dictionary.Add
         // would throw.
         if (ContainsKey(rec.Name))
         {
            Remove(rec.Name);
         }
         Add(rec.Name, gts);
      }
   }

}
