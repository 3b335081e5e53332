namespace Evdania.Viewer.Core
{
    /// <summary>
    /// enum with DB changing events
    /// </summary>
    internal enum ETypDBChange
    {
        /// <summary>
        /// undefined change
        /// </summary>
        Undefined,

        /// <summary>
        /// insert new entry
        /// </summary>
        Insert,

        /// <summary>
        /// update an existing entry
        /// </summary>
        Update,

        /// <summary>
        /// delete an existing entry
        /// </summary>
        Delete
    }
}
