/*
 * Declares sixteen protobuf message types that carry no fields, so each one conveys information
 * only through which type is sent or received. Every type follows the same path: ParseFrom builds
 * an instance through CreateInstance and runs MergeFrom, which reads and discards fields until
 * input ends or an end-group tag appears. WriteTo writes nothing, and SerializedSize is 0. Because
 * unknown fields are skipped rather than kept, parsing bytes that contain fields and writing the
 * result back yields an empty encoding. A zero tag stops parsing with
 * InvalidProtocolBufferException.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// An instance carries no data, so two instances cannot be told apart by their contents, only by
  /// reference.
  /// </summary>
  public sealed class TrialBullet : pb::Message {
    public TrialBullet() {
    }
    private static readonly TrialBullet defaultInstance = new TrialBullet();
    public static TrialBullet CreateInstance()
    {
      var result = new TrialBullet();
      result.Finish();
      return result;
    }
    public static TrialBullet CreateEmpty()
    {
      return new TrialBullet();
    }
    
    public static TrialBullet DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TrialBullet ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TrialBullet ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TrialBullet ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Given the input bytes 08 05, the loop reads tag 8 (field 1, varint), finds no case for it
    /// and skips the value 5. ReadTag then reports end of input, and the instance is left as it
    /// was.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes no bytes, which matches the 0 that CalcSerializedSize reports. A caller that writes a
    /// length prefix therefore sends a length of 0 and no body.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TheoryArmingMusic : pb::Message {
    public TheoryArmingMusic() {
    }
    /// <summary>
    /// Created once when the type is initialized and returned by DefaultInstance. With no fields,
    /// it holds no state a caller could change.
    /// </summary>
    private static readonly TheoryArmingMusic defaultInstance = new TheoryArmingMusic();
    public static TheoryArmingMusic CreateInstance()
    {
      var result = new TheoryArmingMusic();
      result.Finish();
      return result;
    }
    public static TheoryArmingMusic CreateEmpty()
    {
      return new TheoryArmingMusic();
    }
    
    public static TheoryArmingMusic DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TheoryArmingMusic ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TheoryArmingMusic ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TheoryArmingMusic ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Skipping unknown tags lets this type accept a payload from a sender whose definition
    /// declares fields, but those values are lost rather than carried into a later WriteTo.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    /// <summary>
    /// Computed again on every read rather than cached, and for this type the result is always 0.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TheoryArmingLq : pb::Message {
    public TheoryArmingLq() {
    }
    private static readonly TheoryArmingLq defaultInstance = new TheoryArmingLq();
    public static TheoryArmingLq CreateInstance()
    {
      // Calls Finish before returning. Finish has an empty body here, so CreateInstance and
      // CreateEmpty give equal results.
      var result = new TheoryArmingLq();
      result.Finish();
      return result;
    }
    public static TheoryArmingLq CreateEmpty()
    {
      return new TheoryArmingLq();
    }
    
    public static TheoryArmingLq DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TheoryArmingLq ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TheoryArmingLq ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TheoryArmingLq ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A zero key means the bytes are corrupt or misaligned, since no field is numbered 0, so
          // parsing stops with an exception instead of skipping.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Starts at 0 and adds nothing, because no field can contribute bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class ItemSelectInfoPackage : pb::Message {
    public ItemSelectInfoPackage() {
    }
    private static readonly ItemSelectInfoPackage defaultInstance = new ItemSelectInfoPackage();
    public static ItemSelectInfoPackage CreateInstance()
    {
      var result = new ItemSelectInfoPackage();
      result.Finish();
      return result;
    }
    public static ItemSelectInfoPackage CreateEmpty()
    {
      return new ItemSelectInfoPackage();
    }
    
    public static ItemSelectInfoPackage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Returns a new instance rather than DefaultInstance, so each caller gets its own object even
    /// though it holds no data.
    /// </summary>
    public static ItemSelectInfoPackage ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ItemSelectInfoPackage ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ItemSelectInfoPackage ParseFrom(pb::CodedInputStream input) {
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
            // An end-group tag ends this message when it has been embedded as a group in an outer
            // message. MergeFrom returns before reading anything that follows, leaving those bytes
            // for the outer reader.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Leaves the output stream untouched, so serializing this message between two others adds
    /// nothing between them.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Has the same empty layout as ItemSelectInfoPackage but is a distinct type, so the two cannot
  /// stand in for each other wherever the declared type matters.
  /// </summary>
  public sealed class CurrentItemSelectInfoPackage : pb::Message {
    public CurrentItemSelectInfoPackage() {
    }
    private static readonly CurrentItemSelectInfoPackage defaultInstance = new CurrentItemSelectInfoPackage();
    public static CurrentItemSelectInfoPackage CreateInstance()
    {
      var result = new CurrentItemSelectInfoPackage();
      result.Finish();
      return result;
    }
    public static CurrentItemSelectInfoPackage CreateEmpty()
    {
      return new CurrentItemSelectInfoPackage();
    }
    
    public static CurrentItemSelectInfoPackage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static CurrentItemSelectInfoPackage ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static CurrentItemSelectInfoPackage ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    /// <summary>
    /// Reads from the stream's current position until ReadTag reports no more tags. A
    /// CodedInputStream shared with other reads is left positioned after what this call consumed.
    /// </summary>
    public static CurrentItemSelectInfoPackage ParseFrom(pb::CodedInputStream input) {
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Always returns 0, so a length-delimited wrapper around this message holds only a length byte
    /// of 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class CharaSelectInfo : pb::Message {
    public CharaSelectInfo() {
    }
    /// <summary>
    /// The single shared default carries no fields and therefore holds the same state as any parsed
    /// instance.
    /// </summary>
    private static readonly CharaSelectInfo defaultInstance = new CharaSelectInfo();
    public static CharaSelectInfo CreateInstance()
    {
      var result = new CharaSelectInfo();
      result.Finish();
      return result;
    }
    public static CharaSelectInfo CreateEmpty()
    {
      return new CharaSelectInfo();
    }
    
    public static CharaSelectInfo DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static CharaSelectInfo ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static CharaSelectInfo ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static CharaSelectInfo ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// No case handles any field number, so even a well-formed payload with fields ends as an empty
    /// message. Bytes that cannot be read as tags or fields can still make ReadTag or SkipField
    /// throw.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Produces an empty encoding, so the byte array a caller builds from this message has length
    /// 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class SuccessCharacterPackage : pb::Message {
    public SuccessCharacterPackage() {
    }
    private static readonly SuccessCharacterPackage defaultInstance = new SuccessCharacterPackage();
    public static SuccessCharacterPackage CreateInstance()
    {
      var result = new SuccessCharacterPackage();
      result.Finish();
      return result;
    }
    /// <summary>
    /// Returns a plain new instance without running Finish. Here that gives the same empty object
    /// as CreateInstance.
    /// </summary>
    public static SuccessCharacterPackage CreateEmpty()
    {
      return new SuccessCharacterPackage();
    }
    
    public static SuccessCharacterPackage DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SuccessCharacterPackage ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SuccessCharacterPackage ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SuccessCharacterPackage ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// For input 12 00, tag 18 is field 2, length-delimited, with length 0. SkipField moves past
    /// the zero-length body, and the loop ends on the next ReadTag.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    /// <summary>
    /// Returns the result of CalcSerializedSize, which is 0, each time it is read.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Declares nothing inside its body beyond the shared pattern, so receiving it conveys only that
  /// this type arrived.
  /// </summary>
  public sealed class TechouTop : pb::Message {
    public TechouTop() {
    }
    private static readonly TechouTop defaultInstance = new TechouTop();
    public static TechouTop CreateInstance()
    {
      var result = new TechouTop();
      result.Finish();
      return result;
    }
    public static TechouTop CreateEmpty()
    {
      return new TechouTop();
    }
    
    public static TechouTop DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouTop ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouTop ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouTop ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// For input 0D followed by four bytes, tag 13 is field 1 with wire type 5. SkipField passes
    /// over the four fixed bytes, and nothing is stored.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// No field can add bytes, so the size stays at its initial 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouKotodama : pb::Message {
    public TechouKotodama() {
    }
    /// <summary>
    /// A fresh object built at type initialization and returned for every DefaultInstance read.
    /// </summary>
    private static readonly TechouKotodama defaultInstance = new TechouKotodama();
    public static TechouKotodama CreateInstance()
    {
      var result = new TechouKotodama();
      result.Finish();
      return result;
    }
    public static TechouKotodama CreateEmpty()
    {
      return new TechouKotodama();
    }
    
    public static TechouKotodama DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouKotodama ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouKotodama ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouKotodama ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// An input of a single byte 00 reads as tag 0 and throws InvalidTag at once, rather than
    /// returning an empty message.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Emits nothing even after MergeFrom has read fields, because those fields were skipped rather
    /// than stored.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouPresent : pb::Message {
    public TechouPresent() {
    }
    /// <summary>
    /// Like every other type here, the shared default cannot differ from a parsed instance, because
    /// no field exists to differ.
    /// </summary>
    private static readonly TechouPresent defaultInstance = new TechouPresent();
    public static TechouPresent CreateInstance()
    {
      var result = new TechouPresent();
      result.Finish();
      return result;
    }
    public static TechouPresent CreateEmpty()
    {
      return new TechouPresent();
    }
    
    public static TechouPresent DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouPresent ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouPresent ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouPresent ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// For input 10 96 01, tag 16 is field 2 as a varint, and SkipField consumes the two-byte value
    /// 150. The result is still empty.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Constant 0, so checks against a maximum message length always pass for this type.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouChara : pb::Message {
    public TechouChara() {
    }
    /// <summary>
    /// Holds the one static default returned by DefaultInstance, with no fields behind it.
    /// </summary>
    private static readonly TechouChara defaultInstance = new TechouChara();
    public static TechouChara CreateInstance()
    {
      var result = new TechouChara();
      result.Finish();
      return result;
    }
    public static TechouChara CreateEmpty()
    {
      return new TechouChara();
    }
    
    public static TechouChara DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouChara ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouChara ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouChara ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// For input 19 followed by eight bytes, tag 25 is field 3 with wire type 1, a fixed 64-bit
    /// value. SkipField steps over all eight bytes.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Has an empty body: the output stream neither advances nor receives a tag.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Carries no fields, so two instances can only be told apart by reference, not by anything in
  /// their encoding.
  /// </summary>
  public sealed class SkillSetUi : pb::Message {
    public SkillSetUi() {
    }
    private static readonly SkillSetUi defaultInstance = new SkillSetUi();
    public static SkillSetUi CreateInstance()
    {
      var result = new SkillSetUi();
      result.Finish();
      return result;
    }
    public static SkillSetUi CreateEmpty()
    {
      return new SkillSetUi();
    }
    
    public static SkillSetUi DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SkillSetUi ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SkillSetUi ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    /// <summary>
    /// Merges into a new instance, so the DefaultInstance object is never touched by parsing.
    /// </summary>
    public static SkillSetUi ParseFrom(pb::CodedInputStream input) {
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
            // If the first byte is 0C, the tag is 12, field 1 with wire type 4, an end-group
            // marker. MergeFrom returns at once with nothing consumed after it.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouRule : pb::Message {
    public TechouRule() {
    }
    /// <summary>
    /// A static default that is never filled, since MergeFrom stores nothing.
    /// </summary>
    private static readonly TechouRule defaultInstance = new TechouRule();
    public static TechouRule CreateInstance()
    {
      var result = new TechouRule();
      result.Finish();
      return result;
    }
    public static TechouRule CreateEmpty()
    {
      return new TechouRule();
    }
    
    public static TechouRule DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouRule ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouRule ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouRule ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Parsing has exactly three outcomes: normal end of input, return on an end-group tag, or an
    /// exception for a zero tag or unreadable field. In all three, no field value is kept.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Returns 0 whatever was parsed earlier, because skipped fields leave no state behind.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouSystem : pb::Message {
    public TechouSystem() {
    }
    /// <summary>
    /// The single shared default, identical in content to any instance that ParseFrom returns.
    /// </summary>
    private static readonly TechouSystem defaultInstance = new TechouSystem();
    public static TechouSystem CreateInstance()
    {
      var result = new TechouSystem();
      result.Finish();
      return result;
    }
    public static TechouSystem CreateEmpty()
    {
      return new TechouSystem();
    }
    
    public static TechouSystem DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouSystem ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouSystem ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouSystem ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// A group opened with tag 11 (field 1, wire type 3) is passed over by SkipField as one field.
    /// Its own closing tag is therefore not seen here as the end of this message.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes nothing; any bytes this instance was parsed from cannot be reproduced from it.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class TechouOption : pb::Message {
    public TechouOption() {
    }
    /// <summary>
    /// A shared default without fields, so handing it out in place of a new instance changes
    /// nothing a caller could observe in its data.
    /// </summary>
    private static readonly TechouOption defaultInstance = new TechouOption();
    public static TechouOption CreateInstance()
    {
      var result = new TechouOption();
      result.Finish();
      return result;
    }
    public static TechouOption CreateEmpty()
    {
      return new TechouOption();
    }
    
    public static TechouOption DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static TechouOption ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static TechouOption ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static TechouOption ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Each pass through the loop reads one tag and either throws, returns, or skips that field's
    /// body. The input therefore shrinks on every iteration until ReadTag reports the end.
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
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Fixed at 0, so sending this message adds no payload bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

  public sealed class SaveDataJob : pb::Message {
    public SaveDataJob() {
    }
    /// <summary>
    /// The static default for this type, returned by DefaultInstance and never changed by parsing.
    /// </summary>
    private static readonly SaveDataJob defaultInstance = new SaveDataJob();
    public static SaveDataJob CreateInstance()
    {
      var result = new SaveDataJob();
      result.Finish();
      return result;
    }
    public static SaveDataJob CreateEmpty()
    {
      return new SaveDataJob();
    }
    
    public static SaveDataJob DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SaveDataJob ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SaveDataJob ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SaveDataJob ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Works the same way as every other empty type here: tag 0 throws, an end-group tag returns,
    /// and every other field is skipped and lost.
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
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Emits no bytes, so a ParseFrom of the result yields an instance equal in content to this
    /// one.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code
