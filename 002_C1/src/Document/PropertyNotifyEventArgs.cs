/*
 * Event data carrying the name of a changed property, which, unlike the other event args, can be
 * reassigned after construction.
 */
using System;

namespace C1.Document
{
    public class PropertyNotifyEventArgs : EventArgs
    {
        private string _propertyName;

        public PropertyNotifyEventArgs(string propertyName)
        {
            _propertyName = propertyName;
        }

        public string PropertyName
        {
            get { return _propertyName; }
            set { _propertyName = value; }
        }
    }
}
