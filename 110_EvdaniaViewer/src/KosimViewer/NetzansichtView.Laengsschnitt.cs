using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Northwoods.Go;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// The members of the longitudinal-section and net-view interfaces (090's IEvdaniaLaengsschnittNetzansicht, 069's
    /// IGoViewNetzansicht) that the view lacked, written from their callers (090's FrmLaengsschnitt) after the editor's
    /// view: the section's links are shown as the view's selection.
    /// </summary>
    public partial class NetzansichtView
    {
        /// <summary>The selected node other than skipThisNode; with none, the upper end of the first selected link.</summary>
        public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode)
        {
            string node = GetSelectedNetzansichtNodeName(skipThisNode);
            if (string.IsNullOrEmpty(node))
            {
                DiagramLink link = Selection.OfType<DiagramLink>().FirstOrDefault();
                if (link != null)
                    node = (link.FromNode as IViewerNode)?.Name;
            }
            return node;
        }

        /// <summary>The selected node other than skipThisNode; with none, the lower end of the first selected link.</summary>
        public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode)
        {
            string node = GetSelectedNetzansichtNodeName(skipThisNode);
            if (string.IsNullOrEmpty(node))
            {
                DiagramLink link = Selection.OfType<DiagramLink>().FirstOrDefault();
                if (link != null)
                    node = (link.ToNode as IViewerNode)?.Name;
            }
            return node;
        }

        public void SelectLinksInNetzansicht(List<string> listeLinks)
        {
            foreach (string name in listeLinks)
            {
                DiagramLink link = DiagramLink.FindLink(name, Document);
                if (link != null)
                    Selection.Add(link);
            }
        }

        public void DeSelectLinksInNetzansicht(List<string> listeLinks)
        {
            foreach (string name in listeLinks)
            {
                DiagramLink link = DiagramLink.FindLink(name, Document);
                if (link != null)
                    Selection.Remove(link);
            }
        }

        public void DeSelectAllLinksInNetzansicht()
        {
            Cursor = Cursors.WaitCursor;
            foreach (DiagramLink link in Selection.OfType<DiagramLink>().ToList())
                Selection.Remove(link);
            Cursor = Cursors.Default;
        }

        public List<T> GetNetzansichtObjects<T>()
        {
            return ((IEnumerable<GoObject>)Document).OfType<T>().ToList();
        }

        public List<T> GetNetzansichtLinks<T>()
        {
            return ((IEnumerable<GoObject>)Document).OfType<DiagramLink>().OfType<T>().ToList();
        }

        public List<T> GetNetzansichtNodes<T>()
        {
            return ((IEnumerable<GoObject>)Document).OfType<IViewerNode>().OfType<T>().ToList();
        }
    }
}
