/*
 * A generic singleton base for a pad controller component, where T is the concrete subclass
 * itself. Input data, button assignment and vibration mode live in static fields, so every caller
 * shares one state through the static accessors. PadUpdate refreshes that state at most once per
 * frame: LateUpdate re-arms necessaryUpdate_, and the first PadUpdate clears it, advances the
 * input frame, lets the subclass read the device in PadDataUpdate, then derives the arrow data
 * from the left stick and pad. Subclasses supply the empty virtual hooks.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HidControllerBase<T> : MonoBehaviour
        where T : HidControllerBase<T> {
    public enum PadNameEnum {
        None,

        LeftAxisUp,
        LeftAxisLeft,
        LeftAxisRight,
        LeftAxisDown,
        LeftAxisButton,

        LeftPadUp,
        LeftPadLeft,
        LeftPadRight,
        LeftPadDown,

        RightAxisUp,
        RightAxisLeft,
        RightAxisRight,
        RightAxisDown,
        RightAxisButton,

        //4ボタン
        ButtonRight,
        ButtonDown,
        ButtonUp,
        ButtonLeft,

        //トリガーボタン
        ButtonL,
        ButtonR,
        ButtonZl,
        ButtonZr,

        ButtonSelect,
        ButtonStart,
    }

    public enum VibrationModeEnum {
        Off,
        Low,
        Middle,
        High,
        Random,
        Hid,
    }

    //特異的なインスタンス
    protected static T instance_ = null;

    //初期化フラグ
    protected static bool initialized_ = false;

    [HideInInspector]
    public static bool necessaryUpdate_ = true;

    public static bool UseKeyboard = false;

    [SerializeField]
    [Tooltip("Arrowデータを1フレーム捨てて斜め認識を強化するならチェックする")]
    protected bool IsEnhancedArrow_ = false;

    [SerializeField]
    [Tooltip("振動させないならチェックする")]
    protected bool IsDisableVibration_ = false;

    //入力情報
    protected static HidInputData hidInput_ = new HidInputData();

    protected static HidAssignData hidAssignData_ = null;

    //振動モード
    protected static VibrationModeEnum vibrationMode_ = VibrationModeEnum.Off;

    //access

    public static T Instance { get { return instance_; } }

    //初期化完了ならTrueを返す
    public static bool Initialized { get { return initialized_; } }

    //入力情報のセット
    public static HidInputData HidInput { get { return hidInput_; } }

    //ボタンのアサイン情報
    public static HidAssignData Assign { get { return hidAssignData_; } }

    public static VibrationModeEnum VibrationMode {
        set {
            vibrationMode_ = value;
        }
    }

    /// <summary>
    /// The first instance becomes the singleton and returns true; any later one destroys this
    /// component and returns false. Each success replaces the shared input data and reloads the
    /// default assignment, whose Version equals NowVersion.
    /// </summary>
    protected bool LoadInstance() {
        if (instance_ != null) {
            Destroy(this);
            return false;
        }
        instance_ = (T)this;

        DontDestroyOnLoad(this);

        //入力情報の初期化
        hidInput_ = new HidInputData();

        //ボタンアサインデータの生成
        hidAssignData_ = JsonUtility.FromJson<HidAssignData>(
@"
{
""Version"":201706010,
""Attack"":15,
""Cancel"":16,
""ItemMenu"":17,
""FaceDirection"":18,
""ShotArrow"":19,
""Diagonal"":20,
""MinimapChange"":23,
""FangUseSkill"":22,
""Minimap"":24,
""Help"":21,
""BirdEyeView"":14
}
");

        return true;
    }

    //フレーム由来処理(引き継ぎたいならChildから外すこと)
    private void FixedUpdate() {
        //FixedUpdate
        FixedUpdateInstance();
    }

    //フレーム由来処理(引き継ぎたいならChildから外すこと)
    private void LateUpdate() {
        //更新遅れを調整するためのフラグ
        necessaryUpdate_ = true;
    }

    //ゲーム終了時
    private void OnApplicationQuit() {
        vibrationMode_ = VibrationModeEnum.Off;
        ReleaseInstance();
    }

    public void PadUpdate(bool forceUpdate = false) {
        // forceUpdate bypasses the once-per-frame guard, so input can be read again within the
        // same frame.
        if (!forceUpdate && !HidController.necessaryUpdate_) {
            return;
        }

        necessaryUpdate_ = false;

        hidInput_.NextFrame();

        //認識段階のパッドデータをセットする
        PadDataUpdate();

        // Both arrow trackers are fed after PadDataUpdate, so they see this frame's stick and pad
        // values.
        hidInput_.Arrow.UpdateAxisData(hidInput_.LeftStick, hidInput_.Pad);
        hidInput_.RawArrow.UpdateAxisData(hidInput_.LeftStick, hidInput_.Pad);
    }

    public void ClearButtonPushed() {
        hidInput_.Button.NextFrame();
    }

    //汎用的な関数
    protected bool IfAxisOn(float value, float hitValue, int direction = 1, float sensitivity = 0.5f) {
        // The method tests whether value passes sensitivity times hitValue on the side set by
        // direction. A positive direction makes hitValue positive, a negative one makes it
        // negative, and zero keeps its sign. With value 0.6, hitValue -1 and direction 1, the
        // limit is 0.5 and the result is true. A hitValue of zero returns false, and an exact
        // match also counts as not passed.
        if (direction > 0) {
            if (hitValue < 0) {
                hitValue *= -1;
            }
        } else if (direction < 0) {
            if (hitValue > 0) {
                hitValue *= -1;
            }
        }

        if (hitValue > 0) {
            if (hitValue * sensitivity < value) {
                return true;
            }
        } else if (hitValue < 0) {
            if (value < hitValue * sensitivity) {
                return true;
            }
        }

        return false;
    }

    public virtual void SetVibrationHID(string tag) {

    }

    public virtual void ReloadSetting() {

    }

    protected virtual void FixedUpdateInstance() {
    }

    protected virtual void ReleaseInstance() {
    }

    protected virtual void PadDataUpdate() {
    }
}
