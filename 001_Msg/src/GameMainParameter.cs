/*
 * Holds the game's tuning values, with inspector defaults, in one singleton that Awake publishes.
 * DoDataInit reloads every value through DataParameterConverter, using the field's own name as the
 * key and passing a literal as the second argument. It then makes both camera limits non-negative,
 * rebuilds the camera position and rotation arrays from the individual fields, and sets isInit
 * last. Other scripts read the values through Instance; for example, DRAGameMaster copies
 * GameTotalTurn in its Awake.
 */
using UnityEngine;

public class GameMainParameter : MonoBehaviour
{
    public static GameMainParameter Instance;

    /// <summary>
    /// Set only at the end of DoDataInit, so true means every field and both camera arrays have
    /// been loaded.
    /// </summary>
    public bool isInit = false;
    
    /// <summary>
    /// Header only groups the fields in the Unity inspector and has no effect on loading.
    /// </summary>
    [Header("角色設定")]
    public int DefaultCharacterId;
    /// <summary>
    /// DRAGameMaster.Awake copies this once, so later changes do not alter a running turn count.
    /// </summary>
    public int GameTotalTurn = 50;
    /// <summary>
    /// For these movement fields, the literals passed in DoDataInit equal the initializers.
    /// </summary>
    public float CharacterMoveSpeedMin = 0.2f;
    public int MoveOverChangeToMid = 5;
    public float CharacterMoveSpeedMidWithTime= 2.0f;
    public float CharacterMoveSpeedMid = 0.1f;
    public int MoveOverChangeToMax = 11;
    public float CharacterMoveSpeedMaxWithTime= 3.0f;
    public float CharacterMoveSpeedMax = 0.05f;
    public float GoDirectionHighOffsetWhenOnStairs = 0.5f;

    [Header("場景移動")]
    public float GameCameraScrollDumpPower = 100.0f;
    public float GameCameraScrollSpeed = 10f;
    public float GameCameraScrollDumpSpeed = 0.9f;
    public float GameCameraScrollDumpMaxSpeed = 2.5f;
    public float GameCameraScrollDumpWaitTime = 0.1f;
    public float GameCameraScrollMiniDumpDistance = 0f;
    public AnimationCurve GameCameraScrollDumpCurve;

    [Header("觀察模式切換")]
    public float CameraSwitchNormalDuration = 0.5f;
    public float CameraSwitchMovingDuration = 0.5f;
    
    [Header("觀察模式縮放")]
    public float CameraZoomMin = 30f;
    public float CameraZoomMax = 70f;
    public float CameraZoomChangeSpeed = 50f;
    public float CameraZoomPreFrameChangeValue = 5f;
    
    [Header("觀察模式震動演出相關")]
    public float AfterThrowZoomOutHight = 20f;
    public float AfterThrowZoomOutSpeed = 0.1f;
    
    [Header("觀察模式畫面範圍")]
    public float CameraMoveHorizontalLimit = 300f;
    public float CameraMoveVerticalLimit = 300f;
    
    [Header("動畫速度相關")]
    public float Anim_CharacterIdleSpeed = 1;
    public float Anim_CharacterMovingSpeed = 6.5f;
    public float Anim_CharacterHappySpeed = 1;
    public float Anim_CharacterSadSpeed = 1;
    
    [Header("開發用")]
    public Vector3 GameCameraScrollDirection = new Vector3(-1, 1, -1);
    public bool AllowCameraMoveAtThrowDice = true;
    public bool AllowCreatePlayerFootPrint = true;
    
    [Header("角色培育")]
    public int[] CharacterLearnSkillLimitByRarity = new[] {2,3,4,5,99};
    public int CharacterMaxLevel = 100;
    
    [Header("道具系統")]
    public int CardBagMaxStacks = 5;

    /// <summary>
    /// Both arrays stay empty until DoDataInit fills each with five entries in the same order.
    /// </summary>
    [Header("鏡頭設定")]
    public Vector3[] CameraPositionSettings = new Vector3[] { };
    public Vector3[] CameraRotationSettings = new Vector3[] { };
    
    /// <summary>
    /// These five position and rotation pairs feed the two camera arrays. A change here reaches the
    /// arrays only through DoDataInit.
    /// </summary>
    public Vector3 NormalCameraPosition = new Vector3(-4.12f, 7f,17f);
    public Vector3 NormalCameraRotation = new Vector3(0.16f, 0f,-0.09f);
    
    public Vector3 Dungeon_01_CameraPosition = new Vector3(-4.12f, 12f,17f);
    public Vector3 Dungeon_01_CameraRotation = new Vector3(0.16f, 0f,-0.09f);

