/*
 * Drives the player piece across board masu after a dice throw and settles where it stops.
 * DraPlayer tweens the piece one masu at a time and keeps a stack of move logs, so stepping back
 * onto the previous masu refunds the step. It follows road masu and queued AutoMovePath entries on
 * its own, then asks whether to stop or rewind to the turn's first masu. Stopping runs NPC
 * encounters with card gifts and the masu's block action, and respawns the piece when HP is zero.
 * The file also holds a 4x4 sprite-frame table, the inclination behavior classes that SetupPlayer
 * creates by name, and static helpers that save and load one string as a file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Maps each animation state to frame offsets on a texture cut into a 4x4 grid of equal cells.
/// </summary>
internal class Sprite4_x_4 : SpriteDictionary
{

	public Sprite4_x_4(Texture2D source) : base(source)
	{
	}

	public override void CreateSprite()
	{
		// One grid cell is a quarter of the texture on each axis.
		float num = 0.25f;
		List<Vector2[]> list = new List<Vector2[]>();
		for (int i = 0; i < 4; i++)
		{
			List<Vector2> list2 = new List<Vector2>();
			for (int j = 0; j < 4; j++)
			{
				// Row i, column j starts at (j*0.25, i*0.25); array[2][3] is (0.75, 0.5).
				list2.Add(new Vector2((float)j * num, (float)i * num));
			}
			list.Add(list2.ToArray());
		}
		Vector2[][] array = list.ToArray();
		list = null;
		this.texture2dDictionary.Add(CharacterAnimactionStates.Non, new List<Vector2>());
		// Each moving state has three frames; Idle alternates between cells (0.75, 0.75) and
		// (0.75, 0.5). Non has no frames.
		this.texture2dDictionary.Add(CharacterAnimactionStates.Idle, new List<Vector2>
		{
			array[3][3],
			array[2][3],
			array[3][3]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.MovingDown, new List<Vector2>
		{
			array[2][0],
			array[2][1],
			array[2][2]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.MovingUp, new List<Vector2>
		{
			array[3][0],
			array[3][1],
			array[3][2]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.MovingRight, new List<Vector2>
		{
			array[1][0],
			array[1][1],
			array[1][0]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.Happy, new List<Vector2>
		{
			array[1][2],
			array[1][3],
			array[1][2]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.MovingLeft, new List<Vector2>
		{
			array[0][0],
			array[0][1],
			array[0][0]
		});
		this.texture2dDictionary.Add(CharacterAnimactionStates.Sad, new List<Vector2>
		{
			array[0][2],
			array[0][3],
			array[0][2]
		});
		base.isInit = true;
	}

	
}

public class DraPlayer : Block<DraPlayerBehavior>
{
	[System.Serializable]
	public struct moveLog
	{
		public int moveAmountLeft;

		public Masu stopMasu;
	}

	public DraCharacterProperty characterProperty;

	public GameObject characterObj;

	public CharacterAnimationManager AnimationManager;

	public DraIkuseiEnums.InclinationType playerType;

	public GoDirection currentGoDirection;

	public DraPlayerBehavior playerBehaviorBase;

	public Masu currentStopMasu;

	public bool isInit;

	public bool isMoving;

	public bool isMovingSe;

	public bool isCrossBridge;

	public bool autoMoving;

	public bool onNPCMatching;

	public bool isGotChallengeCardState;

	/// <summary>
	/// Only getChallengeCardThisTime changes these two rates.
	/// </summary>
	private int getChallengeCardBaseRate = 5;

	private int getChallengeCardBonusRate;

	public SimpleSEPlayer SEPlayer;

	/// <summary>
	/// Filled by DoMoveToTargetPoint and emptied by DoStopMove and DoBackToLastStopMasu.
	/// </summary>
	public Stack<moveLog> turnMoveLogList = new Stack<moveLog>();

	private CharacterSelecter.CharacterData characterData_;

	public CharacterFootPrint characterFootPrint;

	[Header("AUTO SET")]
	public CharacterMoveDirectionHint moveDirectionHint;

	/// <summary>
	/// Masu still queued for automatic movement. DoGetNextAndMove takes entries from the front, one
	/// per step.
	/// </summary>
	public List<CharacterMoveDirectionHint.moveableMasuInfo> AutoMovePath = new List<CharacterMoveDirectionHint.moveableMasuInfo>();

	public void SetupPlayer(DraSimpleCharacterPack userData, DraIkuseiEnums.InclinationType targetInitType, CharacterSelecter.CharacterData characterData)
	{
		characterProperty = new DraCharacterProperty(userData);
		characterData_ = characterData;
		playerType = targetInitType;
		// The behavior class is found by name: an inclination of Sports resolves to
		// SportsPlayerBehavior, which is built with the character name as its only constructor
		// argument.
		Type type = Type.GetType(playerType.ToString() + "PlayerBehavior", true);
		if (type != null)
		{
			playerBehaviorBase = (Activator.CreateInstance(type, characterData_.Name) as DraPlayerBehavior);
			base.init(playerBehaviorBase, new PlayerBlock());
			isInit = true;
			setupCharacter();
		}
		else
		{
			UnityEngine.Debug.LogWarning(" Masu Type Init Failed ! Fall type =>" + playerType);
		}
	}

	public DraIkuseiEnums.InclinationType GetPlayerType()
	{
		return BlockBehavior.getType();
	}

	public void setupCharacter()
	{
		// Falls back to the shared common animator controller when the character data has none.
		AnimationManager.BindCharacter(characterData_.TextureType, characterData_.MainTexture, characterData_.CharacterAnimator ? characterData_.CharacterAnimator : CharacterSelecter.Instance.CommonController);
		characterFootPrint.BindNewCharacter(characterObj);
		moveDirectionHint = CharacterMoveDirectionHint.Instance;
	}

	public void SetToMasuPosition(Masu targetMasu)
	{
		// The piece cannot be placed while moves remain. Callers that teleport it first set
		// canMoveAmount to 0.
		if (DRAGameMaster.Instance.canMoveAmount >= 1)
		{
			return;
		}
		if (targetMasu != null)
		{
			currentStopMasu = targetMasu;
			SetPosition(targetMasu.GetPosition());
		}
	}

	public IEnumerator DoMoveToTargetPoint(Masu targetMasu)
	{
		// On the first step of a turn, a footprint is dropped on the starting masu and a base log
		// entry is pushed with the full move amount.
		if (!isMoving && turnMoveLogList.Count == 0)
		{
			characterFootPrint.CreateFootPrint(currentStopMasu, this);
			turnMoveLogList.Push(new moveLog
			{
				moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
				stopMasu = currentStopMasu
			});
		}
		DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToNormalState();
		Vector3 moveToPosition = targetMasu.GetPosition();
		// Stairs and ladder road masu, recognized by their GameObject name, raise the target by
		// 0.45 units.
		if (targetMasu.masuType == MasuType.Road && (targetMasu.gameObject.name.Contains("Stairs") || targetMasu.gameObject.name.Contains("Ladder")))
		{
			moveToPosition += Vector3.up * 0.45f;
		}
		// Movement waits until the camera is back in a normal view and has stopped moving.
		yield return new WaitUntil(() => DRAGameMaster.Instance.mainGameCameraStateMachine.IsOnAnyNormalView() && !DRAGameMaster.Instance.mainGameCameraStateMachine.isCameraMoveing);
		if (!isMoving)
		{
			isMoving = true;
			AnimationManager.DoMove(currentGoDirection);
		}
		float duration = GameMainParameter.Instance.CharacterMoveSpeedMin;
		// Long throws, or crossing a bridge, switch to faster tween durations and speed up time. A
		// throw at or above MoveOverChangeToMax uses the max speed at timeScale 3; timeScale
		// returns to 1 only when the move ends.
		if (DRAGameMaster.Instance.lastThrowDiceNumber >= GameMainParameter.Instance.MoveOverChangeToMid || (DRAGameMaster.Instance.lastThrowDiceNumber < GameMainParameter.Instance.MoveOverChangeToMid && isCrossBridge))
		{
			duration = GameMainParameter.Instance.CharacterMoveSpeedMid;
			UnityEngine.Time.timeScale = 2f;
		}
		if (DRAGameMaster.Instance.lastThrowDiceNumber >= GameMainParameter.Instance.MoveOverChangeToMax || (DRAGameMaster.Instance.lastThrowDiceNumber > GameMainParameter.Instance.MoveOverChangeToMid && isCrossBridge))
		{
			duration = GameMainParameter.Instance.CharacterMoveSpeedMax;
			UnityEngine.Time.timeScale = 3f;
		}
		if (!isMovingSe)
		{
			isMovingSe = true;
			AudioSystem.SetAroundBgm("V3_SE_151");
			AudioSystem.PlayAroundBgm();
		}
		transform.DOMove(moveToPosition, duration, snapping: false).OnComplete(delegate
		{
			currentStopMasu = targetMasu;
			// Road masu never use up a move. The piece keeps going in the same direction unless
			// the masu forces a stop.
			if (targetMasu.masuType == MasuType.Road)
			{
				if (targetMasu.forceStop)
				{
					autoMoving = false;
					isMoving = false;
				}
				else
				{
					autoMoving = true;
					AutoMovingWithDirection(targetMasu, currentGoDirection);
				}
			}
			else
			{
				bool nextStepStarted = false;
				if (DRAGameMaster.Instance.canMoveAmount >= 1)
				{
					// Step accounting works on the top two log entries. From a log of (3,A),(2,B),
					// moving to C keeps both, sets the amount to 1 and pushes (1,C). Moving
					// instead back to A drops (2,B) and restores the amount to 3.
					moveLog lastLog = turnMoveLogList.Pop();
					if (turnMoveLogList.Count > 0)
					{
						moveLog previousLog = turnMoveLogList.Pop();
						// A masu counts as the same one when it is the same object or sits at the
						// same position.
						if (previousLog.stopMasu != targetMasu && previousLog.stopMasu.transform.position != targetMasu.transform.position)
						{
							turnMoveLogList.Push(previousLog);
							turnMoveLogList.Push(lastLog);
							DRAGameMaster.Instance.canMoveAmount--;
							turnMoveLogList.Push(new moveLog
							{
								moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
								stopMasu = targetMasu
							});
						}
						else
						{
							turnMoveLogList.Push(previousLog);
							DRAGameMaster.Instance.canMoveAmount = previousLog.moveAmountLeft;
						}
					}
					else if (lastLog.stopMasu != targetMasu && lastLog.stopMasu.transform.position != targetMasu.transform.position)
					{
						turnMoveLogList.Push(lastLog);
						DRAGameMaster.Instance.canMoveAmount--;
						turnMoveLogList.Push(new moveLog
						{
							moveAmountLeft = DRAGameMaster.Instance.canMoveAmount,
							stopMasu = targetMasu
						});
					}
					else
					{
						turnMoveLogList.Push(lastLog);
						DRAGameMaster.Instance.canMoveAmount = lastLog.moveAmountLeft;
					}
					if (DRAGameMaster.Instance.canMoveAmount > 0 && !currentStopMasu.masuType.ToString().Contains("BattleBoss"))
					{
						// DoGetNextAndMove removes the next path entry when it starts another
						// step, so a shorter path shows that the move continued.
						int pathLeftBefore = (AutoMovePath != null) ? AutoMovePath.Count : 0;
						DoGetNextAndMove();
						nextStepStarted = pathLeftBefore > 0 && AutoMovePath != null && AutoMovePath.Count < pathLeftBefore;
					}
				}
				// A BattleBoss masu ends movement even when moves remain.
				if (DRAGameMaster.Instance.canMoveAmount <= 0 || currentStopMasu.masuType.ToString().Contains("BattleBoss"))
				{
					UnityEngine.Time.timeScale = 1f;
					AnimationManager.DoIdle();
					AudioSystem.StopAroundBgm();
					isMovingSe = false;
					moveDirectionHint.EnableShowDirections(enable: false);
					bool stopsByCard = false;
					// After the Deai card, the stop happens at once without asking, and the card
					// record is cleared so the next turn asks again.
					if (DRAUserData.Instance.IkuseiData.CardLog.LastUsedCard != null && DRAUserData.Instance.IkuseiData.CardLog.LastUsedCard.m_ID == (int)DraIkuseiEnums.Card.IKUSEI_CARD_Deai)
					{
						DRAUserData.Instance.IkuseiData.CardLog.LastUsedCard = null;
						stopsByCard = true;
						StartCoroutine("DoStopMove");
					}
					if (!stopsByCard)
					{
						YesNoDialogueOption yesNoDialogueOption = new YesNoDialogueOption();
						yesNoDialogueOption.yesNoWindowType = YesNoWindowType.Rectangle;
						yesNoDialogueOption.Message = $"{DRAGameMaster.Instance.mapLoader.masuSelecter.GetMasuDataByMasuType(currentStopMasu.GetMasuType()).MasuName}にたどり着いた！このますに止まりますか？";
						Browser.ShowModal<bool>("YesNoDialogueModal", new ModalOption
						{
							Param = yesNoDialogueOption
						}).Then(delegate(bool res)
						{
							moveDirectionHint.EnableShowDirections(enable: false);
							if (res)
							{
								StartCoroutine("DoStopMove");
							}
							else
							{
								// Declining the stop rewinds the whole turn rather than one step.
								DoBackToLastStopMasu();
							}
						});
					}
				}
				else
				{
					// If nothing was queued, the flags are cleared so the player can pick the next
					// masu by hand.
					if (!nextStepStarted)
					{
						autoMoving = false;
						isMoving = false;
					}
					else
					{
						AnimationManager.DoMove(currentGoDirection);
					}
					if (TalentPlanGame.Instance != null)
					{
						TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount);
					}
				}
			}
		});
	}

	/// <summary>
	/// Continues along AutoMovePath. When the path is empty, the piece idles and direction hints
	/// are shown from the current masu instead.
	/// </summary>
	public void DoGetNextAndMove()
	{
		if (AutoMovePath != null && AutoMovePath.Count > 0)
		{
			CharacterMoveDirectionHint.moveableMasuInfo autoMoveNextMasu = GetAutoMoveNextMasu();
			if (autoMoveNextMasu != null)
			{
				autoMoving = true;
				UnityEngine.Debug.Log(" Next Dir =" + autoMoveNextMasu.goDirectionFromCharacter);
				currentGoDirection = autoMoveNextMasu.goDirectionFromCharacter;
				AutoMovingWithDirection(currentStopMasu, autoMoveNextMasu.goDirectionFromCharacter);
			}
			else
			{
				AnimationManager.DoIdle();
				moveDirectionHint.CheckNewStopMasuAndShowDirection(currentStopMasu);
			}
		}
		else
		{
			AnimationManager.DoIdle();
			moveDirectionHint.CheckNewStopMasuAndShowDirection(currentStopMasu);
		}
	}

	/// <summary>
	/// Dequeues the front path entry; returns null on an empty path.
	/// </summary>
	public CharacterMoveDirectionHint.moveableMasuInfo GetAutoMoveNextMasu()
	{
		if (AutoMovePath.Count > 0)
		{
			CharacterMoveDirectionHint.moveableMasuInfo result = AutoMovePath[0];
			AutoMovePath.RemoveAt(0);
			return result;
		}
		return null;
	}

	public void DoStop()
	{
		StartCoroutine(DoStopMove());
	}

	/// <summary>
	/// Ends the turn: clears footprints, the move log and the remaining moves. It then runs any NPC
	/// encounter and the masu's block action, and costs turns.
	/// </summary>
	public IEnumerator DoStopMove()
	{
		AnimationManager.DoIdle();
		characterFootPrint.ClearAllFootPrints();
		turnMoveLogList = new Stack<moveLog>();
		DRAGameMaster.Instance.canMoveAmount = 0;
		DRAGameMaster.Instance.mainGameCameraStateMachine.ThrowDiceMoveing = false;
		if (currentStopMasu.GetNPCData() != null)
		{
			yield return MatchNpc(currentStopMasu.GetNPCData());
			// MatchNpc is awaited and onNPCMatching is polled as well, so the block action only
			// starts once the encounter has finished.
			yield return new WaitUntil(() => !onNPCMatching);
		}
		currentStopMasu.doCheckBlockBehaviorInfo();
		yield return currentStopMasu.BlockAction();
		autoMoving = false;
		isMoving = false;
		isCrossBridge = false;
		if (TalentPlanGame.Instance != null)
		{
			TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount);
		}
		// At zero HP the piece returns to the Start_1 masu on the main map, or to the first masu
		// whose type contains Entrance elsewhere. HP becomes 1 and two turns are spent without
		// notice. Such a masu must exist, or First throws.
		if (DRAUserData.Instance.IkuseiData.Property.BaseProperty.GetCurrentHp() == 0)
		{
			Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=1.5");
			if (DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap)
			{
				MasuSelecter.Instance.GetAllMasuList();
				List<Masu> list = (from item in MasuSelecter.Instance.AllMasuList
				where item.masuType == MasuType.Start_1
				select item).ToList();
				DRAGameMaster.Instance.Player.SetToMasuPosition(list.First());
			}
			else
			{
				MasuSelecter.Instance.GetAllMasuList();
				DRAGameMaster.Instance.Player.SetToMasuPosition(MasuSelecter.Instance.AllMasuList.Where((Masu item) => item.masuType.ToString().Contains("Entrance")).First());
			}
			DRAUserData.Instance.IkuseiData.Property.BaseProperty.SetCurrentHp(1);
			TalentPlanGame.Instance.UpdateCharacterStatus();
			DRAGameMaster.Instance.CostGameTurnSilent(2);
			AudioSystem.PlaySe("V3_SE_161");
			TalentPlanGame.Instance.UpdateTurnInfo();
		}
		else
		{
			DRAGameMaster.Instance.CostGameTurn();
		}
		moveDirectionHint.RemoveAllHint();
		// Hints for the next turn are rebuilt after the turn cost has been applied.
		moveDirectionHint.CalculateNextMovableMasu(6);
		moveDirectionHint.MoveNPCToRandomMasu(2);
	}

	public void DoMatchNpc(IkuseiNPCList.NPCList matchNpc)
	{
		// Ignored while another encounter is running.
		if (!onNPCMatching)
		{
			matchNpc.Name = CommonTextManager.Instance.GetCharacterName(matchNpc.Name);
			StartCoroutine(MatchNpc(matchNpc));
		}
	}

	public IEnumerator MatchNpc(IkuseiNPCList.NPCList matchNpc)
	{
		onNPCMatching = true;
		bool doWait = false;
		matchNpc.Name = CommonTextManager.Instance.GetCharacterNameByCheck(matchNpc.Name);
		IkuseiCardList.CardList GetCard;
		// A challenge encounter replaces the NPC's own gift with card 42.
		if (getChallengeCardThisTime)
		{
			GetCard = IkuseiCardDataManager.Instance.GetCardListByCardId(42);
			DRAGameMaster.Instance.mapLoader.CreateChallengeCardNPC(matchNpc.m_Id);
		}
		else
		{
			GetCard = IkuseiCardDataManager.Instance.GetCardListByCardId(matchNpc.GiveCard);
		}
		UnityEngine.Debug.Log($"NPC Id:{matchNpc.m_Id} NPC Gift Id:{matchNpc.GiveCard}\u3000ID:{GetCard.m_ID} カードを取る:{GetCard.m_ItemName}");
		DRAUserData.Instance.IkuseiData.NpcLog.SetNpc(matchNpc);
		// The card is added before the size check, so the bag can briefly hold one card over its
		// max until the replace modal closes.
		DRAUserData.Instance.IkuseiData.CardBag.AddCard(GetCard.GetSimpleCard());
		// When the bag goes over its max size, the replace-card modal is shown and the coroutine
		// waits until it closes.
		if (DRAUserData.Instance.IkuseiData.CardBag.CardBag.Count > GameMainParameter.Instance.CardBagMaxStacks)
		{
			doWait = true;
			yield return Browser.ShowModal("CardItemBackpackModal?RplaceCard=true").Then(delegate
			{
				doWait = false;
			});
			yield return new WaitUntil(() => !doWait);
		}
		StatusChangeData statusChangeData = new StatusChangeData();
		statusChangeData.Message = $"{matchNpc.Name}に出会いました。\n{matchNpc.Name}から{GetCard.m_ItemName}をもらいました";
		CharacterPropertyBase.CharacterBaseProperty p = new CharacterPropertyBase.CharacterBaseProperty();
		// The status modal shows the full current property with the NPC's growth property added.
		p.Set(DRAUserData.Instance.IkuseiData.GetFullProperty(true), true);
		p.Add(matchNpc.GrowProperty, false);
		statusChangeData.NewProperty.Set(p, true);
		doWait = true;
		AudioSystem.PlaySe("V3_SE_158");
		yield return Browser.ShowModal("CharacterStatusChangeModal", new ModalOption
		{
			Param = statusChangeData
		}).Then(delegate
		{
			doWait = false;
		});
		yield return new WaitUntil(() => !doWait);
		// Cleared last, so DoStopMove waits through both modals.
		onNPCMatching = false;
	}

	/// <summary>
	/// While isGotChallengeCardState is false, the roll of 1 to 100 always passes the threshold of
	/// 100, so the first encounter after a reset returns true. Later calls return false until
	/// something clears the state.
	/// </summary>
	private bool getChallengeCardThisTime
	{
		get
		{
			if (isGotChallengeCardState)
			{
				return false;
			}
			int num = 100;
			int num2 = ((UnityEngine.Random.Range(1, 101) <= num) ? 1 : 0);
			if (num2 != 0)
			{
				isGotChallengeCardState = true;
				getChallengeCardBonusRate = 0;
				return true;
			}
			getChallengeCardBaseRate++;
			return false;
		}
	}

	/// <summary>
	/// Rewinds the turn to the first footprint masu and gives back the full dice throw, so the
	/// player can move again.
	/// </summary>
	public void DoBackToLastStopMasu()
	{
		if (TalentPlanGame.Instance != null)
		{
			TalentPlanGame.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, isBacking: true);
		}
		Browser.ShowModal("SimpleFadeModal?SimpleFadeType=2&Duration=1");
		autoMoving = false;
		isMoving = false;
		isCrossBridge = false;
		AnimationManager.DoIdle();
		// Set to 0 before SetToMasuPosition, which refuses to place the piece while moves remain,
		// and restored from lastThrowDiceNumber right after.
		DRAGameMaster.Instance.canMoveAmount = 0;
		SetToMasuPosition(characterFootPrint.GetFirstMasu());
		DRAGameMaster.Instance.canMoveAmount = DRAGameMaster.Instance.lastThrowDiceNumber;
		characterFootPrint.ClearAllFootPrints();
		turnMoveLogList = new Stack<moveLog>();
		ThrowDiceModal.Instance.UpdateMoveAmount(DRAGameMaster.Instance.canMoveAmount, false);
		moveDirectionHint.EnableShowDirections(true);
		AutoMovePath = new List<CharacterMoveDirectionHint.moveableMasuInfo>();
		DRAGameMaster.Instance.DoResetCameraPosition();
		DRAGameMaster.Instance.mainGameCameraStateMachine.SetNormalExploreTopViewAfterThrowDice();
	}

	public bool CheckIsCanAutoMove(Masu hitMasu)
	{
		// A null path means the masu cannot be reached automatically.
		AutoMovePath = moveDirectionHint.GetTargetAutoMovePath(hitMasu);
		if (AutoMovePath != null)
		{
			CheckIsCrossBridge();
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets isCrossBridge when the path touches more than one island ID. Only DoStopMove and
	/// DoBackToLastStopMasu clear it, so it stays set until the turn ends or is rewound.
	/// </summary>
	private void CheckIsCrossBridge()
	{
		int num = -1;
		foreach (CharacterMoveDirectionHint.moveableMasuInfo item in AutoMovePath)
		{
			if (num == -1)
			{
				num = item.masu.GetIslandID();
			}
			else if (num != item.masu.GetIslandID())
			{
				isCrossBridge = true;
				break;
			}
		}
	}

	/// <summary>
	/// Picks a direction from the clicked masu's position. The x axis is checked first, and a
	/// larger current x than the target's gives Right. When both x and z match, nothing happens.
	/// </summary>
	public void caculateGoDirectionAndStartMoveAction(Masu hitMasu)
	{
		if (!isMoving && DRAGameMaster.Instance.canMoveAmount >= 1)
		{
			if (currentStopMasu.GetPosition().x > hitMasu.GetPosition().x)
			{
				currentGoDirection = GoDirection.Right;
				AutoMovingWithDirection(currentStopMasu, currentGoDirection);
			}
			else if (currentStopMasu.GetPosition().x < hitMasu.GetPosition().x)
			{
				currentGoDirection = GoDirection.Left;
				AutoMovingWithDirection(currentStopMasu, currentGoDirection);
			}
			else if (currentStopMasu.GetPosition().z > hitMasu.GetPosition().z)
			{
				currentGoDirection = GoDirection.Up;
				AutoMovingWithDirection(currentStopMasu, currentGoDirection);
			}
			else if (currentStopMasu.GetPosition().z < hitMasu.GetPosition().z)
			{
				currentGoDirection = GoDirection.Down;
				AutoMovingWithDirection(currentStopMasu, currentGoDirection);
			}
		}
	}

	/// <summary>
	/// Turns a heading into straight-ahead and side paths: Up and Down check left and right, Left
	/// and Right check up and down.
	/// </summary>
	public void AutoMovingWithDirection(Masu targetMasu, GoDirection durection)
	{
		switch (durection)
		{
		case GoDirection.Up:
			AutoSelectNextGoRoadPath(targetMasu.upPath, targetMasu.leftPath, GoDirection.Left, targetMasu.rightPath, GoDirection.Right);
			break;
		case GoDirection.Down:
			AutoSelectNextGoRoadPath(targetMasu.downPath, targetMasu.leftPath, GoDirection.Left, targetMasu.rightPath, GoDirection.Right);
			break;
		case GoDirection.Left:
			AutoSelectNextGoRoadPath(targetMasu.leftPath, targetMasu.upPath, GoDirection.Up, targetMasu.downPath, GoDirection.Down);
			break;
		case GoDirection.Right:
			AutoSelectNextGoRoadPath(targetMasu.rightPath, targetMasu.upPath, GoDirection.Up, targetMasu.downPath, GoDirection.Down);
			break;
		}
	}

	/// <summary>
	/// Flips the heading and the walk animation, then continues from the given masu in the opposite
	/// direction.
	/// </summary>
	public void AutoMovingWithReverseDirection(Masu targetMasu, GoDirection durection)
	{
		switch (durection)
		{
		case GoDirection.Up:
			currentGoDirection = GoDirection.Down;
			break;
		case GoDirection.Down:
			currentGoDirection = GoDirection.Up;
			break;
		case GoDirection.Left:
			currentGoDirection = GoDirection.Right;
			break;
		case GoDirection.Right:
			currentGoDirection = GoDirection.Left;
			break;
		}
		AnimationManager.DoMove(currentGoDirection);
		AutoMovingWithDirection(targetMasu, currentGoDirection);
	}

	public void AutoSelectNextGoRoadPath(Masu currentGoDirectionNextMasu, Masu leftSideMasu, GoDirection leftSideDirection, Masu rightSideMasu, GoDirection rightSideDirection)
	{
		// Ignored while a step started by the player is still running. Automatic callers set
		// autoMoving first to get past this check.
		if (isMoving && !autoMoving)
		{
			return;
		}
		// Straight ahead wins whenever that masu exists.
		if (currentGoDirectionNextMasu != null)
		{
			StartCoroutine(DoMoveToTargetPoint(currentGoDirectionNextMasu));
			return;
		}
		// With a side masu on both sides the road forks and the piece stops there. With no masu on
		// any side it also stops.
		if ((bool)leftSideMasu && (bool)rightSideMasu)
		{
			return;
		}
		if ((bool)leftSideMasu)
		{
			currentGoDirection = leftSideDirection;
			StartCoroutine(DoMoveToTargetPoint(leftSideMasu));
		}
		if ((bool)rightSideMasu)
		{
			currentGoDirection = rightSideDirection;
			StartCoroutine(DoMoveToTargetPoint(rightSideMasu));
		}
	}
}

public abstract class DraPlayerBehavior : DRAPlayerBehavior
{
	public DraIkuseiEnums.InclinationType playerType;

	private string characterName;

	private string descript;

	public DraPlayerBehavior(DraIkuseiEnums.InclinationType newType, string newName = "")
	{
		playerType = newType;
		// Names of one character or fewer are replaced with ERROR.
		if (newName.Length > 1)
		{
			characterName = newName;
		}
		else
		{
			characterName = "ERROR";
		}
		descript = $"#Name : {characterName} | Character Type : {newType}";
	}

	public void descriptSelf()
	{
		UnityEngine.Debug.Log(descript);
	}

	public virtual int levelupAbility()
	{
		return 0;
	}

	public DraIkuseiEnums.InclinationType getType()
	{
		return playerType;
	}
}

public class NonePlayerBehavior : DraPlayerBehavior
{

	public NonePlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.None, characterName)
	{
	}
}

public class SportsPlayerBehavior : DraPlayerBehavior
{

	public SportsPlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Sports, characterName)
	{
	}
}

public class IntelligencePlayerBehavior : DraPlayerBehavior
{

	public IntelligencePlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Intelligence, characterName)
	{
	}
}

public class VarietyPlayerBehavior : DraPlayerBehavior
{

	public VarietyPlayerBehavior(string characterName) : base(DraIkuseiEnums.InclinationType.Variety, characterName)
	{
	}
}

public class SimpleSaveTextFile : MonoBehaviour
{
	/// <summary>
	/// useBad writes plain text. Otherwise BinaryWriter stores a length-prefixed string, which is
	/// the only form ReadTextFile can read back. Missing directories are created, and an existing
	/// file is overwritten.
	/// </summary>
	public static void SaveTextFile(string path, string text, bool useBad = false)
	{
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		if (!File.Exists(path))
		{
			if (useBad)
			{
				using (StreamWriter streamWriter = File.CreateText(path))
				{
					streamWriter.Write(text);
				}
			}
			else
			{
				FileStream fileStream = new FileStream(path, FileMode.Create);
				BinaryWriter binaryWriter = new BinaryWriter(fileStream);
				try
				{
					// A null text is written as an empty string.
					binaryWriter.Write(text ?? string.Empty);
				}
				catch (IOException exception)
				{
					UnityEngine.Debug.LogError(exception);
				}
				finally
				{
					binaryWriter.Close();
				}
			}
		}
		else
		{
			if (useBad)
			{
				File.WriteAllText(path, text);
			}
			else
			{
				FileStream fileStream2 = new FileStream(path, FileMode.Create);
				BinaryWriter binaryWriter2 = new BinaryWriter(fileStream2);
				try
				{
					binaryWriter2.Write(text ?? string.Empty);
				}
				catch (IOException exception2)
				{
					UnityEngine.Debug.LogError(exception2);
				}
				finally
				{
					binaryWriter2.Close();
				}
			}
		}
		UnityEngine.Debug.Log($"File OutPut Localation => {path}");
	}

	/// <summary>
	/// Returns an empty string when the file is missing or its content cannot be read as a
	/// length-prefixed string.
	/// </summary>
	public static string ReadTextFile(string path)
	{
		if (!File.Exists(path))
		{
			return "";
		}
		FileStream fileStream = new FileStream(path, FileMode.Open);
		BinaryReader binaryReader = new BinaryReader(fileStream);
		try
		{
			return binaryReader.ReadString();
		}
		catch (IOException exception)
		{
			UnityEngine.Debug.LogError(exception);
		}
		catch (FormatException exception2)
		{
			UnityEngine.Debug.LogError(exception2);
		}
		finally
		{
			binaryReader.Close();
		}
		UnityEngine.Debug.LogError("Fail to load File From = " + path);
		return "";
	}

	public static void DeleteFile(string path)
	{
		// Does nothing when the file does not exist.
		if (File.Exists(path))
		{
			File.Delete(path);
		}
	}
}
