/*
 * Defines small wire messages: a two-float and a three-float vector, a four-channel int colour, a
 * float list, a pair of int sort values, a list of code points and a single text label. Each can
 * parse itself from bytes, a stream or a coded stream, and write itself back. Every ParseFrom
 * builds a fresh instance with CreateInstance and then runs MergeFrom, which reads tags until the
 * input ends or an end-group tag arrives. WriteTo and CalcSerializedSize visit the same fields in
 * the same order and skip the same default values. LineList and ModelList embed SortHeader and
 * DrsVector3 as fields.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Two floats carried as fields 1 and 2, each as a 4-byte fixed value. A zero component is left
  /// off the wire and reads back as zero.
  /// </summary>
  public sealed class DrsVector2 : pb::Message {
    public DrsVector2() {
    }
    /// <summary>
    /// One shared instance returned by DefaultInstance. Its fields are public, so a change to it is
    /// seen by every caller of the property.
    /// </summary>
    private static readonly DrsVector2 defaultInstance = new DrsVector2();
    public float X;
    public float Y;
    /// <summary>
    /// Builds a new instance and runs Finish, which has no body here. ParseFrom takes this path,
    /// while CreateEmpty skips Finish.
    /// </summary>
    public static DrsVector2 CreateInstance()
    {
      var result = new DrsVector2();
      result.Finish();
      return result;
    }
    public static DrsVector2 CreateEmpty()
    {
      return new DrsVector2();
    }
    
    public static DrsVector2 DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DrsVector2 ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DrsVector2 ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DrsVector2 ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Reads tags in a loop and stores each known field. Values already set stay where the input
    /// lacks them, and a field that appears twice keeps the later value. A tag is field number
    /// times 8 plus wire type: 13 is field 1 with type 5 (32-bit) and 21 is field 2 with the same
    /// type. A zero tag throws, an end-group tag stops reading so the message can sit inside a
    /// group, and any other unknown tag is skipped.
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
            input.ReadFloat(ref X);
            break;
          }
          case 21: {
            input.ReadFloat(ref Y);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      // Writes only nonzero components, so an all-zero vector produces no bytes. -0F compares
      // equal to 0F and is dropped too.
      if (X != 0F) {
        output.WriteFloat(1, X);
      }
      if (Y != 0F) {
        output.WriteFloat(2, Y);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Mirrors the checks in WriteTo. Each nonzero float costs one tag byte plus four value bytes,
    /// so X=1.5, Y=0 gives 5 and both nonzero gives 10.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (X != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(1, X);
      }
      if (Y != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(2, Y);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Same layout as DrsVector2, with a third float Z as field 3 (tag 29).
  /// </summary>
  public sealed class DrsVector3 : pb::Message {
    public DrsVector3() {
    }
    private static readonly DrsVector3 defaultInstance = new DrsVector3();
    public float X;
    public float Y;
    public float Z;
    public static DrsVector3 CreateInstance()
    {
      var result = new DrsVector3();
      result.Finish();
      return result;
    }
    public static DrsVector3 CreateEmpty()
    {
      return new DrsVector3();
    }
    
    public static DrsVector3 DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DrsVector3 ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DrsVector3 ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DrsVector3 ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tags 13, 21 and 29 are fields 1 to 3 as 32-bit values. Absent components keep whatever the
    /// instance already held.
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
            input.ReadFloat(ref X);
            break;
          }
          case 21: {
            input.ReadFloat(ref Y);
            break;
          }
          case 29: {
            input.ReadFloat(ref Z);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (X != 0F) {
        output.WriteFloat(1, X);
      }
      if (Y != 0F) {
        output.WriteFloat(2, Y);
      }
      if (Z != 0F) {
        output.WriteFloat(3, Z);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Five bytes per nonzero component, at most 15: (1, 1, 1) gives 15 and (0, 2, 0) gives 5.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (X != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(1, X);
      }
      if (Y != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(2, Y);
      }
      if (Z != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(3, Z);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Colour with channels 0 to 255.
  /// </summary>
  public sealed class DrsColor : pb::Message {
    public DrsColor() {
    }
    private static readonly DrsColor defaultInstance = new DrsColor();
    /// <summary>
    /// Channels are fields 1 to 4 in R, G, B, A order, each a varint. No range is enforced here,
    /// and any int32 value round-trips.
    /// </summary>
    public int R;
    public int G;
    public int B;
    public int A;
    public static DrsColor CreateInstance()
    {
      var result = new DrsColor();
      result.Finish();
      return result;
    }
    public static DrsColor CreateEmpty()
    {
      return new DrsColor();
    }
    
    public static DrsColor DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DrsColor ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DrsColor ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DrsColor ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tags 8, 16, 24 and 32 are fields 1 to 4 with wire type 0 (varint). Each channel is taken
    /// exactly as read.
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
            input.ReadInt32(ref R);
            break;
          }
          case 16: {
            input.ReadInt32(ref G);
            break;
          }
          case 24: {
            input.ReadInt32(ref B);
            break;
          }
          case 32: {
            input.ReadInt32(ref A);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (R != 0) {
        output.WriteInt32(1, R);
      }
      if (G != 0) {
        output.WriteInt32(2, G);
      }
      if (B != 0) {
        output.WriteInt32(3, B);
      }
      if (A != 0) {
        output.WriteInt32(4, A);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// A channel costs one tag byte plus its varint length. Values 1 to 127 take one byte and 128
    /// to 255 take two, so (255, 128, 0, 255) totals 3 + 3 + 0 + 3 = 9. A negative value takes ten
    /// varint bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (R != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, R);
      }
      if (G != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, G);
      }
      if (B != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, B);
      }
      if (A != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, A);
      }
      return size;
    }
    #endregion
  }

  public sealed class DrsMatrix4 : pb::Message {
    public DrsMatrix4() {
    }
    private static readonly DrsMatrix4 defaultInstance = new DrsMatrix4();
    /// <summary>
    /// Holds the element floats in order. Nothing here checks how many there are.
    /// </summary>
    public scg::List<float> Val = new scg::List<float>();
    public static DrsMatrix4 CreateInstance()
    {
      var result = new DrsMatrix4();
      result.Finish();
      return result;
    }
    public static DrsMatrix4 CreateEmpty()
    {
      return new DrsMatrix4();
    }
    
    public static DrsMatrix4 DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static DrsMatrix4 ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static DrsMatrix4 ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static DrsMatrix4 ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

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
          // Tag 10 is field 1 in packed, length-delimited form and tag 13 is one unpacked float,
          // so either encoding is accepted. Elements are appended to Val, so merging twice keeps
          // both sets.
          case 10:
          case 13: {
            // Val is a public field and may have been set to null. It is recreated before reading
            // so the append has a target.
            if (Val == null) {
              Val = new scg::List<float>();
            }
            input.ReadFloatArray(tag, Val);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// A null list writes nothing, and so does an empty one, as its size below is 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Val != null) {
        output.WriteFloatArray(1, Val);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Counts one tag byte plus four value bytes per element, so 16 floats give 80 bytes and an
    /// empty or null list gives 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Val != null) {
        foreach (float element in Val) {
          size += pb::CodedOutputStream.ComputeFloatSize(1, element);
        }
      }
      return size;
    }
    #endregion
  }

  public sealed class SortHeader : pb::Message {
    public SortHeader() {
    }
    private static readonly SortHeader defaultInstance = new SortHeader();
    /// <summary>
    /// Fields 1 and 2 as varints (tags 8 and 16). Zeros are not written, so a header of (0, 0)
    /// serializes to no bytes.
    /// </summary>
    public int SortOrderNo;
    public int PriorityNo;
    public static SortHeader CreateInstance()
    {
      var result = new SortHeader();
      result.Finish();
      return result;
    }
    public static SortHeader CreateEmpty()
    {
      return new SortHeader();
    }
    
    public static SortHeader DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SortHeader ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SortHeader ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SortHeader ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// A later value for the same field overwrites the earlier one. Fields missing from the input
    /// keep their current values.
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
            input.ReadInt32(ref SortOrderNo);
            break;
          }
          case 16: {
            input.ReadInt32(ref PriorityNo);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (SortOrderNo != 0) {
        output.WriteInt32(1, SortOrderNo);
      }
      if (PriorityNo != 0) {
        output.WriteInt32(2, PriorityNo);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (SortOrderNo != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(1, SortOrderNo);
      }
      if (PriorityNo != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, PriorityNo);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Text as Unicode code points.
  /// </summary>
  public sealed class UnicodeString : pb::Message {
    public UnicodeString() {
    }
    private static readonly UnicodeString defaultInstance = new UnicodeString();
    /// <summary>
    /// One int per code point, carried as repeated field 1.
    /// </summary>
    public scg::List<int> Codes = new scg::List<int>();
    public static UnicodeString CreateInstance()
    {
      var result = new UnicodeString();
      result.Finish();
      return result;
    }
    public static UnicodeString CreateEmpty()
    {
      return new UnicodeString();
    }
    
    public static UnicodeString DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static UnicodeString ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static UnicodeString ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static UnicodeString ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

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
          // Tag 8 is one unpacked varint and tag 10 a packed run of them. Both append to Codes,
          // recreating the list first if it was set to null.
          case 8:
          case 10: {
            if (Codes == null) {
              Codes = new scg::List<int>();
            }
            input.ReadInt32Array(tag, Codes);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Codes != null) {
        output.WriteInt32Array(1, Codes);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Each code point costs a tag byte plus its varint: 65 takes 2 bytes, 233 takes 3 and 20013
    /// takes 4. The size therefore grows with the code point values, not only the count.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Codes != null) {
        foreach (int element in Codes) {
          size += pb::CodedOutputStream.ComputeInt32Size(1, element);
        }
      }
      return size;
    }
    #endregion
  }

  public sealed class FlashAnim : pb::Message {
    public FlashAnim() {
    }
    private static readonly FlashAnim defaultInstance = new FlashAnim();
    /// <summary>
    /// Field 1 as a length-delimited string (tag 10). An empty Label is the default and is not
    /// written.
    /// </summary>
    public string Label = "";
    public static FlashAnim CreateInstance()
    {
      var result = new FlashAnim();
      result.Finish();
      return result;
    }
    public static FlashAnim CreateEmpty()
    {
      return new FlashAnim();
    }
    
    public static FlashAnim DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static FlashAnim ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static FlashAnim ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static FlashAnim ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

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
          // Overwrites Label with the string read. A second tag 10 in the input replaces the
          // first.
          case 10: {
            input.ReadString(ref Label);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Label != "") {
        output.WriteString(1, Label);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Tag byte, plus a length varint, plus the UTF-8 bytes: "idle" gives 1 + 1 + 4 = 6.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Label != "") {
        size += pb::CodedOutputStream.ComputeStringSize(1, Label);
      }
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code
