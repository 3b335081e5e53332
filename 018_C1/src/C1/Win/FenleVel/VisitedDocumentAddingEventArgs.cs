/*
 * Event data holding a visited document, with the Cancel flag inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace C1.Win.FenleVel
{
  public class VisitedDocumentAddingEventArgs: CancelEventArgs
  {
    private VisitedDocument _visitedDocument;

    /// <summary>
    /// Passing false to the base makes Cancel start as false.
    /// </summary>
    public VisitedDocumentAddingEventArgs(VisitedDocument visitedDocument) : base(false)
    {
      _visitedDocument = visitedDocument;
    }
    public VisitedDocument VisitedDocument
    {
      get { return _visitedDocument; }
    }
  }
}
