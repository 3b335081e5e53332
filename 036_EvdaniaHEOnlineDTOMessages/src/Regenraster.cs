namespace Evdania.HE_Online.DTO.Messages {
    using Google.Protobuf;
    using Google.Protobuf.Collections;
    using Google.Protobuf.Reflection;
    using Google.Protobuf.WellKnownTypes;
    public sealed class RegenrasterVorhersageDTO : talsanex.net.IRtcProtoDocument, IMessage<RegenrasterVorhersageDTO>, IMessage, System.IEquatable<RegenrasterVorhersageDTO>, IDeepCloneable<RegenrasterVorhersageDTO>, IBufferMessage {
        public byte[] ToBytes() {
            return this.ToByteArray();
        }

        public talsanex.net.IRtcProtoDocument FromBytes(byte[] bytes) {
            return Parser.ParseFrom(bytes);
        }

        System.DateTime? talsanex.net.IRtcProtoDocument.Timestamp => this.timestamp_?.ToDateTime();

        private static readonly MessageParser<RegenrasterVorhersageDTO> _parser = new MessageParser<RegenrasterVorhersageDTO>(() => new RegenrasterVorhersageDTO());
        private UnknownFieldSet _unknownFields;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageParser<RegenrasterVorhersageDTO> Parser {
            get { return _parser; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static MessageDescriptor Descriptor {
            get { return RegenrasterDTOReflection.Descriptor.MessageTypes[1]; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        MessageDescriptor IMessage.Descriptor {
            get { return Descriptor; }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RegenrasterVorhersageDTO() {
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RegenrasterVorhersageDTO(RegenrasterVorhersageDTO other) : this() {
            timestamp_ = other.timestamp_ != null ? other.timestamp_.Clone() : null;
            regenraster_ = other.regenraster_.Clone();
            dataSource_ = other.dataSource_;
            _unknownFields = UnknownFieldSet.Clone(other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RegenrasterVorhersageDTO Clone() {
            return new RegenrasterVorhersageDTO(this);
        }

        public const int TimestampFieldNumber = 1;
        private Google.Protobuf.WellKnownTypes.Timestamp timestamp_;

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public Google.Protobuf.WellKnownTypes.Timestamp Timestamp {
            get { return timestamp_; }
            set { timestamp_ = value; }
        }

        public const int RegenrasterFieldNumber = 2;
        private static readonly FieldCodec<RegenrasterDTO> _repeated_regenraster_codec = FieldCodec.ForMessage(18, RegenrasterDTO.Parser);
        private readonly RepeatedField<RegenrasterDTO> regenraster_ = new RepeatedField<RegenrasterDTO>();

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RepeatedField<RegenrasterDTO> Regenraster {
            get { return regenraster_; }
        }

        public const int DataSourceFieldNumber = 3;
        private string dataSource_ = "";

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string DataSource {
            get { return dataSource_; }
            set { dataSource_ = ProtoPreconditions.CheckNotNull(value, "value"); }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as RegenrasterVorhersageDTO);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(RegenrasterVorhersageDTO other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (!object.Equals(Timestamp, other.Timestamp)) return false;
            if (!regenraster_.Equals(other.regenraster_)) return false;
            if (DataSource != other.DataSource) return false;
            return object.Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (timestamp_ != null) hash ^= Timestamp.GetHashCode();
            hash ^= regenraster_.GetHashCode();
            if (DataSource.Length != 0) hash ^= DataSource.GetHashCode();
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
            regenraster_.WriteTo(ref output, _repeated_regenraster_codec);
            if (DataSource.Length != 0) {
                output.WriteRawTag(26);
                output.WriteString(DataSource);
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
            size += regenraster_.CalculateSize(_repeated_regenraster_codec);
            if (DataSource.Length != 0) {
                size += 1 + CodedOutputStream.ComputeStringSize(DataSource);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(RegenrasterVorhersageDTO other) {
            if (other == null) {
                return;
            }
            if (other.timestamp_ != null) {
                if (timestamp_ == null) {
                    Timestamp = new Google.Protobuf.WellKnownTypes.Timestamp();
                }
                Timestamp.MergeFrom(other.Timestamp);
            }
            regenraster_.Add(other.regenraster_);
            if (other.DataSource.Length != 0) {
                DataSource = other.DataSource;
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
                        regenraster_.AddEntriesFrom(ref input, _repeated_regenraster_codec);
                        break;
                    }
                    case 26: {
                        DataSource = input.ReadString();
                        break;
                    }
                }
            }
        }
    }

    public static class RegenrasterDTOReflection {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor {
            get { return descriptor; }
        }

        static RegenrasterDTOReflection() {
            byte[] descriptorData = System.Convert.FromBase64String(string.Concat(
                "ChRSZWdlbnJhc3RlckRUTy5wcm90bxofZ29vZ2xlL3Byb3RvYnVmL3RpbWVz",
                "dGFtcC5wcm90byLCAQoOUmVnZW5yYXN0ZXJEVE8SLQoJVGltZXN0YW1wGAEg",
                "ASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFtcBIOCgZSYXN0ZXIYAiAB",
                "KAkSKgoKRGF0YVNvdXJjZRgDIAEoDjIWLlJlZ2VucmFzdGVyRFRPLlNvdXJj",
                "ZRIWCg5EYXRhU291cmNlTmFtZRgEIAEoCSItCgZTb3VyY2USCQoFT1RIRVIQ",
                "ABIJCgVSQURBUhABEg0KCVJBSU5HQVVHRRACIoMBChhSZWdlbnJhc3RlclZv",
                "cmhlcnNhZ2VEVE8SLQoJVGltZXN0YW1wGAEgASgLMhouZ29vZ2xlLnByb3Rv",
                "YnVmLlRpbWVzdGFtcBIkCgtSZWdlbnJhc3RlchgCIAMoCzIPLlJlZ2VucmFz",
                "dGVyRFRPEhIKCkRhdGFTb3VyY2UYAyABKAlCHqoCG0l0d2guSEVfT25saW5l",
                "LkRUTy5NZXNzYWdlc2IGcHJvdG8z"));
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { TimestampReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[] {
                    new GeneratedClrTypeInfo(typeof(RegenrasterDTO), RegenrasterDTO.Parser, new[] { "Timestamp", "Raster", "DataSource", "DataSourceName" }, null, new System.Type[] { typeof(RegenrasterDTO.Types.Source) }, null, null),
                    new GeneratedClrTypeInfo(typeof(RegenrasterVorhersageDTO), RegenrasterVorhersageDTO.Parser, new[] { "Timestamp", "Regenraster", "DataSource" }, null, null, null, null)
                }));
        }
    }
}
