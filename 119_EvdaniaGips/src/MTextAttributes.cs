using Autodesk.AutoCAD.DatabaseServices;
using Gips.Interface;

namespace Evdania.Gips
{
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
    /// Maps the GIPS attachment to the AutoCAD one. Auto and any unknown value both become
    /// TopCenter.
    /// </summary>
    public static AttachmentPoint MTextAttachment(EGipsMTextAttachment gipsMTextAttachment)
    {
      switch (gipsMTextAttachment)
      {
        case EGipsMTextAttachment.Auto:
          return AttachmentPoint.TopCenter;

        case EGipsMTextAttachment.BottomCenter:
          return AttachmentPoint.BottomCenter;

        case EGipsMTextAttachment.BottomLeft:
          return AttachmentPoint.BottomLeft;

        case EGipsMTextAttachment.BottomRight:
          return AttachmentPoint.BottomRight;

        case EGipsMTextAttachment.MiddleCenter:
          return AttachmentPoint.MiddleCenter;

        case EGipsMTextAttachment.MiddleLeft:
          return AttachmentPoint.MiddleLeft;

        case EGipsMTextAttachment.MiddleRight:
          return AttachmentPoint.MiddleRight;

        case EGipsMTextAttachment.TopCenter:
          return AttachmentPoint.TopCenter;

        case EGipsMTextAttachment.TopLeft:
          return AttachmentPoint.TopLeft;

        case EGipsMTextAttachment.TopRight:
          return AttachmentPoint.TopRight;

        default:
          return AttachmentPoint.TopCenter;
      }
    }

    /// <summary>
    /// This is the reverse mapping. AutoCAD points with no GIPS counterpart, such as the baseline
    /// ones, become Auto, so Auto→TopCenter→TopCenter does not round-trip back to Auto.
    /// </summary>
    public static EGipsMTextAttachment GipsMTextAttachment(AttachmentPoint attachment)
    {
      switch (attachment)
      {
        case AttachmentPoint.BottomCenter:
          return EGipsMTextAttachment.BottomCenter;

        case AttachmentPoint.BottomLeft:
          return EGipsMTextAttachment.BottomLeft;

        case AttachmentPoint.BottomRight:
          return EGipsMTextAttachment.BottomRight;

        case AttachmentPoint.MiddleCenter:
          return EGipsMTextAttachment.MiddleCenter;

        case AttachmentPoint.MiddleLeft:
          return EGipsMTextAttachment.MiddleLeft;

        case AttachmentPoint.MiddleRight:
          return EGipsMTextAttachment.MiddleRight;

        case AttachmentPoint.TopCenter:
          return EGipsMTextAttachment.TopCenter;

        case AttachmentPoint.TopLeft:
          return EGipsMTextAttachment.TopLeft;

        case AttachmentPoint.TopRight:
          return EGipsMTextAttachment.TopRight;

        default:
          return EGipsMTextAttachment.Auto;
      }
    }
    #endregion
  }
}
