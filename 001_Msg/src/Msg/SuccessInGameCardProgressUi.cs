/*
 * Encodes a card-progress UI step as a protobuf message, with the Mode enum as field 1 and a
 * nested DrsVector2 PlayerPos as field 2. ParseFrom makes a fresh instance and MergeFrom fills it
 * tag by tag, skipping unknown tags. WriteTo and CalcSerializedSize share one set of conditions,
 * so SerializedSize matches the written bytes.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
public sealed class SuccessInGameCardProgressUi : pb::Message {
  public static class Types {
    /// <summary>
    /// Values 1 to 19 each fit in one varint byte, so a set Mode adds 2 bytes, and None stays off
    /// the wire.
    /// </summary>
    public enum Mode {
      None = 0,
      MoveStraightInit = 1, // 直線移動（停止命令あり）初期化
      MoveStSelectInit = 2, // 直線移動（停止命令あり）停止位置選択初期化
      MoveStSelect = 3, // 直線移動（停止命令あり）停止位置選択
      MoveStYesNoInit = 4, // 直線移動（停止命令あり）Yes/No初期化
      MoveStYesNo = 5, // 直線移動（停止命令あり）Yes/No
      MoveStraight = 6, // 直線移動実行（停止命令なし）
      MoveToNpcinit = 7, // NPC移動初期化
      MoveToNpc = 8, // NPC移動実行
      NpcHide = 9, // NPC目覚し非表示
      NpcWaitDisplayAnimH = 10, // NPC目覚し表示アニメ待ち
      NpcDrawLots = 11, // 目覚しくじ引き発動
      NpcWaitDisplayAnimD = 12, // NPC目覚し終了表示アニメ待ち
      JumpInit = 13, // ねこワープ初期化
      JumpStart = 14, // ねこワープ開始
      JumpFadeOut = 15, // ねこワープFadeOut
      JumpWait = 16, // ねこワープウエイト
      JumpLoadStage = 17, // ねこワープステージロード
      JumpFadeIn = 18, // ねこワープFadeIn
      JumpFall = 19, // ねこワープ落下
    }

  }
  #region Fields
  public SuccessInGameCardProgressUi.Types.Mode Mode;
  public DrsVector2 PlayerPos = new DrsVector2();
  #endregion

  #region Singleton
  public SuccessInGameCardProgressUi() {
  }

  /// <summary>
  /// Finish has an empty body here, so this method and CreateEmpty return equal objects, each with
  /// its own fresh PlayerPos.
  /// </summary>
  public static SuccessInGameCardProgressUi CreateInstance() {
    SuccessInGameCardProgressUi instance = new SuccessInGameCardProgressUi();
    instance.Finish();
    return instance;
  }

  public static SuccessInGameCardProgressUi CreateEmpty() {
    return new SuccessInGameCardProgressUi();
  }

  public static SuccessInGameCardProgressUi DefaultInstance {
    get { return defaultInstance; }
  }
  private static readonly SuccessInGameCardProgressUi defaultInstance = new SuccessInGameCardProgressUi();
  #endregion

  #region Initialpb
  public override void Init() {
  }

  public override void Finish() {
  }
  #endregion
  #region Utility methods
  public static SuccessInGameCardProgressUi ParseFrom(byte[] data) {
    SuccessInGameCardProgressUi instance = CreateInstance();
    instance.MergeFrom(data);
    return instance;
  }

  public static SuccessInGameCardProgressUi ParseFrom(global::System.IO.Stream input) {
    SuccessInGameCardProgressUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }

  public static SuccessInGameCardProgressUi ParseFrom(pb::CodedInputStream input) {
    SuccessInGameCardProgressUi instance = CreateInstance();
    instance.MergeFrom(input);
    return instance;
  }
  #endregion

  #region Merge from methods
  public override void MergeFrom(pb::CodedInputStream input) {
    uint tag = 0;
    // The loop ends when ReadTag reports no further tag, or early on an end-group tag. Tag 0 is
    // rejected as invalid because no field is numbered 0.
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
          input.ReadEnum(ref Mode);
          break;
        }
        case 18: {
          // Reads into the PlayerPos instance this object already holds instead of allocating a
          // new one.
          input.ReadMessage(PlayerPos);
          break;
        }
      }
    }
  }
  #endregion

  #region Serialize
  public override void WriteTo(pb::CodedOutputStream output) {
    if ((Mode) != SuccessInGameCardProgressUi.Types.Mode.None) {
      output.WriteEnum(1, (int) Mode, Mode);
    }
    // PlayerPos starts non-null, so it is written even at its default. A DrsVector2 whose body is
    // 0 bytes still costs 2 bytes: tag 18 and length 0.
    if (PlayerPos != null) {
      output.WriteMessage(2, PlayerPos);
    }
  }

  public override int SerializedSize {
    get { return CalcSerializedSize(); }
  }

  /// <summary>
  /// Recomputed on every SerializedSize read with no caching, so it reflects any field change made
  /// since the last call.
  /// </summary>
  private int CalcSerializedSize() {
    int size = 0;
    if ((Mode) != SuccessInGameCardProgressUi.Types.Mode.None) {
      size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
    }
    if (PlayerPos != null) {
      size += pb::CodedOutputStream.ComputeMessageSize(2, PlayerPos);
    }
    return size;
  }
  #endregion

}
}

#endregion Designer generated code
