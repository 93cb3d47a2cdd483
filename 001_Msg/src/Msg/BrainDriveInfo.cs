/*
 * Defines a protobuf-style message tree describing a scene: a top-level message with an integer
 * state, one camera, and lists of road, ground, pool and model entries, with each entry type
 * nested under Types. Every type follows the same cycle. ParseFrom builds a fresh instance with
 * CreateInstance and fills it through MergeFrom, which switches on each wire tag. WriteTo emits
 * only fields that differ from their defaults, and CalcSerializedSize adds up the same fields
 * under the same conditions. Lists of nested messages are parsed by passing each nested type's
 * CreateInstance to the reader as a factory. Once decoded, the top-level message is handed to the
 * game singleton through Process.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
using System;
namespace Msg {
  /// <summary>
  /// Root message. Its six fields map to wire fields 1 to 6: State, Camera, Road, Ground, Pool and
  /// Model. It implements IMessageProcessor, so a decoded instance can be dispatched with Process.
  /// </summary>
  public sealed class BrainDriveInfo : pb::Message, IMessageProcessor {
    /// <summary>
    /// Every ParseFrom overload uses the same two steps: create a fresh instance, then merge input
    /// into it. The instance is new and its lists start empty, so the result holds only what the
    /// input carried plus field defaults.
    /// </summary>
    public static BrainDriveInfo ParseFrom(byte[] data) {
      BrainDriveInfo message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static BrainDriveInfo ParseFrom(global::System.IO.Stream input) {
      BrainDriveInfo message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static BrainDriveInfo ParseFrom(pb::CodedInputStream input) {
      BrainDriveInfo message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    /// <summary>
    /// Runs Finish before handing out the instance. The ParseFrom overloads use this, and MergeFrom
    /// passes the nested types' versions as element factories. Finish is empty here, so
    /// CreateInstance and CreateEmpty currently produce the same state.
    /// </summary>
    public static BrainDriveInfo CreateInstance() {
      BrainDriveInfo message = new BrainDriveInfo();
      message.Finish();
      return message;
    }
    public static BrainDriveInfo CreateEmpty() {
      return new BrainDriveInfo();
    }
    /// <summary>
    /// One shared instance for all callers. Its fields are public and writable, so any change to it
    /// is seen by every reader of DefaultInstance.
    /// </summary>
    private static readonly BrainDriveInfo defaultInstance = new BrainDriveInfo();
    public static BrainDriveInfo DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Init and Finish are empty overrides that the pb::Message base requires. Finish is still
    /// called by CreateInstance, so any logic added to it runs on every parsed instance.
    /// </summary>
    public override void Init() {
    }
    public override void Finish() {
    }
    /// <summary>
    /// Holds the nested message types. Each one is stored in one field of the root message, and
    /// each has its own field numbering starting at 1.
    /// </summary>
    public static class Types {
      /// <summary>
      /// One model entry: three integers, a Uuid, two texture path strings and a list of DrsMatrix4
      /// messages on wire fields 1 to 7.
      /// </summary>
      public sealed class BrainDriveInfoModel : pb::Message {
        public static BrainDriveInfoModel ParseFrom(byte[] data) {
          BrainDriveInfoModel message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static BrainDriveInfoModel ParseFrom(global::System.IO.Stream input) {
          BrainDriveInfoModel message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoModel ParseFrom(pb::CodedInputStream input) {
          BrainDriveInfoModel message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoModel CreateInstance() {
          BrainDriveInfoModel message = new BrainDriveInfoModel();
          message.Finish();
          return message;
        }
        public static BrainDriveInfoModel CreateEmpty() {
          return new BrainDriveInfoModel();
        }
        private static readonly BrainDriveInfoModel defaultInstance = new BrainDriveInfoModel();
        public static BrainDriveInfoModel DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// A default value (0, "" or an empty list) means "absent": WriteTo leaves such a field
        /// out, and parsing leaves it untouched when the input lacks it.
        /// </summary>
        public int Hash;
        public int Type;
        public int Color;
        public string Uuid = "";
        public string TexSrdPath = "";
        public string TexFilePath = "";
        public scg::List<DrsMatrix4> Matrix = new scg::List<DrsMatrix4>();

        /// <summary>
        /// Each tag packs (field number &lt;&lt; 3) | wire type. For example, 10 = (1 &lt;&lt; 3) |
        /// 2 is the length-delimited Uuid, and 16 = (2 &lt;&lt; 3) | 0 is the varint Hash. A scalar
        /// field that appears twice ends up with the later value.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              // Tag 0 stands for field number 0, which the wire format never uses, so the input is
              // rejected instead of being skipped.
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              // An end-group tag ends this message when it is being read as a group. Any other
              // unknown tag is skipped, so input carrying extra fields still decodes.
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 10: {
                input.ReadString(ref Uuid);
                break;
              }
              // Hash, Type and Color use wire type 0 (varint), so their tags are 16, 24 and 32:
              // field numbers 2, 3 and 4 shifted left by three.
              case 16: {
                input.ReadInt32(ref Hash);
                break;
              }
              case 24: {
                input.ReadInt32(ref Type);
                break;
              }
              case 32: {
                input.ReadInt32(ref Color);
                break;
              }
              case 42: {
                input.ReadString(ref TexSrdPath);
                break;
              }
              case 50: {
                input.ReadString(ref TexFilePath);
                break;
              }
              // Tag 58 = (7 << 3) | 2. Each matrix element is built through
              // DrsMatrix4.CreateInstance. The list is recreated only if a caller set it to null,
              // so an existing list is reused rather than replaced.
              case 58: {
                if (Matrix == null) Matrix = new scg::List<DrsMatrix4>();
                input.ReadMessageArray(tag, Matrix, DrsMatrix4.CreateInstance);
                break;
              }
            }
          }
        }

        /// <summary>
        /// Fields are written in field-number order, and those still at default are left out.
        /// Reading the output back therefore restores the same values, because omitted fields fall
        /// back to the same defaults.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Uuid != "") {
            output.WriteString(1, Uuid);
          }
          if (Hash != 0) {
            output.WriteInt32(2, Hash);
          }
          if (Type != 0) {
            output.WriteInt32(3, Type);
          }
          if (Color != 0) {
            output.WriteInt32(4, Color);
          }
          if (TexSrdPath != "") {
            output.WriteString(5, TexSrdPath);
          }
          if (TexFilePath != "") {
            output.WriteString(6, TexFilePath);
          }
          // The matrix list is passed to the writer whenever the list object exists, even when it
          // is empty. The empty-string and zero checks above do not apply to lists.
          if (Matrix != null) {
            output.WriteMessageArray(7, Matrix);
          }
        }

        /// <summary>
        /// Not cached: each read walks every field and list again, so repeated access on large
        /// messages repeats the work.
        /// </summary>
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Must keep the same conditions and field numbers as WriteTo, or enclosing messages would
        /// carry length prefixes that do not match the written bytes. Example: Hash = 300 on field
        /// 2 costs 1 tag byte plus a 2-byte varint, giving 3.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Uuid != "") {
            size += pb::CodedOutputStream.ComputeStringSize(1, Uuid);
          }
          if (Hash != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, Hash);
          }
          if (Type != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, Type);
          }
          if (Color != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, Color);
          }
          if (TexSrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(5, TexSrdPath);
          }
          if (TexFilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(6, TexFilePath);
          }
          if (Matrix != null) {
            foreach (DrsMatrix4 element in Matrix) {
              // Each element counts its tag, its length prefix and its own body size, so nested
              // sizes come from DrsMatrix4's SerializedSize.
              size += pb::CodedOutputStream.ComputeMessageSize(7, element);
            }
          }
          return size;
        }

      }

      /// <summary>
      /// One pool entry: two integers and three path strings on wire fields 1 to 5, with no nested
      /// messages.
      /// </summary>
      public sealed class BrainDriveInfoPool : pb::Message {
        public static BrainDriveInfoPool ParseFrom(byte[] data) {
          BrainDriveInfoPool message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static BrainDriveInfoPool ParseFrom(global::System.IO.Stream input) {
          BrainDriveInfoPool message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoPool ParseFrom(pb::CodedInputStream input) {
          BrainDriveInfoPool message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoPool CreateInstance() {
          BrainDriveInfoPool message = new BrainDriveInfoPool();
          message.Finish();
          return message;
        }
        public static BrainDriveInfoPool CreateEmpty() {
          return new BrainDriveInfoPool();
        }
        private static readonly BrainDriveInfoPool defaultInstance = new BrainDriveInfoPool();
        public static BrainDriveInfoPool DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// Here Hash is field 1 and Type is field 2, unlike the model entry where Hash is field 2.
        /// Tags cannot be copied between these types.
        /// </summary>
        public int Hash;
        public int Type;
        public string FilePath = "";
        public string ResPath = "";
        public string SdrPath = "";

        /// <summary>
        /// Tag 8 = (1 &lt;&lt; 3) | 0 for Hash, 16 for Type, and 26, 34 and 42 for the three
        /// length-delimited strings on fields 3 to 5.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadInt32(ref Hash);
                break;
              }
              case 16: {
                input.ReadInt32(ref Type);
                break;
              }
              case 26: {
                input.ReadString(ref FilePath);
                break;
              }
              case 34: {
                input.ReadString(ref ResPath);
                break;
              }
              case 42: {
                input.ReadString(ref SdrPath);
                break;
              }
            }
          }
        }

        /// <summary>
        /// Fields are written in the order Hash, Type, FilePath, ResPath, SdrPath. An entry whose
        /// fields are all default produces no bytes.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Hash != 0) {
            output.WriteInt32(1, Hash);
          }
          if (Type != 0) {
            output.WriteInt32(2, Type);
          }
          if (FilePath != "") {
            output.WriteString(3, FilePath);
          }
          if (ResPath != "") {
            output.WriteString(4, ResPath);
          }
          if (SdrPath != "") {
            output.WriteString(5, SdrPath);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// A string costs a tag, a length varint and its UTF-8 bytes. Example: FilePath "abc" on
        /// field 3 gives 1 + 1 + 3 = 5. A pool entry with only that set adds 5 more bytes for its
        /// own tag and length inside the root.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Hash != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, Hash);
          }
          if (Type != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, Type);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(3, FilePath);
          }
          if (ResPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(4, ResPath);
          }
          if (SdrPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(5, SdrPath);
          }
          return size;
        }

      }

      /// <summary>
      /// One ground entry: a flat list of floats on field 1 and a list of integers on field 2.
      /// </summary>
      public sealed class BrainDriveInfoGround : pb::Message {
        public static BrainDriveInfoGround ParseFrom(byte[] data) {
          BrainDriveInfoGround message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static BrainDriveInfoGround ParseFrom(global::System.IO.Stream input) {
          BrainDriveInfoGround message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoGround ParseFrom(pb::CodedInputStream input) {
          BrainDriveInfoGround message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoGround CreateInstance() {
          BrainDriveInfoGround message = new BrainDriveInfoGround();
          message.Finish();
          return message;
        }
        public static BrainDriveInfoGround CreateEmpty() {
          return new BrainDriveInfoGround();
        }
        private static readonly BrainDriveInfoGround defaultInstance = new BrainDriveInfoGround();
        public static BrainDriveInfoGround DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// Both lists start empty. They are appended to while parsing rather than assigned, so the
        /// parsed values join whatever the lists already hold.
        /// </summary>
        public scg::List<float> Pos = new scg::List<float>();
        public scg::List<int> Color = new scg::List<int>();

        /// <summary>
        /// Each repeated field accepts two tags, one per wire encoding. Both forms route to the
        /// same list, so a sender may use either form.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // Tag 10 = (1 << 3) | 2 is the packed, length-delimited form of Pos. Tag 13 = (1 <<
              // 3) | 5 is a single fixed32 float. The tag is passed on so the reader knows which
              // form follows.
              case 10:
              case 13: {
                if (Pos == null) Pos = new scg::List<float>();
                input.ReadFloatArray(tag, Pos);
                break;
              }
              // Tag 16 = (2 << 3) | 0 is one varint Color value. Tag 18 = (2 << 3) | 2 is the
              // packed form holding several.
              case 16:
              case 18: {
                if (Color == null) Color = new scg::List<int>();
                input.ReadInt32Array(tag, Color);
                break;
              }
            }
          }
        }

        /// <summary>
        /// Each list is handed to the writer whenever it is non-null. There is no default check,
        /// because an empty list has nothing to omit.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Pos != null) {
            output.WriteFloatArray(1, Pos);
          }
          if (Color != null) {
            output.WriteInt32Array(2, Color);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// The size is counted per element, each with its own field tag. A float on field 1 costs 1
        /// tag byte plus 4 data bytes, so three Pos values give 15.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Pos != null) {
            foreach (float element in Pos) {
              size += pb::CodedOutputStream.ComputeFloatSize(1, element);
            }
          }
          if (Color != null) {
            // A negative Int32 is sign-extended to a 10-byte varint, so Color = -1 costs 11 bytes
            // with its tag, while Color = 5 costs 2.
            foreach (int element in Color) {
              size += pb::CodedOutputStream.ComputeInt32Size(2, element);
            }
          }
          return size;
        }

      }

      /// <summary>
      /// One road entry: twelve texture path strings on fields 1 to 12, a DrsMatrix4 list on field
      /// 13, four integers on fields 14 to 17 and a bool on field 18.
      /// </summary>
      public sealed class BrainDriveInfoRoad : pb::Message {
        public static BrainDriveInfoRoad ParseFrom(byte[] data) {
          BrainDriveInfoRoad message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static BrainDriveInfoRoad ParseFrom(global::System.IO.Stream input) {
          BrainDriveInfoRoad message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoRoad ParseFrom(pb::CodedInputStream input) {
          BrainDriveInfoRoad message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoRoad CreateInstance() {
          BrainDriveInfoRoad message = new BrainDriveInfoRoad();
          message.Finish();
          return message;
        }
        public static BrainDriveInfoRoad CreateEmpty() {
          return new BrainDriveInfoRoad();
        }
        private static readonly BrainDriveInfoRoad defaultInstance = new BrainDriveInfoRoad();
        public static BrainDriveInfoRoad DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// The declaration order differs from the wire order. The integers and ColorFlag come first
        /// here but carry the highest field numbers, 14 to 18.
        /// </summary>
        public int Parts;
        public int Crv;
        public int Und;
        public int Color;
        public bool ColorFlag;
        public string LaneTex_0SrdPath = "";
        public string LaneTex_0FilePath = "";
        public string LaneTex_1SrdPath = "";
        public string LaneTex_1FilePath = "";
        public string LineTex_0SrdPath = "";
        public string LineTex_0FilePath = "";
        public string LineTex_1SrdPath = "";
        public string LineTex_1FilePath = "";
        public string EdgeTex_0SrdPath = "";
        public string EdgeTex_0FilePath = "";
        public string EdgeTex_1SrdPath = "";
        public string EdgeTex_1FilePath = "";
        public scg::List<DrsMatrix4> Matrix = new scg::List<DrsMatrix4>();

        /// <summary>
        /// The twelve strings use tags 10 to 98 in steps of 8, and the matrix list uses 106 = (13
        /// &lt;&lt; 3) | 2. Parts, Crv, Und, Color and ColorFlag follow as varints.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 10: {
                input.ReadString(ref LaneTex_0SrdPath);
                break;
              }
              case 18: {
                input.ReadString(ref LaneTex_0FilePath);
                break;
              }
              case 26: {
                input.ReadString(ref LaneTex_1SrdPath);
                break;
              }
              case 34: {
                input.ReadString(ref LaneTex_1FilePath);
                break;
              }
              case 42: {
                input.ReadString(ref LineTex_0SrdPath);
                break;
              }
              case 50: {
                input.ReadString(ref LineTex_0FilePath);
                break;
              }
              case 58: {
                input.ReadString(ref LineTex_1SrdPath);
                break;
              }
              case 66: {
                input.ReadString(ref LineTex_1FilePath);
                break;
              }
              case 74: {
                input.ReadString(ref EdgeTex_0SrdPath);
                break;
              }
              case 82: {
                input.ReadString(ref EdgeTex_0FilePath);
                break;
              }
              case 90: {
                input.ReadString(ref EdgeTex_1SrdPath);
                break;
              }
              case 98: {
                input.ReadString(ref EdgeTex_1FilePath);
                break;
              }
              case 106: {
                if (Matrix == null) Matrix = new scg::List<DrsMatrix4>();
                input.ReadMessageArray(tag, Matrix, DrsMatrix4.CreateInstance);
                break;
              }
              // Tag 112 = (14 << 3) | 0. Field numbers up to 15 still fit a one-byte tag.
              case 112: {
                input.ReadInt32(ref Parts);
                break;
              }
              case 120: {
                input.ReadInt32(ref Crv);
                break;
              }
              // Tag 128 = (16 << 3) | 0. From field 16 onward the tag no longer fits in seven bits
              // and takes two bytes on the wire.
              case 128: {
                input.ReadInt32(ref Und);
                break;
              }
              case 136: {
                input.ReadInt32(ref Color);
                break;
              }
              // Tag 144 = (18 << 3) | 0. A bool travels as a varint, and any nonzero value reads
              // as true.
              case 144: {
                input.ReadBool(ref ColorFlag);
                break;
              }
            }
          }
        }

        /// <summary>
        /// Fields are written in field-number order: the twelve path strings, then the matrices,
        /// then the integers and the flag.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (LaneTex_0SrdPath != "") {
            output.WriteString(1, LaneTex_0SrdPath);
          }
          if (LaneTex_0FilePath != "") {
            output.WriteString(2, LaneTex_0FilePath);
          }
          if (LaneTex_1SrdPath != "") {
            output.WriteString(3, LaneTex_1SrdPath);
          }
          if (LaneTex_1FilePath != "") {
            output.WriteString(4, LaneTex_1FilePath);
          }
          if (LineTex_0SrdPath != "") {
            output.WriteString(5, LineTex_0SrdPath);
          }
          if (LineTex_0FilePath != "") {
            output.WriteString(6, LineTex_0FilePath);
          }
          if (LineTex_1SrdPath != "") {
            output.WriteString(7, LineTex_1SrdPath);
          }
          if (LineTex_1FilePath != "") {
            output.WriteString(8, LineTex_1FilePath);
          }
          if (EdgeTex_0SrdPath != "") {
            output.WriteString(9, EdgeTex_0SrdPath);
          }
          if (EdgeTex_0FilePath != "") {
            output.WriteString(10, EdgeTex_0FilePath);
          }
          if (EdgeTex_1SrdPath != "") {
            output.WriteString(11, EdgeTex_1SrdPath);
          }
          if (EdgeTex_1FilePath != "") {
            output.WriteString(12, EdgeTex_1FilePath);
          }
          if (Matrix != null) {
            output.WriteMessageArray(13, Matrix);
          }
          if (Parts != 0) {
            output.WriteInt32(14, Parts);
          }
          if (Crv != 0) {
            output.WriteInt32(15, Crv);
          }
          if (Und != 0) {
            output.WriteInt32(16, Und);
          }
          if (Color != 0) {
            output.WriteInt32(17, Color);
          }
          // Only true is written. false is the default and is left out, so a reader without field
          // 18 sees false.
          if (ColorFlag != false) {
            output.WriteBool(18, ColorFlag);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Mirrors WriteTo field for field. Fields 16 to 18 use two-byte tags, so Und = 1 costs 3
        /// bytes where Parts = 1 costs 2.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (LaneTex_0SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(1, LaneTex_0SrdPath);
          }
          if (LaneTex_0FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(2, LaneTex_0FilePath);
          }
          if (LaneTex_1SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(3, LaneTex_1SrdPath);
          }
          if (LaneTex_1FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(4, LaneTex_1FilePath);
          }
          if (LineTex_0SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(5, LineTex_0SrdPath);
          }
          if (LineTex_0FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(6, LineTex_0FilePath);
          }
          if (LineTex_1SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(7, LineTex_1SrdPath);
          }
          if (LineTex_1FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(8, LineTex_1FilePath);
          }
          if (EdgeTex_0SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(9, EdgeTex_0SrdPath);
          }
          if (EdgeTex_0FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(10, EdgeTex_0FilePath);
          }
          if (EdgeTex_1SrdPath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(11, EdgeTex_1SrdPath);
          }
          if (EdgeTex_1FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(12, EdgeTex_1FilePath);
          }
          if (Matrix != null) {
            foreach (DrsMatrix4 element in Matrix) {
              size += pb::CodedOutputStream.ComputeMessageSize(13, element);
            }
          }
          if (Parts != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(14, Parts);
          }
          if (Crv != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, Crv);
          }
          if (Und != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(16, Und);
          }
          if (Color != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(17, Color);
          }
          if (ColorFlag != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(18, ColorFlag);
          }
          return size;
        }

      }

      /// <summary>
      /// Camera settings: position, direction, Fov and the two clip distances as nine floats on
      /// fields 1 to 9.
      /// </summary>
      public sealed class BrainDriveInfoCamera : pb::Message {
        public static BrainDriveInfoCamera ParseFrom(byte[] data) {
          BrainDriveInfoCamera message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static BrainDriveInfoCamera ParseFrom(global::System.IO.Stream input) {
          BrainDriveInfoCamera message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoCamera ParseFrom(pb::CodedInputStream input) {
          BrainDriveInfoCamera message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static BrainDriveInfoCamera CreateInstance() {
          BrainDriveInfoCamera message = new BrainDriveInfoCamera();
          message.Finish();
          return message;
        }
        public static BrainDriveInfoCamera CreateEmpty() {
          return new BrainDriveInfoCamera();
        }
        private static readonly BrainDriveInfoCamera defaultInstance = new BrainDriveInfoCamera();
        public static BrainDriveInfoCamera DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// All nine start at 0F, which is also the value WriteTo treats as absent.
        /// </summary>
        public float PosX;
        public float PosY;
        public float PosZ;
        public float DirX;
        public float DirY;
        public float DirZ;
        public float Fov;
        public float FarClip;
        public float NearClip;

        /// <summary>
        /// Every field uses wire type 5 (fixed32), so the tags run 13, 21, 29 and so on up to 77.
        /// Each is (n &lt;&lt; 3) | 5, and each step adds 8.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 13: {
                input.ReadFloat(ref PosX);
                break;
              }
              case 21: {
                input.ReadFloat(ref PosY);
                break;
              }
              case 29: {
                input.ReadFloat(ref PosZ);
                break;
              }
              case 37: {
                input.ReadFloat(ref DirX);
                break;
              }
              case 45: {
                input.ReadFloat(ref DirY);
                break;
              }
              case 53: {
                input.ReadFloat(ref DirZ);
                break;
              }
              case 61: {
                input.ReadFloat(ref Fov);
                break;
              }
              case 69: {
                input.ReadFloat(ref FarClip);
                break;
              }
              case 77: {
                input.ReadFloat(ref NearClip);
                break;
              }
            }
          }
        }

        /// <summary>
        /// A value equal to 0F is left out. -0F compares equal to 0F and is also skipped, while NaN
        /// compares unequal and is written.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (PosX != 0F) {
            output.WriteFloat(1, PosX);
          }
          if (PosY != 0F) {
            output.WriteFloat(2, PosY);
          }
          if (PosZ != 0F) {
            output.WriteFloat(3, PosZ);
          }
          if (DirX != 0F) {
            output.WriteFloat(4, DirX);
          }
          if (DirY != 0F) {
            output.WriteFloat(5, DirY);
          }
          if (DirZ != 0F) {
            output.WriteFloat(6, DirZ);
          }
          if (Fov != 0F) {
            output.WriteFloat(7, Fov);
          }
          if (FarClip != 0F) {
            output.WriteFloat(8, FarClip);
          }
          if (NearClip != 0F) {
            output.WriteFloat(9, NearClip);
          }
        }

        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Each nonzero float costs 5 bytes, a 1-byte tag plus 4 data bytes. With all nine set, the
        /// camera body is 45 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (PosX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(1, PosX);
          }
          if (PosY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(2, PosY);
          }
          if (PosZ != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(3, PosZ);
          }
          if (DirX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(4, DirX);
          }
          if (DirY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(5, DirY);
          }
          if (DirZ != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(6, DirZ);
          }
          if (Fov != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(7, Fov);
          }
          if (FarClip != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(8, FarClip);
          }
          if (NearClip != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(9, NearClip);
          }
          return size;
        }

      }

    }
    /// <summary>
    /// The lists and Camera start non-null, so a fresh root can be filled or written without null
    /// checks. State 0 is the unwritten default.
    /// </summary>
    public int State;
    public Types.BrainDriveInfoCamera Camera = new Types.BrainDriveInfoCamera();
    public scg::List<Types.BrainDriveInfoRoad> Road = new scg::List<Types.BrainDriveInfoRoad>();
    public scg::List<Types.BrainDriveInfoGround> Ground = new scg::List<Types.BrainDriveInfoGround>();
    public scg::List<Types.BrainDriveInfoPool> Pool = new scg::List<Types.BrainDriveInfoPool>();
    public scg::List<Types.BrainDriveInfoModel> Model = new scg::List<Types.BrainDriveInfoModel>();

    /// <summary>
    /// Tags 8, 18, 26, 34, 42 and 50 match fields 1 to 6. Only State is a varint; the rest are
    /// length-delimited nested messages.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadInt32(ref State);
            break;
          }
          // The nested camera is read into the existing Camera object. The reference itself is not
          // reassigned here, unlike the lists below, which are recreated when null.
          case 18: {
            input.ReadMessage(Camera);
            break;
          }
          // Each road element is created by BrainDriveInfoRoad.CreateInstance and appended to
          // Road. Ground, Pool and Model below follow the same pattern on fields 4, 5 and 6.
          case 26: {
            if (Road == null) Road = new scg::List<Types.BrainDriveInfoRoad>();
            input.ReadMessageArray(tag, Road, Types.BrainDriveInfoRoad.CreateInstance);
            break;
          }
          case 34: {
            if (Ground == null) Ground = new scg::List<Types.BrainDriveInfoGround>();
            input.ReadMessageArray(tag, Ground, Types.BrainDriveInfoGround.CreateInstance);
            break;
          }
          case 42: {
            if (Pool == null) Pool = new scg::List<Types.BrainDriveInfoPool>();
            input.ReadMessageArray(tag, Pool, Types.BrainDriveInfoPool.CreateInstance);
            break;
          }
          case 50: {
            if (Model == null) Model = new scg::List<Types.BrainDriveInfoModel>();
            input.ReadMessageArray(tag, Model, Types.BrainDriveInfoModel.CreateInstance);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Camera is written whenever the object exists. An all-default camera still produces field 2
    /// with an empty body, costing 2 bytes: tag plus zero length.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        output.WriteInt32(1, State);
      }
      if (Camera != null) {
        output.WriteMessage(2, Camera);
      }
      if (Road != null) {
        output.WriteMessageArray(3, Road);
      }
      if (Ground != null) {
        output.WriteMessageArray(4, Ground);
      }
      if (Pool != null) {
        output.WriteMessageArray(5, Pool);
      }
      if (Model != null) {
        output.WriteMessageArray(6, Model);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Each nested element is counted with its own tag and length prefix. Example: one empty road
    /// entry adds 2 bytes, and a default camera adds another 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (State != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, State);
      }
      if (Camera != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, Camera);
      }
      if (Road != null) {
        foreach (Types.BrainDriveInfoRoad element in Road) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, element);
        }
      }
      if (Ground != null) {
        foreach (Types.BrainDriveInfoGround element in Ground) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, element);
        }
      }
      if (Pool != null) {
        foreach (Types.BrainDriveInfoPool element in Pool) {
          size += pb::CodedOutputStream.ComputeMessageSize(5, element);
        }
      }
      if (Model != null) {
        foreach (Types.BrainDriveInfoModel element in Model) {
          size += pb::CodedOutputStream.ComputeMessageSize(6, element);
        }
      }
      return size;
    }

    #region IMessageProcessor Members
    /// <summary>
    /// Hands the whole decoded message to the BrainDriveGame singleton's ResvMessage. Nothing is
    /// copied here, so the receiver gets this same instance.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<BrainDriveGame>.Instance.ResvMessage(this);
    }
    # endregion

  }

}
