/*
 * Defines protocol buffer contracts, through protobuf-net attributes, for a message that carries a
 * status type, an optional id, display bits, progress and text. It also carries repeated numeric
 * data and geometry built from the nested Point, Line and Polyline messages. Each optional scalar
 * keeps a nullable backing field, so "never set" stays distinct from a default value. The public
 * getter substitutes the default, the matching ...Specified property reports presence, and the
 * ShouldSerialize/Reset pair lets serializers and designers skip or clear the field. A separate
 * Header message holds a single fixed-width size, and every message type keeps an extension object
 * so fields unknown to these contracts can be carried along.
 */
namespace Fog.Project.HE7Flooding2D
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Xml.Serialization;
    using global::ProtoBuf;

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProcessMessage")]
    public class ProcessMessage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means Id was never set or was cleared; the getter then reports 0 and
        /// ShouldSerializeId keeps it off the wire.
        /// </summary>
        private int? _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Id
        {
            get { return _Id ?? default(int); }
            set { _Id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool IdSpecified
        {
            get { return _Id != null; }
            // The assignment runs only when presence actually changes. Setting true on an unset
            // field stores the current default (0) as an explicit value, setting false on a set
            // field nulls it, and a repeated true or false leaves the stored value untouched.
            set { if (value == (_Id == null)) _Id = value ? Id : (int?)null; }
        }
        private bool ShouldSerializeId() => IdSpecified;
        private void ResetId() => IdSpecified = false;

        /// <summary>
        /// Readonly and initialised here, so Data is never null. Deserialization fills this same
        /// list through the getter-only property instead of replacing it.
        /// </summary>
        private readonly List<double> _Data = new List<double>();

        /// <summary>
        /// Field numbers, not declaration order, identify members on the wire, so Data being tag 6
        /// while declared first is harmless. Renumbering any member breaks reading messages that
        /// were already encoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, Name = @"Data", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<double> Data => _Data;

        private readonly List<Point> _Points = new List<Point>();

        [global::ProtoBuf.ProtoMember(7, Name = @"Points", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Point> Points => _Points;

        private readonly List<Line> _Lines = new List<Line>();

        [global::ProtoBuf.ProtoMember(8, Name = @"Lines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Line> Lines => _Lines;

        private readonly List<Polyline> _Polylines = new List<Polyline>();

        [global::ProtoBuf.ProtoMember(9, Name = @"Polylines", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Polyline> Polylines => _Polylines;

        /// <summary>
        /// Type has no nullable backing, so a fresh message reports Information (0) until assigned.
        /// Being required, it has no Specified or ShouldSerialize companion and is written every
        /// time.
        /// </summary>
        private MessageType _Type;

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public MessageType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Null means absent; unlike the other optional numbers, Showing then reads as 1 rather
        /// than 0, which is the same number as ShowFlags.State.
        /// </summary>
        private uint? _Showing;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Showing", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Showing
        {
            get { return _Showing ?? 1u; }
            set { _Showing = value; }
        }

        /// <summary>
        /// Absent progress reads as 0, so callers that must tell "no progress sent" from "0 sent"
        /// need ProgressSpecified.
        /// </summary>
        private int? _Progress;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Progress", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int Progress
        {
            get { return _Progress ?? default(int); }
            set { _Progress = value; }
        }

        private string _Text;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Text
        {
            // An unset Text reads as an empty string, which hides whether a sender omitted it or
            // sent "" explicitly; TextSpecified is the only way to tell those apart.
            get { return _Text ?? ""; }
            set { _Text = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ShowingSpecified
        {
            get { return _Showing != null; }
            // Because the getter defaults to 1, switching ShowingSpecified from false to true
            // stores 1, not 0, as the explicit value.
            set { if (value == (_Showing == null)) _Showing = value ? Showing : (uint?)null; }
        }
        private bool ShouldSerializeShowing() { return ShowingSpecified; }
        private void ResetShowing() { ShowingSpecified = false; }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool ProgressSpecified
        {
            get { return _Progress != null; }
            set { if (value == (_Progress == null)) _Progress = value ? Progress : (int?)null; }
        }
        private bool ShouldSerializeProgress() { return ProgressSpecified; }
        private void ResetProgress() { ProgressSpecified = false; }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool TextSpecified
        {
            get { return _Text != null; }
            // Switching TextSpecified on for an unset field stores "" explicitly, so the field is
            // then written as an empty string.
            set { if (value == (_Text == null)) _Text = value ? Text : (string)null; }
        }
        private bool ShouldSerializeText() { return TextSpecified; }
        private void ResetText() { TextSpecified = false; }

        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject only when asked with createIfMissing,
        /// and it holds fields the contract does not declare so they can be written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Header")]
        public class Header : global::ProtoBuf.IExtensible
        {
            private int _size;
            /// <summary>
            /// FixedSize stores the value in four bytes regardless of magnitude. With its one-byte
            /// tag, the encoded Header therefore has the same length whatever size holds; for
            /// example 7 and 100000 both produce five bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"size", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public int size
            {
                get { return _size; }
                set { _size = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// The ProtoEnum values are the numbers placed on the wire, so reordering the members is
        /// harmless but changing a Value breaks existing data.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"MessageType")]
        public enum MessageType
        {
            [global::ProtoBuf.ProtoEnum(Name = @"Information", Value = 0)]
            Information = 0,
            [global::ProtoBuf.ProtoEnum(Name = @"Warning", Value = 1)]
            Warning = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Error", Value = 2)]
            Error = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Fatal", Value = 3)]
            Fatal = 3,
            [global::ProtoBuf.ProtoEnum(Name = @"Finished", Value = 4)]
            Finished = 4,
            [global::ProtoBuf.ProtoEnum(Name = @"Failed", Value = 5)]
            Failed = 5,
        }

        /// <summary>
        /// Each value is a separate bit (1, 2, 4), so they combine without overlap; State|Log is 3
        /// and all three together is 7.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name = @"ShowFlags")]
        public enum ShowFlags
        {
            [global::ProtoBuf.ProtoEnum(Name = @"State", Value = 1)]
            State = 1,
            [global::ProtoBuf.ProtoEnum(Name = @"Log", Value = 2)]
            Log = 2,
            [global::ProtoBuf.ProtoEnum(Name = @"Box", Value = 4)]
            Box = 4,
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Point")]
        public class Point : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Required, so x is written even when it is 0.
            /// </summary>
            private double _x;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public double x
            {
                get { return _x; }
                set { _x = value; }
            }
            private double _y;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public double y
            {
                get { return _y; }
                set { _y = value; }
            }
            /// <summary>
            /// Optional third coordinate. A planar point leaves it null and z reads 0, so
            /// zSpecified is what separates a missing z from a real 0.
            /// </summary>
            private double? _z;
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public double z
            {
                get { return _z ?? default(double); }
                set { _z = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool zSpecified
            {
                get { return _z != null; }
                // Turning zSpecified on for an unset z stores 0.0 explicitly.
                set { if (value == (_z == null)) _z = value ? z : (double?)null; }
            }
            private bool ShouldSerializez() => zSpecified;
            private void Resetz() => zSpecified = false;

            /// <summary>
            /// Null means no label; the getter hides this behind "" and labelSpecified exposes it.
            /// </summary>
            private string _label;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string label
            {
                get { return _label ?? ""; }
                set { _label = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool labelSpecified
            {
                get { return _label != null; }
                // Turning labelSpecified on for an unset label stores "" as an explicit value.
                set { if (value == (_label == null)) _label = value ? label : (string)null; }
            }
            private bool ShouldSerializelabel() => labelSpecified;
            private void Resetlabel() => labelSpecified = false;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Line")]
        public class Line : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Both endpoints are references that start out null on a new Line and must be assigned
            /// before it is used.
            /// </summary>
            private Point _start;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"start", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public Point start
            {
                get { return _start; }
                set { _start = value; }
            }
            private Point _end;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"end", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public Point end
            {
                get { return _end; }
                set { _end = value; }
            }

            private string _label;
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string label
            {
                // An absent label reads as ""; labelSpecified tells that apart from an explicit
                // empty label.
                get { return _label ?? ""; }
                set { _label = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool labelSpecified
            {
                get { return _label != null; }
                // Turning labelSpecified on when no label was set stores "" explicitly.
                set { if (value == (_label == null)) _label = value ? label : (string)null; }
            }
            private bool ShouldSerializelabel() => labelSpecified;
            private void Resetlabel() => labelSpecified = false;

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Polyline")]
        public class Polyline : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Readonly and never null; points are kept and encoded in list order, which is the
            /// order the vertices connect.
            /// </summary>
            private readonly List<Point> _point = new List<Point>();
            [global::ProtoBuf.ProtoMember(1, Name = @"point", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<Point> point => _point;

            private string _label;
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"label", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string label
            {
                // An absent label reads as ""; labelSpecified tells that apart from an explicit
                // empty label.
                get { return _label ?? ""; }
                set { _label = value; }
            }

            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool labelSpecified
            {
                get { return _label != null; }
                // Turning labelSpecified on when no label was set stores "" explicitly.
                set { if (value == (_label == null)) _label = value ? label : (string)null; }
            }
            private bool ShouldSerializelabel() => labelSpecified;
            private void Resetlabel() => labelSpecified = false;

            /// <summary>
            /// Holds fields not declared on Polyline so they survive being read and written again.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
