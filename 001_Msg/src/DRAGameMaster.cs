/*
 * Runs the board turn loop. Each frame, Update drives the active explore camera controller and
 * then DoMoveCheck. DoMoveCheck turns a left click on a walkable tile into a player move, or into
 * a teleport after a card with ID 29. The remaining-turn counter starts from GameMainParameter and
 * can be replaced by saved data through LoadData followed by CheckSaveData. CostGameTurn and
 * CostGameTurnSilent reduce the counter, tick the card log and bag, and save. UseCard builds a
 * card object by reflection and runs its coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using DraIkuseiEnums;

public class DRAGameMaster : MonoBehaviour
{
    public static DRAGameMaster Instance = null;

    public MapDataLoader mapLoader;
    public Camera mainCamera;
    public MainGameCameraStateMachine mainGameCameraStateMachine;

    public int canMoveAmount = 0;
    public int lastThrowDiceNumber = 0;
    public LayerMask hitWorkableLayer;
    public bool isCameraMoving = false;
    public bool isCameraScaling = false;
    public bool isLockDiceResult = false;
    public bool isAllowCameraMove = false;
    public bool isCardEffectExecuted = false;

    public int DebugDiceResult = 0;
    public int DebugDicepower = 1;
    public int RemainTurn => remainTurn_;

    private int remainTurn_ = 50;

    public void Awake()
    {
        Instance = this;
        // GameMainParameter.Instance must already be assigned here. If its DoDataInit has not run
        // yet, the inspector value of GameTotalTurn is used.
        remainTurn_ = GameMainParameter.Instance.GameTotalTurn;
    }

    public DraPlayer Player;

    public Transform CameraFollowAndAimTarget;
    public InGameSaveData DRA_INGAME_SAVE_DATA = null;
    /// <summary>
    /// Call this after LoadData; only then does the saved LeftTurn replace the turn count set in
    /// Awake.
    /// </summary>
    public void CheckSaveData()
    {
        if (DRA_INGAME_SAVE_DATA != null)
        {
            Debug.Log(JsonUtility.ToJson(DRA_INGAME_SAVE_DATA));

            remainTurn_ = DRA_INGAME_SAVE_DATA.LeftTurn;
        }
    }


    public void Update()
    {
        if(mainGameCameraStateMachine.currentxploreCameraController)
        {
            // While the debug menu is open or a browser page is stacked, this return skips both
            // the camera update and DoMoveCheck for the frame, unless isAllowCameraMove is set.
            if ((MonoSingleton<DebugMenu>.Instance.MenuPanel.activeInHierarchy || MonoSingleton<Browser>.Instance.PageTop.transform.childCount > 0 ) && !isAllowCameraMove)
            {
                return;
            }
            
            mainGameCameraStateMachine.currentxploreCameraController.DoUpdate();
        }
        DoMoveCheck();
    }

    /// <summary>
    /// A click is acted on only on the frame the button goes down, and only while the player stands
    /// still, at least one move is left and the camera state machine is not moving.
    /// </summary>
    public void DoMoveCheck()
    {
        //判斷玩家是否有點下滑鼠
        if (Input.GetMouseButtonDown(0) && Player != null && !Player.isMoving && canMoveAmount >= 1)
        {
            // 判斷畫面沒有在移動
            if (mainGameCameraStateMachine.isCameraMoveing)
            {
                return;
            }

            //判斷可行走的Layer 是否有Hit到
            if (Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out var _hitInfo, Mathf.Infinity, (int)hitWorkableLayer))
            {
                //利用Debug的功能畫出射線
                Debug.DrawLine(mainCamera.transform.position, _hitInfo.transform.position, Color.red, 1);

                // The ray has unlimited length and hits only colliders on hitWorkableLayer. A hit
                // without a Masu component is ignored, as is a tile outside the move hints.
                var hitMasu = _hitInfo.transform.GetComponent<Masu>();

                if (hitMasu)
                {
                    if(!Player.moveDirectionHint.IsHitMoveableMaus(hitMasu))
                    {
                        return;
                    }

                    // A click that arrives while isCameraMoving is set only clears the flag, so a
                    // second click is needed to move.
                    if (isCameraMoving)
                    {
                        isCameraMoving = false;
                        return;
                    }

                    if (MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.LastUsedCard != null)
                    {
                        // isCardEffectExecuted limits this to one teleport per card use.
                        // UseTeleportationCard sets it before its coroutine starts. Otherwise,
                        // when auto move applies, the player heads to the tile returned by
                        // GetAutoMoveNextMasu instead of the clicked one.
                        if (!isCardEffectExecuted && MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.LastUsedCard.m_ID == 29)
                        {
                            UseTeleportationCard(hitMasu);

                            return;
                        }
                    }


                    //判斷走到十字路口一定要選方向
                    if (Player.CheckIsCanAutoMove(hitMasu))
                    {
                        var result = Player.GetAutoMoveNextMasu();

                        Player.caculateGoDirectionAndStartMoveAction(result.masu);
                    }
                    else
                    {
                        Player.caculateGoDirectionAndStartMoveAction(hitMasu);
                    }



                }

            }


        }
    }

    public void CostGameTurn()
    {
        // Floors at zero, so a call with 0 turns left keeps 0 while still ticking the cards,
        // saving and playing the sound.
        remainTurn_--;
        if(remainTurn_ <= 0)
        {
            remainTurn_ = 0;
        }

        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.TurnCost();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.TurnCost();

        //刷新回合數
        TalentPlanGame.Instance.UpdateTurnInfo();

        MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);

        AudioSystem.PlaySe("V3_SE_154");
    }
    /// <summary>
    /// Subtracts costTurn in one step with no UI refresh or sound, but ticks the card log and bag
    /// only once. With costTurn 3 and 2 turns left, the result is 0 and one TurnCost call each.
    /// </summary>
    public void CostGameTurnSilent(int costTurn)
    {
        remainTurn_ -= costTurn;
        if (remainTurn_ <= 0)
        {
            remainTurn_ = 0;
        }

        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.TurnCost();
        MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.TurnCost();

        MonoSingleton<DRAUserData>.Instance.IkuseiData.DoSave(true);

    }
    public void GameEnd()
    {
        // Unlike the cost methods, this saves nothing and does not tick the cards.
        remainTurn_ = 0;

        //刷新回合數
        TalentPlanGame.Instance.UpdateTurnInfo();
    }

    #region 相機操作

    public void DoResetCameraPosition()
    {
        // SetParent keeps world position by default, so the position is set afterwards to place
        // the target on the player without making it the player's child.
        CameraFollowAndAimTarget.SetParent(Player.transform.parent);
        CameraFollowAndAimTarget.position = Player.transform.position;

        //如果是觀察模式也不重起
        if (mainGameCameraStateMachine.IsOnAnyExploreView())
        {
            return;
        }

        // Explore views are left as they are by the return above. Otherwise, passing through the
        // normal state before the explore-map state restarts it.
        mainGameCameraStateMachine.ChangeToNormalState();
        mainGameCameraStateMachine.ChangeToExploreMapState();
    }

    public void BindCameraFollowerToCharacter()
    {
        CameraFollowAndAimTarget.SetParent(Player.transform);
        CameraFollowAndAimTarget.localPosition = Vector3.zero;
    }

    public void RemoveCameraFollowerFromCharacter()
    {
        CameraFollowAndAimTarget.SetParent(Player.transform.parent);
    }

    public void OnCameraMoveMode()
    {
        DoResetCameraPosition();
    }

    public void ExitCameraMoveMode()
    {
        mainGameCameraStateMachine.ChangeToNormalState();
    }
    #endregion

    #region 使用道具

    public void UseCard(int id)
    {
        DraIkuseiEnums.Card _cardEnum = (DraIkuseiEnums.Card)id;
        var _string = _cardEnum.ToString();

        string[] seperatedString = _string.Split('_');

        // The type name is the third underscore-separated part of the enum name plus "Card", so a
        // name like "X_Y_Z" loads ZCard. A name with fewer than three parts throws
        // IndexOutOfRangeException, and an unknown type throws because throwOnError is true. The
        // type needs a parameterless constructor, a SetInit method that takes the Card value, and
        // a CardAction method that returns IEnumerator.
        System.Type type = System.Type.GetType( seperatedString[2] + "Card", true);
        object obj = System.Activator.CreateInstance(type);
        type.GetMethod("SetInit").Invoke(obj, new object[] { _cardEnum });

        //目標要執行的函式
        var method = (IEnumerator)type.GetMethod("CardAction").Invoke(obj, null);

        // The coroutine runs on this MonoBehaviour, so it stops if this object is disabled or
        // destroyed.
        StartCoroutine(method);
    }

    public void UseTeleportationCard(Masu hitMasu)
    {
        isCardEffectExecuted = true;
        StartCoroutine("ProcessTeleportationCard", hitMasu);
    }

    private IEnumerator ProcessTeleportationCard(Masu hitMasu)
    {
        Browser.ShowModal("SimpleFadeModal?SimpleFadeType=3");

        yield return new WaitForSeconds(0.5f);

        // Clearing canMoveAmount makes DoMoveCheck ignore clicks until canMoveAmount is raised
        // again.
        canMoveAmount = 0;
        Player.SetToMasuPosition(hitMasu);
        ExitCameraMoveMode();
        TalentPlanGame.Instance.ResetOperationsUi();
        CharacterMoveDirectionHint.Instance.RemoveAllHint();

        // The fade spans about one second: 0.5 s before the jump, and 0.5 s after it before the
        // modal closes and the player stops.
        yield return new WaitForSeconds(0.5f);

        Browser.CloseModal("SimpleFadeModal");

        Player.DoStop();
    }

    #endregion

    public string CreateSaveData()
    {
        var dataInstance = new InGameSaveData();



        // The unlock list is saved empty on every call, and Player.currentStopMasu must be set or
        // this throws.
        return dataInstance.SetToJson(mapLoader.CurrentMapName.ToString(), remainTurn_, new List<string>() , Player.currentStopMasu.uId);
    }

    public void LoadData(InGameSaveData data)
    {
        DRA_INGAME_SAVE_DATA = data;
    }


    public class InGameSaveData
    {
        public string LastMapName = "";
        public int LeftTurn = 0;
        public string[] LastUnlockBossMap = new string[0];

        public string SetToJson(string mapName, int trun, List<string> unlockBossMap,int lastMapUid)
        {
            LastMapName = mapName;
            LeftTurn = trun;
            LastUnlockBossMap = unlockBossMap.ToArray();
            LastStopMasuUid = lastMapUid;
            return JsonUtility.ToJson(this);
        }

        public int LastStopMasuUid = -1;


    }


}
