/*
 * Holds the protobuf file descriptor for ProcessMessage, its nested Header, Point, Line and
 * Polyline messages, and the MessageType and ShowFlags enums. The static constructor decodes an
 * embedded base64 descriptor. It passes the bytes to FileDescriptor.FromGeneratedCode along with
 * the CLR types, parsers and property names, and the Descriptor property returns the result. The
 * runtime runs the static constructor before any static member is first used, so Descriptor is
 * never read before it is built.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace evdania.he2d {

  /// <summary>
  /// Static only: there is no instance state, and its single field is set once by the static
  /// constructor.
  /// </summary>
  public static class ProcessMessageReflection {

    #region Descriptor
    /// <summary>
    /// Assigned only in the static constructor; no other code writes it.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// Read-only access that returns the same descriptor instance on every call.
    /// </summary>
    public static pbr::FileDescriptor Descriptor {
      get { return descriptor; }
    }
    static ProcessMessageReflection() {
      // The chunks join into one base64 text. If it were malformed, FromBase64String would throw
      // and the type initializer would fail, so every later use of this class would fail too.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "ChRQcm9jZXNzTWVzc2FnZS5wcm90byKDBQoOUHJvY2Vzc01lc3NhZ2USCgoC",
            "SWQYASABKAUSKQoEVHlwZRgCIAEoDjIbLlByb2Nlc3NNZXNzYWdlLk1lc3Nh",
            "Z2VUeXBlEg8KB1Nob3dpbmcYAyABKA0SEAoIUHJvZ3Jlc3MYBCABKAUSDAoE",
            "VGV4dBgFIAEoCRIMCgREYXRhGAYgAygBEiUKBlBvaW50cxgHIAMoCzIVLlBy",
            "b2Nlc3NNZXNzYWdlLlBvaW50EiMKBUxpbmVzGAggAygLMhQuUHJvY2Vzc01l",
            "c3NhZ2UuTGluZRIrCglQb2x5bGluZXMYCSADKAsyGC5Qcm9jZXNzTWVzc2Fn",
            "ZS5Qb2x5bGluZRoWCgZIZWFkZXISDAoEc2l6ZRgBIAEoDxo3CgVQb2ludBIJ",
            "CgF4GAEgASgBEgkKAXkYAiABKAESCQoBehgDIAEoARINCgVsYWJlbBgEIAEo",
            "CRpfCgRMaW5lEiQKBXN0YXJ0GAEgASgLMhUuUHJvY2Vzc01lc3NhZ2UuUG9p",
            "bnQSIgoDZW5kGAIgASgLMhUuUHJvY2Vzc01lc3NhZ2UuUG9pbnQSDQoFbGFi",
            "ZWwYAyABKAkaPwoIUG9seWxpbmUSJAoFcG9pbnQYASADKAsyFS5Qcm9jZXNz",
            "TWVzc2FnZS5Qb2ludBINCgVsYWJlbBgCIAEoCSJbCgtNZXNzYWdlVHlwZRIP",
            "CgtJbmZvcm1hdGlvbhAAEgsKB1dhcm5pbmcQARIJCgVFcnJvchACEgkKBUZh",
            "dGFsEAMSDAoIRmluaXNoZWQQBBIKCgZGYWlsZWQQBSIyCglTaG93RmxhZ3MS",
            "CAoETm9uZRAAEgkKBVN0YXRlEAESBwoDTG9nEAISBwoDQm94EARCDKoCCWl0",
            "d2guaGUyZGIGcHJvdG8z"));
      // The empty array means this descriptor depends on no other proto files. The property-name
      // arrays are matched to the descriptor's fields by position. Both enum types are registered
      // under ProcessMessage, and each of the four nested messages gets its own type info and
      // parser.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::evdania.he2d.ProcessMessage), global::evdania.he2d.ProcessMessage.Parser, new[]{ "Id", "Type", "Showing", "Progress", "Text", "Data", "Points", "Lines", "Polylines" }, null, new[]{ typeof(global::evdania.he2d.ProcessMessage.Types.MessageType), typeof(global::evdania.he2d.ProcessMessage.Types.ShowFlags) }, null, new pbr::GeneratedClrTypeInfo[] {
              new pbr::GeneratedClrTypeInfo(typeof(global::evdania.he2d.ProcessMessage.Types.Header), global::evdania.he2d.ProcessMessage.Types.Header.Parser, new[]{ "Size" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::evdania.he2d.ProcessMessage.Types.Point), global::evdania.he2d.ProcessMessage.Types.Point.Parser, new[]{ "X", "Y", "Z", "Label" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::evdania.he2d.ProcessMessage.Types.Line), global::evdania.he2d.ProcessMessage.Types.Line.Parser, new[]{ "Start", "End", "Label" }, null, null, null, null),
              new pbr::GeneratedClrTypeInfo(typeof(global::evdania.he2d.ProcessMessage.Types.Polyline), global::evdania.he2d.ProcessMessage.Types.Polyline.Parser, new[]{ "Point", "Label" }, null, null, null, null)
            })
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
