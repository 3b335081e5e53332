using System;
using Teigha.DatabaseServices;

namespace Evdania.Gips
{
    /// <summary>
    /// This class represents the event argument used when raising
    /// SymbolNamesChanged events in the EditorObject class.
    /// </summary>
    public sealed partial class SymbolNamesChangedEventArgs : EventArgs
    {
		/// <summary>
		/// Returns the object id of the AutoCAD object whose symbol names have changed.
		/// </summary>
		public ObjectId ObjectID
        {
            // The setter is internal so only this assembly can change the id after construction.
            get; internal set;
        }

        /// <summary>
        /// Initializes a new instance of the SymbolNamesChangedEventArgs class.
        /// </summary>
        /// <param name="oid">ObjectId of the associated AutoCAD object.</param>
        public SymbolNamesChangedEventArgs(ObjectId oid) : base()
        {
            this.ObjectID = oid;
        }
    }
}
