/*
 * Describes the settings for drawing with one shader as a protocol buffer message: shader names
 * and table ids, a flash pixel-shader type, mask texture paths and mask geometry, blend factors
 * and functions, an alpha test, and a render queue. The blend, compare and table-id enums give the
 * value sets for those fields and are sent as their integer values. MergeFrom in ShaderParam fills
 * the fields by wire tag. WriteTo and CalcSerializedSize emit fields 1 to 22 in order, leaving out
 * any field that still holds its default. GameFlashStruct has no fields of its own and only holds
 * the GameFlashParameterStatus bit values.
 */
#pragma warning disable 1591, 0612, 3021

#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages

namespace Msg {
  /// <summary>
  /// Index into ShaderManager's pixel shader table; Max means unset.
  /// </summary>
  public enum Sp2PixelShaderTableId {
    SP2PixelShaderTableIdMax = 56,
  }

  /// <summary>
  /// Index into ShaderManager's vertex shader table.
  /// </summary>
  public enum Sp2VertexShaderTableId {
    /// <summary>
    /// Zero is also the default of VertexShaderId, so this id is never written and comes back on
    /// read only as the default.
    /// </summary>
    SP2VertexShaderTableIdZero = 0,
    SP2VertexShaderTableIdMax = 66,
  }

  public enum SpDrawStateBlend {
    /// <summary>
    /// WriteTo skips zero enums, so a blend factor of Zero is never encoded, and the reader's
    /// default supplies the same value.
    /// </summary>
    SpDrawStateBlendZero = 0,
    SpDrawStateBlendOne = 1,
    SpDrawStateBlendSrcColor = 2,
    SpDrawStateBlendInvSrcColor = 3,
    SpDrawStateBlendSrcAlpha = 4,
    SpDrawStateBlendInvSrcAlpha = 5,
    SpDrawStateBlendDestColor = 6,
    SpDrawStateBlendInvDestColor = 7,
    SpDrawStateBlendDestAlpha = 8,
    SpDrawStateBlendInvDestAlpha = 9,
    SpDrawStateBlendSrcAlphaSaturate = 10,
  }

  /// <summary>
  /// Used for both BlendFuncColor and BlendFuncAlpha. Add (0) is the value either one has when its
  /// field is absent.
  /// </summary>
  public enum SpDrawStateBlendFunc {
    SpDrawStateBlendFuncAdd = 0,
    SpDrawStateBlendFuncSub = 1,
    SpDrawStateBlendFuncMin = 2,
    SpDrawStateBlendFuncMax = 3,
    SpDrawStateBlendFuncReverseSub = 4,
  }

  /// <summary>
  /// The default 0 is Never. A ShaderParam decoded without field 20 therefore carries Never in
  /// AlphaTestFunc even when AlphaTestEnabled is true.
  /// </summary>
  public enum SpDrawStateCmpFunc {
    SpDrawStateCmpNever = 0,
    SpDrawStateCmpLess = 1,
    SpDrawStateCmpEqual = 2,
    SpDrawStateCmpLessEqual = 3,
    SpDrawStateCmpGreater = 4,
    SpDrawStateCmpNotEqual = 5,
    SpDrawStateCmpGreaterEqual = 6,
  }

