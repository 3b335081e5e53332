/*
 * Event data naming a collection change and the index it affects. The shared Clear instance uses
 * index -1 because a clear has no single position.
 */
using System;

namespace C1.Document
{
    public class NotifyCollectionEventArgs : EventArgs
    {
        private CollectionAction _action;
        private int _index;

        public NotifyCollectionEventArgs(CollectionAction action, int index)
        {
            _action = action;
            _index = index;
        }

        public CollectionAction Action { get { return _action; } }
        public int Index { get { return _index; } }

        public static readonly NotifyCollectionEventArgs Clear = new NotifyCollectionEventArgs(CollectionAction.Clear, -1);
    }
}
