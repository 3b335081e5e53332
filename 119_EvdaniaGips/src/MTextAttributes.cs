/*
 * Translates MText attachment positions between the GIPS enumeration and AutoCAD's AttachmentPoint
 * in both directions, using two static switch lookups that hold no state.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Gips.Interface;

namespace Evdania.Gips
{
  /// <summary>
  /// The constructor, finalizer and Dispose contain no logic; all behaviour is in the two static
  /// methods.
  /// </summary>
  public class MTextAttributes
  {
    #region Constructor / Destructor
    public MTextAttributes()
    {
    }

    ~MTextAttributes()
    {
    }
    #endregion

    #region Public methods
    public virtual void Dispose()
    {
        
    }

    /// <summary>
    /// Maps the GIPS attachment to the AutoCAD one. Standardwert and any unknown value both become
    /// TopCenter.
    /// </summary>
    public static AttachmentPoint MTextAttachment(EGipsMTextAttachment gipsMTextAttachment)
    {
      switch (gipsMTextAttachment)
      {
        case EGipsMTextAttachment.Standardwert:
          return AttachmentPoint.TopCenter;

        case EGipsMTextAttachment.UntenZentr:
          return AttachmentPoint.BottomCenter;

        case EGipsMTextAttachment.UntenLinks:
          return AttachmentPoint.BottomLeft;

        case EGipsMTextAttachment.UntenRechts:
          return AttachmentPoint.BottomRight;

        case EGipsMTextAttachment.MitteZentr:
          return AttachmentPoint.MiddleCenter;

        case EGipsMTextAttachment.MitteLinks:
          return AttachmentPoint.MiddleLeft;

        case EGipsMTextAttachment.MitteRechts:
          return AttachmentPoint.MiddleRight;

        // ObenZentr and Standardwert both yield TopCenter, so this mapping is not one-to-one.
        case EGipsMTextAttachment.ObenZentr:
          return AttachmentPoint.TopCenter;

        case EGipsMTextAttachment.ObenLinks:
          return AttachmentPoint.TopLeft;

        case EGipsMTextAttachment.ObenRechts:
          return AttachmentPoint.TopRight;

        // Also reached by any value outside the ten named cases, such as an integer cast to the
        // enum.
        default:
          return AttachmentPoint.TopCenter;
      }
    }

    /// <summary>
    /// This is the reverse mapping. AutoCAD points with no GIPS counterpart, such as the baseline
    /// ones, become Standardwert, so Standardwert→TopCenter→ObenZentr does not round-trip back.
    /// </summary>
    public static EGipsMTextAttachment GipsMTextAttachment(AttachmentPoint attachment)
    {
      switch (attachment)
      {
        case AttachmentPoint.BottomCenter:
          return EGipsMTextAttachment.UntenZentr;

        case AttachmentPoint.BottomLeft:
          return EGipsMTextAttachment.UntenLinks;

        case AttachmentPoint.BottomRight:
          return EGipsMTextAttachment.UntenRechts;

        case AttachmentPoint.MiddleCenter:
          return EGipsMTextAttachment.MitteZentr;

        case AttachmentPoint.MiddleLeft:
          return EGipsMTextAttachment.MitteLinks;

        case AttachmentPoint.MiddleRight:
          return EGipsMTextAttachment.MitteRechts;

        // Each of the nine positional values survives a round trip, e.g. MitteLinks → MiddleLeft →
        // MitteLinks.
        case AttachmentPoint.TopCenter:
          return EGipsMTextAttachment.ObenZentr;

        case AttachmentPoint.TopLeft:
          return EGipsMTextAttachment.ObenLinks;

        case AttachmentPoint.TopRight:
          return EGipsMTextAttachment.ObenRechts;

        default:
          return EGipsMTextAttachment.Standardwert;
      }
    }
    #endregion
  }
}
