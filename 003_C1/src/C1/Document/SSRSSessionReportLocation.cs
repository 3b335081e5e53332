/*
 * Identifies a report by an SSRS server root and a session ID, and turns that pair into a
 * session-based report address through CreateAddress. The server comes from the base class and the
 * session ID is kept here, and both take part in equality and hashing. A single static props table
 * writes and reads the session ID under a short key when the location is serialized. The nested
 * type converter lets design-time code recreate an instance by calling the public two-string
 * constructor with the server and the session ID.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using C1.Document.Serialization;

namespace C1.Document
{
    /// <summary>
    /// A session report response for a background report (one that was run using the <see cref="O:C1.Document.C1DocumentSource.RenderAsync(System.String,System.String,System.String,System.Collections.Generic.IDictionary{System.String,System.Object})"/>).
    /// </summary>
    [TypeConverter(typeof(SSRSSessionReportLocation.TypeConverter))]public class SSRSSessionReportLocation : SSRSReportLocationBase
    {
        /// <summary>
        /// Session ID, set by the public constructor or by the props-table reader delegate; it
        /// stays null until one of them assigns it.
        /// </summary>
        private string _sesId;        

        /// <summary>
        /// Leaves the session ID null, so the registered reader delegate can fill it in afterwards.
        /// </summary>
        internal SSRSSessionReportLocation()
        {
        }

        /// <summary>
        /// Create new instance of the <see cref="SSRSSessionReportLocation"/> class.
        /// </summary>
        /// <param name="reportServer">SSRS server root URI (e.g.: <c>http://server/ReportServer</c>).</param>
        /// <param name="sessionID">SSRS session ID.</param>
        public SSRSSessionReportLocation(string reportServer, string sessionID)
            :base(reportServer)
        {
            _sesId = sessionID;
        }

        /// <summary>
        /// Returns the one shared static table, so every instance serializes through the same
        /// registered property.
        /// </summary>
        internal override IC1PropsTable GetPropsTable()
        {
            return _ptSSRSSessionReportLocation;
        }
        /// <summary>
        /// Builds a new address from the session ID alone on each call; the server is not passed to
        /// it here.
        /// </summary>
        internal override C1.Ssrs.ReportAddressBase CreateAddress()
        {
            return new C1.Ssrs.SessionReportAddress(_sesId);
        }

        /// <summary>
        /// Generate hash code for this object.
        /// </summary>
        /// <returns>Hash code value.</returns>
        public override int GetHashCode()
        {
 	        // Starts from the base hash and XORs in the ID's hash; a null ID leaves the base hash
 	        // unchanged.
 	        int hash = base.GetHashCode();
            if (_sesId != null)
            {
                hash ^= _sesId.GetHashCode();
            }
            return hash;
       }

        /// <summary>
        /// Compares this object with another one and returns true if they are equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the specified object equals to this one.</returns>
        public override bool Equals(object obj)
        {
            // Any other type, or null, fails this cast and compares unequal.
            SSRSSessionReportLocation ra = obj as SSRSSessionReportLocation;
            if (ra == null)
            {
                return false;
            }
            // The base comparison runs first; the IDs are then compared ignoring case in the
            // current culture, so "ab" and "AB" match, and two null IDs also match because
            // string.Compare returns 0 for them.
            return base.Equals(obj)
                && string.Compare(_sesId, ra._sesId,StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// SSRS session ID.
        /// </summary>
        public string SessionID { get { return _sesId; } }

        #region Serialization

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member -- don't need to document serialization members

        /// <summary>
        /// Created once for the type and shared by all instances through GetPropsTable.
        /// </summary>
        private static readonly _C1PTSSRSSessionReportLocation _ptSSRSSessionReportLocation = new _C1PTSSRSSessionReportLocation();

        private class _C1PTSSRSSessionReportLocation : SSRSReportLocationBase._C1PTITRSReportLocation<SSRSSessionReportLocation>
        {
            #region Constants - names

            private const string C1PS_SessionID = "SID";
            #endregion Constants - names

            public _C1PTSSRSSessionReportLocation()
            {
                // Registers a writer and a reader delegate for the session ID under the same key,
                // so a written value is read back into the same field.
                RegisterProp(C1PS_SessionID,
                    delegate(C1WriterBase w, SSRSSessionReportLocation o)
                    {
                        w.WriteIfNotNullOrEmpty(C1PS_SessionID, o._sesId);
                    },
                    delegate(C1ReaderBase r, SSRSSessionReportLocation o)
                    {
                        o._sesId = r.ReadString();
                    });
            }


        }
#pragma warning restore 1591 // Missing XML comment for publicly visible type or member

        /// <summary>
        /// Used by the design-time environment to convert C1.Document.SSRSSessionReportLocation instances to other datatypes.
        /// </summary>
        /// <exclude/>
        [EditorBrowsable(EditorBrowsableState.Never)]        
        public class TypeConverter : System.ComponentModel.TypeConverter
        {
            /// <summary>
            /// Reports support for InstanceDescriptor so design-time code can be emitted as a
            /// constructor call; other target types go to the base converter.
            /// </summary>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, type);
            }

            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, CultureInfo culture, object value, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    // Throws InvalidCastException if the value is not this type.
                    SSRSSessionReportLocation f = (SSRSSessionReportLocation)value;
                    // Looks up the public (string, string) constructor; the arguments below are
                    // given in its parameter order, server first and then session ID.
                    ConstructorInfo ci = typeof(SSRSSessionReportLocation).GetConstructor(new Type[]
                        {
                        typeof(string),typeof(string)
                    });
                    if (ci != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                            ci, new object[]
                        {
                           f.ReportServer,f.SessionID
                        });
                    }
                }
                // Reached for other target types, or when the constructor lookup returns null.
                return base.ConvertTo(context, culture, value, type);
            }

            /// <exclude/>
            public TypeConverter ()
            {
            }
        }            
        #endregion Serialization  
    }
}
