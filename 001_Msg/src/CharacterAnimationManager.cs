/*
 * Drives one character's look: an Animator plays named states while a sprite-sheet offset is
 * stepped across the materials of a child mesh. BindCharacter must run first, since it installs
 * the controller, captures the materials, builds the frame table and sets the flag that
 * AutoUpdateSprite checks. Each state change resets the frame index and the speed. Each later
 * AutoUpdateSprite call writes one UV offset from the current state's frame list and advances,
 * wrapping at the end.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterAnimationManager : MonoBehaviour
{
    public Animator Animator;

    public Material[] MainMaterials;

    public CharacterSpriteDictionary CharacterSpriteDictionary;

    //目前的動畫狀態
    public CharacterAnimactionStates CurrentAnimationState;

    //何時換材質
    public int playIndex = 0;

    public bool isBindCharactered = false;

    //拿到目前的角色材質、angle角色材質資料
    //創造角色Sprite
    //綁角色材質
    public void BindCharacter(SpriteDictionaryTypes dictionaryType, Texture2D characterTexture, RuntimeAnimatorController animationContorller)
    {
        Animator.runtimeAnimatorController = animationContorller;
        // Materials of the first MeshRenderer found under the Animator; AutoUpdateSprite later
        // writes offsets into exactly these.
        MainMaterials = Animator.transform.GetComponentInChildren<MeshRenderer>().materials;
        CharacterSpriteDictionary.BindNewSpriteDictionary(dictionaryType, characterTexture, MainMaterials);
        isBindCharactered = true;
        // Starting in Idle gives CurrentAnimationState a frame list before the first
        // AutoUpdateSprite call.
        DoIdle();
    }

    public void DoIdle()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Idle);
    }

    public void DoMove(GoDirection goDir)
    {
        switch (goDir)
        {
            case GoDirection.Up:
                ChangeAnimationByState(CharacterAnimactionStates.MovingUp);
                break;
            case GoDirection.Down:
                ChangeAnimationByState(CharacterAnimactionStates.MovingDown);
                break;
            case GoDirection.Left:
                ChangeAnimationByState(CharacterAnimactionStates.MovingLeft);
                break;
            case GoDirection.Right:
                ChangeAnimationByState(CharacterAnimactionStates.MovingRight);
                break;
            default:
                // GoDirection values other than the four listed leave the animation and frame
                // index unchanged.
                break;
        }
    }

    public void DoHappy()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Happy);
    }

    public void DoSad()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Sad);
    }

    ///Idle, MovingUp, MovingDown, MovingLeft, MovingRight, Happy, Sad

    public void ChangeAnimationByState(CharacterAnimactionStates newState)
    {
        playIndex = 0;

        CurrentAnimationState = newState;
        // Speed is set before Play, and the Animator state must be named exactly like the enum
        // value, e.g. MovingUp.
        CheckAnimationSpeed();
        Animator.Play(newState.ToString());

    }

    public void CheckAnimationSpeed()
    {
        switch (CurrentAnimationState)
        {
            case CharacterAnimactionStates.Idle:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterIdleSpeed;
                break;
            case CharacterAnimactionStates.MovingUp:
            case CharacterAnimactionStates.MovingDown:
            case CharacterAnimactionStates.MovingLeft:
            case CharacterAnimactionStates.MovingRight:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterMovingSpeed;
                break;
            case CharacterAnimactionStates.Happy:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterHappySpeed;
                break;
            case CharacterAnimactionStates.Sad:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterSadSpeed;
                break;
        }
    }

    public void PlayAnimation(string animationName)
    {
        playIndex = 0;
        // Non marks a freely named clip; CheckAnimationSpeed is not called here, so Animator.speed
        // keeps its previous value.
        CurrentAnimationState = CharacterAnimactionStates.Non;
        Animator.Play(animationName);
    }

    public Vector2 GetIdleFirst()
    {
        // First UV offset of the Idle frames, the cell shown when Idle starts.
        return CharacterSpriteDictionary.GetTexture(CharacterAnimactionStates.Idle)[0];
    }

    public void AutoUpdateSprite()
    {
        if (!isBindCharactered)
        {
            return;
        }

        List<Vector2> textures = CharacterSpriteDictionary.GetTexture(CurrentAnimationState);

        if (textures.Count > 0)
        {
            foreach (var item in MainMaterials)
            {
                // Every material gets the same cell offset, so all parts of the mesh show the same
                // frame.
                item.SetTextureOffset("_MainTex", textures[playIndex]);
            }

            // Advances and wraps: with 4 frames the index runs 0, 1, 2, 3, 0.
            playIndex++;
            if (playIndex >= textures.Count)
            {
                playIndex = 0;
            }
        }
    }
}
