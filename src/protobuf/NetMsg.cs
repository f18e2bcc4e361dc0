/*
 * Defines an envelope message whose one oneof, Data, carries at most one of sixteen payload
 * message types, each under its own field number. Two private fields hold the shared state, the
 * payload object and its case tag: each typed property reads through the tag, and each setter
 * updates both, so setting one payload drops whichever was set before. WriteTo and CalculateSize
 * emit only the active payload under its encoded tag. MergeFrom(CodedInputStream) walks tags from
 * a stream, merges repeated occurrences of the same payload, and keeps unrecognised fields so that
 * a later write puts them back out. Clone, Equals and GetHashCode all branch on the same case tag.
 */
#region Designer generated code

using pb = global::Google.Protobuf;
using pbr = global::Google.Protobuf.Reflection;
namespace protobuf {
  #region Messages
  /// <summary>
  /// Top-level wire message. At most one payload is present at a time, and DataCase reports which
  /// one, or None when empty.
  /// </summary>
  public sealed class NetMsg : pb::IMessage<NetMsg>
  {
    /// <summary>
    /// Shared parser whose factory builds an empty NetMsg for each parse. Incoming bytes are then
    /// merged into it through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<NetMsg> _parser = new pb::MessageParser<NetMsg>(() => new NetMsg());
    /// <summary>
    /// Holds fields read from the wire whose tags match no case below. It stays null until such a
    /// field is seen, and each method that touches it checks for null or passes it to
    /// UnknownFieldSet helpers.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<NetMsg> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Takes the first message type of the reflection descriptor in MessageReflection. This index
      // has to match where NetMsg is declared in that descriptor, or reflection would describe a
      // different message.
      get { return global::protobuf.MessageReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetMsg() {
    }

    /// <summary>
    /// Deep-copy constructor: only the active payload is cloned, so the copy shares no payload
    /// object with the source.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetMsg(NetMsg other) : this() {
      // When the source's case is None, no branch runs, and the copy stays empty apart from
      // unknown fields.
      switch (other.DataCase) {
        case DataOneofCase.CPing:
          CPing = other.CPing.Clone();
          break;
        case DataOneofCase.SPing:
          SPing = other.SPing.Clone();
          break;
        case DataOneofCase.SGroup:
          SGroup = other.SGroup.Clone();
          break;
        case DataOneofCase.CLogin:
          CLogin = other.CLogin.Clone();
          break;
        case DataOneofCase.CNetReConnect:
          CNetReConnect = other.CNetReConnect.Clone();
          break;
        case DataOneofCase.CLogout:
          CLogout = other.CLogout.Clone();
          break;
        case DataOneofCase.SPlayerInit:
          SPlayerInit = other.SPlayerInit.Clone();
          break;
        case DataOneofCase.CMailList:
          CMailList = other.CMailList.Clone();
          break;
        case DataOneofCase.CReadMail:
          CReadMail = other.CReadMail.Clone();
          break;
        case DataOneofCase.CMailFetch:
          CMailFetch = other.CMailFetch.Clone();
          break;
        case DataOneofCase.CMailDel:
          CMailDel = other.CMailDel.Clone();
          break;
        case DataOneofCase.CMailOneKeyDel:
          CMailOneKeyDel = other.CMailOneKeyDel.Clone();
          break;
        case DataOneofCase.CMailOneKeyFetch:
          CMailOneKeyFetch = other.CMailOneKeyFetch.Clone();
          break;
        case DataOneofCase.SMailList:
          SMailList = other.SMailList.Clone();
          break;
        case DataOneofCase.SMail:
          SMail = other.SMail.Clone();
          break;
        case DataOneofCase.SMailDel:
          SMailDel = other.SMailDel.Clone();
          break;
      }

      // Unknown fields are copied as well, so a clone written back to the wire reproduces fields
      // this type does not recognise.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public NetMsg Clone() {
      // Returns an independent deep copy built by the copy constructor above.
      return new NetMsg(this);
    }

