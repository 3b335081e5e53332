using System.ComponentModel;
using C1.Document.Serialization;
using C1.ImportServices.ReportExecution4;

namespace C1.Document
{
    /// <summary>
    /// Represents <see cref="C1DocumentAction"/> that sorts an item on the an active report document
    /// </summary>
    public class SSRSSortAction : C1DocumentAction
    {
        private string _id;
        private SortDirectionEnum _direction;

        /// <summary>
        /// Parameterless constructor for the deserializer; the direction defaults to the enum's
        /// zero value until it is read.
        /// </summary>
        internal SSRSSortAction()
        {
        }

        /// <summary>
        /// Create new instance of the <see cref="SSRSSortAction"/> class.
        /// </summary>
        /// <param name="sortItemID">Specifies the id of the item to sort.</param>
        /// <param name="direction">Specifies the direction to sort the item.</param>
        public SSRSSortAction(string sortItemID, SortDirectionEnum direction)
        {
            // The item ID may be null or empty; it is omitted when serialized.
            _id = sortItemID;
            _direction = direction;
        }

        #region Serialization

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member -- don't need to document serialization members

        /// <summary>
        /// A shared static table holding both property registrations.
        /// </summary>
        private static readonly SortActionPropsTable _ptSSRSSA = new SortActionPropsTable();

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override IC1PropsTable GetPropsTable()
        {
            return _ptSSRSSA;
        }

        private class SortActionPropsTable : PropsTable<SSRSSortAction>
        {
            #region Constants - names

            /// <summary>
            /// "SID" is scoped to this table, so it does not clash with the same key in the session
            /// location table.
            /// </summary>
            private const string SortItemIdKey = "SID";
            private const string DirectionKey = "D";
            #endregion Constants - names

            public SortActionPropsTable()
            {
                RegisterProp(SortItemIdKey,
                delegate(C1WriterBase w, SSRSSortAction o)
                    {
                        // An empty ID is dropped on write and restores as null.
                        w.WriteIfNotNullOrEmpty(SortItemIdKey, o._id);
                    },
                    delegate(C1ReaderBase r, SSRSSortAction o)
                    {
                        o._id = r.ReadString();
                    });

                // The direction is always written, even when it holds the default value.
                RegisterProp(DirectionKey,
                delegate (C1WriterBase w, SSRSSortAction o)
                    {
                        // Stored through the enum helper so that the reader can map it back with
                        // ReadEnum.
                        w.WriteEnum<SortDirectionEnum>(DirectionKey, o._direction);
                    },
                    delegate(C1ReaderBase r, SSRSSortAction o)
                    {
                        o._direction = r.ReadEnum<SortDirectionEnum>();
                    });
            }
        }

#pragma warning restore 1591 // Missing XML comment for publicly visible type or member -- don't need to document serialization members

        /// <summary>
        /// Compares this object with another one and returns true if they are equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the specified object equals to this one.</returns>
        public override bool Equals(object obj)
        {
            SSRSSortAction other = obj as SSRSSortAction;
            if (other == null)
            {
                return false;
            }
            // Both the ID (ordinal) and the direction must match for two sort actions to be equal.
            return _id == other._id && _direction == other._direction;
        }

        /// <summary>
        /// Generate hash code for this object.
        /// </summary>
        /// <returns>Hash code value.</returns>
        public override int GetHashCode()
        {
            // The direction's integer value is XORed into the ID hash; for example, a null ID with
            // direction 1 gives a hash of 1.
            return (_id == null ? 0 : _id.GetHashCode())
                ^ (int)_direction;
        }
        #endregion Serialization

        /// <summary>
        /// Specifies the id of the item to sort.
        /// </summary>
        public string SortItemID
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// Specifies the direction to sort the item.
        /// </summary>
        public SortDirectionEnum Direction
        {
            get
            {
                return _direction;
            }
        }
    }
}
