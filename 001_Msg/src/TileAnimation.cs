/*
 * Animates a map tile's sprite from a list of frames while the main camera renders it. Awake takes
 * the sharing key from the sprite name and SetAnimationInfoAndPlay supplies the frames. Rendering
 * by the main camera registers the tile with TileAnimationCenter, which then sets a shared frame
 * index through UpdateSpriteByTargetPlayIndex.
 */
using System.Linq;
using UnityEngine;

public class TileAnimation : MonoBehaviour
{
    public bool allowToPlayAnimatiom;

    public int lastPlayIndex;        //最後に使ったスプライトのIndex

    public int spriteKey;            // 動画キャッシュを共用するためのKey（同一画像ならマージ）

    public SpriteRenderer spriteRender;         //自分の2DRender

    public MapImageData.SpriteAnimationInfo[] spriteAnimationInfo;      //アニメーションのリソース

    public bool isInit;             //初期化できたか

    public Camera mainCamera;

    public bool isAnimation;

    public float timePass;          //伝わった時間の蓄積

    public void Awake()
    {
        mainCamera = DRAGameMaster.Instance.mainCamera;
        spriteRender = GetComponent<SpriteRenderer>();
        // The sprite name must end in an integer after its last colon, such as a name ending
        // ":12"; int.Parse throws otherwise. Tiles with equal keys play in step.
        spriteKey = int.Parse(spriteRender.sprite.name.Split(':').Last());
    }

    public void SetAnimationInfoAndPlay(MapImageData.SpriteAnimationInfo[] newSpriteAnimationInfo)
    {
        spriteAnimationInfo = newSpriteAnimationInfo;           //設定値を更新
        lastPlayIndex = 0;    //初期化
        isInit = true;
    }

    public void PlayNextSprite()
    {
        lastPlayIndex += 1;
        if (lastPlayIndex >= spriteAnimationInfo.Length)
        {
            lastPlayIndex = 0;       //次がなければ頭から
        }
        spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;
    }

    public void UpdateSpriteByTargetPlayIndex(int playIndex)
    {
        if(lastPlayIndex != playIndex)
        {
            if (playIndex >= spriteAnimationInfo.Length)
            {
                playIndex = 0;       //次がなければ頭から
            }
            lastPlayIndex = playIndex;
            spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;
        }
    }

    public void UpdateSpriteByPlayIndex()
    {
        spriteRender.sprite = spriteAnimationInfo[lastPlayIndex].tileSprite;        //最後に使ったアニメーションに戻る
    }

    public float currentDuration()
    {
        // Durations are in milliseconds: 150 gives 0.15 seconds.
        return spriteAnimationInfo[lastPlayIndex].duration / 1000f;
    }

    //カメラに写っている間再生

    private void OnWillRenderObject()
    {
        timePass += Time.deltaTime;
        
        if (timePass > 0.1f)
        {
            timePass = 0;
        }
        
        // Registers once per visible period in shared mode. It unregisters only when a different
        // camera renders the tile.
        if (Camera.current.GetInstanceID() == mainCamera.GetInstanceID())
        {
            if (isInit && !isAnimation)
            {
                isAnimation = true;
                TileAnimationCenter.Instance.InputTarget(this,true);
            }
        }else if(isAnimation)
        {
            isAnimation = false;
            TileAnimationCenter.Instance.RemoveTarget(this,true);
        }
    }
}
