/*
 * Builds an outline tree in which each node owns a lazily created child collection. Each
 * collection's owner is either the parent node or, at the top level, the C1Document. Parent,
 * Level, TopParent and Document all climb this owner chain, so a node outside any collection
 * reports no parent and no document. The node's image goes through a DictionaryImageLink, which
 * reaches the document's Dictionary through this node's IDictionaryItemLinkOwner implementation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GrapeCity.Documents.Drawing;

namespace C1.Document
{
    public class OutlineNode : OwnedObject, IDictionaryItemLinkOwner
    {
        private OutlineNodeCollection _children;
        private C1LinkTargetBase _linkTarget;
        private string _caption;
        private DictionaryImageLink _imageLink;

        public OutlineNode()
        {
            // The caption constructor chains here, so every node has its image link and Image and
            // ImageName need no null check.
            _imageLink = new DictionaryImageLink(this);
        }

        public OutlineNode(string caption) : this()
        {
            _caption = caption;
        }

        public override object CreateSame() { return new OutlineNode(); }

        /// <summary>
        /// Ignores sources that are not OutlineNode. Children are assigned through Utils.Assign
        /// with this node passed as owner. The link target and caption are assigned directly, and
        /// the image link copies its own state.
        /// </summary>
        public override void AssignFrom(object source)
        {
            var from = source as OutlineNode;
            if (from != null)
            {
                Utils.Assign(this, from._children, ref _children);
                _linkTarget = from._linkTarget;
                _caption = from._caption;
                _imageLink.AssignFrom(from._imageLink);
            }
        }

        public OutlineNodeCollection Owner
        {
            get { return (OutlineNodeCollection)base.Owner; }
        }

        public OutlineNode Parent
        {
            get
            {
                var owner = Owner;
                return owner != null ? owner.Owner as OutlineNode : null;
            }
        }

        /// <summary>
        /// Counts parent hops to the top. A node in the document's own collection has no
        /// OutlineNode parent, so it is level 0, and its children are level 1.
        /// </summary>
        public int Level
        {
            get
            {
                int l = 0;
                var p = this;
                while (p.Parent != null)
                {
                    p = p.Parent;
                    l++;
                }
                return l;
            }
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        public C1LinkTargetBase LinkTarget
        {
            get { return _linkTarget; }
            set { _linkTarget = value; }
        }

        [CLSCompliant(false)]
        public IImage Image
        {
            get { return _imageLink.Data; }
            set { _imageLink.Data = value; }
        }
        public string ImageName
        {
            get { return _imageLink.ItemName; }
            set { _imageLink.ItemName = value; }
        }

        public OutlineNodeCollection Children
        {
            // First access creates the collection with this node as owner, so just reading
            // Children allocates. HasChildren checks without allocating.
            get { return _children ?? (_children = new OutlineNodeCollection { Owner = this }); }
        }

        public bool HasChildren
        {
            get { return _children != null && _children.Count > 0; }
        }

        /// <summary>
        /// Returns the top-level ancestor. For a node that is itself top-level, the result is null
        /// rather than the node.
        /// </summary>
        public OutlineNode TopParent
        {
            get
            {
                var n = Parent;
                if (n == null) return null;

                while (n.Parent != null) n = n.Parent;

                return n;
            }
        }

        public C1Document Document
        {
            get
            {
                var oc = Owner;
                return oc != null ? oc.Document : null;
            }
        }

        Dictionary IDictionaryItemLinkOwner.Dictionary
        {
            get
            {
                var doc = Document;
                if (doc != null)
                {
                    return doc.Dictionary;
                }
                return null;
            }
        }
    }

    public class OutlineNodeCollection : OwnedCollection<OutlineNode>
    {
        public C1Document Document
        {
            get
            {
                // Returns the owning document directly, goes up through the owning node otherwise,
                // and returns null when the collection has neither.
                var doc = Owner as C1Document;
                if (doc != null)
                {
                    return doc;
                }
                var node = Owner as OutlineNode;
                if (node != null)
                {
                    return node.Document;
                }
                return null;
            }
        }
    }

}
