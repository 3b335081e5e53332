/*
 * Models where a link leads: a bookmark with an optional document action, a page index with
 * bounds, or an external file launched through the shell. Each concrete target hands its own
 * static property table to the shared Serialize and Deserialize methods, and each registered
 * property there pairs a writer lambda with a reader lambda. Encode runs the whole object through
 * LinkTargetSerializer into XML, then Base64, behind a CA: prefix; Parse reverses those steps and
 * yields null on any failure. Equality starts with the document action in the base class, each
 * subclass adds its own fields, and hash codes are built from some or all of them.
 */
using System;
using System.Xml;
using C1.Document.Serialization;
using C1.Interop;

namespace C1.Document
{
    public abstract class C1LinkTargetBase : IC1Serializable
    {
        #region serialization

        /// <summary>
        /// Each subclass returns one static table shared by all its instances, and both Serialize
        /// and Deserialize go through it, so a field that is not registered there is not persisted.
        /// </summary>
        internal abstract IC1PropsTable GetPropsTable();

        internal virtual void Serialize(C1WriterBase writer)
        {
            GetPropsTable().Serialize(writer, this);
        }

        internal virtual void Deserialize(C1ReaderBase reader)
        {
            GetPropsTable().Deserialize(reader, this);
        }

        /// <summary>
        /// The type parameter lets the registered lambdas reach the private fields of the concrete
        /// target without casts.
        /// </summary>
        internal abstract class TypedPropsTable<T> : C1PropsTable<T> where T : C1LinkTargetBase
        {
            protected TypedPropsTable() : base() { }
        }

        /// <summary>
        /// Used by Encode and Parse. Its constructor registers the three concrete target types
        /// under short aliases with numeric tags in a static table that every instance shares, then
        /// assigns that table as its Aliases.
        /// </summary>
        internal class LinkTargetSerializer : C1Serializer
        {
            public LinkTargetSerializer() : base()
            {
                __Aliases.RegisterTypeAlias(typeof(C1LinkTarget), "LT", 1);
                __Aliases.RegisterTypeAlias(typeof(C1LinkTargetPage), "LTP", 2);
                __Aliases.RegisterTypeAlias(typeof(C1LinkTargetFile), "LTF", 3);

                Aliases = __Aliases;
            }

            /// <summary>
            /// Static initializers run before any instance constructor, so this table exists when
            /// the constructor registers into it even though it is declared later. RegisterAlias
            /// adds to the same object, so an alias added there reaches every serializer, whether
            /// it already exists or is created later.
            /// </summary>
            private static TypeAliases __Aliases = new TypeAliases();

            public static void RegisterAlias(Type type, string alias, int tag)
            {
                __Aliases.RegisterTypeAlias(type, alias, tag);
            }
        }
        #endregion serialization

        public override bool Equals(object obj)
        {
            // The as cast makes any object that is not a target, including null, unequal.
            // Object.Equals treats two null actions as equal and otherwise defers to the action's
            // own Equals, so two targets without actions pass here and the subclass checks decide.
            C1LinkTargetBase lt = obj as C1LinkTargetBase;
            return 
                lt != null && 
                Object.Equals(DocumentAction, lt.DocumentAction);
        }

        public override int GetHashCode()
        {
            // Zero for a null action keeps the hash consistent with Equals, where two null actions
            // compare equal.
            if (DocumentAction != null)
                return DocumentAction.GetHashCode();
            return 0;
        }

        public string Encode()
        {
            using(System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Disposing the XmlWriter before ToArray makes sure all buffered XML reaches the
                // stream; null settings select the writer defaults.
                using(XmlWriter writer = XmlWriter.Create(ms, null))
                {
                    LinkTargetSerializer serializer = new LinkTargetSerializer();
                    // Writes this target under the element name LT and records type names in
                    // assembly-name mode.
                    serializer.Serialize(writer, this, "LT", C1TypeNameEncodingMode.AssemblyName);
                    writer.Flush();
                }
                // The result is the literal prefix CA: followed by the Base64 of the raw XML
                // bytes, which is exactly the shape Parse expects.
                return "CA:" + Convert.ToBase64String(ms.ToArray());
            }
        }

        public static C1LinkTargetBase Parse(string s)
        {
            // Null, empty and unprefixed strings return null without throwing, and so does any
            // exception below, so callers only need a null check.
            if (string.IsNullOrEmpty(s) || !s.StartsWith("CA:"))
                return null;
            try
            {
                XDocumentWrapper doc = XDocumentWrapper.FromBase64(s.Substring(3));
                LinkTargetSerializer serializer = new LinkTargetSerializer();
                // Reads from the first child of the document root and takes the result from
                // RootObject afterwards; a root object that is not a link target also yields null.
                serializer.Deserialize(doc.Root.GetFirstChild(), null);
                return serializer.RootObject as C1LinkTargetBase;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Null by default; the three subclasses here override it to return their stored action,
        /// which drives the base Equals and GetHashCode.
        /// </summary>
        public virtual C1DocumentAction DocumentAction
        {
            get 
            { 
                return null; 
            }
        }

        #region IC1Serializable Members

        /// <summary>
        /// Serializes this object to the specified <see cref="C1WriterBase"/>.
        /// </summary>
        /// <param name="writer"><see cref="C1WriterBase"/> to serialize to.</param>
        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            Serialize(writer);
        }

        /// <summary>
        /// Deserializes this object from the <see cref="C1ReaderBase"/>.
        /// </summary>
        /// <param name="reader"><see cref="C1ReaderBase"/> to deserialize from.</param>
        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Reads a single property from the current tag of the specified <see cref="C1ReaderBase"/>.
        /// </summary>
        /// <param name="reader"><see cref="C1ReaderBase"/> to deserialize from.</param>
        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
            // not used here
        }

