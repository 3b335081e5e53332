using System.Collections.Generic;
using evdania.Control.Core.Model;

namespace evdania.Control.Core
{
    /// <summary>
    ///     Node of a dependency tree. Two nodes are equal when they hold the same element, so a
    ///     parent takes each element once as a child.
    /// </summary>
    public class DependencyTreeElementItem
    {
        public Element Element { get; set; }

        public DependencyTreeElementItem Parent { get; set; }

        public int Level { get; set; }

        public HashSet<DependencyTreeElementItem> Childs { get; } = new HashSet<DependencyTreeElementItem>();

        public override bool Equals(object obj) => obj is DependencyTreeElementItem other && ReferenceEquals(other.Element, Element);

        public override int GetHashCode() => Element?.GetHashCode() ?? 0;
    }
}
