/*
 * Exposes a protobuf weather-forecast message through talsanex.net.IRtcProtoDocument: bytes go out
 * through ToByteArray, come back in through the shared Parser, and the protobuf timestamp is read
 * as a nullable DateTime. The reflection class decodes its descriptor once, in its static
 * constructor, importing the well-known Timestamp descriptor.
 */
namespace Evdania.HE_Online.DTO.Messages {
    using Google.Protobuf;
    using Google.Protobuf.Reflection;
    using Google.Protobuf.WellKnownTypes;
    public sealed partial class NumWettervorhersageDTO : talsanex.net.IRtcProtoDocument {
        public byte[] ToBytes() {
            return this.ToByteArray();
        }

        public talsanex.net.IRtcProtoDocument FromBytes(byte[] bytes) {
            // Returns a new parsed message rather than filling this instance.
            return Parser.ParseFrom(bytes);
        }

        /// <summary>
        /// Null when no timestamp was set or parsed, so callers can tell "missing" apart from epoch
        /// time.
        /// </summary>
        System.DateTime? talsanex.net.IRtcProtoDocument.Timestamp => this.timestamp_?.ToDateTime();
    }

    public static class NumWettervorhersageDTOReflection {
        private static FileDescriptor descriptor;

        public static FileDescriptor Descriptor {
            get { return descriptor; }
        }

        static NumWettervorhersageDTOReflection() {
            byte[] descriptorData = System.Convert.FromBase64String(string.Concat(
                "ChxOdW1XZXR0ZXJ2b3JoZXJzYWdlRFRPLnByb3RvGh9nb29nbGUvcHJvdG9i",
                "dWYvdGltZXN0YW1wLnByb3RvInUKFk51bVdldHRlcnZvcmhlcnNhZ2VEVE8S",
                "LQoJVGltZXN0YW1wGAEgASgLMhouZ29vZ2xlLnByb3RvYnVmLlRpbWVzdGFt",
                "cBIYChBXZXR0ZXJ2b3JoZXJzYWdlGAIgASgJEhIKCkRhdGFTb3VyY2UYAyAB",
                "KAlCHqoCG0l0d2guSEVfT25saW5lLkRUTy5NZXNzYWdlc2IGcHJvdG8z"));
            // The three property names must follow the descriptor's field order.
            descriptor = FileDescriptor.FromGeneratedCode(descriptorData,
                new FileDescriptor[] { TimestampReflection.Descriptor },
                new GeneratedClrTypeInfo(null, null, new GeneratedClrTypeInfo[] {
                    new GeneratedClrTypeInfo(typeof(NumWettervorhersageDTO), NumWettervorhersageDTO.Parser, new[] { "Timestamp", "Wettervorhersage", "DataSource" }, null, null, null, null)
                }));
        }
    }
}
