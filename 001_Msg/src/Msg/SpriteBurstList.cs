/*
 * Holds a batch of sprite geometry as a protocol buffer message and hands it to the sprite burst
 * manager. MergeFrom appends each length-delimited SpriteInfo to Sprites. Each SpriteInfo then
 * reads a SortHeader into its existing Header and appends its position/uv floats and colour
 * values. WriteTo and CalcSerializedSize mirror those reads over the same field numbers. Process
 * sends the decoded message to the SpriteBurstManager instance of SerializedMonoSingleton.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  public sealed class SpriteBurstList : pb::Message, IMessageProcessor {
    public SpriteBurstList() {
    }
    /// <summary>
    /// Every caller of DefaultInstance sees the same object, including anything added to its public
    /// Sprites list.
    /// </summary>
    private static readonly SpriteBurstList defaultInstance = new SpriteBurstList();
    /// <summary>
    /// Entries from repeated field 1 collect here in input order, and a second MergeFrom call on
    /// the same object adds after them.
    /// </summary>
    public scg::List<Types.SpriteInfo> Sprites = new scg::List<Types.SpriteInfo>();
    public static SpriteBurstList CreateInstance()
    {
      var result = new SpriteBurstList();
      result.Finish();
      return result;
    }
    public static SpriteBurstList CreateEmpty()
    {
      return new SpriteBurstList();
    }
    
    public static SpriteBurstList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static SpriteBurstList ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static SpriteBurstList ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static SpriteBurstList ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Stops when ReadTag finds no more input. It throws on tag 0, returns at an end-group tag, and
    /// skips any field it does not recognise.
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
          // Tag 10 (1 << 3 | 2) is one embedded SpriteInfo. Each one is built with
          // SpriteInfo.CreateInstance, filled from the input, then appended.
          case 10: {
            if (Sprites == null) {
              Sprites = new scg::List<Types.SpriteInfo>();
            }
            input.ReadMessageArray<Types.SpriteInfo>(tag, Sprites, Types.SpriteInfo.CreateInstance);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Sprites != null) {
        output.WriteMessageArray<Types.SpriteInfo>(1, Sprites);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    private int CalcSerializedSize() {
      int size = 0;
      if (Sprites != null) {
        foreach (Types.SpriteInfo element in Sprites) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
    #endregion

    /// <summary>
    /// Passes this same object to the SpriteBurstManager singleton, so decoding should be finished
    /// first.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<SpriteBurstManager>.Instance.ResvMessage(this);
    }
    #region Nested types
    public static class Types {
      /// <summary>
      /// Fragments of one sprite: 12 floats (3 positions, 3 uvs) and 3 colours a triangle.
      /// </summary>
      public sealed class SpriteInfo : pb::Message {
        public SpriteInfo() {
        }
        private static readonly SpriteInfo defaultInstance = new SpriteInfo();
        /// <summary>
        /// Header starts as a new SortHeader so that ReadMessage can read into it directly. Its own
        /// fields are decoded by SortHeader.
        /// </summary>
        public SortHeader Header = new SortHeader();
        /// <summary>
        /// MergeFrom appends whatever count of Posuv and Color values arrives, and nothing ties the
        /// two lengths together.
        /// </summary>
        public scg::List<float> Posuv = new scg::List<float>();
        public scg::List<uint> Color = new scg::List<uint>();
        public static SpriteInfo CreateInstance()
        {
          var result = new SpriteInfo();
          result.Finish();
          return result;
        }
        public static SpriteInfo CreateEmpty()
        {
          return new SpriteInfo();
        }
        
        public static SpriteInfo DefaultInstance {
          get { return defaultInstance; }
        }
        
        public override void Init() {
        }
        
        public override void Finish() {
        }
        
        public static SpriteInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static SpriteInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static SpriteInfo ParseFrom(pb::CodedInputStream input) {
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
              // A second occurrence of field 1 is read into the same Header object instead of a
              // new one.
              case 10: {
                input.ReadMessage(Header);
                break;
              }
              // Tag 21 (2 << 3 | 5) is one float, and tag 18 (2 << 3 | 2) is a packed block of
              // floats. Both append to Posuv.
              case 18:
              case 21: {
                if (Posuv == null) {
                  Posuv = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Posuv);
                break;
              }
              // Colours are uint values read as varints: tag 24 (3 << 3 | 0) carries one value and
              // tag 26 (3 << 3 | 2) a packed block. A value with high bits set takes up to five
              // bytes.
              case 24:
              case 26: {
                if (Color == null) {
                  Color = new scg::List<uint>();
                }
                input.ReadUInt32Array(tag, Color);
                break;
              }
            }
          }
        }
        #region GeneratedMessage drive

        public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (Posuv != null) {
            output.WriteFloatArray(2, Posuv);
          }
          if (Color != null) {
            output.WriteUInt32Array(3, Color);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Header is counted through ComputeMessageSize, which includes its tag and length prefix.
        /// Each colour adds its tag plus its varint length, so 0xFFFFFFFF adds 1 + 5 = 6 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (Posuv != null) {
            foreach (float element in Posuv) {
              size += pb::CodedOutputStream.ComputeFloatSize(2, element);
            }
          }
          if (Color != null) {
            foreach (uint element in Color) {
              size += pb::CodedOutputStream.ComputeUInt32Size(3, element);
            }
          }
          return size;
        }
        #endregion
      }
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code
