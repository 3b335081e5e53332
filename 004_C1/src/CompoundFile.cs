/*
 * Reads and writes a sector-based compound file: a 512-byte header, a FAT of four-byte next-sector
 * links, a directory of 128-byte records, and a mini stream of 64-byte blocks for small entries.
 * Loading validates the header and gathers the FAT from the header slots and any DIFAT sectors.
 * ReadDirectory then parses the directory chain into DirectoryEntry objects held by
 * EntryCollection, and Rebuild numbers them. Entry data is read lazily from the shared source
 * stream, through FAT chains for large entries or the mini FAT for small ones. Saving calls
 * BuildTables to lay out sectors and regenerate the tables and header, writes header, large data,
 * DIFAT, FAT, directory, mini FAT and mini stream in that order, and finally makes the destination
 * the new source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading.Tasks;


/// <summary>
/// Compound File
/// </summary>
internal class CompoundFile : IDisposable
{
    /// <summary>
    /// Class that represents entries collection in the CF. Entries collection starts with the RootEntry entry (you cannot remove it).
    /// </summary>
    public class EntryCollection : System.Collections.IEnumerable
    {
        /// <summary>
        /// The file this collection belongs to; set once by the constructor.
        /// </summary>
        CompoundFile owner;

        /// <summary>
        /// List of entries
        /// </summary>
        private System.Collections.Generic.List<CompoundFile.DirectoryEntry> items;

        /// <summary>
        /// True only while Rebuild runs. Renumber returns at once when it is false, so Add, Insert,
        /// Remove, RemoveAt and the index setter change the list without touching any entry's
        /// Index.
        /// </summary>
        private bool rebuilding;

        /// <summary>
        /// Next Index value Renumber hands out; it restarts at 1 on every pass because Root-type
        /// entries take 0.
        /// </summary>
        private int nextIndex;

        internal EntryCollection(CompoundFile file)
        {
            this.items = new System.Collections.Generic.List<CompoundFile.DirectoryEntry>();
            this.owner = file;
        }

        #region IEnumerable Members
        /// <summary>
        /// Enumerates in list position order, not Index order; as with any List enumerator,
        /// changing the collection during the loop throws InvalidOperationException.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return (System.Collections.IEnumerator)this.items.GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Number of entries in the CF
        /// </summary>
        public int Count
        {
            get
            {
                return this.items.Count;
            }
        }

        /// <summary>
        /// Indicates whether the number of entries is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Root entry
        /// </summary>
        public CompoundFile.DirectoryEntry RootEntry
        {
            // Looks the root up by the name "Root Entry", compared without case; if no entry has
            // that name the first list item is used, so the result is null only for an empty
            // collection or a null first item.
            get
            {
                CompoundFile.DirectoryEntry root = null;
                // Any exception raised by the name lookup is treated the same as not finding the
                // name.
                try
                {
                    root = this[CompoundFile.RootEntryName];
                }
                catch
                {
                    root = null;
                }
                if (root == null && this.Count > 0)
                {
                    root = this[0];
                }
                return root;
            }
        }

        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to get or set.</param>
        /// <returns>The element at the specified index.</returns>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public virtual CompoundFile.DirectoryEntry this[int index]
        {
            get
            {
                // This is a list position, which after Rebuild may differ from the entry's Index;
                // child and sibling fields also hold list positions.
                return this.items[index];
            }
            set
            {
                // Setting the same reference again is a no-op; otherwise Renumber is called, which
                // does nothing outside Rebuild.
                if (this.items[index] != value)
                {
                    this.items[index] = value;
                    this.Renumber();
                }
            }

        }

        /// <summary>
        /// Gets a value by entry's name. 
        /// </summary>
        /// <param name="name">Name of entry</param>
        /// <returns>Entry</returns>
        [System.Runtime.CompilerServices.IndexerName("Item")]
        public virtual CompoundFile.DirectoryEntry this[string name]
        {
            // Linear, case-insensitive search; with duplicate names the earliest list position
            // wins, and null means no match rather than an exception.
            get
            {
                foreach (CompoundFile.DirectoryEntry entry in this.items)
                {
                    if (string.Compare(entry.Name, name, true) == 0)
                    {
                        return entry;
                    }
                }
                return null;
            }
        }


        /// <summary>
        /// Adds an object to the end of the entries.
        /// </summary>
        /// <param name="entry">Entry to be added.</param>
        public void Add(CompoundFile.DirectoryEntry entry)
        {
            // Because RootEntry falls back to the first item, a Root-type entry is accepted only
            // while the list is empty or its first item is null; any later Root-type entry throws
            // ArgumentException.
            if (entry.Type == ObjectType.Root && this.RootEntry != null)
            {
                throw new System.ArgumentException(Messages.FailedToCreateStorageFile);
            }
            this.items.Add(entry);
            this.Renumber();
        }


        /// <summary>
        /// Removes all entries.
        /// </summary>
        public virtual void Clear()
        {
            // Only the list is emptied; nextIndex and the removed entries' Index values are left
            // as they were.
            this.items.Clear();
        }

        /// <summary>
        /// Determines whether an element is in entries.
        /// </summary>
        /// <param name="entry">The object to locate in the entries.</param>
        /// <returns>true if object is found in the entries; otherwise, false.</returns>
        public bool Contains(CompoundFile.DirectoryEntry entry)
        {
            // DirectoryEntry defines no Equals override, so this is a reference test; ContainsName
            // compares by name instead.
            return this.items.Contains(entry);
        }

        /// <summary>
        /// Checks entry exists in the entries
        /// </summary>
        /// <param name="name">Entry name</param>
        /// <returns>true if entry is found in the entries; otherwise, false.</returns>
        public bool ContainsName(string name)
        {
            // Same case-insensitive match as the string indexer, returning a flag instead of the
            // entry.
            foreach (CompoundFile.DirectoryEntry entry in this.items)
            {
                if (string.Compare(entry.Name, name, true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Gets index of entry in the entries.
        /// </summary>
        /// <param name="entry">The object to locate in entries.</param>
        /// <returns>The zero-based index of entry in entries, if found; otherwise, -1.</returns>
        public int IndexOf(CompoundFile.DirectoryEntry entry)
        {
            // Returns the list position, not the Index assigned by Renumber.
            return this.items.IndexOf(entry);
        }

        /// <summary>
        /// Inserts an element into the entries at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which entry should be inserted.</param>
        /// <param name="entry">Entry to be inserted.</param>
        public void Insert(int index, CompoundFile.DirectoryEntry entry)
        {
            // Same Root rule as Add. Because AssignIndexes treats child and sibling fields as list
            // positions, inserting before existing entries shifts later entries, and those fields
            // then refer to whatever entry now sits at the old position.
            if (entry.Type == ObjectType.Root && this.RootEntry != null)
            {
                throw new System.ArgumentException(Messages.FailedToCreateStorageFile);
            }
            this.items.Insert(index, entry);
            this.Renumber();
        }


        /// <summary>
        /// Removes the first occurrence of a specific entry from the entries.
        /// </summary>
        /// <param name="entry">Entry to be removed.</param>
        /// <returns>true if entry was successfully removed from the entries; otherwise, false.</returns>
        public bool Remove(CompoundFile.DirectoryEntry entry)
        {
            // Returns false when the entry is absent; Renumber still runs but has no effect
            // outside Rebuild.
            bool removed = this.items.Remove(entry);
            this.Renumber();
            return removed;
        }

        /// <summary>
        /// Removes the element at the specified index of the entries.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            // A bad position throws ArgumentOutOfRangeException as List.RemoveAt does; later
            // entries shift down just as Insert shifts them up.
            this.items.RemoveAt(index);
            this.Renumber();
        }

        /// <summary>
        /// Rebuilds entry indexes.
        /// </summary>
        public void Rebuild()
        {
            // Non-flat rebuild: keeps every existing sibling link and only renumbers.
            this.Rebuild(false);
        }

        /// <summary>
        /// Rebuilds entry indexes.
        /// </summary>
        /// <param name="isFlat">true if sort flat</param>
        public void Rebuild(bool isFlat)
        {
            // The flag is set first so the Renumber call below really renumbers, and the finally
            // block clears it even when linking or renumbering throws.
            try
            {
                this.rebuilding = true;
                // Flat mode chains named non-root entries through RightSiblingIndex in list order.
                // Example: named entries at positions 1, 2 and 3, all with RightSiblingIndex -1,
                // end as 1→2 and 2→3, while 3 keeps -1.
                if (isFlat)
                {
                    CompoundFile.DirectoryEntry previous = null;
                    for (int position = 0; position < this.items.Count; position++)
                    {
                        CompoundFile.DirectoryEntry entry = this.items[position];
                        // Unnamed entries and the root take no part in the chain; skipping empty
                        // names also keeps Name[0] below from throwing.
                        if (entry.Name != "" && entry.Type != ObjectType.Root)
                        {
                            if (previous != null)
                            {
                                // When the previous name starts with a character below space and
                                // this one does not, the previous link is cut to -1 instead of
                                // pointing here, so control-named entries are not chained to
                                // printable ones. The setter accepts -1 through Count.
                                if (previous.Name[0] < ' ' && entry.Name[0] >= ' ')
                                {
                                    previous.RightSiblingIndex = -1;
                                }
                                else
                                {
                                    previous.RightSiblingIndex = position;
                                }
                            }
                            // Only an entry with no right sibling becomes the next link source. An
                            // entry that already points elsewhere is linked to but not from, so
                            // the following named entry overwrites the previous link again and the
                            // chain passes over it.
                            if (entry.RightSiblingIndex == -1)
                            {
                                previous = entry;
                            }
                        }
                    }
                }
                // Runs with rebuilding set, so every entry gets a fresh Index.
                this.Renumber();
            }
            finally
            {
                this.rebuilding = false;
            }
        }

        /// <summary>
        /// Gets entry from entries, allows to access to entry by setting the "id"
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>Entry</returns>
        public CompoundFile.DirectoryEntry FindByIndex(int id)
        {
            // Lookup is by the Index set in Renumber, not by list position. Ids outside 0..Count-1
            // throw ArgumentException; a valid id that no entry carries, as before any Rebuild
            // when every Index is -1, returns null. BuildTables and the writers request every id
            // 0..Count-1, so they depend on Rebuild having given each one an owner.
            if (id < 0 || id >= this.Count)
            {
                throw new System.ArgumentException(Messages.FailedToCreateStorageStream);
            }
            foreach (CompoundFile.DirectoryEntry entry in this.items)
            {
                if (entry.Index == id)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Recomputes every Index: Root-type entries get 0, everything else -1, then a depth-first
        /// walk from RootEntry numbers reachable entries from 1, and a final list-order pass
        /// numbers the rest. With exactly one Root-type entry this gives each of 0..Count-1 once.
        /// Example: root at position 0 with child 2, and position 2 with left sibling 1: position 2
        /// gets 1, then position 1 gets 2.
        /// </summary>
        private void Renumber()
        {
            // Outside Rebuild this is a no-op, and an empty list has no root to start from.
            if (!this.rebuilding || this.Count == 0)
            {
                return;
            }
            foreach (CompoundFile.DirectoryEntry entry in this.items)
            {
                if (entry.Type == ObjectType.Root)
                {
                    entry.Index = 0;
                }
                else
                {
                    entry.Index = -1;
                }
            }
            this.nextIndex = 1;
            // Starting at depth -1 gives the root Depth 0 and also gives its direct children Depth
            // 0, because Depth is clamped with Max(0, depth).
            this.AssignIndexes(this.RootEntry, -1);
            // Entries the walk did not reach, or did not number because of their name, receive the
            // remaining numbers in list order.
            foreach (CompoundFile.DirectoryEntry entry in this.items)
            {
                if (entry.Index == -1)
                {
                    entry.Index = this.nextIndex;
                    this.nextIndex++;
                }
            }
        }

        /// <summary>
        /// Depth-first walk over list positions: number this entry, then its child subtree, then
        /// the right sibling, then the left sibling. Returning false abandons the remaining work of
        /// every caller up to Renumber, whose final pass then numbers whatever is left.
        /// </summary>
        private bool AssignIndexes(CompoundFile.DirectoryEntry entry, int depth)
        {
            // Depth is stored before recursing so the left-sibling search below can compare
            // against depths already set in this pass; entries not visited yet keep their earlier
            // values.
            entry.Depth = System.Math.Max(0, depth);
            // Only entries with a non-empty name whose first character is not code 5 are numbered
            // by the walk; the others are still traversed and get numbered in Renumber's final
            // pass.
            if (entry.Index == -1 && entry.Name.Length > 0 && entry.Name[0] != 5)
            {
                entry.Index = this.nextIndex;
                this.nextIndex++;
            }
            if (entry.ChildIndex != -1)
            {
                // A child position above Count ends the whole walk with false.
                if (entry.ChildIndex > this.items.Count)
                {
                    return false;
                }
                // A child whose name starts below space and has no left sibling is given one: the
                // first childless entry in list order at depth+1 whose name starts with a
                // printable character. If none qualifies, -1 is stored, which leaves the field
                // unchanged.
                if (this.items[entry.ChildIndex].Name[0] < ' ' && this.items[entry.ChildIndex].LeftSiblingIndex == -1)
                {
                    int found = -1;
                    for (int position = 0; position < this.items.Count; position++)
                    {
                        if (this.items[position].ChildIndex == -1 &&
                            this.items[position].Depth == depth + 1 &&
                            this.items[position].Name[0] >= ' ')
                        {
                            found = position;
                            break;
                        }
                    }
                    this.items[entry.ChildIndex].LeftSiblingIndex = found;
                }
                // The child subtree is one level deeper; the siblings below keep this depth.
                if (!this.AssignIndexes(this[entry.ChildIndex], depth + 1))
                {
                    return false;
                }
            }
            if (entry.RightSiblingIndex != -1)
            {
                // An out-of-range right sibling is cleared and the walk continues, unlike the
                // child and left-sibling cases.
                if (entry.RightSiblingIndex > this.items.Count)
                {
                    entry.RightSiblingIndex = -1;
                }
                else
                {
                    if (!this.AssignIndexes(this[entry.RightSiblingIndex], depth))
                    {
                        return false;
                    }
                }
            }
            if (entry.LeftSiblingIndex != -1)
            {
                // A left sibling above Count, or one whose name starts below space, is cleared and
                // the walk aborts with false.
                if (entry.LeftSiblingIndex > this.items.Count || this.items[entry.LeftSiblingIndex].Name[0] < ' ')
                {
                    entry.LeftSiblingIndex = -1;
                    return false;
                }
                if (!this.AssignIndexes(this[entry.LeftSiblingIndex], depth))
                {
                    return false;
                }
            }
            return true;
        }
    }

    /// <summary>
    /// Entry
    /// </summary>
    public class DirectoryEntry
    {
        /// <summary>
        /// Byte offset of the 16-bit name length inside the 128-byte record. The same 64 also caps
        /// the name bytes read and, halved, sets the character limit in the Name setter, because
        /// the name fills the bytes before this offset.
        /// </summary>
        private static int nameLengthOffset = 64;

        private static int typeOffset = 66;

        private static int colorOffset = 67;

        /// <summary>
        /// Start sector sits at byte 116 and size at 120, four bytes each; the links are at 68
        /// (left), 72 (right) and 76 (child).
        /// </summary>
        private static int startSectorOffset = 0x74;

        private static int sizeOffset = 0x78;

        private static int rightSiblingOffset = 72;

        private static int leftSiblingOffset = 68;

        private static int childOffset = 76;

        /// <summary>
        /// Creation time is handled as two 32-bit halves at 100 and 104 and modified time at 104
        /// and 108, so the second creation half and the first modified half read and write the same
        /// four bytes; on write the modified value comes last and is the one kept.
        /// </summary>
        private static int creationTimeOffset = 100;

        private static int modifiedTimeOffset = 104;

        /// <summary>
        /// Owning file: supplies the shared stream, FAT, mini FAT and the entry count that the
        /// index setters check against.
        /// </summary>
        private CompoundFile owner;

        private string name;

        private ObjectType type;

        /// <summary>
        /// First sector of the data, in regular or mini sectors depending on IsLarge; -2 means no
        /// chain.
        /// </summary>
        private int startSector;

        /// <summary>
        /// Tree depth set by AssignIndexes and read by its left-sibling search; it is not written
        /// to disk.
        /// </summary>
        private int depth;

        /// <summary>
        /// The link fields hold list positions in the owning collection, with -1 meaning none.
        /// </summary>
        private int rightSibling;

        private int leftSibling;

        private int child;

        private int creationTimeLow;

        private int creationTimeHigh;

        private int modifiedTimeLow;

        private int modifiedTimeHigh;

        /// <summary>
        /// Stored byte size; once content is set or loaded, Size reports the stream length instead.
        /// </summary>
        private int size;

        /// <summary>
        /// Directory number assigned by Renumber; -1 until a Rebuild has run.
        /// </summary>
        private int index;

        /// <summary>
        /// Cached data stream, filled lazily by Content or set by the caller; when present it takes
        /// precedence over size.
        /// </summary>
        private System.IO.Stream content;

        #region "constructors"

        /// <summary>
        /// Initializes a new instance of the Entry.
        /// </summary>
        /// <param name="file"> Compound File</param>
        /// <param name="name">Entry name</param>
        /// <param name="type">Entry type</param>
        public DirectoryEntry(CompoundFile file, string name, ObjectType type)
        {
            // Reset runs first so fields not set here start at -1, -2 or Stream. A Root-type entry
            // starts with child 2. The name is stored directly, so the length limit of the Name
            // setter is not applied.
            this.owner = file;
            this.Reset();
            if (type == ObjectType.Root)
            {
                this.child = 2;
            }
            this.name = name;
            this.type = type;
        }

        /// <summary>
        /// Parses one 128-byte record starting at offset in the directory buffer; stream positions
        /// below are relative to that offset, and a buffer shorter than offset+128 makes the
        /// MemoryStream constructor throw.
        /// </summary>
        internal DirectoryEntry(CompoundFile file, byte[] buffer, int offset)
        {
            this.owner = file;
            this.Reset();
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer, offset, 128))
            {
                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(stream))
                {
                    stream.Position = (long)DirectoryEntry.nameLengthOffset;
                    // The stored length is a byte count including the terminator, capped at 64.
                    // Example: a stored 24 reads units at bytes 0, 2, … 22, which is 11 characters
                    // followed by the NUL at byte 22 that ends the loop.
                    int nameLength = System.Math.Min(DirectoryEntry.nameLengthOffset, (int)reader.ReadInt16());
                    // A zero length leaves the Reset defaults in place: empty name, Stream type,
                    // start -2 and all links -1.
                    if (nameLength == 0)
                    {
                        return;
                    }
                    System.Text.StringBuilder builder = new System.Text.StringBuilder("");
                    for (int position = 0; position < nameLength - 1; position += 2)
                    {
                        stream.Position = (long)position;
                        char character = (char)reader.ReadUInt16();
                        // The name also ends early at the first NUL character.
                        if (character == '\0')
                        {
                            break;
                        }
                        builder.Append(character);
                    }
                    this.name = builder.ToString();
                    stream.Position = (long)DirectoryEntry.typeOffset;
                    // The type byte is cast to ObjectType without any range check.
                    this.type = (ObjectType)reader.ReadByte();
                    stream.Position = (long)DirectoryEntry.startSectorOffset;
                    this.startSector = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.sizeOffset;
                    this.size = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.leftSiblingOffset;
                    this.leftSibling = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.rightSiblingOffset;
                    this.rightSibling = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.childOffset;
                    this.child = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.creationTimeOffset;
                    this.creationTimeLow = reader.ReadInt32();
                    stream.Position = (long)(DirectoryEntry.creationTimeOffset + 4);
                    this.creationTimeHigh = reader.ReadInt32();
                    stream.Position = (long)DirectoryEntry.modifiedTimeOffset;
                    this.modifiedTimeLow = reader.ReadInt32();
                    stream.Position = (long)(DirectoryEntry.modifiedTimeOffset + 4);
                    this.modifiedTimeHigh = reader.ReadInt32();
                }
            }
        }

        #endregion

        /// <summary>
        /// Defaults shared by both constructors: no links, Index -1, Stream type and start sector
        /// -2; size and depth are left as they are.
        /// </summary>
        private void Reset()
        {
            this.rightSibling = this.leftSibling = this.child = this.index = -1;
            this.type = ObjectType.Stream;
            this.startSector = -2;
        }

        /// <summary>
        /// Name of entry
        /// </summary>
        public string Name
        {
            get
            {
                // Never returns null, so callers only need a length check before reading Name[0].
                if (this.name != null)
                {
                    return this.name;
                }
                return "";
            }
            set
            {
                // Names of 32 or more characters are refused: 31 characters plus the terminator
                // fill the 64 name bytes Serialize writes. A null value throws
                // NullReferenceException here.
                if (value.Length >= DirectoryEntry.nameLengthOffset / 2)
                {
                    throw new System.ArgumentException(Messages.FailedToOpenStorageFile);
                }
                this.name = value;
            }
        }

        /// <summary>
        /// Indicates whether the entry is stored in large blocks or not
        /// </summary>
        public bool IsLarge
        {
            get
            {
                // The cut-off uses the stored size field, not Content. Example: 4095 bytes go to
                // 64-byte mini sectors and 4096 to 512-byte sectors; a Root-type entry is always
                // large because it holds the mini stream.
                return this.size >= 4096 || this.type == ObjectType.Root;
            }
        }

        /// <summary>
        /// Child entry index
        /// </summary>
        public int ChildIndex
        {
            get
            {
                // A Root-type entry never reports below 1, so a stored -1 reads back as 1.
                if (this.type == ObjectType.Root)
                {
                    return System.Math.Max(this.child, 1);
                }
                return this.child;
            }
            set
            {
                // Stream-type entries cannot be given a child, and the value must lie in 0..Count,
                // so -1 cannot be restored through this setter.
                if (this.type == ObjectType.Stream)
                {
                    throw new System.ArgumentException(Messages.FailedToOpenStorageFile);
                }
                if (value < 0 || value > this.owner.entries.Count)
                {
                    throw new System.ArgumentException(Messages.FailedToOpenStorageFile);
                }
                this.child = value;
            }
        }

        /// <summary>
        /// Right sibling entry index
        /// </summary>
        public int RightSiblingIndex
        {
            get
            {
                return this.rightSibling;
            }
            set
            {
                // Accepts -1 through Count inclusive; Rebuild's flat mode depends on -1 being
                // allowed.
                if (value < -1 || value > this.owner.entries.Count)
                {
                    throw new System.ArgumentException(Messages.FailedToOpenStorageFile);
                }
                this.rightSibling = value;
            }
        }

        /// <summary>
        /// Type of entry
        /// </summary>
        public ObjectType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Length of data in the entry
        /// </summary>
        public int Size
        {
            get
            {
                // Loaded or assigned content wins over the stored field.
                if (this.content != null)
                {
                    return (int)this.content.Length;
                }
                return this.size;
            }
            set
            {
                // Only the Root-type entry may be sized directly; BuildTables uses this to record
                // the mini stream length, while other entries get their size from Content through
                // UpdateSize.
                if (this.type != ObjectType.Root)
                {
                    throw new System.ArgumentException(Messages.FailedToOpenStorageFile);
                }
                this.size = value;
            }
        }

        /// <summary>
        /// Data stream
        /// </summary>
        public System.IO.Stream Content
        {
            get
            {
                // Loaded data is cached, so later reads get the same stream object at whatever
                // position it was left.
                if (this.content != null)
                {
                    return this.content;
                }
                // There is no data when the size is 0 or after Close has dropped the owner's
                // stream.
                if (this.size == 0 || this.owner.stream == null)
                {
                    return null;
                }
                // Large entries are read through the FAT, small ones out of the mini stream.
                if (this.IsLarge)
                {
                    this.content = this.LargeContent;
                }
                else
                {
                    this.content = this.SmallContent;
                }
                return this.content;
            }
            set
            {
                // Assigning the current stream again does nothing. The Root-type entry cannot take
                // content because its data is the mini stream.
                if (this.content != value)
                {
                    if (this.type == ObjectType.Root)
                    {
                        throw new System.ArgumentException(Messages.FailedToOpenStream);
                    }
                    this.content = value;
                    // Assigning null does not clear the stored data: UpdateSize then calls the
                    // getter, which reloads it from the file when size is nonzero and the file is
                    // open.
                    this.UpdateSize();
                }
            }
        }

        /// <summary>
        /// "Helper" property
        /// </summary>
        internal int Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }

        /// <summary>
        /// "Helper" property
        /// </summary>
        internal int LeftSiblingIndex
        {
            get
            {
                return this.leftSibling;
            }
            set
            {
                this.leftSibling = value;
            }
        }

        /// <summary>
        /// "Helper" property
        /// </summary>
        internal int Index
        {
            get
            {
                return this.index;
            }
            set
            {
                this.index = value;
            }
        }

        /// <summary>
        /// First sector index
        /// </summary>
        internal int StartSector
        {
            get
            {
                return this.startSector;
            }
            set
            {
                this.startSector = value;
            }
        }

        /// <summary>
        /// Brings the size field in line with the content: Stream-type entries take the content
        /// length, or 0 without content, and every other type is set to 0, so the root's mini
        /// stream size has to be set again afterwards, as BuildTables does.
        /// </summary>
        internal void UpdateSize()
        {
            if (this.content == null)
            {
                // Forces a lazy load first so an entry that was never read keeps its stored
                // length.
                this.content = this.Content;
            }
            if (this.content != null && this.type == ObjectType.Stream)
            {
                this.size = (int)this.content.Length;
                return;
            }
            else
            {
                this.size = 0;
            }
        }

        /// <summary>
        /// Writes this entry into a 128-byte slice of buffer at the same offsets the reading
        /// constructor uses. Bytes not written keep whatever the buffer held, which is zero in the
        /// fresh buffers the writers allocate.
        /// </summary>
        internal void Serialize(byte[] buffer, int offset)
        {
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(buffer, offset, 128))
            {
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream))
                {
                    // A null name skips name, length and type, leaving those bytes as the buffer
                    // had them.
                    if (this.name != null)
                    {
                        // Each character is written as a little-endian 16-bit unit; in a
                        // zero-filled buffer the byte pair after the name already forms the
                        // terminator.
                        for (int i = 0; i < this.name.Length; i++)
                        {
                            stream.Position = (long)i * 2;
                            writer.Write((ushort)this.name[i]);
                        }
                        stream.Position = (long)DirectoryEntry.nameLengthOffset;
                        // The cast applies before the multiplication, so an int is written over
                        // bytes 64–67, and writing the type next replaces byte 66. Example: "Root
                        // Entry" has 10 characters, giving (10+1)*2 = 22.
                        writer.Write((short)(this.name.Length + 1) * 2);
                        stream.Position = (long)DirectoryEntry.typeOffset;
                        writer.Write((byte)this.type);
                        stream.Position = (long)DirectoryEntry.colorOffset;
                    }
                    stream.Position = (long)DirectoryEntry.startSectorOffset;
                    writer.Write(this.startSector);
                    stream.Position = (long)DirectoryEntry.sizeOffset;
                    writer.Write(this.size);
                    stream.Position = (long)DirectoryEntry.leftSiblingOffset;
                    writer.Write(this.leftSibling);
                    stream.Position = (long)DirectoryEntry.rightSiblingOffset;
                    writer.Write(this.rightSibling);
                    stream.Position = (long)DirectoryEntry.childOffset;
                    writer.Write(this.child);
                    stream.Position = (long)DirectoryEntry.creationTimeOffset;
                    writer.Write(this.creationTimeLow);
                    stream.Position = (long)(DirectoryEntry.creationTimeOffset + 4);
                    writer.Write(this.creationTimeHigh);
                    stream.Position = (long)DirectoryEntry.modifiedTimeOffset;
                    writer.Write(this.modifiedTimeLow);
                    stream.Position = (long)(DirectoryEntry.modifiedTimeOffset + 4);
                    writer.Write(this.modifiedTimeHigh);
                }
            }
        }

        /// <summary>
        /// Reads a large entry. If its FAT chain is exactly start, start+1, … and reaches -2 after
        /// DivideRoundUp(size, 512) steps, a SectorStream is built from the owner stream, a byte
        /// offset and the size; otherwise every sector is copied into memory. Example: start 5 and
        /// size 1200 need 3 sectors; chain 5→6→7→-2 gives offset (1+5)*512 = 3072 and length 1200,
        /// while 5→9→10→-2 is copied.
        /// </summary>
        private System.IO.Stream LargeContent
        {
            get
            {
                // Returns entry stored in blocks of 512 bytes

                CompoundFile.Check(this.size >= 0 && this.size <= this.owner.stream.Length);
                int sector = this.startSector;
                int sectorCount = CompoundFile.DivideRoundUp(this.size, 512);
                for (int i = 0; i < sectorCount; i++)
                {
                    if (sector != this.startSector + i)
                    {
                        break;
                    }
                    sector = this.owner.NextSector(sector);
                }
                // A chain longer than the size calls for ends here on a sector other than -2 and
                // falls through to the copy, where the length check below then throws
                // FormatException.
                if (sector == -2)
                {
                    return new SectorStream(this.owner.stream, (1 + this.startSector) * 512, this.size);
                }
                byte[] data = new byte[sectorCount * 512];
                sector = this.startSector;
                int position = 0;
                while (sector != -2)
                {
                    CompoundFile.Check(position + 512 <= data.Length);
                    // Sector n sits at byte 512*(n+1) because the header fills the first 512
                    // bytes.
                    this.owner.stream.Position = (long)512 * (1 + sector);
                    // A short read is accepted only for the final partial sector; every earlier
                    // sector must come back whole.
                    CompoundFile.Check(this.owner.stream.Read(data, position, 512) >= System.Math.Min(this.size - position, 512));
                    position += 512;
                    sector = this.owner.NextSector(sector);
                }
                // Only size bytes are exposed; the rest of the last sector stays hidden.
                return new System.IO.MemoryStream(data, 0, this.size);
            }
        }

        /// <summary>
        /// Reads a small entry: the whole mini stream is loaded through the root entry's FAT chain
        /// on every call, then the entry's mini FAT chain picks 64-byte blocks from it, mini sector
        /// n starting at byte n*64. Example: start 3, chain 3→4→-2 and size 100 copy bytes 192–255
        /// and 256–319 and expose the first 100.
        /// </summary>
        private System.IO.Stream SmallContent
        {
            get
            {
                // Returns short entry stored in blocks of 64 bytes
                int sector = this.startSector;
                byte[] data = new byte[0];
                byte[] miniStream = this.owner.ReadFatChain(this.owner.entries.RootEntry.StartSector);
                while (sector != -2)
                {
                    byte[] previous = data;
                    // The growing result must stay shorter than the mini stream and every mini
                    // sector must lie inside it, which also ends a chain that loops.
                    CompoundFile.Check(previous.Length < miniStream.Length);
                    CompoundFile.Check(sector >= 0 && sector < miniStream.Length / 64);
                    data = new byte[previous.Length + 64];
                    System.Array.Copy(previous, 0, data, 0, previous.Length);
                    int offset = sector * 64;
                    System.Array.Copy(miniStream, offset, data, previous.Length, 64);
                    sector = this.owner.NextMiniSector(sector);
                }
                // A stored size of 0 exposes every copied byte, though Content does not call this
                // when size is 0.
                return new System.IO.MemoryStream(data, 0, this.size > 0 ? this.size : data.Length);
            }
        }
    }

    /// <summary>
    /// Regular sector size; file offsets are 512*(sector+1) throughout.
    /// </summary>
    private const int SectorSize = 512;

    private const int MiniSectorSize = 64;

    /// <summary>
    /// Directory record size, giving four records per sector.
    /// </summary>
    private const int DirectoryEntrySize = 128;

    /// <summary>
    /// ReadChain grows its sector array in steps of this many entries.
    /// </summary>
    private const int ChainGrowth = 20;

    /// <summary>
    /// Header field offsets. Load, LoadAsync and BuildTables use the same numbers as literals.
    /// </summary>
    private const int HeaderFatCountOffset = 44;

    private const int HeaderMiniFatOffset = 60;

    /// <summary>
    /// Eight bytes that must open the header; checked on load and copied into every saved header.
    /// </summary>
    private static readonly byte[] Signature = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };

    private const int HeaderDirectoryOffset = 48;

    private const int HeaderFirstDifatOffset = 68;

    private const int HeaderDifatCountOffset = 72;

    private const int HeaderDifatOffset = 76;

    /// <summary>
    /// Name RootEntry looks for, compared without case.
    /// </summary>
    internal const string RootEntryName = "Root Entry";

    /// <summary>
    /// True when the caller passed in the stream; Close and FlushExternalStreams then leave it
    /// open.
    /// </summary>
    private bool keepStreamOpen;

    /// <summary>
    /// Open source used for lazy content reads; after a save it is replaced by the destination, and
    /// Close sets it to null.
    /// </summary>
    private System.IO.Stream stream;

    /// <summary>
    /// Header values; after a save they describe the file just written.
    /// </summary>
    private int fatSectorCount;

    private int difatSectorCount;

    /// <summary>
    /// Sector fields use -2 for none.
    /// </summary>
    private int firstDifatSector;

    private int firstMiniFatSector;

    private int firstDirectorySector;

    /// <summary>
    /// Loaded from the first header FAT slot at byte 76; on save, the sector where BuildTables
    /// places the FAT.
    /// </summary>
    private int firstFatSector;

    /// <summary>
    /// All FAT sectors concatenated: the next-sector link for sector n is the int at byte 4*n, and
    /// -2 ends a chain.
    /// </summary>
    private byte[] fat;

    /// <summary>
    /// Mini FAT bytes, indexed the same way for 64-byte mini sectors; stays null when the file has
    /// none.
    /// </summary>
    private byte[] miniFat;

    private CompoundFile.EntryCollection entries;


    #region "constructors"

    /// <summary>
    /// Creates a new instance of the class.
    /// </summary>
    public CompoundFile()
    {
        // -2 marks each table as absent until a load or a save fills it in.
        this.entries = new CompoundFile.EntryCollection(this);
        this.firstDifatSector = this.firstFatSector = this.firstMiniFatSector = this.firstDirectorySector = -2;
    }

    /// <summary>
    /// Initializes a new instance of the class by using an open file stream.
    /// </summary>
    /// <param name="streamOpen">Stream with data</param>
    public CompoundFile(System.IO.Stream streamOpen) : this()
    {
        // Set before Load so Close never closes the caller's stream.
        this.keepStreamOpen = true;
        this.Load(streamOpen);
    }

    /// <summary>
    /// Initializes a new instance of the class by using the specified file.
    /// </summary>
    /// <param name="path">The path and file name of the compound file to create. </param>
    public CompoundFile(string path) : this()
    {
        // The FileStream opened by Load is owned and will be closed by Close.
        this.Load(path);
    }

    /// <summary>
    /// Disposal only closes the source; entries and tables stay in memory.
    /// </summary>
    void System.IDisposable.Dispose()
    {
        this.Close();
    }

    #endregion


    /// <summary>
    /// Gets entries of the file.
    /// </summary>
    public CompoundFile.EntryCollection Entries
    {
        get
        {
            return this.entries;
        }
    }

    /// <summary>
    /// Empty hook for subclasses; nothing in this class calls it.
    /// </summary>
    public virtual void OnLoad()
    {
    }

    /// <summary>
    /// Adds new entry.
    /// </summary>
    /// <param name="entryName">Entry name</param>
    /// <param name="type">Type of entry</param>
    /// <returns></returns>
    public CompoundFile.DirectoryEntry CreateEntry(string entryName, ObjectType type)
    {
        // The new entry keeps Index -1 until Rebuild runs, and a Root-type entry is refused once
        // the collection is non-empty.
        CompoundFile.DirectoryEntry entry = new CompoundFile.DirectoryEntry(this, entryName, type);
        this.entries.Add(entry);
        return entry;
    }

    /// <summary>
    /// Writes compound file to stream.
    /// </summary>
    /// <param name="stream">The stream the compound file will be written to.</param>
    public virtual void Save(System.IO.Stream stream)
    {
        this.Write(stream);
    }

    /// <summary>
    /// Writes compound file to stream.
    /// </summary>
    /// <param name="pathSave">The path and file name of the compound file to save.</param>
    public virtual void Save(string pathSave)
    {
        this.Write(pathSave);
    }

    /// <summary>
    /// Closes current Compound File.
    /// </summary>
    public virtual void Close()
    {
        // A stream the caller supplied is left open; the reference is dropped either way, so
        // entries not yet loaded return null content afterwards.
        if (this.stream != null && !this.keepStreamOpen)
        {
            this.stream.Close();
        }
        this.stream = null;
    }

    // ***************  private helpers:

    /// <summary>
    /// Calculates the number of blocks required to store total bytes
    /// </summary>
    /// <param name="bytes">Number of bytes.</param>
    public static int CountSectors(long bytes, int count)
    {
        // Ceiling division in 64-bit arithmetic. Example: 1025 bytes with count 512 gives 1 +
        // 1024/512 = 3; zero bytes gives 0; count must not be 0.
        if (bytes != 0)
        {
            return (int)(1L + (bytes - 1L) / count);
        }
        else
        {
            return 0;
        }
    }

    internal async System.Threading.Tasks.Task LoadFileAsync(string path)
    {
        // The FileStream opened here is owned, as in the path constructor, because keepStreamOpen
        // stays false.
        await this.LoadAsync(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
    }

    /// <summary>
    /// Same steps as Load with the header, FAT and DIFAT reads awaited; ReadDirectory and its chain
    /// reads still run synchronously.
    /// </summary>
    internal async System.Threading.Tasks.Task LoadAsync(System.IO.Stream source)
    {
        // A stream already held is closed even when it came from the caller.
        if (this.stream != null)
        {
            this.stream.Close();
        }
        this.stream = source;
        if (this.stream.CanSeek)
        {
            this.stream.Seek(0, System.IO.SeekOrigin.Begin);
        }
        byte[] header = new byte[CompoundFile.SectorSize];
        // The header must arrive in one full 512-byte read and its first eight bytes must equal
        // Signature, or FormatException is thrown.
        CompoundFile.Check(await this.stream.ReadAsync(header, 0, CompoundFile.SectorSize) == CompoundFile.SectorSize);
        for (int i = 0; i < CompoundFile.Signature.Length; i++)
        {
            CompoundFile.Check(header[i] == CompoundFile.Signature[i]);
        }
        int position = 0;
        using (System.IO.MemoryStream headerStream = new System.IO.MemoryStream(header))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(headerStream))
            {
                // Header fields are read at literal offsets equal to the Header* constants; byte
                // 76 is also the first header FAT slot.
                headerStream.Position = 44;
                this.fatSectorCount = reader.ReadInt32();
                headerStream.Position = 72;
                this.difatSectorCount = reader.ReadInt32();
                headerStream.Position = 68;
                this.firstDifatSector = reader.ReadInt32();
                headerStream.Position = 60;
                this.firstMiniFatSector = reader.ReadInt32();
                headerStream.Position = 48;
                this.firstDirectorySector = reader.ReadInt32();
                headerStream.Position = 76;
                this.firstFatSector = reader.ReadInt32();
                // Counts are checked against the stream length before they size the FAT buffer.
                CompoundFile.Check(this.fatSectorCount >= 0 && (long)this.fatSectorCount * CompoundFile.SectorSize <= this.stream.Length);
                CompoundFile.Check((long)this.difatSectorCount * CompoundFile.SectorSize <= this.stream.Length);
                // Each FAT sector holds 128 four-byte links.
                this.fat = new byte[this.fatSectorCount * CompoundFile.SectorSize];
                // The header lists at most 109 FAT sectors at byte 76+4*i; any more come from
                // DIFAT sectors. Example: a count of 3 reads the slots at 76, 80 and 84.
                int headerFatCount = System.Math.Min(this.fatSectorCount, 109);
                int sector = this.firstFatSector;
                for (int i = 0; i < headerFatCount; i++)
                {
                    headerStream.Position = CompoundFile.HeaderDifatOffset + i * 4;
                    sector = reader.ReadInt32();
                    this.stream.Position = CompoundFile.SectorSize * (1 + sector);
                    CompoundFile.Check(await this.stream.ReadAsync(this.fat, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                    position += CompoundFile.SectorSize;
                }
                // Each DIFAT sector is read into the header array, which headerStream still wraps,
                // so the same reader parses it.
                sector = this.firstDifatSector;
                for (int block = 0; block < this.difatSectorCount; block++)
                {
                    this.stream.Position = CompoundFile.SectorSize * (1 + sector);
                    CompoundFile.Check(await this.stream.ReadAsync(header, 0, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                    // The first 127 ints are FAT sector numbers and a negative value ends the
                    // list; the int at byte 508, the 128th slot, links to the next DIFAT sector.
                    for (int i = 0; i < CompoundFile.DirectoryEntrySize - 1; i++)
                    {
                        headerStream.Position = i * 4;
                        int fatSector = reader.ReadInt32();
                        if (fatSector < 0)
                        {
                            // It is -1!!!
                            break;
                        }
                        // FAT sectors beyond the declared count are refused.
                        CompoundFile.Check(position + CompoundFile.SectorSize <= this.fat.Length);
                        this.stream.Position = CompoundFile.SectorSize * (1 + fatSector);
                        CompoundFile.Check(await this.stream.ReadAsync(this.fat, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                        position += CompoundFile.SectorSize;
                    }
                    headerStream.Position = 508;
                    sector = reader.ReadInt32();
                }
            }
        }
        // Directory parsing needs the complete FAT, so it comes last.
        this.ReadDirectory();
    }

    /// <summary>
    /// The opened FileStream becomes the owned source and is closed by Close.
    /// </summary>
    private void Load(string path)
    {
        System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
        this.Load(file);
    }

    /// <summary>
    /// Synchronous load: validates the header, assembles the FAT from header slots and DIFAT
    /// sectors, then parses the directory. Any malformed value raises FormatException through
    /// Check, with the source already assigned to this object.
    /// </summary>
    private void Load(System.IO.Stream source)
    {
        if (this.stream != null)
        {
            this.stream.Close();
        }
        this.stream = source;
        if (this.stream.CanSeek)
        {
            this.stream.Seek(0, System.IO.SeekOrigin.Begin);
        }
        byte[] header = new byte[CompoundFile.SectorSize];
        CompoundFile.Check(this.stream.Read(header, 0, CompoundFile.SectorSize) == CompoundFile.SectorSize);
        for (int i = 0; i < CompoundFile.Signature.Length; i++)
        {
            CompoundFile.Check(header[i] == CompoundFile.Signature[i]);
        }
        int position = 0;
        using (System.IO.MemoryStream headerStream = new System.IO.MemoryStream(header))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(headerStream))
            {
                headerStream.Position = 44;
                this.fatSectorCount = reader.ReadInt32();
                headerStream.Position = 72;
                this.difatSectorCount = reader.ReadInt32();
                headerStream.Position = 68;
                this.firstDifatSector = reader.ReadInt32();
                headerStream.Position = 60;
                this.firstMiniFatSector = reader.ReadInt32();
                headerStream.Position = 48;
                this.firstDirectorySector = reader.ReadInt32();
                headerStream.Position = 76;
                this.firstFatSector = reader.ReadInt32();
                // Same bounds as in LoadAsync: a negative or oversized FAT count fails before
                // allocation.
                CompoundFile.Check(this.fatSectorCount >= 0 && (long)this.fatSectorCount * CompoundFile.SectorSize <= this.stream.Length);
                CompoundFile.Check((long)this.difatSectorCount * CompoundFile.SectorSize <= this.stream.Length);
                this.fat = new byte[this.fatSectorCount * CompoundFile.SectorSize];
                int headerFatCount = System.Math.Min(this.fatSectorCount, 109);
                int sector = this.firstFatSector;
                for (int i = 0; i < headerFatCount; i++)
                {
                    headerStream.Position = CompoundFile.HeaderDifatOffset + i * 4;
                    sector = reader.ReadInt32();
                    this.stream.Position = CompoundFile.SectorSize * (1 + sector);
                    CompoundFile.Check(this.stream.Read(this.fat, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                    position += CompoundFile.SectorSize;
                }
                sector = this.firstDifatSector;
                for (int block = 0; block < this.difatSectorCount; block++)
                {
                    this.stream.Position = CompoundFile.SectorSize * (1 + sector);
                    CompoundFile.Check(this.stream.Read(header, 0, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                    for (int i = 0; i < CompoundFile.DirectoryEntrySize - 1; i++)
                    {
                        headerStream.Position = i * 4;
                        int fatSector = reader.ReadInt32();
                        if (fatSector < 0)
                        {
                            // It is -1!!!
                            break;
                        }
                        CompoundFile.Check(position + CompoundFile.SectorSize <= this.fat.Length);
                        this.stream.Position = CompoundFile.SectorSize * (1 + fatSector);
                        CompoundFile.Check(this.stream.Read(this.fat, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                        position += CompoundFile.SectorSize;
                    }
                    headerStream.Position = 508;
                    sector = reader.ReadInt32();
                }
            }
        }
        this.ReadDirectory();
    }

    /// <summary>
    /// Builds the entry list: reads the mini FAT and directory chains, parses every 128-byte record
    /// in order and calls Rebuild to number them. Records are appended to whatever the collection
    /// already holds.
    /// </summary>
    private void ReadDirectory()
    {
        // First we get the short block index
        int[] miniFatChain;
        // miniFat stays null when the header declares no mini FAT.
        this.ReadChain(this.firstMiniFatSector, out miniFatChain, out this.miniFat);
        // Then we get the other entries
        int[] directoryChain;
        byte[] directory;
        this.ReadChain(this.firstDirectorySector, out directoryChain, out directory);
        // Four records per sector; appending in order makes each list position equal the record
        // number that link fields refer to.
        int count = directory.Length / CompoundFile.DirectoryEntrySize;
        for (int i = 0; i < count; i++)
        {
            CompoundFile.DirectoryEntry entry = new CompoundFile.DirectoryEntry(this, directory, i * CompoundFile.DirectoryEntrySize);
            // Add's root rule applies here: a Root-type record after the first record makes
            // loading throw ArgumentException.
            this.entries.Add(entry);
        }
        // Without this call every Index stays -1, and FindByIndex, used throughout saving, finds
        // nothing.
        this.entries.Rebuild();
    }

    /// <summary>
    /// Follows the FAT from start collecting sector numbers, then reads each sector in chain order
    /// into one buffer. Example: start 3 with FAT[3] = 4 and FAT[4] = -2 collects 3 and 4 and
    /// returns 1024 bytes. A start of -2 leaves both outputs null.
    /// </summary>
    private void ReadChain(int start, out int[] chain, out byte[] data)
    {
        chain = null;
        data = null;
        if (start == -2)
        {
            return;
        }
        using (System.IO.MemoryStream fatStream = new System.IO.MemoryStream(this.fat))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(fatStream))
            {
                // The chain array starts with 20 slots and grows to the next multiple of 20 each
                // time it fills, for example from 20 to 40.
                chain = new int[CompoundFile.ChainGrowth];
                chain[0] = start;
                int length;
                for (length = 1; chain[length - 1] != -2; length++)
                {
                    // The chain may not be longer than the number of FAT entries, which ends any
                    // loop in the links.
                    CompoundFile.Check(length <= this.fat.Length / 4);
                    if (length % CompoundFile.ChainGrowth == 0)
                    {
                        int[] larger = new int[(1 + length / CompoundFile.ChainGrowth) * CompoundFile.ChainGrowth];
                        System.Array.Copy(chain, 0, larger, 0, chain.Length);
                        chain = larger;
                    }
                    fatStream.Position = 4 * chain[length - 1];
                    if (fatStream.Position > fatStream.Length + 4)
                    {
                        // something wrong with the document file format
                        // we cannot read index bytes any more
                        break;
                    }
                    chain[length] = reader.ReadInt32();
                    if (chain[length] != -2)
                    {
                        // Every link except the end marker must be positive and within the FAT's
                        // byte size, so links of 0 or below are rejected.
                        CompoundFile.Check(chain[length] > 0);
                        CompoundFile.Check(chain[length] <= this.fatSectorCount * CompoundFile.SectorSize - 4);
                    }
                }
                // The loop counted the -2 marker; removing it leaves the number of real sectors.
                length--;
                // With nothing to read, data stays null.
                if (length == 0)
                {
                    return;
                }
                data = new byte[CompoundFile.SectorSize * length];
                int position = 0;
                for (int i = 0; i < length; i++)
                {
                    this.stream.Position = CompoundFile.SectorSize * (1 + chain[i]);
                    CompoundFile.Check(this.stream.Read(data, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
                    position += CompoundFile.SectorSize;
                }
            }
        }
    }

    /// <summary>
    /// Reads a chain of blocks
    /// </summary>
    /// <param name="sector"></param>
    /// <returns></returns>
    private byte[] ReadFatChain(int sector)
    {
        // Reads a chain into a buffer reallocated one sector larger per step until -2; a start of
        // -2 returns an empty array. The number of steps is bounded by the FAT entry count.
        int position = 0;
        byte[] data = new byte[0];
        while (sector != -2)
        {
            byte[] previous = data;
            CompoundFile.Check(previous.Length / CompoundFile.SectorSize < this.fat.Length / 4);
            data = new byte[previous.Length + CompoundFile.SectorSize];
            System.Array.Copy(previous, 0, data, 0, previous.Length);
            this.stream.Position = CompoundFile.SectorSize * (1 + sector);
            CompoundFile.Check(this.stream.Read(data, position, CompoundFile.SectorSize) == CompoundFile.SectorSize);
            position += CompoundFile.SectorSize;
            sector = this.NextSector(sector);
        }
        return data;
    }

    /// <summary>
    /// Raise exception if file is not formed properly.
    /// </summary>
    /// <param name="valid">Logical value to be checked.</param>
    private static void Check(bool valid)
    {
        // Every structural test raises FormatException, so callers can treat that one exception
        // type as a malformed file.
        if (!valid)
        {
            throw new System.FormatException(Messages.FailedToOpenStorageFile);
        }
    }

    /// <summary>
    /// Create the package
    /// </summary>
    /// <param name="header"></param>
    /// <param name="firstFat"></param>
    /// <param name="miniStreamSize"></param>
    private void BuildTables(out byte[] header, out int firstFat, out int miniStreamSize)
    {
        // Plans the saved layout and fills the tables. Sectors follow the header in this order:
        // large stream data, DIFAT, FAT, directory, mini FAT, mini stream. It assigns each entry's
        // StartSector, points the root at the mini stream, rebuilds fat and miniFat, and returns
        // the header plus firstFat, the next FAT sector number not listed in the header, which the
        // writers continue in DIFAT sectors.
        int largeSectors = 0; // Number of blocks for the entries in long format
        int miniSectors = 0; // Number of blocks for the entries in short format
        // First pass refreshes sizes and counts sectors: full sectors for large streams and
        // 64-byte mini sectors for small ones; storage and root entries add none.
        for (int i = 0; i < this.entries.Count; i++)
        {
            CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
            entry.UpdateSize();
            if (entry.Type == ObjectType.Stream)
            {
                if (entry.IsLarge)
                {
                    largeSectors += CompoundFile.DivideRoundUp(entry.Size, CompoundFile.SectorSize);
                }
                else
                {
                    miniSectors += CompoundFile.DivideRoundUp(entry.Size, CompoundFile.MiniSectorSize);
                }
            }
        }
        // First estimates; the FAT count is recomputed once the total including itself is known.
        // Worked example for streams of 5000 and 100 bytes plus the root: 10 large sectors, 2 mini
        // sectors making a 128-byte mini stream in 1 sector, 1 FAT, 1 directory and 1 mini FAT
        // sector, 14 in all.
        int fatSectors = CompoundFile.DivideRoundUp(largeSectors * 4, CompoundFile.SectorSize);
        int miniFatSectors = CompoundFile.DivideRoundUp(miniSectors * 4, CompoundFile.SectorSize);
        int directorySectors = CompoundFile.DivideRoundUp(this.entries.Count * CompoundFile.DirectoryEntrySize, CompoundFile.SectorSize);
        miniStreamSize = miniSectors * CompoundFile.MiniSectorSize;
        int miniStreamSectors = CompoundFile.DivideRoundUp(miniStreamSize, CompoundFile.SectorSize);
        int totalSectors = largeSectors + fatSectors + directorySectors + miniFatSectors + miniStreamSectors;
        // Every sector needs a four-byte FAT link: 14 sectors need 56 bytes, which is one FAT
        // sector.
        fatSectors = CompoundFile.DivideRoundUp(totalSectors * 4, CompoundFile.SectorSize);
        int difatSectors = 0;
        int maxHeaderFat = 109; // maximum block's count (109) in Main Compound File Header
        if (fatSectors > maxHeaderFat)
        {
            // Each DIFAT sector lists 127 FAT sectors of 4 bytes after the 109 in the header,
            // hence 508 bytes per sector. Example: 200 FAT sectors leave 91, and 364 bytes fit in
            // one DIFAT sector.
            difatSectors = CompoundFile.DivideRoundUp((fatSectors - maxHeaderFat) * 4, CompoundFile.SectorSize - 4);
        }
        // The DIFAT term here is the field's value from the previous load or build, because the
        // field is reassigned only on the next line.
        fatSectors = CompoundFile.DivideRoundUp((totalSectors + this.difatSectorCount) * 4, CompoundFile.SectorSize);
        this.difatSectorCount = difatSectors;
        // DIFAT sectors directly follow the large stream data and the mini FAT follows the
        // directory; in the example firstMiniFatSector is 10+0+1+1 = 12 and firstFatSector is 10.
        this.firstDifatSector = this.difatSectorCount == 0 ? -2 : largeSectors;
        this.firstMiniFatSector = miniSectors == 0 ? -2 : largeSectors + difatSectors + fatSectors + directorySectors;
        this.firstFatSector = largeSectors + difatSectors; // id of first Index block 
        // When the size does not match, the count is recomputed with every region in the total and
        // the array reallocated; an array of the right size is reused.
        if (this.fat == null || this.fat.Length != fatSectors * CompoundFile.SectorSize)
        {
            // Resize array for index blocks...
            fatSectors = CompoundFile.DivideRoundUp((largeSectors + fatSectors + difatSectors + miniFatSectors + directorySectors + miniStreamSectors) * 4, CompoundFile.SectorSize); // count of index blocks
            this.fat = new byte[fatSectors * CompoundFile.SectorSize];
        }
        // The 0xFF fill makes every unused link read as -1.
        CompoundFile.ClearBlock(this.fat);
        // In the example the directory starts at sector 11.
        this.firstDirectorySector = largeSectors + difatSectors + fatSectors; // Id of first directory block
        this.fatSectorCount = fatSectors; // Count of index blocks 
        using (System.IO.MemoryStream fatStream = new System.IO.MemoryStream(this.fat))
        {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fatStream))
            {
                // Index blocks
                int sector = 0;
                // Large streams get consecutive sectors in Index order, each chain ending in -2:
                // in the example sectors 0 to 9, linked 0→1 … 9→-2.
                for (int i = 0; i < this.entries.Count; i++)
                {
                    CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
                    if (entry.IsLarge && entry.Type == ObjectType.Stream)
                    {
                        entry.StartSector = sector;
                        int count = CompoundFile.DivideRoundUp(entry.Size, CompoundFile.SectorSize);
                        for (int block = 0; block < count; block++)
                        {
                            fatStream.Position = sector * 4;
                            if (block + 1 == count)
                            {
                                writer.Write(-2);
                            }
                            else
                            {
                                writer.Write(sector + 1);
                            }
                            sector++;
                        }
                    }
                }
                // Additional index blocks
                for (int block = 0; block < difatSectors; block++)
                {
                    // DIFAT sectors, and the FAT sectors after them, are marked -3 in the FAT
                    // rather than chained.
                    fatStream.Position = sector * 4;
                    writer.Write(-3);
                    sector++;
                }

                // Index allocation table blocks
                for (int block = 0; block < fatSectors; block++)
                {
                    fatStream.Position = sector * 4;
                    writer.Write(-3);
                    sector++;
                }

                // Directory blocks
                for (int block = 0; block < directorySectors; block++)
                {
                    // The directory forms one chain; in the example sector 11 holds -2.
                    fatStream.Position = sector * 4;
                    if (block + 1 == directorySectors)
                    {
                        writer.Write(-2);
                    }
                    else
                    {
                        writer.Write(sector + 1);
                    }
                    sector++;
                }

                // Short entry index blocks
                if (miniFatSectors > 0)
                {
                    // The mini FAT chain is laid out from firstMiniFatSector, sector 12 in the
                    // example.
                    sector = this.firstMiniFatSector;
                    for (int block = 0; block < miniFatSectors; block++)
                    {
                        fatStream.Position = sector * 4;
                        if (block + 1 == miniFatSectors)
                        {
                            writer.Write(-2);
                        }
                        else
                        {
                            writer.Write(sector + 1);
                        }
                        sector++;
                    }

                    // Short entry blocks
                    CompoundFile.DirectoryEntry root = this.entries.RootEntry;
                    // The root holds the mini stream: its start and size are set here after the
                    // earlier UpdateSize pass left its size at 0. In the example the root starts
                    // at sector 13 with size 128.
                    root.StartSector = sector;
                    root.Size = miniStreamSize;
                    for (int block = 0; block < miniStreamSectors; block++)
                    {
                        fatStream.Position = sector * 4;
                        if (block + 1 == miniStreamSectors)
                        {
                            writer.Write(-2);
                        }
                        else
                        {
                            writer.Write(sector + 1);
                        }
                        sector++;
                    }
                }
            }
        }

        // Short entry index table
        if (miniSectors > 0)
        {
            // One four-byte link per mini sector; the array is reused when its size already fits.
            if (this.miniFat == null || this.miniFat.Length != miniSectors * 4)
            {
                this.miniFat = new byte[miniSectors * 4];
            }
            CompoundFile.ClearBlock(this.miniFat);
            using (System.IO.MemoryStream miniFatStream = new System.IO.MemoryStream(this.miniFat))
            {
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(miniFatStream))
                {
                    int sector = 0;
                    // Small streams get consecutive mini sectors in Index order, the same order
                    // the writers pack them into the mini stream. In the example the 100-byte
                    // entry starts at 0 with links 0→1 and 1→-2.
                    for (int i = 0; i < this.entries.Count; i++)
                    {
                        CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
                        if (!entry.IsLarge && entry.Type == ObjectType.Stream)
                        {
                            entry.StartSector = sector;
                            int count = CompoundFile.DivideRoundUp(entry.Size, CompoundFile.MiniSectorSize);
                            for (int block = 0; block < count; block++)
                            {
                                miniFatStream.Position = sector * 4;
                                if (block + 1 == count)
                                {
                                    writer.Write(-2);
                                }
                                else
                                {
                                    writer.Write(sector + 1);
                                }
                                sector++;
                            }
                        }
                    }
                }
            }
        }
        header = new byte[CompoundFile.SectorSize];
        // Bytes from 80 onward become 0xFF, so header FAT slots not written below read as -1.
        CompoundFile.Fill(header, 80, 255);
        firstFat = this.firstFatSector;
        int x;
        for (x = 0; x < CompoundFile.Signature.Length; x++)
        {
            header[x] = CompoundFile.Signature[x];
        }
        using (System.IO.MemoryStream headerStream = new System.IO.MemoryStream(header))
        {
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(headerStream))
            {
                headerStream.Position = 44;
                writer.Write(this.fatSectorCount);
                headerStream.Position = 72;
                writer.Write(this.difatSectorCount);
                headerStream.Position = 68;
                writer.Write(this.firstDifatSector);
                headerStream.Position = 60;
                writer.Write(this.firstMiniFatSector);
                headerStream.Position = 48;
                writer.Write(this.firstDirectorySector);
                // Up to 109 consecutive FAT sector numbers go into the header; firstFat ends one
                // past the last listed, ready for the DIFAT sectors.
                for (x = 0; x < System.Math.Min(this.fatSectorCount, 109); x++)
                {
                    headerStream.Position = CompoundFile.HeaderDifatOffset + x * 4;
                    writer.Write(firstFat);
                    firstFat = firstFat + 1;
                }
                // Mini FAT sector count, or 0 when there is no mini FAT.
                headerStream.Position = 64;
                if (this.firstMiniFatSector == -2)
                {
                    writer.Write(0);
                }
                else
                {
                    writer.Write(miniFatSectors);
                }
                // Major ver 0x0003
                headerStream.Position = 24;
                writer.Write(196670);
                // Byte Order 0xFFFE
                headerStream.Position = 28;
                writer.Write(655358);
                headerStream.Position = 32;
                writer.Write(6);
                headerStream.Position = 56;
                // 64*64 = 4096, the same size at which IsLarge moves an entry to full sectors.
                writer.Write(CompoundFile.MiniSectorSize * CompoundFile.MiniSectorSize);
            }
        }
    }

    /// <summary>
    /// Writes external streams and switches to the saved stream
    /// </summary>
    /// <param name="stream"></param>
    private void FlushExternalStreams(System.IO.Stream stream)
    {
        // Runs only while a source is open. For each entry whose content is a SectorStream, passes
        // the destination, the byte offset of its new StartSector and its size to that stream;
        // then closes the old source unless the caller owns it and adopts the destination as the
        // source.
        if (this.stream != null)
        {
            foreach (CompoundFile.DirectoryEntry entry in this.entries)
            {
                // Reading Content here may still load entries lazily, which is why the old source
                // must stay assigned until the loop ends.
                if ((System.Object)entry.Content is SectorStream)
                {
                    // External stream
                    SectorStream external = entry.Content as SectorStream;
                    if (external != null)
                    {
                        external.oeb(stream, (1 + entry.StartSector) * CompoundFile.SectorSize, entry.Size);
                    }
                }
            }
            if (!this.keepStreamOpen)
            {
                this.stream.Close();
            }
            // Later lazy reads come from the file just written.
            this.stream = stream;
        }
    }


    /// <summary>
    /// Creates or truncates the file at path and saves into it.
    /// </summary>
    internal async Task SaveFileAsync(string path)
    {
        using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
        {
            await this.SaveAsync(fs);
        }
    }

    /// <summary>
    /// Asynchronous form of Write: same layout and order, with every write awaited.
    /// </summary>
    internal async Task SaveAsync(System.IO.Stream destination)
    {
        // Must run first: it assigns every StartSector, refreshes sizes and builds the tables the
        // later writes copy.
        this.BuildTables(out byte[] header, out int firstFat, out int miniStreamSize);
        await destination.WriteAsync(header, 0, 512);
        for (int i = 0; i < this.entries.Count; i++)
        {
            CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
            // Large stream data is written in Index order, the order in which BuildTables gave out
            // sectors, so each entry lands at its StartSector.
            if (entry.IsLarge && entry.Size > 0 && entry.Type == ObjectType.Stream)
            {
                await this.WriteSectorsAsync(entry.Content, destination, false);
            }
        }
        // DIFAT sectors follow the large data; the header array is reused as scratch once it has
        // been written.
        if (this.difatSectorCount > 0)
        {
            using (System.IO.MemoryStream blockStream = new System.IO.MemoryStream(header))
            {
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(blockStream))
                {
                    // -128 + 19 is -109, so this counts the FAT sectors not listed in the header.
                    int remaining = this.fatSectorCount - 128 + 19;

                    for (int block = 0; block < this.difatSectorCount; block++)
                    {
                        CompoundFile.ClearBlock(header);
                        // Each DIFAT sector lists up to 127 FAT sector numbers continuing from
                        // firstFat.
                        for (int i = 0; i < System.Math.Min(remaining, CompoundFile.DirectoryEntrySize - 1); i++)
                        {
                            blockStream.Position = i * 4;
                            writer.Write(firstFat);
                            firstFat++;
                        }
                        // Every DIFAT sector but the last links to the next one in slot 508; the
                        // last keeps 0xFF there, which reads as -1.
                        if (this.difatSectorCount > block + 1)
                        {
                            blockStream.Position = 508;
                            writer.Write(this.firstDifatSector + block + 1);
                            remaining -= CompoundFile.DirectoryEntrySize - 1;
                        }
                        await destination.WriteAsync(header, 0, 512);
                    }
                }
            }
        }

        // Write index blocks
        using (System.IO.MemoryStream fatStream = new System.IO.MemoryStream(this.fat))
        {
            // FAT sectors, with any unused tail padded with 0xFF.
            await this.WriteSectorsAsync(fatStream, destination, true);
        }

        // Write directory
        byte[] buffer = new byte[this.entries.Count * CompoundFile.DirectoryEntrySize];
        // Records are serialized in list position order because the link fields hold list
        // positions.
        for (int i = 0; i < this.entries.Count; i++)
        {
            this.entries[i].Serialize(buffer, i * CompoundFile.DirectoryEntrySize);
        }
        using (System.IO.MemoryStream directoryStream = new System.IO.MemoryStream(buffer))
        {
            await this.WriteSectorsAsync(directoryStream, destination, true);
        }

        // Write short entry index
        if (this.miniFat != null)
        {
            // Written whenever miniFat exists, padded with 0xFF to a full sector.
            using (System.IO.MemoryStream miniFatStream = new System.IO.MemoryStream(this.miniFat))
            {
                await this.WriteSectorsAsync(miniFatStream, destination, true);
            }
        }

        // Write short entry blocks
        if (miniStreamSize > 0)
        {
            // Small stream data is packed at 64-byte boundaries in Index order, matching the mini
            // FAT start sectors; each entry advances position by its length rounded up to 64, for
            // example 100 bytes advance 128.
            buffer = new byte[miniStreamSize];
            int position = 0;
            for (int i = 0; i < this.entries.Count; i++)
            {
                CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
                if (!entry.IsLarge && entry.Type == ObjectType.Stream)
                {
                    System.IO.Stream content = entry.Content;
                    if (content != null && content.Length > 0)
                    {
                        await StreamHelper.m_c(content, buffer, position, (int)content.Length);
                        position += CompoundFile.DivideRoundUp((int)content.Length, CompoundFile.MiniSectorSize) * CompoundFile.MiniSectorSize;
                    }
                }
            }
            using (System.IO.MemoryStream miniStream = new System.IO.MemoryStream(buffer))
            {
                await this.WriteSectorsAsync(miniStream, destination, false);
            }
        }
        // Last step, after every Content read from the old source has been used.
        this.FlushExternalStreams(destination);
    }

    /// <summary>
    /// Write inside the main package to write a sequence of blocks
    /// </summary>
    /// <param name="streamFrom">The source of the blocks to write</param>
    /// <param name="streamTo">Destination of the blocks</param>
    /// <param name="padding">If true the last block written will be padded with 0xFF instead of zeros</param>
    private async Task WriteSectorsAsync(System.IO.Stream streamFrom, System.IO.Stream streamTo, bool padding)
    {
        // Copies streamFrom from its start in 512-byte sectors. Each block is pre-filled, with
        // 0xFF when padding is true and zeros otherwise, then receives up to 512 source bytes, so
        // only the final block shows the fill. Example: 1300 bytes give 3 blocks, the last
        // carrying 276 bytes and 236 fill bytes.
        int size = 0;
        // Rewinds the source, so a cached Content stream is copied from its start whatever earlier
        // reads did.
        streamFrom.Position = 0;
        int count = (int)streamFrom.Length;
        byte[] block = new byte[CompoundFile.SectorSize];
        int blocks = CompoundFile.DivideRoundUp(count, CompoundFile.SectorSize);

        for (int i = 0; i < blocks; i++)
        {
            if (padding)
            {
                CompoundFile.ClearBlock(block);
            }
            else
            {
                CompoundFile.Fill(block, 0, 0);
            }

            await StreamHelper.m_c(streamFrom, block, 0, System.Math.Min(count - size, CompoundFile.SectorSize));
            await streamTo.WriteAsync(block, 0, 512);
            size += CompoundFile.SectorSize;
        }
    }

    /// <summary>
    /// Creates or truncates the file at path and saves into it.
    /// </summary>
    private void Write(string path)
    {
        using (System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
        {
            this.Write(file);
        }
    }

    /// <summary>
    /// Synchronous save: header, large stream data, DIFAT, FAT, directory, mini FAT and mini
    /// stream, then the source switches to destination; the steps match SaveAsync without awaits.
    /// </summary>
    private void Write(System.IO.Stream destination)
    {
        byte[] header;
        int firstFat;
        int miniStreamSize;
        this.BuildTables(out header, out firstFat, out miniStreamSize);
        destination.Write(header, 0, 512);
        for (int i = 0; i < this.entries.Count; i++)
        {
            CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
            if (entry.IsLarge && entry.Size > 0 && entry.Type == ObjectType.Stream)
            {
                this.WriteSectors(entry.Content, destination, false);
            }
        }
        if (this.difatSectorCount > 0)
        {
            using (System.IO.MemoryStream blockStream = new System.IO.MemoryStream(header))
            {
                using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(blockStream))
                {
                    int remaining = this.fatSectorCount - 128 + 19;

                    for (int block = 0; block < this.difatSectorCount; block++)
                    {
                        CompoundFile.ClearBlock(header);
                        for (int i = 0; i < System.Math.Min(remaining, CompoundFile.DirectoryEntrySize - 1); i++)
                        {
                            blockStream.Position = i * 4;
                            writer.Write(firstFat);
                            firstFat++;
                        }
                        if (this.difatSectorCount > block + 1)
                        {
                            blockStream.Position = 508;
                            writer.Write(this.firstDifatSector + block + 1);
                            remaining -= CompoundFile.DirectoryEntrySize - 1;
                        }
                        destination.Write(header, 0, 512);
                    }
                }
            }
        }

        // Write index blocks
        using (System.IO.MemoryStream fatStream = new System.IO.MemoryStream(this.fat))
        {
            this.WriteSectors(fatStream, destination, true);
        }

        // Write directory
        byte[] buffer = new byte[this.entries.Count * CompoundFile.DirectoryEntrySize];
        for (int i = 0; i < this.entries.Count; i++)
        {
            this.entries[i].Serialize(buffer, i * CompoundFile.DirectoryEntrySize);
        }
        using (System.IO.MemoryStream directoryStream = new System.IO.MemoryStream(buffer))
        {
            this.WriteSectors(directoryStream, destination, true);
        }

        // Write short entry index
        if (this.miniFat != null)
        {
            using (System.IO.MemoryStream miniFatStream = new System.IO.MemoryStream(this.miniFat))
            {
                this.WriteSectors(miniFatStream, destination, true);
            }
        }

        // Write short entry blocks
        if (miniStreamSize > 0)
        {
            buffer = new byte[miniStreamSize];
            int position = 0;
            for (int i = 0; i < this.entries.Count; i++)
            {
                CompoundFile.DirectoryEntry entry = this.entries.FindByIndex(i);
                if (!entry.IsLarge && entry.Type == ObjectType.Stream)
                {
                    System.IO.Stream content = entry.Content;
                    if (content != null && content.Length > 0)
                    {
                        StreamHelper.m_a(content, buffer, position, (int)content.Length);
                        position += CompoundFile.DivideRoundUp((int)content.Length, CompoundFile.MiniSectorSize) * CompoundFile.MiniSectorSize;
                    }
                }
            }
            using (System.IO.MemoryStream miniStream = new System.IO.MemoryStream(buffer))
            {
                this.WriteSectors(miniStream, destination, false);
            }
        }
        this.FlushExternalStreams(destination);
    }

    /// <summary>
    /// Write inside the main package to write a sequence of blocks
    /// </summary>
    /// <param name="streamFrom">The source of the blocks to write</param>
    /// <param name="streamTo">Destination of the blocks</param>
    /// <param name="padding">If true the last block written will be padded with 0xFF instead of zeros</param>
    private void WriteSectors(System.IO.Stream streamFrom, System.IO.Stream streamTo, bool padding)
    {
        // Synchronous counterpart of WriteSectorsAsync with the same block filling.
        int size = 0;
        streamFrom.Position = 0;
        int count = (int)streamFrom.Length;
        byte[] block = new byte[CompoundFile.SectorSize];
        int blocks = CompoundFile.DivideRoundUp(count, CompoundFile.SectorSize);

        for (int i = 0; i < blocks; i++)
        {
            if (padding)
            {
                CompoundFile.ClearBlock(block);
            }
            else
            {
                CompoundFile.Fill(block, 0, 0);
            }

            StreamHelper.m_a(streamFrom, block, 0, System.Math.Min(count - size, CompoundFile.SectorSize));
            streamTo.Write(block, 0, 512);
            size += CompoundFile.SectorSize;
        }
    }


    /// <summary>
    /// Fills a block with the value 0xFF
    /// </summary>
    /// <param name="block">Block to be set</param>
    private static void ClearBlock(byte[] block)
    {
        // 0xFF bytes read back as -1 in every four-byte link.
        CompoundFile.Fill(block, 0, 255);
    }

    /// <summary>
    /// Sets a group of bytes with the same content.
    /// </summary>
    /// <param name="block">Array of bytes</param>
    /// <param name="index">Index of first byte to be set</param>
    /// <param name="value">Value to be set</param>
    private static void Fill(byte[] block, int index, byte value)
    {
        // Fills from index to the end of the array.
        for (int i = index; i < block.Length; i++)
        {
            block[i] = value;
        }
    }

    /// <summary>
    /// Calculates the number of elements of "size" size needed to store the amount "amount"
    /// </summary>
    /// <param name="amount">Quantity to be measured</param>
    /// <param name="size">Size of container</param>
    private static int DivideRoundUp(int amount, int size)
    {
        // Int ceiling division; 0 gives 0. Example: 5000 bytes in 512-byte sectors gives 1 +
        // 4999/512 = 10.
        if (amount != 0)
        {
            return 1 + (amount - 1) / size;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Reads the FAT link for sector, the int at byte 4*sector; callers stop at -2 before calling,
    /// and a sector past the FAT makes the reader throw EndOfStreamException.
    /// </summary>
    private int NextSector(int sector)
    {
        using (System.IO.MemoryStream fatStream = new System.IO.MemoryStream(this.fat))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(fatStream))
            {
                fatStream.Position = sector * 4;
                return reader.ReadInt32();
            }
        }
    }

    /// <summary>
    /// Same lookup in the mini FAT; a null miniFat makes the MemoryStream constructor throw
    /// ArgumentNullException.
    /// </summary>
    private int NextMiniSector(int sector)
    {
        using (System.IO.MemoryStream miniFatStream = new System.IO.MemoryStream(this.miniFat))
        {
            using (System.IO.BinaryReader reader = new System.IO.BinaryReader(miniFatStream))
            {
                miniFatStream.Position = sector * 4;
                return reader.ReadInt32();
            }
        }
    }
}
