namespace Evdania.HE_Online.DTO.Messages {
    using Google.Protobuf;
    using Google.Protobuf.Reflection;
    using Google.Protobuf.WellKnownTypes;
    public sealed class StatusMessageDTO : talsanex.net.IRtcProtoDocument, IMessage<StatusMessageDTO>, IMessage, System.IEquatable<StatusMessageDTO>, IDeepCloneable<StatusMessageDTO>, IBufferMessage {

        public byte[] ToBytes() {
            return this.ToByteArray();
        }

        public talsanex.net.IRtcProtoDocument FromBytes(byte[] bytes) {
            return Parser.ParseFrom(bytes);
        }

        System.DateTime? talsanex.net.IRtcProtoDocument.Timestamp => this.timestamp_?.ToDateTime();

        private static readonly MessageParser<StatusMessageDTO> _parser = new MessageParser<StatusMessageDTO>(() => new StatusMessageDTO());
        private UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<StatusMessageDTO> Parser {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor {
            get { return StatusMessageDTOReflection.Descriptor.MessageTypes[0]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StatusMessageDTO() {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StatusMessageDTO(StatusMessageDTO other) : this() {
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            component_ = other.component_;
            status_ = other.status_;
            messageLevel_ = other.messageLevel_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StatusMessageDTO Clone() {
            return new StatusMessageDTO(this);
        }

        public const int TimestampFieldNumber = 1;
        private Google.Protobuf.WellKnownTypes.Timestamp timestamp_;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.WellKnownTypes.Timestamp Timestamp {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        public const int ComponentFieldNumber = 2;
        private string component_ = "";

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Component {
            get { return component_; }
            set { component_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int StatusFieldNumber = 3;
        private string status_ = "";

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Status {
            get { return status_; }
            set { status_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        public const int MessageLevelFieldNumber = 4;
        private StatusMessageDTO.Types.Level messageLevel_ = StatusMessageDTO.Types.Level.Undefined;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public StatusMessageDTO.Types.Level MessageLevel {
            get { return messageLevel_; }
            set { messageLevel_ = value; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as StatusMessageDTO);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(StatusMessageDTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (Component != other.Component) return false;
            if (Status != other.Status) return false;
            if (MessageLevel != other.MessageLevel) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            if (Component.Length != 0) hash ^= Component.GetHashCode();
            if (Status.Length != 0) hash ^= Status.GetHashCode();
            if (MessageLevel != StatusMessageDTO.Types.Level.Undefined) hash ^= MessageLevel.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(CodedOutputStream output) {
            output.WriteRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalWriteTo(ref WriteContext output) {
            if (timestamp_ != null) {
                output.WriteRawTag(10);
                output.WriteMessage(Timestamp);
            }
            if (Component.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Component);
            }
            if (Status.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(Status);
            }
            if (MessageLevel != StatusMessageDTO.Types.Level.Undefined) {
                output.WriteRawTag(32);
                output.WriteEnum((int) MessageLevel);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (timestamp_ != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(Timestamp);
            }
            if (Component.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(Component);
            }
            if (Status.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(Status);
            }
            if (MessageLevel != StatusMessageDTO.Types.Level.Undefined) {
                size += 1 + CodedOutputStream.ComputeEnumSize((int) MessageLevel);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(StatusMessageDTO other) {
            if (other == null) {
                return;
            }
            if (other.timestamp_ != null) {
                if (timestamp_ == null) {
                    Timestamp = new Google.Protobuf.WellKnownTypes.Timestamp();
                }
                Timestamp.MergeFrom(other.Timestamp);
            }
            if (other.Component.Length != 0) {
                Component = other.Component;
            }
            if (other.Status.Length != 0) {
                Status = other.Status;
            }
            if (other.MessageLevel != StatusMessageDTO.Types.Level.Undefined) {
                MessageLevel = other.MessageLevel;
            }
            _unknownFields = UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(CodedInputStream input) {
            input.ReadRawMessage(this);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void IBufferMessage.InternalMergeFrom(ref ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch (tag) {
                    default:
                        _unknownFields = UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 10: {
                        if (timestamp_ == null) {
                            Timestamp = new Google.Protobuf.WellKnownTypes.Timestamp();
                        }
                        input.ReadMessage(Timestamp);
                        break;
                    }
                    case 18: {
                        Component = input.ReadString();
                        break;
                    }
                    case 26: {
                        Status = input.ReadString();
                        break;
                    }
                    case 32: {
                        MessageLevel = (StatusMessageDTO.Types.Level) input.ReadEnum();
                        break;
                    }
                }
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static class Types {
            public enum Level {
                [OriginalName("UNDEFINED")] Undefined = 0,
                [OriginalName("INFO")] Info = 1,
                [OriginalName("WARNING")] Warning = 2,
                [OriginalName("ERROR")] Error = 3,
                [OriginalName("FATAL")] Fatal = 4,
                [OriginalName("STATUSQUERY")] Statusquery = 5,
                [OriginalName("COMMAND")] Command = 6,
            }
        }
    }

    public static class StatusMessageDTOReflection {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor {
            get { return descriptor; }
        }

        static StatusMessageDTOReflection() {
            byte[] descriptorData = System.Convert.FromBase64String(string.Concat(
                "ChZTdGF0dXNNZXNzYWdlRFRPLnByb3RvGh9nb29nbGUvcHJvdG9idWYvdGlt",
                "ZXN0YW1wLnByb3RvIvYBChBTdGF0dXNNZXNzYWdlRFRPEi0KCVRpbWVzdGFt",
                "cBgBIAEoCzIaLmdvb2dsZS5wcm90b2J1Zi5UaW1lc3RhbXASEQoJQ29tcG9u",
                "ZW50GAIgASgJEg4KBlN0YXR1cxgDIAEoCRItCgxNZXNzYWdlTGV2ZWwYBCAB",
                "KA4yFy5TdGF0dXNNZXNzYWdlRFRPLkxldmVsImEKBUxldmVsEg0KCVVOREVG",
                "SU5FRBAAEggKBElORk8QARILCgdXQVJOSU5HEAISCQoFRVJST1IQAxIJCgVG",
                "QVRBTBAEEg8KC1NUQVRVU1FVRVJZEAUSCwoHQ09NTUFORBAGQh6qAhtJdHdo",
                "LkhFX09ubGluZS5EVE8uTWVzc2FnZXNiBnByb3RvMw=="));
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { TimestampReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[] {
                    new GeneratedClrTypeInfo(typeof(StatusMessageDTO), StatusMessageDTO.Parser, new[] { "Timestamp", "Component", "Status", "MessageLevel" }, null, new System.Type[] { typeof(StatusMessageDTO.Types.Level) }, null, null)
                }));
        }
    }
}