        #endregion
    }

    public class C1LinkTarget : C1LinkTargetBase
    {
        #region serialization

        /// <summary>
        /// The document action is written only when it is non-null, and the bookmark goes through
        /// WriteIfNotNullOrEmpty.
        /// </summary>
        private class LinkTargetPropsTable : TypedPropsTable<C1LinkTarget>
        {
            const string prDocumentAction = "DA";
            const string prBookmark = "B";

            public LinkTargetPropsTable()
                : base()
            {
                RegisterProp(prDocumentAction,
                    (w, o) =>
                    {
                        if (o._documentAction != null)
                            w.WriteObject(prDocumentAction, o._documentAction, false, true);
                    },
                    (r, o) =>
                    {
                        // The object read is cast to C1DocumentAction, so a stored object of
                        // another type throws InvalidCastException, which Parse turns into a null
                        // result.
                        o._documentAction = (C1DocumentAction)r.ReadObject(null, null);
                    }
                );
                RegisterProp(prBookmark,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(prBookmark, o._bookmark);
                    },
                    (r, o) =>
                    {
                        o._bookmark = r.ReadString();
                    }
                );
            }
        }

        /// <summary>
        /// Built once per type and handed out by GetPropsTable to every instance.
        /// </summary>
        private readonly static LinkTargetPropsTable __SerializationTable = new LinkTargetPropsTable();

        #endregion

        #region ctor

        internal C1LinkTarget() : base()
        {
        }

        public C1LinkTarget(C1DocumentAction documentAction, string bookmark) : base()
        {
            _documentAction = documentAction;
            _bookmark = bookmark;
        }

        #endregion

        #region overrides

        internal override IC1PropsTable GetPropsTable()
        {
            return __SerializationTable;
        }

        public override bool Equals(object obj)
        {
            // Only a C1LinkTarget can match, so a page or file target with the same action is
            // never equal to this one; bookmarks are compared by string value.
            C1LinkTarget lt = obj as C1LinkTarget;
            return 
                lt != null &&
                base.Equals(lt) &&
                this._bookmark == lt._bookmark;
        }

        public override int GetHashCode()
        {
            // XORs the action hash with the bookmark hash and uses zero for a null bookmark; for
            // example, a null action and a null bookmark give 0.
            return base.GetHashCode() ^ (_bookmark == null ? 0 : _bookmark.GetHashCode());
        }

        #endregion

        public override C1DocumentAction DocumentAction
        {
            get { return _documentAction; }
        }

        public string Bookmark
        {
            get { return _bookmark; }
        }

