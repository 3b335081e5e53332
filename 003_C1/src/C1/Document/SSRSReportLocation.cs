/*
 * Describes where an SSRS report comes from, as a report server plus either a report path or a
 * drillthrough execution and drillthrough ID. Each location can be saved and restored through C1
 * serialization, compared, and emitted by the designer as a constructor call. Serialization goes
 * through a static property table per concrete type. The table maps short keys ("RS", "RP", "EID",
 * "DID") to writer and reader lambdas that reach the private fields. CreateReportAddress turns a
 * location into the matching address object. The server is compared with ordinal ignore-case
 * rules, and the other parts with current-culture ignore-case rules, and each GetHashCode follows
 * the same rules as its Equals.
 */
using System;
using System.ComponentModel;
using C1.Document.Export;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Interop;
using C1.Ssrs;

namespace C1.Document
{
    #region SSRSReportLocation
    public abstract class SSRSReportLocationBase : IC1Serializable
    {
        /// <summary>
        /// Report server, set by the public constructor or restored by deserialization under key
        /// "RS".
        /// </summary>
        private string _rs;

        /// <summary>
        /// Each concrete type returns one static table shared by all its instances.
        /// </summary>
        internal abstract IC1PropsTable GetPropsTable();

        /// <summary>
        /// The table writes every registered property of this instance, and Deserialize reads them
        /// back by key.
        /// </summary>
        internal virtual void Serialize(C1WriterBase writer)
        {
            GetPropsTable().Serialize(writer, this);
        }

        internal virtual void Deserialize(C1ReaderBase reader)
        {
            GetPropsTable().Deserialize(reader, this);
        }

        /// <summary>
        /// Lets deserialization create an empty instance and then fill its fields from the props
        /// table.
        /// </summary>
        internal SSRSReportLocationBase()
        {
        }

        public SSRSReportLocationBase(string reportServer)
        {
            this._rs = reportServer;
        }

        internal abstract ReportAddressBase CreateReportAddress();

        /// <summary>
        /// Registers the "RS" key for every location type. T is the concrete type so derived tables
        /// can register lambdas typed to their own private fields in their constructors, after this
        /// one has run.
        /// </summary>
        internal abstract class ReportLocationPropsTable<T> : C1PropsTable<T> where T : SSRSReportLocationBase
        {
            const string RS = "RS";

            public ReportLocationPropsTable()
            {
                // The writer omits the key when the server is null or empty, and the reader
                // assigns the string read back.
                RegisterProp(RS,
                    (C1WriterBase w, T o) => { w.WriteIfNotNullOrEmpty(RS, o._rs); },
                    (C1ReaderBase r, T o) => { o._rs = r.ReadString(); });
            }
        }

        public override bool Equals(object obj)
        {
            SSRSReportLocationBase other = obj as SSRSReportLocationBase;
            if(other == null)
                return false;
            return String.Compare(_rs, other._rs, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public override int GetHashCode()
        {
            // A null server hashes to 0; otherwise it uses the same ordinal ignore-case comparer
            // as Equals, so equal servers give equal hashes.
            return _rs == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(_rs);
        }

        public string ReportServer { get { return _rs; } }

        /// <summary>
        /// The explicit interface members forward to the internal virtual methods, so subclasses
        /// can override serialization without exposing it publicly.
        /// </summary>
        void IC1Serializable.Serialize(C1WriterBase writer)
        {
            Serialize(writer);
        }

        void IC1Serializable.Deserialize(C1ReaderBase reader)
        {
            Deserialize(reader);
        }

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }

    }

    [TypeConverter(typeof(SSRSReportLocation.TypeConverter))]
    public class SSRSReportLocation : SSRSReportLocationBase
    {
        /// <summary>
        /// Report path on the server, saved under key "RP" when not null or empty.
        /// </summary>
        private string _rp;

        internal SSRSReportLocation()
        {
        }

        public SSRSReportLocation(string reportServer, string reportPath)
            : base(reportServer)
        {
            this._rp = reportPath;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return _SSRSReportLocationOptions;
        }

        const string RP = "RP";
        /// <summary>
        /// Adds the "RP" key to the "RS" key registered by the base table.
        /// </summary>
        class ReportPathPropsTable : ReportLocationPropsTable<SSRSReportLocation>
        {
            public ReportPathPropsTable()
            {
                RegisterProp(RP,
                    (C1WriterBase w, SSRSReportLocation o) => { w.WriteIfNotNullOrEmpty(RP, o._rp); },
                    (C1ReaderBase r, SSRSReportLocation o) => { o._rp = r.ReadString(); });
            }
        }

        /// <summary>
        /// Only the path goes into the address; the server is not passed here.
        /// </summary>
        internal override ReportAddressBase CreateReportAddress()
        {
            return new ReportAddress(_rp);
        }

        public override string ToString()
        {
            return ConnectionBase.Combine(this.ReportServer, _rp);
        }