    /// <summary>Field number for the "CPing" field.</summary>
    public const int CPingFieldNumber = 1;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_Ping CPing {
      // Returns null whenever another case is active, even though data_ then holds a different
      // object. This is why Equals can compare every property one by one.
      get { return dataCase_ == DataOneofCase.CPing ? (global::protobuf.C_Ping) data_ : null; }
      set {
        // Assigning any non-null payload replaces whatever data_ held before, whatever its type.
        // Assigning null resets the case to None, which is the same as ClearData.
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CPing;
      }
    }

    /// <summary>Field number for the "SPing" field.</summary>
    public const int SPingFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_Ping SPing {
      get { return dataCase_ == DataOneofCase.SPing ? (global::protobuf.S_Ping) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SPing;
      }
    }

    /// <summary>Field number for the "SGroup" field.</summary>
    public const int SGroupFieldNumber = 3;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_S_Group SGroup {
      get { return dataCase_ == DataOneofCase.SGroup ? (global::protobuf.S_S_Group) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SGroup;
      }
    }

    /// <summary>Field number for the "CLogin" field.</summary>
    public const int CLoginFieldNumber = 20;
    /// <summary>
    /// Field 20 is the first field here whose tag needs two bytes on the wire. Its tag is (20
    /// &lt;&lt; 3) | 2 = 162, and 162 is above 127, which is why WriteTo emits 162, 1 and
    /// CalculateSize adds 2 for it.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_Login CLogin {
      get { return dataCase_ == DataOneofCase.CLogin ? (global::protobuf.C_Login) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CLogin;
      }
    }

    /// <summary>Field number for the "CNetReConnect" field.</summary>
    public const int CNetReConnectFieldNumber = 21;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_NetReConnect CNetReConnect {
      get { return dataCase_ == DataOneofCase.CNetReConnect ? (global::protobuf.C_NetReConnect) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CNetReConnect;
      }
    }

    /// <summary>Field number for the "CLogout" field.</summary>
    public const int CLogoutFieldNumber = 22;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_Logout CLogout {
      get { return dataCase_ == DataOneofCase.CLogout ? (global::protobuf.C_Logout) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CLogout;
      }
    }