        C1DocumentAction _documentAction;
        string _bookmark;
    }

    public class C1LinkTargetPage : C1LinkTargetBase
    {
        #region serialization

        /// <summary>
        /// Unlike the action, the page index and bounds are written unconditionally, so even a
        /// default page target records index 0 and its default bounds. The B key here names the
        /// bounds and sits in a table separate from the bookmark key, so the two do not clash.
        /// </summary>
        private class PageTargetPropsTable : TypedPropsTable<C1LinkTargetPage>
        {
            const string prDocumentAction = "DA";
            const string prPageIndex = "P";
            const string prPageBounds = "B";

            public PageTargetPropsTable()
                : base()
            {
                RegisterProp(prDocumentAction,
                    (w, o) =>
                    {
                        if (o._documentAction != null)
                            w.WriteObject(prDocumentAction, o._documentAction, false, true);
                    },
                    (r, o) =>
                    {
                        o._documentAction = (C1DocumentAction)r.ReadObject(null, null);
                    }
                );
                RegisterProp(prPageIndex,
                    (w, o) =>
                    {
                        w.WriteInt(prPageIndex, o._pageIndex);
                    },
                    (r, o) =>
                    {
                        o._pageIndex = r.ReadInt();
                    }
                );
                RegisterProp(prPageBounds,
                    (w, o) =>
                    {
                        w.WriteRect(prPageBounds, o._pageBounds);
                    },
                    (r, o) =>
                    {
                        o._pageBounds = r.ReadRect();
                    }
                );
            }
        }

        private readonly static PageTargetPropsTable __SerializationTable = new PageTargetPropsTable();

        #endregion

        #region ctor

        internal C1LinkTargetPage() : base()
        {
        }

        public C1LinkTargetPage(C1DocumentAction documentAction, int pageIndex, Rect pageBounds)
            : base()
        {
            _documentAction = documentAction;
            _pageIndex = pageIndex;
            _pageBounds = pageBounds;
        }

        #endregion

        #region overrides

        internal override IC1PropsTable GetPropsTable()
        {
            return __SerializationTable;
        }

        public override bool Equals(object obj)
        {
            C1LinkTargetPage lt = obj as C1LinkTargetPage;
            // Requires the same subclass, an equal action, the same index and bounds equal under
            // the Rect == operator.
            return 
                lt != null &&
                base.Equals(lt) &&
                this._pageIndex == lt._pageIndex &&
                this._pageBounds == lt._pageBounds;
        }

        public override int GetHashCode()
        {
            // XORs the action hash, the raw page index and the bounds hash; for instance, a null
            // action, index 3 and bounds hashing to 0 give 3.
            return base.GetHashCode() ^ _pageIndex ^ _pageBounds.GetHashCode();
        }

        #endregion

        public override C1DocumentAction DocumentAction
        {
            get { return _documentAction; }
        }

        public int PageIndex
        {
            get { return _pageIndex; }
        }

        public Rect PageBounds
        {
            get { return _pageBounds; }
        }

        C1DocumentAction _documentAction;
        int _pageIndex;
        Rect _pageBounds;
    }

    public class C1LinkTargetFile : C1LinkTargetBase
    {
        #region serialization

        /// <summary>
        /// Four optional string properties, each written only through WriteIfNotNullOrEmpty; the
        /// raw _command is stored, not the open default reported by Command.
        /// </summary>
        private class FileTargetPropsTable : TypedPropsTable<C1LinkTargetFile>
        {
            const string prFileName = "F";
            const string prCommand = "C";
            const string prParameters = "P";
            const string prDirectory = "D";

            public FileTargetPropsTable()
                : base()
            {
                RegisterProp(prFileName,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(prFileName, o._fileName);
                    },
                    (r, o) =>
                    {
                        o._fileName = r.ReadString();
                    }
                );
                RegisterProp(prCommand,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(prCommand, o._command);
                    },
                    (r, o) =>
                    {
                        o._command = r.ReadString();
                    }
                );
                RegisterProp(prParameters,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(prParameters, o._parameters);
                    },
                    (r, o) =>
                    {
                        o._parameters = r.ReadString();
                    }
                );
                RegisterProp(prDirectory,
                    (w, o) =>
                    {
                        w.WriteIfNotNullOrEmpty(prDirectory, o._directory);
                    },
                    (r, o) =>
                    {
                        o._directory = r.ReadString();
                    }
                );
            }
        }

        private readonly static FileTargetPropsTable __SerializationTable = new FileTargetPropsTable();

        #endregion

        #region ctor

        internal C1LinkTargetFile() : base()
        {
        }

        public C1LinkTargetFile(string fileName) : base()
        {
            _fileName = fileName;
        }

        public C1LinkTargetFile(string fileName, string command) : base()
        {
            _fileName = fileName;
            _command = command;
        }

        public C1LinkTargetFile(string fileName, string command, string parameters, string directory) : base()
        {
            _fileName = fileName;
            _command = command;
            _parameters = parameters;
            _directory = directory;
        }

        #endregion

        #region overrides

        internal override IC1PropsTable GetPropsTable()
        {
            return __SerializationTable;
        }

        public override bool Equals(object obj)
        {
            // Compares the raw fields, so a target with a null command differs from one whose
            // command is the string open, even though both report open through Command.
            C1LinkTargetFile lt = obj as C1LinkTargetFile;
            return 
                lt != null &&
                base.Equals(lt) &&
                this._fileName == lt._fileName &&
                this._command == lt._command &&
                this._parameters == lt._parameters &&
                this._directory == lt._directory;
        }

        public override int GetHashCode()
        {
            // Only the file name and the command feed the hash; equal targets still hash alike
            // because Equals compares those fields too.
            return base.GetHashCode() ^ (_fileName == null ? 0 : _fileName.GetHashCode()) ^ (_command == null ? 0 : _command.GetHashCode());
        }

        #endregion

        /// <summary>
        /// Launches through the shell with Command as the verb, so FileName can be a document
        /// handled by its associated application. Parameters become the argument string and
        /// Directory the working directory, and any exception from Process.Start reaches the
        /// caller.
        /// </summary>
        public void Open()
        {
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(FileName, Parameters);
            psi.Verb = Command;
            psi.UseShellExecute = true;
            psi.WorkingDirectory = Directory;

            System.Diagnostics.Process.Start(psi);
        }

        public string FileName
        {
            get { return _fileName; }
        }

        public string Command
        {
            get 
            { 
                // Falls back to the open verb when no command was given, which includes the
                // one-argument constructor.
                if (_command != null)
                    return _command;
                return "open";
            }
        }

        public string Parameters
        {
            get { return _parameters; }
        }

        public string Directory
        {
            get { return _directory; }
        }

        string _fileName;
        string _command;
        string _parameters;
        string _directory;
    }
}