        /// <summary>
        /// The path hash is combined with the server hash by XOR, using the current-culture
        /// ignore-case comparer that Equals uses for the path.
        /// </summary>
        public override int GetHashCode()
        {
            int hc = base.GetHashCode();
            if (_rp != null)
                hc ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_rp);
            return hc;
        }

        /// <summary>
        /// Requires the other object to be this type, to have an equal server under the base rule,
        /// and to have a path equal under current-culture ignore-case rules.
        /// </summary>
        public override bool Equals(object obj)
        {
            SSRSReportLocation other = obj as SSRSReportLocation;
            if (other == null)
                return false;
            return base.Equals(obj) && String.Compare(_rp, other._rp, StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        public string ReportPath { get { return _rp; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : System.ComponentModel.TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, type);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    var location = (SSRSReportLocation)value;
                    var ctorInfo = typeof(SSRSReportLocation).GetConstructor(new Type[] { typeof(string), typeof(string) });
                    // If the constructor cannot be found, conversion falls back to the base
                    // converter instead of failing here.
                    if (ctorInfo != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctorInfo, new object[] { location.ReportServer, location.ReportPath });
                    }
                }

                return base.ConvertTo(context, culture, value, type);
            }
        }

        /// <summary>
        /// Built once per type; the property keys are constants, so they are available when this
        /// initializer runs.
        /// </summary>
        static readonly ReportPathPropsTable _SSRSReportLocationOptions = new ReportPathPropsTable();
    }

    [TypeConverter(typeof(SSRSDrillthroughReportLocation.TypeConverter))]
    public class SSRSDrillthroughReportLocation : SSRSReportLocationBase
    {
        const string EID = "EID";
        const string DID = "DID";
        /// <summary>
        /// Execution and drillthrough IDs, saved under "EID" and "DID" when not null or empty.
        /// </summary>
        private string _eid;
        private string _did;

        internal SSRSDrillthroughReportLocation()
        {
        }

        public SSRSDrillthroughReportLocation(string reportServer, string executionID, string drillthroughID)
            : base(reportServer)
        {
            this._eid = executionID;
            this._did = drillthroughID;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return _SSRSDrillthroughReportLocationOptions;
        }

        /// <summary>
        /// Registers "EID" and "DID" after the base table's "RS", so one table handles all three
        /// fields.
        /// </summary>
        class DrillthroughPropsTable : ReportLocationPropsTable<SSRSDrillthroughReportLocation>
        {
            public DrillthroughPropsTable()
            {
                RegisterProp(EID,
                    (C1WriterBase w, SSRSDrillthroughReportLocation o) => { w.WriteIfNotNullOrEmpty(EID, o._eid); },
                    (C1ReaderBase r, SSRSDrillthroughReportLocation o) => { o._eid = r.ReadString(); });
                RegisterProp(DID,
                    (C1WriterBase w, SSRSDrillthroughReportLocation o) => { w.WriteIfNotNullOrEmpty(DID, o._did); },
                    (C1ReaderBase r, SSRSDrillthroughReportLocation o) => { o._did = r.ReadString(); });
            }
        }

        /// <summary>
        /// The address is built from the two IDs only; the server is not part of it.
        /// </summary>
        internal override ReportAddressBase CreateReportAddress()
        {
            return new DrillthroughReportAddress(_eid, _did);
        }

        public override int GetHashCode()
        {
            // Each non-null ID's current-culture ignore-case hash is XORed into the server hash; a
            // null ID contributes nothing.
            int hc = base.GetHashCode();
            if (_eid != null)
                hc ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_eid);
            if (_did != null)
                hc ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(_did);
            return hc;
        }

        public override bool Equals(object obj)
        {
            SSRSDrillthroughReportLocation other = obj as SSRSDrillthroughReportLocation;
            if (other == null)
                return false;
            // All three parts must match: the server under the base rule, and both IDs under
            // current-culture ignore-case rules.
            return base.Equals(obj) &&
                String.Compare(_eid, other._eid, StringComparison.CurrentCultureIgnoreCase) == 0 &&
                String.Compare(_did, other._did, StringComparison.CurrentCultureIgnoreCase) == 0;
        }

        public string ExecutionID { get { return _eid; } }

        public string DrillthroughID { get { return _did; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : System.ComponentModel.TypeConverter
        {
            public override bool CanConvertTo(ITypeDescriptorContext context, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, type);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type type)
            {
                if (type == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                {
                    var location = (SSRSDrillthroughReportLocation)value;
                    var ctorInfo = typeof(SSRSDrillthroughReportLocation).GetConstructor(new Type[] { typeof(string), typeof(string), typeof(string) });
                    if (ctorInfo != null)
                    {
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctorInfo, new object[] { location.ReportServer, location.ExecutionID, location.DrillthroughID });
                    }
                }

                return base.ConvertTo(context, culture, value, type);
            }
        }

        /// <summary>
        /// Shared props table for all drillthrough locations, created once when the type is
        /// initialized.
        /// </summary>
        static readonly DrillthroughPropsTable _SSRSDrillthroughReportLocationOptions = new DrillthroughPropsTable();
    }
    #endregion
}