  /// <summary>
  /// Every field is public and mutable. MergeFrom overwrites the scalars and appends to the two
  /// float lists.
  /// </summary>
  public sealed class ShaderParam : pb::Message {
    public ShaderParam() {
    }
    /// <summary>
    /// Shared by every caller of DefaultInstance, so changes made to it are seen everywhere.
    /// </summary>
    private static readonly ShaderParam defaultInstance = new ShaderParam();
    /// <summary>
    /// The strings start as "" so that the != "" tests in WriteTo leave them out until they are
    /// set.
    /// </summary>
    public string PixelShaderName = "";
    public string VertexShaderName = "";
    public FlashPixelShaderType FlashPixelShaderType;
    public Sp2PixelShaderTableId PixelShaderId;
    public Sp2VertexShaderTableId VertexShaderId;
    public int ExShaderParam;
    public bool IsMaskShader;
    public string MaskTextureSrdPath = "";
    public string MaskTextureFilePath = "";
    /// <summary>
    /// MaskPosition and MaskVert are flat float lists, and parsing appends whatever count arrives
    /// without checking it.
    /// </summary>
    public scg::List<float> MaskPosition = new scg::List<float>();
    public scg::List<float> MaskVert = new scg::List<float>();
    public float SpAlpha;
    public SpDrawStateBlend BlendParamSrcColor;
    public SpDrawStateBlend BlendParamDestColor;
    public SpDrawStateBlend BlendParamSrcAlpha;
    public SpDrawStateBlend BlendParamDestAlpha;
    public SpDrawStateBlendFunc BlendFuncColor;
    public SpDrawStateBlendFunc BlendFuncAlpha;
    public bool AlphaTestEnabled;
    public SpDrawStateCmpFunc AlphaTestFunc;
    public float AlphaTestRef;
    public int RenderQueue;
    public static ShaderParam CreateInstance()
    {
      var result = new ShaderParam();
      result.Finish();
      return result;
    }
    public static ShaderParam CreateEmpty()
    {
      return new ShaderParam();
    }
    