    /// <summary>Field number for the "SPlayerInit" field.</summary>
    public const int SPlayerInitFieldNumber = 151;
    /// <summary>
    /// Field 151 encodes as tag (151 &lt;&lt; 3) | 2 = 1210. As a varint that is 1210 &amp; 127 =
    /// 58, plus 128 for the continuation bit, giving 186, followed by 1210 &gt;&gt; 7 = 9.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_PlayerInit SPlayerInit {
      get { return dataCase_ == DataOneofCase.SPlayerInit ? (global::protobuf.S_PlayerInit) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SPlayerInit;
      }
    }

    /// <summary>Field number for the "CMailList" field.</summary>
    public const int CMailListFieldNumber = 800;
    /// <summary>
    /// Field 800 encodes as tag 6402. The varint bytes are (6402 &amp; 127) | 128 = 130 and 6402
    /// &gt;&gt; 7 = 50, matching WriteTo and the 6402 case in the stream reader.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailList CMailList {
      get { return dataCase_ == DataOneofCase.CMailList ? (global::protobuf.C_MailList) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CMailList;
      }
    }

    /// <summary>Field number for the "CReadMail" field.</summary>
    public const int CReadMailFieldNumber = 801;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailRead CReadMail {
      get { return dataCase_ == DataOneofCase.CReadMail ? (global::protobuf.C_MailRead) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CReadMail;
      }
    }

    /// <summary>Field number for the "CMailFetch" field.</summary>
    public const int CMailFetchFieldNumber = 802;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailFetch CMailFetch {
      get { return dataCase_ == DataOneofCase.CMailFetch ? (global::protobuf.C_MailFetch) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CMailFetch;
      }
    }

    /// <summary>Field number for the "CMailDel" field.</summary>
    public const int CMailDelFieldNumber = 803;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailDel CMailDel {
      get { return dataCase_ == DataOneofCase.CMailDel ? (global::protobuf.C_MailDel) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CMailDel;
      }
    }

    /// <summary>Field number for the "CMailOneKeyDel" field.</summary>
    public const int CMailOneKeyDelFieldNumber = 804;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailOneKeyDel CMailOneKeyDel {
      get { return dataCase_ == DataOneofCase.CMailOneKeyDel ? (global::protobuf.C_MailOneKeyDel) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CMailOneKeyDel;
      }
    }

    /// <summary>Field number for the "CMailOneKeyFetch" field.</summary>
    public const int CMailOneKeyFetchFieldNumber = 805;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.C_MailOneKeyFetch CMailOneKeyFetch {
      get { return dataCase_ == DataOneofCase.CMailOneKeyFetch ? (global::protobuf.C_MailOneKeyFetch) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.CMailOneKeyFetch;
      }
    }

    /// <summary>Field number for the "SMailList" field.</summary>
    public const int SMailListFieldNumber = 850;
    /// <summary>
    /// Field 850 encodes as tag 6802, written as the bytes 146, 53; the mail replies at 851 and 852
    /// continue in steps of 8 (6810, 6818).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_MailList SMailList {
      get { return dataCase_ == DataOneofCase.SMailList ? (global::protobuf.S_MailList) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SMailList;
      }
    }

    /// <summary>Field number for the "SMail" field.</summary>
    public const int SMailFieldNumber = 851;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_Mail SMail {
      get { return dataCase_ == DataOneofCase.SMail ? (global::protobuf.S_Mail) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SMail;
      }
    }

    /// <summary>Field number for the "SMailDel" field.</summary>
    public const int SMailDelFieldNumber = 852;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::protobuf.S_MailDel SMailDel {
      get { return dataCase_ == DataOneofCase.SMailDel ? (global::protobuf.S_MailDel) data_ : null; }
      set {
        data_ = value;
        dataCase_ = value == null ? DataOneofCase.None : DataOneofCase.SMailDel;
      }
    }
    /// <summary>
    /// Storage for whichever payload is active, typed as object because it can be any of the
    /// sixteen message types. dataCase_ tells which cast is valid.
    /// </summary>
    private object data_;
    /// <summary>Enum of possible cases for the "Data" oneof.</summary>
    public enum DataOneofCase {
      /// <summary>
      /// None means no payload is set. The other values equal the field numbers, so casting
      /// dataCase_ to int gives the field number of the active payload.
      /// </summary>
      None = 0,
      CPing = 1,
      SPing = 2,
      SGroup = 3,
      CLogin = 20,
      CNetReConnect = 21,
      CLogout = 22,
      SPlayerInit = 151,
      CMailList = 800,
      CReadMail = 801,
      CMailFetch = 802,
      CMailDel = 803,
      CMailOneKeyDel = 804,
      CMailOneKeyFetch = 805,
      SMailList = 850,
      SMail = 851,
      SMailDel = 852,
    }
    /// <summary>
    /// Case tag for data_. When it is not None, data_ holds an instance of the matching type,
    /// because only the setters and ClearData change either field.
    /// </summary>
    private DataOneofCase dataCase_ = DataOneofCase.None;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public DataOneofCase DataCase {
      get { return dataCase_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void ClearData() {
      // Resets both fields together, so the case tag and data_ never disagree.
      dataCase_ = DataOneofCase.None;
      data_ = null;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // A non-NetMsg argument becomes null through the "as" cast, and the typed overload then
      // returns false.
      return Equals(other as NetMsg);
    }

    /// <summary>
    /// Two messages are equal when their active payloads compare equal, their cases match and their
    /// unknown fields match. Inactive properties read as null on both sides, so they pass their
    /// checks.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(NetMsg other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // object.Equals treats two nulls as equal and otherwise calls the payload's own Equals, so
      // only the active payloads decide each check.
      if (!object.Equals(CPing, other.CPing)) return false;
      if (!object.Equals(SPing, other.SPing)) return false;
      if (!object.Equals(SGroup, other.SGroup)) return false;
      if (!object.Equals(CLogin, other.CLogin)) return false;
      if (!object.Equals(CNetReConnect, other.CNetReConnect)) return false;
      if (!object.Equals(CLogout, other.CLogout)) return false;
      if (!object.Equals(SPlayerInit, other.SPlayerInit)) return false;
      if (!object.Equals(CMailList, other.CMailList)) return false;
      if (!object.Equals(CReadMail, other.CReadMail)) return false;
      if (!object.Equals(CMailFetch, other.CMailFetch)) return false;
      if (!object.Equals(CMailDel, other.CMailDel)) return false;
      if (!object.Equals(CMailOneKeyDel, other.CMailOneKeyDel)) return false;
      if (!object.Equals(CMailOneKeyFetch, other.CMailOneKeyFetch)) return false;
      if (!object.Equals(SMailList, other.SMailList)) return false;
      if (!object.Equals(SMail, other.SMail)) return false;
      if (!object.Equals(SMailDel, other.SMailDel)) return false;
      // Still needed after the property checks. For example, with two empty messages every
      // property is null, and the case check is what keeps the comparison consistent with payload
      // presence.
      if (DataCase != other.DataCase) return false;
      // Unknown fields take part in equality, so messages that differ only in unrecognised data
      // are not equal.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts from 1 and XORs in parts, so an empty message with no unknown fields hashes to 1 ^
      // 0 = 1.
      int hash = 1;
      // At most one of these sixteen checks matches, so the hash mixes in only the active
      // payload's hash.
      if (dataCase_ == DataOneofCase.CPing) hash ^= CPing.GetHashCode();
      if (dataCase_ == DataOneofCase.SPing) hash ^= SPing.GetHashCode();
      if (dataCase_ == DataOneofCase.SGroup) hash ^= SGroup.GetHashCode();
      if (dataCase_ == DataOneofCase.CLogin) hash ^= CLogin.GetHashCode();
      if (dataCase_ == DataOneofCase.CNetReConnect) hash ^= CNetReConnect.GetHashCode();
      if (dataCase_ == DataOneofCase.CLogout) hash ^= CLogout.GetHashCode();
      if (dataCase_ == DataOneofCase.SPlayerInit) hash ^= SPlayerInit.GetHashCode();
      if (dataCase_ == DataOneofCase.CMailList) hash ^= CMailList.GetHashCode();
      if (dataCase_ == DataOneofCase.CReadMail) hash ^= CReadMail.GetHashCode();
      if (dataCase_ == DataOneofCase.CMailFetch) hash ^= CMailFetch.GetHashCode();
      if (dataCase_ == DataOneofCase.CMailDel) hash ^= CMailDel.GetHashCode();
      if (dataCase_ == DataOneofCase.CMailOneKeyDel) hash ^= CMailOneKeyDel.GetHashCode();
      if (dataCase_ == DataOneofCase.CMailOneKeyFetch) hash ^= CMailOneKeyFetch.GetHashCode();
      if (dataCase_ == DataOneofCase.SMailList) hash ^= SMailList.GetHashCode();
      if (dataCase_ == DataOneofCase.SMail) hash ^= SMail.GetHashCode();
      if (dataCase_ == DataOneofCase.SMailDel) hash ^= SMailDel.GetHashCode();
      // Mixes in the field number, so that different cases whose payloads happen to hash alike
      // still tend to differ. For CLogin, for instance, 20 is XORed in.
      hash ^= (int) dataCase_;
      // Skipped when no unknown field was ever read. This keeps the hash in line with Equals,
      // where a null set compares equal only to another null.
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Renders the message as JSON text for logs and debugging. It is not the binary wire format.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Only the branch for the active case writes anything, so an empty message emits just its
      // unknown fields, if any.
      if (dataCase_ == DataOneofCase.CPing) {
        // Tag 10 is field 1 with wire type 2 (length-delimited): (1 << 3) | 2. WriteMessage then
        // writes the payload's length followed by its bytes.
        output.WriteRawTag(10);
        output.WriteMessage(CPing);
      }
      if (dataCase_ == DataOneofCase.SPing) {
        output.WriteRawTag(18);
        output.WriteMessage(SPing);
      }
      if (dataCase_ == DataOneofCase.SGroup) {
        output.WriteRawTag(26);
        output.WriteMessage(SGroup);
      }
      if (dataCase_ == DataOneofCase.CLogin) {
        // The two bytes form the varint for tag 162, that is field 20 with wire type 2. Each tag
        // passed to WriteRawTag here must match its case number in MergeFrom(CodedInputStream), or
        // round trips would fail.
        output.WriteRawTag(162, 1);
        output.WriteMessage(CLogin);
      }
      if (dataCase_ == DataOneofCase.CNetReConnect) {
        output.WriteRawTag(170, 1);
        output.WriteMessage(CNetReConnect);
      }
      if (dataCase_ == DataOneofCase.CLogout) {
        output.WriteRawTag(178, 1);
        output.WriteMessage(CLogout);
      }
      if (dataCase_ == DataOneofCase.SPlayerInit) {
        // The varint bytes for tag 1210, field 151.
        output.WriteRawTag(186, 9);
        output.WriteMessage(SPlayerInit);
      }
      if (dataCase_ == DataOneofCase.CMailList) {
        // The varint bytes for tag 6402, field 800. The following mail requests step the first
        // byte by 8 (138, 146, 154, 162, 170), because each field number adds 8 to the tag.
        output.WriteRawTag(130, 50);
        output.WriteMessage(CMailList);
      }
      if (dataCase_ == DataOneofCase.CReadMail) {
        output.WriteRawTag(138, 50);
        output.WriteMessage(CReadMail);
      }
      if (dataCase_ == DataOneofCase.CMailFetch) {
        output.WriteRawTag(146, 50);
        output.WriteMessage(CMailFetch);
      }
      if (dataCase_ == DataOneofCase.CMailDel) {
        output.WriteRawTag(154, 50);
        output.WriteMessage(CMailDel);
      }
      if (dataCase_ == DataOneofCase.CMailOneKeyDel) {
        output.WriteRawTag(162, 50);
        output.WriteMessage(CMailOneKeyDel);
      }
      if (dataCase_ == DataOneofCase.CMailOneKeyFetch) {
        output.WriteRawTag(170, 50);
        output.WriteMessage(CMailOneKeyFetch);
      }
      if (dataCase_ == DataOneofCase.SMailList) {
        // The varint bytes for tag 6802, field 850.
        output.WriteRawTag(146, 53);
        output.WriteMessage(SMailList);
      }
      if (dataCase_ == DataOneofCase.SMail) {
        output.WriteRawTag(154, 53);
        output.WriteMessage(SMail);
      }
      if (dataCase_ == DataOneofCase.SMailDel) {
        output.WriteRawTag(162, 53);
        output.WriteMessage(SMailDel);
      }
      // Unknown fields go out after the active payload, so their bytes are preserved even though
      // this type cannot interpret them.
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Mirrors WriteTo byte for byte: the tag length plus the length-prefixed payload for the
      // active case, plus unknown fields.
      int size = 0;
      if (dataCase_ == DataOneofCase.CPing) {
        // Tags for fields 1 to 3 (10, 18, 26) are below 128, so they fit in one varint byte.
        // ComputeMessageSize covers the payload's length prefix and its body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(CPing);
      }
      if (dataCase_ == DataOneofCase.SPing) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SPing);
      }
      if (dataCase_ == DataOneofCase.SGroup) {
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(SGroup);
      }
      if (dataCase_ == DataOneofCase.CLogin) {
        // Tags from 162 up to 6818 are below 16384, so each takes two varint bytes.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLogin);
      }
      if (dataCase_ == DataOneofCase.CNetReConnect) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CNetReConnect);
      }
      if (dataCase_ == DataOneofCase.CLogout) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CLogout);
      }
      if (dataCase_ == DataOneofCase.SPlayerInit) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SPlayerInit);
      }
      if (dataCase_ == DataOneofCase.CMailList) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMailList);
      }
      if (dataCase_ == DataOneofCase.CReadMail) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CReadMail);
      }
      if (dataCase_ == DataOneofCase.CMailFetch) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMailFetch);
      }
      if (dataCase_ == DataOneofCase.CMailDel) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMailDel);
      }
      if (dataCase_ == DataOneofCase.CMailOneKeyDel) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMailOneKeyDel);
      }
      if (dataCase_ == DataOneofCase.CMailOneKeyFetch) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(CMailOneKeyFetch);
      }
      if (dataCase_ == DataOneofCase.SMailList) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SMailList);
      }
      if (dataCase_ == DataOneofCase.SMail) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SMail);
      }
      if (dataCase_ == DataOneofCase.SMailDel) {
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(SMailDel);
      }
      // A null set adds nothing, so an empty message with no unknown fields has size 0.
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(NetMsg other) {
      // Merging from null leaves this message unchanged and does not throw.
      if (other == null) {
        return;
      }
      // When other is empty, no branch runs, and only unknown fields are merged.
      switch (other.DataCase) {
        case DataOneofCase.CPing:
          // The getter returns null both when nothing is set and when a different case is active.
          // In either case a fresh payload replaces data_, so merging a different case discards
          // the earlier payload instead of combining them.
          if (CPing == null) {
            CPing = new global::protobuf.C_Ping();
          }
          // When both messages already hold the same case, the payloads are merged field by field
          // according to that payload type's own MergeFrom.
          CPing.MergeFrom(other.CPing);
          break;
        case DataOneofCase.SPing:
          if (SPing == null) {
            SPing = new global::protobuf.S_Ping();
          }
          SPing.MergeFrom(other.SPing);
          break;
        case DataOneofCase.SGroup:
          if (SGroup == null) {
            SGroup = new global::protobuf.S_S_Group();
          }
          SGroup.MergeFrom(other.SGroup);
          break;
        case DataOneofCase.CLogin:
          if (CLogin == null) {
            CLogin = new global::protobuf.C_Login();
          }
          CLogin.MergeFrom(other.CLogin);
          break;
        case DataOneofCase.CNetReConnect:
          if (CNetReConnect == null) {
            CNetReConnect = new global::protobuf.C_NetReConnect();
          }
          CNetReConnect.MergeFrom(other.CNetReConnect);
          break;
        case DataOneofCase.CLogout:
          if (CLogout == null) {
            CLogout = new global::protobuf.C_Logout();
          }
          CLogout.MergeFrom(other.CLogout);
          break;
        case DataOneofCase.SPlayerInit:
          if (SPlayerInit == null) {
            SPlayerInit = new global::protobuf.S_PlayerInit();
          }
          SPlayerInit.MergeFrom(other.SPlayerInit);
          break;
        case DataOneofCase.CMailList:
          if (CMailList == null) {
            CMailList = new global::protobuf.C_MailList();
          }
          CMailList.MergeFrom(other.CMailList);
          break;
        case DataOneofCase.CReadMail:
          if (CReadMail == null) {
            CReadMail = new global::protobuf.C_MailRead();
          }
          CReadMail.MergeFrom(other.CReadMail);
          break;
        case DataOneofCase.CMailFetch:
          if (CMailFetch == null) {
            CMailFetch = new global::protobuf.C_MailFetch();
          }
          CMailFetch.MergeFrom(other.CMailFetch);
          break;
        case DataOneofCase.CMailDel:
          if (CMailDel == null) {
            CMailDel = new global::protobuf.C_MailDel();
          }
          CMailDel.MergeFrom(other.CMailDel);
          break;
        case DataOneofCase.CMailOneKeyDel:
          if (CMailOneKeyDel == null) {
            CMailOneKeyDel = new global::protobuf.C_MailOneKeyDel();
          }
          CMailOneKeyDel.MergeFrom(other.CMailOneKeyDel);
          break;
        case DataOneofCase.CMailOneKeyFetch:
          if (CMailOneKeyFetch == null) {
            CMailOneKeyFetch = new global::protobuf.C_MailOneKeyFetch();
          }
          CMailOneKeyFetch.MergeFrom(other.CMailOneKeyFetch);
          break;
        case DataOneofCase.SMailList:
          if (SMailList == null) {
            SMailList = new global::protobuf.S_MailList();
          }
          SMailList.MergeFrom(other.SMailList);
          break;
        case DataOneofCase.SMail:
          if (SMail == null) {
            SMail = new global::protobuf.S_Mail();
          }
          SMail.MergeFrom(other.SMail);
          break;
        case DataOneofCase.SMailDel:
          if (SMailDel == null) {
            SMailDel = new global::protobuf.S_MailDel();
          }
          SMailDel.MergeFrom(other.SMailDel);
          break;
      }

      // Unknown fields from both messages are combined, not replaced.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop. Each nonzero value is a full encoded tag, so the cases below compare against values
      // such as 6402, not against field numbers.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // A tag this type does not know, or a known field number sent with another wire type,
            // is stored in _unknownFields and skipped past. Parsing then continues.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          // Tag 10 is CPing (field 1, length-delimited). Each case below follows the same four
          // steps: new builder, optional merge of the existing payload, read from the stream,
          // assign.
          case 10: {
            global::protobuf.C_Ping subBuilder = new global::protobuf.C_Ping();
            // When the same field appears again in the stream, the earlier value is merged in
            // first. The later occurrence then adds to it field by field instead of replacing it.
            if (dataCase_ == DataOneofCase.CPing) {
              subBuilder.MergeFrom(CPing);
            }
            // Reads the length prefix and parses that many bytes into the builder.
            input.ReadMessage(subBuilder);
            // Going through the setter sets the case tag. If the stream holds several different
            // oneof fields, the last one read wins and the earlier ones are dropped.
            CPing = subBuilder;
            break;
          }
          case 18: {
            global::protobuf.S_Ping subBuilder = new global::protobuf.S_Ping();
            if (dataCase_ == DataOneofCase.SPing) {
              subBuilder.MergeFrom(SPing);
            }
            input.ReadMessage(subBuilder);
            SPing = subBuilder;
            break;
          }
          case 26: {
            global::protobuf.S_S_Group subBuilder = new global::protobuf.S_S_Group();
            if (dataCase_ == DataOneofCase.SGroup) {
              subBuilder.MergeFrom(SGroup);
            }
            input.ReadMessage(subBuilder);
            SGroup = subBuilder;
            break;
          }
          // Tag 162 is the full value of the two-byte varint 162, 1 that WriteTo emits for field
          // 20.
          case 162: {
            global::protobuf.C_Login subBuilder = new global::protobuf.C_Login();
            if (dataCase_ == DataOneofCase.CLogin) {
              subBuilder.MergeFrom(CLogin);
            }
            input.ReadMessage(subBuilder);
            CLogin = subBuilder;
            break;
          }
          case 170: {
            global::protobuf.C_NetReConnect subBuilder = new global::protobuf.C_NetReConnect();
            if (dataCase_ == DataOneofCase.CNetReConnect) {
              subBuilder.MergeFrom(CNetReConnect);
            }
            input.ReadMessage(subBuilder);
            CNetReConnect = subBuilder;
            break;
          }
          case 178: {
            global::protobuf.C_Logout subBuilder = new global::protobuf.C_Logout();
            if (dataCase_ == DataOneofCase.CLogout) {
              subBuilder.MergeFrom(CLogout);
            }
            input.ReadMessage(subBuilder);
            CLogout = subBuilder;
            break;
          }
          // 1210 is field 151 with wire type 2: 151 * 8 + 2.
          case 1210: {
            global::protobuf.S_PlayerInit subBuilder = new global::protobuf.S_PlayerInit();
            if (dataCase_ == DataOneofCase.SPlayerInit) {
              subBuilder.MergeFrom(SPlayerInit);
            }
            input.ReadMessage(subBuilder);
            SPlayerInit = subBuilder;
            break;
          }
          // 6402 is field 800 with wire type 2: 800 * 8 + 2. The mail requests that follow step by
          // 8, up to 6442 for field 805.
          case 6402: {
            global::protobuf.C_MailList subBuilder = new global::protobuf.C_MailList();
            if (dataCase_ == DataOneofCase.CMailList) {
              subBuilder.MergeFrom(CMailList);
            }
            input.ReadMessage(subBuilder);
            CMailList = subBuilder;
            break;
          }
          case 6410: {
            global::protobuf.C_MailRead subBuilder = new global::protobuf.C_MailRead();
            if (dataCase_ == DataOneofCase.CReadMail) {
              subBuilder.MergeFrom(CReadMail);
            }
            input.ReadMessage(subBuilder);
            CReadMail = subBuilder;
            break;
          }
          case 6418: {
            global::protobuf.C_MailFetch subBuilder = new global::protobuf.C_MailFetch();
            if (dataCase_ == DataOneofCase.CMailFetch) {
              subBuilder.MergeFrom(CMailFetch);
            }
            input.ReadMessage(subBuilder);
            CMailFetch = subBuilder;
            break;
          }
          case 6426: {
            global::protobuf.C_MailDel subBuilder = new global::protobuf.C_MailDel();
            if (dataCase_ == DataOneofCase.CMailDel) {
              subBuilder.MergeFrom(CMailDel);
            }
            input.ReadMessage(subBuilder);
            CMailDel = subBuilder;
            break;
          }
          case 6434: {
            global::protobuf.C_MailOneKeyDel subBuilder = new global::protobuf.C_MailOneKeyDel();
            if (dataCase_ == DataOneofCase.CMailOneKeyDel) {
              subBuilder.MergeFrom(CMailOneKeyDel);
            }
            input.ReadMessage(subBuilder);
            CMailOneKeyDel = subBuilder;
            break;
          }
          case 6442: {
            global::protobuf.C_MailOneKeyFetch subBuilder = new global::protobuf.C_MailOneKeyFetch();
            if (dataCase_ == DataOneofCase.CMailOneKeyFetch) {
              subBuilder.MergeFrom(CMailOneKeyFetch);
            }
            input.ReadMessage(subBuilder);
            CMailOneKeyFetch = subBuilder;
            break;
          }
          // 6802 is field 850 with wire type 2. 6810 and 6818 below are fields 851 and 852.
          case 6802: {
            global::protobuf.S_MailList subBuilder = new global::protobuf.S_MailList();
            if (dataCase_ == DataOneofCase.SMailList) {
              subBuilder.MergeFrom(SMailList);
            }
            input.ReadMessage(subBuilder);
            SMailList = subBuilder;
            break;
          }
          case 6810: {
            global::protobuf.S_Mail subBuilder = new global::protobuf.S_Mail();
            if (dataCase_ == DataOneofCase.SMail) {
              subBuilder.MergeFrom(SMail);
            }
            input.ReadMessage(subBuilder);
            SMail = subBuilder;
            break;
          }
          case 6818: {
            global::protobuf.S_MailDel subBuilder = new global::protobuf.S_MailDel();
            if (dataCase_ == DataOneofCase.SMailDel) {
              subBuilder.MergeFrom(SMailDel);
            }
            input.ReadMessage(subBuilder);
            SMailDel = subBuilder;
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