    public Vector3 Dungeon_02_CameraPosition = new Vector3(-4.12f, 12f,17f);
    public Vector3 Dungeon_02_CameraRotation = new Vector3(0.16f, 0f,-0.09f);

    public Vector3 Dungeon_03_CameraPosition = new Vector3(-4.12f, 12f,17f);
    public Vector3 Dungeon_03_CameraRotation = new Vector3(0.16f, 0f,-0.09f);
    
    public Vector3 CustomCamera_CameraPosition = new Vector3(-4.12f, 12f,17f);
    public Vector3 CustomCamera_CameraRotation = new Vector3(0.16f, 0f,-0.09f);

    [Header("公式用設定")]
    public int[] CardPropertyupByRank = new[] { 2, 4, 6, 10 };
    
    public void Awake()
    {
        // Each new instance replaces Instance. Values are loaded only when DoDataInit is called,
        // not here.
        Instance = this;
    }

    /// <summary>
    /// Must run before DRAGameMaster.Awake for GameTotalTurn to take effect there. Most literals
    /// below equal the field initializers; the exceptions are noted.
    /// </summary>
    public void DoDataInit()
    {
        GameTotalTurn = DataParameterConverter.GetMainGameDataByDataKey("GameTotalTurn", 50);

        DefaultCharacterId = DataParameterConverter.GetMainGameDataByDataKey("DefaultCharacterId", 1);
        
        CharacterMoveSpeedMin = DataParameterConverter.GetMainGameDataByDataKey("CharacterMoveSpeedMin", 0.2f);
        
        MoveOverChangeToMid = DataParameterConverter.GetMainGameDataByDataKey("MoveOverChangeToMid", 5);
        
        CharacterMoveSpeedMidWithTime = DataParameterConverter.GetMainGameDataByDataKey("CharacterMoveSpeedMidWithTime", 2);
        
        CharacterMoveSpeedMid = DataParameterConverter.GetMainGameDataByDataKey("CharacterMoveSpeedMid", 0.1f);

        MoveOverChangeToMax = DataParameterConverter.GetMainGameDataByDataKey("MoveOverChangeToMax", 11);
        
        CharacterMoveSpeedMaxWithTime = DataParameterConverter.GetMainGameDataByDataKey("CharacterMoveSpeedMaxWithTime", 3);
        
        CharacterMoveSpeedMax = DataParameterConverter.GetMainGameDataByDataKey("CharacterMoveSpeedMax", 0.05f);

        GoDirectionHighOffsetWhenOnStairs = DataParameterConverter.GetMainGameDataByDataKey("GoDirectionHighOffsetWhenOnStairs", 0.5f);
        
        GameCameraScrollSpeed = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollSpeed", 10f);
        
        GameCameraScrollDumpPower = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollDumpPower", 100);

        GameCameraScrollDumpSpeed = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollDumpSpeed", 0.9f);

        GameCameraScrollDumpMaxSpeed = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollDumpMaxSpeed", 2.5f);
        
        GameCameraScrollDumpWaitTime = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollDumpWaitTime", 0.1f);

        GameCameraScrollMiniDumpDistance = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollMiniDumpDistance", 0f);
        
        CameraSwitchNormalDuration = DataParameterConverter.GetMainGameDataByDataKey("CameraSwitchNormalDuration", 0.5f);
        
        // The literal 0.25 here differs from the 0.5 initializer.
        CameraSwitchMovingDuration = DataParameterConverter.GetMainGameDataByDataKey("CameraSwitchMovingDuration", 0.25f);

        // The zoom literals here (5, 30 and 10) are lower than the initializers (30, 70 and 50).
        CameraZoomMin = DataParameterConverter.GetMainGameDataByDataKey("CameraZoomMin", 5f);
        
        CameraZoomMax = DataParameterConverter.GetMainGameDataByDataKey("CameraZoomMax", 30f);
        
        CameraZoomChangeSpeed = DataParameterConverter.GetMainGameDataByDataKey("CameraZoomChangeSpeed", 10f);
        
        CameraZoomPreFrameChangeValue = DataParameterConverter.GetMainGameDataByDataKey("CameraZoomPreFrameChangeValue", 5f);
        
        AfterThrowZoomOutHight = DataParameterConverter.GetMainGameDataByDataKey("AfterThrowZoomOutHight", 20f);
        
        AfterThrowZoomOutSpeed = DataParameterConverter.GetMainGameDataByDataKey("AfterThrowZoomOutSpeed", 0.1f);
        
        CameraMoveHorizontalLimit = DataParameterConverter.GetMainGameDataByDataKey("CameraMoveHorizontalLimit", 300f);
        
        // A negative limit is replaced by its magnitude, so -250 becomes 250; the vertical limit
        // below follows the same rule.
        if (CameraMoveHorizontalLimit < 0)
        {
            CameraMoveHorizontalLimit = Mathf.Abs(CameraMoveHorizontalLimit);
        }
        
        CameraMoveVerticalLimit = DataParameterConverter.GetMainGameDataByDataKey("CameraMoveVerticalLimit", 300f);
        
        if (CameraMoveVerticalLimit < 0)
        {
            CameraMoveVerticalLimit = Mathf.Abs(CameraMoveVerticalLimit);
        }
        
        Anim_CharacterIdleSpeed = DataParameterConverter.GetMainGameDataByDataKey("Anim_CharacterIdleSpeed", 1f);
        
        Anim_CharacterMovingSpeed = DataParameterConverter.GetMainGameDataByDataKey("Anim_CharacterMovingSpeed", 6.5f);
        
        Anim_CharacterHappySpeed = DataParameterConverter.GetMainGameDataByDataKey("Anim_CharacterHappySpeed", 1f);
        
        Anim_CharacterSadSpeed = DataParameterConverter.GetMainGameDataByDataKey("Anim_CharacterSadSpeed", 1f);
        
        GameCameraScrollDirection = DataParameterConverter.GetMainGameDataByDataKey("GameCameraScrollDirection", new Vector3(-1, 1, -1));
        
        AllowCameraMoveAtThrowDice = DataParameterConverter.GetMainGameDataByDataKey("AllowCameraMoveAtThrowDice", true);

        AllowCreatePlayerFootPrint = DataParameterConverter.GetMainGameDataByDataKey("AllowCreatePlayerFootPrint", true);

        CharacterLearnSkillLimitByRarity = DataParameterConverter.GetMainGameDataByDataKey("CharacterLearnSkillLimitByRarity", new int[] {2,3,4,5,99});
        
        CharacterMaxLevel = DataParameterConverter.GetMainGameDataByDataKey("CharacterMaxLevel", 100);
        
        CardBagMaxStacks = DataParameterConverter.GetMainGameDataByDataKey("CardBagMaxStacks", 5);
        
        CardPropertyupByRank = DataParameterConverter.GetMainGameDataByDataKey("CardPropertyupByRank", new[] { 2, 4, 6, 10 });
        
        NormalCameraPosition = DataParameterConverter.GetMainGameDataByDataKey("NormalCameraPosition", new Vector3(-4.12f, 7f,17f));
        
        NormalCameraRotation = DataParameterConverter.GetMainGameDataByDataKey("NormalCameraRotation", new Vector3(0.16f, 0f,-0.09f));
        
        Dungeon_01_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_01_CameraPosition", new Vector3(-4.12f, 12f,17f));
        
        Dungeon_01_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_01_CameraRotation", new Vector3(0.16f, 0f,-0.09f));

        Dungeon_02_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_02_CameraPosition", new Vector3(-4.12f, 12f,17f));
        
        Dungeon_02_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_02_CameraRotation", new Vector3(0.16f, 0f,-0.09f));

        Dungeon_03_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_03_CameraPosition", new Vector3(-4.12f, 12f,17f));
        
        Dungeon_03_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey("Dungeon_03_CameraRotation", new Vector3(0.16f, 0f,-0.09f));

        CustomCamera_CameraPosition = DataParameterConverter.GetMainGameDataByDataKey("CustomCamera_CameraPosition", new Vector3(-4.12f, 12f,17f));
        
        CustomCamera_CameraRotation = DataParameterConverter.GetMainGameDataByDataKey("CustomCamera_CameraRotation", new Vector3(0.16f, 0f,-0.09f));

        // Vector3 is a struct, so the arrays hold copies. Changing a single camera field
        // afterwards does not change the arrays until DoDataInit runs again. Index 0 is Normal, 1
        // to 3 are the three dungeons and 4 is the custom camera.
        CameraPositionSettings = new[]
        {
          NormalCameraPosition,
          Dungeon_01_CameraPosition,
          Dungeon_02_CameraPosition,
          Dungeon_03_CameraPosition,
          CustomCamera_CameraPosition
        };

        // Must keep the same order as CameraPositionSettings so that one index selects a matching
        // position and rotation pair.
        CameraRotationSettings = new[]
        {
            NormalCameraRotation,
            Dungeon_01_CameraRotation,
            Dungeon_02_CameraRotation,
            Dungeon_03_CameraRotation,
            CustomCamera_CameraRotation
        };

        isInit = true;
    }
}
