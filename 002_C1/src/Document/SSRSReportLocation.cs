using System;
using System.ComponentModel;
using System.Globalization;
using System.ServiceModel;
using C1.Document.Serialization;
using C1.Ssrs;

namespace C1.Document
{
    /// <summary>
    /// Represents base abstract report location.
    /// </summary>
    public abstract class SSRSReportLocationBase : IC1Serializable
    {
        private string _reportServer;

        /// <summary>
        /// Each subclass returns one shared table, and Serialize and Deserialize both go through
        /// it. A field missing from the table is neither written nor read.
        /// </summary>
        internal abstract IC1PropsTable GetPropsTable();

        internal abstract ReportAddressBase CreateReportAddress();

        internal SSRSReportLocationBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SSRSReportLocationBase"/> class.
        /// </summary>
        /// <param name="reportServer">Service url.</param>
        public SSRSReportLocationBase(string reportServer)
        {
            _reportServer = reportServer;
        }

        internal virtual void Serialize(C1WriterBase writer)
        {
            GetPropsTable().Serialize(writer, this);
        }

        internal virtual void Deserialize(C1ReaderBase reader)
        {
            GetPropsTable().Deserialize(reader, this);
        }

        /// <summary>
        /// See the members of <see cref="SSRSReportLocationBase"/> for details.
        /// </summary>
        public override bool Equals(object obj)
        {
            SSRSReportLocationBase loc = obj as SSRSReportLocationBase;
            if (loc == null)
            {
                return false;
            }

            return string.Compare(_reportServer, loc._reportServer, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// See the members of <see cref="SSRSReportLocationBase"/> for details.
        /// </summary>
        public override int GetHashCode()
        {
            // A null server hashes to 0.
            if (_reportServer != null)
            {
                return StringComparer.OrdinalIgnoreCase.GetHashCode(_reportServer);
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets string Service url.
        /// </summary>
        public string ReportServer
        {
            get
            {
                return _reportServer;
            }
        }

        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            Serialize(writer);
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            Deserialize(reader);
        }

        /// <summary>
        /// Does nothing; properties are read only through the props table.
        /// </summary>
        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }

        /// <summary>
        /// Registers the server under key "RS". Subclass tables add their own keys in their
        /// constructors, which run after this one. An empty server is not written, so on read it
        /// keeps its default.
        /// </summary>
        internal abstract class ReportLocationBasePropsTable<T> : C1PropsTable<T> where T : SSRSReportLocationBase
        {
            public ReportLocationBasePropsTable()
            {
                RegisterProp("RS", (w, o) => { w.WriteIfNotNullOrEmpty("RS", o._reportServer); },
                    (r, o) => { o._reportServer = r.ReadString(); });
            }

            private const string prRS = "RS";
        }
    }

    /// <summary>
    /// Represents SSRS report location.
    /// </summary>
    [TypeConverter(typeof(SSRSReportLocation.TypeConverter))]
    public class SSRSReportLocation : SSRSReportLocationBase
    {
        private string _reportPath;

        internal SSRSReportLocation()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SSRSReportLocation"/> class.
        /// </summary>
        /// <param name="reportServer">Service url.</param>
        /// <param name="reportPath">Report path.</param>
        public SSRSReportLocation(string reportServer, string reportPath)
            : base(reportServer)
        {
            _reportPath = reportPath;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return _propsTable;
        }

        internal override ReportAddressBase CreateReportAddress()
        {
            // Only the report path goes into the address; the server is kept separately.
            return new ReportAddress(_reportPath);
        }

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A <see cref="System.String"/> representation of the object.</returns>
        public override string ToString()
        {
            // The server and path are joined by ConnectionBase.Combine.
            return ConnectionBase.Combine(this.ReportServer, _reportPath);
        }

        /// <summary>
        /// See the members of <see cref="SSRSReportLocation"/> for details.
        /// </summary>
        public override int GetHashCode()
        {
            // The path hash is combined with XOR; a null path leaves the base hash.
            int result = base.GetHashCode();
            if (_reportPath != null)
            {
                result ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_reportPath);
            }
            return result;
        }

        /// <summary>
        /// See the members of <see cref="SSRSReportLocation"/> for details.
        /// </summary>
        public override bool Equals(object obj)
        {
            SSRSReportLocation loc = obj as SSRSReportLocation;
            if (loc == null)
            {
                return false;
            }

            // The path is compared with current-culture rules ignoring case, while the server uses
            // ordinal rules. A drillthrough location never equals this type, because the cast
            // fails.
            return base.Equals(obj) && string.Compare(_reportPath, loc._reportPath, StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        /// <summary>
        /// Gets the path to the report on SSRS.
        /// </summary>
        public string ReportPath
        {
            get
            {
                return _reportPath;
            }
        }

        private static readonly ReportLocationPropsTable _propsTable = new ReportLocationPropsTable();

        private class ReportLocationPropsTable : ReportLocationBasePropsTable<SSRSReportLocation>
        {
            public ReportLocationPropsTable()
            {
                // The path goes under key "RP" and is written only when not empty.
                RegisterProp("RP", (w, o) => { w.WriteIfNotNullOrEmpty("RP", o._reportPath); },
                    (r, o) => { o._reportPath = r.ReadString(); });
            }

            private const string prRP = "RP";
        }

        /// <summary>
        /// See the members of <see cref="SSRSReportLocation"/> for details.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : System.ComponentModel.TypeConverter
        {
            /// <summary>
            /// See the members of <see cref="SSRSReportLocation"/> for details.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
            {
                // This lets the designer persist a location as a call to its public constructor.
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    return true;
                }

                return base.CanConvertTo(context, type);
            }

            /// <summary>
            /// See the members of <see cref="SSRSReportLocation"/> for details.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    SSRSReportLocation loc = (SSRSReportLocation)value;
                    // Uses the (server, path) constructor, so the arguments must follow that
                    // order.
                    System.Reflection.ConstructorInfo ci = typeof(SSRSReportLocation).GetConstructor(new Type[] { typeof(string), typeof(string) });
                    if (ci != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { loc.ReportServer, loc.ReportPath });
                    }
                }

                // Other target types fall back to the base converter.
                return base.ConvertTo(context, culture, value, type);
            }
        }
    }

	/// <summary>
	/// Represents SSRS drillthrough report location.
	/// </summary>
	[TypeConverter(typeof(SSRSDrillthroughReportLocation.TypeConverter))]
	public class SSRSDrillthroughReportLocation : SSRSReportLocationBase
	{
		private string _executionID;
		private string _drillthroughID;

		internal SSRSDrillthroughReportLocation()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SSRSDrillthroughReportLocation"/> class.
		/// </summary>
		/// <param name="reportServer">Service url.</param>
		/// <param name="executionID">Execution ID.</param>
		/// <param name="drillthroughID">Drillthrough report ID</param>
		public SSRSDrillthroughReportLocation(string reportServer, string executionID, string drillthroughID)
			: base(reportServer)
		{
			_executionID = executionID;
			_drillthroughID = drillthroughID;
		}

		internal override IC1PropsTable GetPropsTable()
		{
			return _propsTable;
		}

		internal override ReportAddressBase CreateReportAddress()
		{
			// The drillthrough address is built only from the two IDs; the server is kept
			// separately.
			return new DrillthroughReportAddress(_executionID, _drillthroughID);
		}

		/// <summary>
		/// See the members of <see cref="SSRSDrillthroughReportLocation"/> for details.
		/// </summary>
		public override int GetHashCode()
		{
			// Both IDs are combined with XOR, so swapping ExecutionID and DrillthroughID gives the
			// same hash, while Equals still tells them apart.
			int result = base.GetHashCode();
			if (_executionID != null)
			{
				result ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_executionID);
			}
			if (_drillthroughID != null)
			{
				result ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_drillthroughID);
			}
			return result;
		}

		/// <summary>
		/// See the members of <see cref="SSRSDrillthroughReportLocation"/> for details.
		/// </summary>
		public override bool Equals(object obj)
		{
			SSRSDrillthroughReportLocation loc = obj as SSRSDrillthroughReportLocation;
			if (loc == null)
			{
				return false;
			}

			// The server and both IDs must all match. The IDs are compared with current-culture
			// rules ignoring case.
			return base.Equals(obj) && string.Compare(_executionID, loc._executionID, StringComparison.CurrentCultureIgnoreCase) == 0
				&& string.Compare(_drillthroughID, loc._drillthroughID, StringComparison.CurrentCultureIgnoreCase) == 0;
		}

		/// <summary>
		/// Gets execution ID
		/// </summary>
		public string ExecutionID
		{
			get
			{
				return _executionID;
			}
		}

		/// <summary>
		/// Gets drillthrough report ID
		/// </summary>
		public string DrillthroughID
		{
			get
			{
				return _drillthroughID;
			}
		}

		private static readonly DrillthroughLocationPropsTable _propsTable = new DrillthroughLocationPropsTable();

		private class DrillthroughLocationPropsTable : ReportLocationBasePropsTable<SSRSDrillthroughReportLocation>
		{
			public DrillthroughLocationPropsTable()
			{
				// The IDs go under keys "EID" and "DID", each written only when not empty.
				RegisterProp("EID", (w, o) => { w.WriteIfNotNullOrEmpty("EID", o._executionID); },
					(r, o) => { o._executionID = r.ReadString(); });
				RegisterProp("DID", (w, o) => { w.WriteIfNotNullOrEmpty("DID", o._drillthroughID); },
					(r, o) => { o._drillthroughID = r.ReadString(); });
			}

			private const string prEID = "EID";
			private const string prDID = "DID";
		}

		/// <summary>
		/// See the members of <see cref="SSRSDrillthroughReportLocation"/> for details.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public class TypeConverter : System.ComponentModel.TypeConverter
		{
			/// <summary>
			/// See the members of <see cref="SSRSDrillthroughReportLocation"/> for details.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
			{
				if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, type);
			}

			/// <summary>
			/// See the members of <see cref="SSRSDrillthroughReportLocation"/> for details.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type type)
			{
				if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					SSRSDrillthroughReportLocation loc = (SSRSDrillthroughReportLocation)value;
					// Uses the three-string constructor with the order server, execution ID,
					// drillthrough ID.
					var ci = typeof(SSRSDrillthroughReportLocation).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string) });
					if (ci != null)
					{
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { loc.ReportServer, loc.ExecutionID, loc.DrillthroughID });
					}
				}

				return base.ConvertTo(context, culture, value, type);
			}
		}
	}

}