    public static ShaderParam DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Starts from a fresh instance, so the mask lists begin empty. The byte-array and Stream
    /// overloads pass the data to the base class's MergeFrom.
    /// </summary>
    public static ShaderParam ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ShaderParam ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ShaderParam ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Loops until the input is exhausted. It throws on tag 0, returns at an end-group tag, and
    /// skips tags it does not know. A scalar seen twice keeps its last value.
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
          // Tags 10 and 18 are fields 1 and 2 as length-delimited strings (field << 3 | 2). Tags
          // 66 and 74 further down follow the same rule for fields 8 and 9.
          case 10: {
            input.ReadString(ref PixelShaderName);
            break;
          }
          case 18: {
            input.ReadString(ref VertexShaderName);
            break;
          }
          case 24: {
            input.ReadEnum(ref FlashPixelShaderType);
            break;
          }
          case 32: {
            input.ReadEnum(ref PixelShaderId);
            break;
          }
          case 40: {
            input.ReadEnum(ref VertexShaderId);
            break;
          }
          case 48: {
            input.ReadInt32(ref ExShaderParam);
            break;
          }
          case 56: {
            input.ReadBool(ref IsMaskShader);
            break;
          }
          case 66: {
            input.ReadString(ref MaskTextureSrdPath);
            break;
          }
          case 74: {
            input.ReadString(ref MaskTextureFilePath);
            break;
          }
          // Field 10 accepts tag 85 (10 << 3 | 5, one float) or tag 82 (10 << 3 | 2, a packed
          // block). Field 11 does the same with tags 93 and 90.
          case 82:
          case 85: {
            if (MaskPosition == null) {
              MaskPosition = new scg::List<float>();
            }
            input.ReadFloatArray(tag, MaskPosition);
            break;
          }
          case 90:
          case 93: {
            if (MaskVert == null) {
              MaskVert = new scg::List<float>();
            }
            input.ReadFloatArray(tag, MaskVert);
            break;
          }
          // Tag 101 is field 12 as a fixed 32-bit value: 12 << 3 | 5 = 96 + 5 = 101.
          case 101: {
            input.ReadFloat(ref SpAlpha);
            break;
          }
          case 104: {
            input.ReadEnum(ref BlendParamSrcColor);
            break;
          }
          case 112: {
            input.ReadEnum(ref BlendParamDestColor);
            break;
          }
          case 120: {
            input.ReadEnum(ref BlendParamSrcAlpha);
            break;
          }
          // From field 16 onward the tag exceeds 127 (16 << 3 = 128), so it takes two bytes as a
          // varint.
          case 128: {
            input.ReadEnum(ref BlendParamDestAlpha);
            break;
          }
          case 136: {
            input.ReadEnum(ref BlendFuncColor);
            break;
          }
          case 144: {
            input.ReadEnum(ref BlendFuncAlpha);
            break;
          }
          case 152: {
            input.ReadBool(ref AlphaTestEnabled);
            break;
          }
          case 160: {
            input.ReadEnum(ref AlphaTestFunc);
            break;
          }
          // 173 is 21 << 3 | 5 (the float AlphaTestRef), and the next tag, 176, is 22 << 3 | 0
          // (the varint RenderQueue).
          case 173: {
            input.ReadFloat(ref AlphaTestRef);
            break;
          }
          case 176: {
            input.ReadInt32(ref RenderQueue);
            break;
          }
        }
      }
    }
    #region GeneratedMessage drive

    /// <summary>
    /// Writes fields in ascending number, each one only when it differs from its default. For
    /// example, SpAlpha 0.5 produces field 12, while SpAlpha 0 writes nothing and reads back as 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (PixelShaderName != "") {
        output.WriteString(1, PixelShaderName);
      }
      if (VertexShaderName != "") {
        output.WriteString(2, VertexShaderName);
      }
      if ((int) FlashPixelShaderType != 0) {
        output.WriteEnum(3, (int) FlashPixelShaderType, FlashPixelShaderType);
      }
      if ((int) PixelShaderId != 0) {
        output.WriteEnum(4, (int) PixelShaderId, PixelShaderId);
      }
      if ((int) VertexShaderId != 0) {
        output.WriteEnum(5, (int) VertexShaderId, VertexShaderId);
      }
      if (ExShaderParam != 0) {
        output.WriteInt32(6, ExShaderParam);
      }
      if (IsMaskShader) {
        output.WriteBool(7, IsMaskShader);
      }
      if (MaskTextureSrdPath != "") {
        output.WriteString(8, MaskTextureSrdPath);
      }
      if (MaskTextureFilePath != "") {
        output.WriteString(9, MaskTextureFilePath);
      }
      if (MaskPosition != null) {
        output.WriteFloatArray(10, MaskPosition);
      }
      if (MaskVert != null) {
        output.WriteFloatArray(11, MaskVert);
      }
      // -0f compares equal to 0F, so negative zero is dropped and reads back as positive zero. NaN
      // compares unequal to 0F and is written.
      if (SpAlpha != 0F) {
        output.WriteFloat(12, SpAlpha);
      }
      if ((int) BlendParamSrcColor != 0) {
        output.WriteEnum(13, (int) BlendParamSrcColor, BlendParamSrcColor);
      }
      if ((int) BlendParamDestColor != 0) {
        output.WriteEnum(14, (int) BlendParamDestColor, BlendParamDestColor);
      }
      if ((int) BlendParamSrcAlpha != 0) {
        output.WriteEnum(15, (int) BlendParamSrcAlpha, BlendParamSrcAlpha);
      }
      if ((int) BlendParamDestAlpha != 0) {
        output.WriteEnum(16, (int) BlendParamDestAlpha, BlendParamDestAlpha);
      }
      if ((int) BlendFuncColor != 0) {
        output.WriteEnum(17, (int) BlendFuncColor, BlendFuncColor);
      }
      if ((int) BlendFuncAlpha != 0) {
        output.WriteEnum(18, (int) BlendFuncAlpha, BlendFuncAlpha);
      }
      if (AlphaTestEnabled) {
        output.WriteBool(19, AlphaTestEnabled);
      }
      if ((int) AlphaTestFunc != 0) {
        output.WriteEnum(20, (int) AlphaTestFunc, AlphaTestFunc);
      }
      if (AlphaTestRef != 0F) {
        output.WriteFloat(21, AlphaTestRef);
      }
      if (RenderQueue != 0) {
        output.WriteInt32(22, RenderQueue);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    
    /// <summary>
    /// Each guard mirrors the one in WriteTo. If a field is added to one method but not the other,
    /// the length an enclosing message writes for this one will no longer match the bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (PixelShaderName != "") {
        size += pb::CodedOutputStream.ComputeStringSize(1, PixelShaderName);
      }
      if (VertexShaderName != "") {
        size += pb::CodedOutputStream.ComputeStringSize(2, VertexShaderName);
      }
      if ((int) FlashPixelShaderType != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(3, (int) FlashPixelShaderType);
      }
      if ((int) PixelShaderId != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(4, (int) PixelShaderId);
      }
      if ((int) VertexShaderId != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(5, (int) VertexShaderId);
      }
      if (ExShaderParam != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, ExShaderParam);
      }
      if (IsMaskShader) {
        size += pb::CodedOutputStream.ComputeBoolSize(7, IsMaskShader);
      }
      if (MaskTextureSrdPath != "") {
        size += pb::CodedOutputStream.ComputeStringSize(8, MaskTextureSrdPath);
      }
      if (MaskTextureFilePath != "") {
        size += pb::CodedOutputStream.ComputeStringSize(9, MaskTextureFilePath);
      }
      if (MaskPosition != null) {
        // Counts one tagged float per element. Field 10's tag fits in one byte, so each element
        // adds 1 + 4 = 5 bytes, and four MaskPosition values add 20.
        foreach (float element in MaskPosition) {
          size += pb::CodedOutputStream.ComputeFloatSize(10, element);
        }
      }
      if (MaskVert != null) {
        foreach (float element in MaskVert) {
          size += pb::CodedOutputStream.ComputeFloatSize(11, element);
        }
      }
      if (SpAlpha != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(12, SpAlpha);
      }
      if ((int) BlendParamSrcColor != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(13, (int) BlendParamSrcColor);
      }
      if ((int) BlendParamDestColor != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(14, (int) BlendParamDestColor);
      }
      if ((int) BlendParamSrcAlpha != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(15, (int) BlendParamSrcAlpha);
      }
      if ((int) BlendParamDestAlpha != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(16, (int) BlendParamDestAlpha);
      }
      if ((int) BlendFuncColor != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(17, (int) BlendFuncColor);
      }
      if ((int) BlendFuncAlpha != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(18, (int) BlendFuncAlpha);
      }
      if (AlphaTestEnabled) {
        size += pb::CodedOutputStream.ComputeBoolSize(19, AlphaTestEnabled);
      }
      if ((int) AlphaTestFunc != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(20, (int) AlphaTestFunc);
      }
      if (AlphaTestRef != 0F) {
        size += pb::CodedOutputStream.ComputeFloatSize(21, AlphaTestRef);
      }
      if (RenderQueue != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(22, RenderQueue);
      }
      return size;
    }
    #endregion
  }

  /// <summary>
  /// Has no fields. MergeFrom skips every tag it meets, WriteTo writes nothing, and SerializedSize
  /// is 0.
  /// </summary>
  public sealed class GameFlashStruct : pb::Message {
    public GameFlashStruct() {
    }
    private static readonly GameFlashStruct defaultInstance = new GameFlashStruct();
    public static GameFlashStruct CreateInstance()
    {
      var result = new GameFlashStruct();
      result.Finish();
      return result;
    }
    public static GameFlashStruct CreateEmpty()
    {
      return new GameFlashStruct();
    }
    
    public static GameFlashStruct DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static GameFlashStruct ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static GameFlashStruct ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static GameFlashStruct ParseFrom(pb::CodedInputStream input) {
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
    
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }
    #endregion
    #region Nested types
    public static class Types {
      /// <summary>
      /// Status bit flags of a flash sprite.
      /// </summary>
      public enum GameFlashParameterStatus {
        /// <summary>
        /// Each member is a single bit, so values combine with |. For example, Texture |
        /// AlphaEnable = 1 + 16384 = 16385. The enum has no Flags attribute, so ToString on such a
        /// combination prints the number.
        /// </summary>
        GameFlashParameterStatusTexture = 1 << 0,
        GameFlashParameterStatusTransAdd = 1 << 10,
        GameFlashParameterStatusTransSub = 1 << 11,
        GameFlashParameterStatusMaskBase = 1 << 12,
        GameFlashParameterStatusMaskTexture = 1 << 13,
        GameFlashParameterStatusAlphaEnable = 1 << 14,
        GameFlashParameterStatusTransMulti = 1 << 18,
        GameFlashParameterStatusRenderTargetObject = 1 << 20,
        GameFlashParameterStatus3D = 1 << 21,
      }
    }
    #endregion
  }

}

#endregion Messages


#endregion Designer generated code
