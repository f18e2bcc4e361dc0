/*
 * Protobuf reflection holder for message.proto, with some compiler warnings disabled. The static
 * constructor decodes an embedded serialized file descriptor and builds the FileDescriptor. It
 * names the client and server message descriptors as dependencies. It registers NetMsg with its
 * parser, its sixteen field properties and its single oneof, Data.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace protobuf {

  /// <summary>Holder for reflection information generated from message.proto</summary>
  public static partial class MessageReflection {
    #region Descriptor
    /// <summary>File descriptor for message.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // descriptor is assigned once, in the static constructor, which runs before any first access
      // to this class.
      get { return descriptor; }
    }
    private static pbr::FileDescriptor descriptor;

    static MessageReflection() {
      // The base64 pieces are joined, then decoded into the descriptor bytes.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg1tZXNzYWdlLnByb3RvGhRtZXNzYWdlX2NsaWVudC5wcm90bxoUbWVzc2Fn",
            "ZV9zZXJ2ZXIucHJvdG8ixgQKBk5ldE1zZxIZCgZjX3BpbmcYASABKAsyBy5D",
            "X1BpbmdIABIZCgZzX3BpbmcYAiABKAsyBy5TX1BpbmdIABIdCgdzX2dyb3Vw",
            "GAMgASgLMgouU19TX0dyb3VwSAASGwoHY19sb2dpbhgUIAEoCzIILkNfTG9n",
            "aW5IABIpCg5jX25ldFJlQ29ubmVjdBgVIAEoCzIPLkNfTmV0UmVDb25uZWN0",
            "SAASHQoIY19sb2dvdXQYFiABKAsyCS5DX0xvZ291dEgAEiYKDHNfcGxheWVy",
            "SW5pdBiXASABKAsyDS5TX1BsYXllckluaXRIABIiCgpjX21haWxMaXN0GKAG",
            "IAEoCzILLkNfTWFpbExpc3RIABIiCgpjX3JlYWRNYWlsGKEGIAEoCzILLkNf",
            "TWFpbFJlYWRIABIkCgtjX21haWxGZXRjaBiiBiABKAsyDC5DX01haWxGZXRj",
            "aEgAEiAKCWNfbWFpbERlbBijBiABKAsyCi5DX01haWxEZWxIABIsCg9jX21h",
            "aWxPbmVLZXlEZWwYpAYgASgLMhAuQ19NYWlsT25lS2V5RGVsSAASMAoRY19t",
            "YWlsT25lS2V5RmV0Y2gYpQYgASgLMhIuQ19NYWlsT25lS2V5RmV0Y2hIABIi",
            "CgpzX21haWxMaXN0GNIGIAEoCzILLlNfTWFpbExpc3RIABIaCgZzX21haWwY",
            "0wYgASgLMgcuU19NYWlsSAASIAoJc19tYWlsRGVsGNQGIAEoCzIKLlNfTWFp",
            "bERlbEgAQgYKBGRhdGFCFQoIcHJvdG9idWaqAghwcm90b2J1ZmIGcHJvdG8z"));
      // Passing the dependency descriptors lets field types from the other proto files resolve;
      // reading them runs their own static initialization.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { global::protobuf.MessageClientReflection.Descriptor, global::protobuf.MessageServerReflection.Descriptor, },
          new pbr::GeneratedClrTypeInfo(null, null, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::protobuf.NetMsg), global::protobuf.NetMsg.Parser, new[]{ "CPing", "SPing", "SGroup", "CLogin", "CNetReConnect", "CLogout", "SPlayerInit", "CMailList", "CReadMail", "CMailFetch", "CMailDel", "CMailOneKeyDel", "CMailOneKeyFetch", "SMailList", "SMail", "SMailDel" }, new[]{ "Data" }, null, null, null)
          }));
    }
    #endregion

  }
}
#endregion Designer generated code
