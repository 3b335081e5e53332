using System;

namespace C1.Excel
{
    public class XLProgressEventArgs : EventArgs
    {
        private float _percent;

        internal XLProgressEventArgs(float value)
        {
            Percent = value; 
        }

        /// <summary>
        /// Gets the progress of the load or save operation.
        /// </summary>
        public float Percent
        {
            get { return _percent; }
            private set { _percent = value; }
        }
    }
}
