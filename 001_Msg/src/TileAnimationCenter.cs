/*
 * Drives frame changes for registered TileAnimation tiles once per frame. Shared tiles are grouped
 * by sprite key, with one play index and one last-step time per key, so tiles with the same image
 * show the same frame. Unshared tiles each keep their own last-step time, keyed by game object ID,
 * and advance independently. Tiles join and leave through InputTarget and RemoveTarget.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileAnimationCenter : MonoBehaviour
{
    private Dictionary<int, int> shareIndexAnimationPlayIndexDic = new Dictionary<int, int>();      // 1 共通するIndex 2 対象のAnimationPlayIndex　同一のリソースは一緒に同期して再生する

    private Dictionary<int, float> shareIndexLastUpdateTimeDic = new Dictionary<int, float>();      //共通するIndex　最後の更新時間最高何より呼ばれる

    public List<TileAnimation> shareIndexAnimationList = new List<TileAnimation>();      // 1 共通するIndex 2 リストの中身　同一のリソースは一緒に同期して再生する

    private Dictionary<int, float> unShareIndexLastUpdateTimeDic = new Dictionary<int, float>();    //最後の更新時間最高何より呼ばれる

    public List<TileAnimation> unShareIndexAnimationList = new List<TileAnimation>();      //Index共有しない　1 自身の個体ID（gameObjectID）2 リストの中身　同一のリソースを使わない　各々再生

    public static TileAnimationCenter Instance;
    public void Awake()
    {
        // The last instance to wake becomes the one that tiles report to.
        Instance = this;
    }

    public void InputTarget(TileAnimation newTarget,bool useShareAnimationIndex)
    {
        if (useShareAnimationIndex)
        {
            // The first tile of a key seeds the shared index with its own frame, and later tiles
            // join that index. Removal keeps the key's entries, so a returning tile resumes the
            // shared count.
            if (!shareIndexAnimationPlayIndexDic.ContainsKey(newTarget.spriteKey))
            {
                shareIndexAnimationPlayIndexDic.Add(newTarget.spriteKey, newTarget.lastPlayIndex);
                shareIndexLastUpdateTimeDic.Add(newTarget.spriteKey, Time.time);       //時刻を更新
            }
            if (!shareIndexAnimationList.Contains(newTarget))
            {
                shareIndexAnimationList.Add(newTarget);
            }
        }
        else
        {
            if (!unShareIndexLastUpdateTimeDic.ContainsKey(newTarget.gameObject.GetInstanceID()))
            {
                unShareIndexLastUpdateTimeDic.Add(newTarget.gameObject.GetInstanceID(), Time.time);                 //時刻を更新
            }
            unShareIndexAnimationList.Add(newTarget);
        }
       
        
    }

    public void RemoveTarget(TileAnimation newTarget, bool useShareAnimationIndex)
    {
        if (useShareAnimationIndex)
        {
            if (shareIndexAnimationList.Contains(newTarget))
            {
                shareIndexAnimationList.Remove(newTarget);
            }
        }
        else
        {
            if (unShareIndexLastUpdateTimeDic.ContainsKey(newTarget.gameObject.GetInstanceID()))
            {
                unShareIndexLastUpdateTimeDic.Remove(newTarget.gameObject.GetInstanceID());
            }
            if (unShareIndexAnimationList.Contains(newTarget))
            {
                unShareIndexAnimationList.Remove(newTarget);
            }       
        }
    }

    public void Update()
    {
        float newTimes = Time.time;

        //時刻差分動画入力後の徐算調整
        if (unShareIndexAnimationList.Count > 0)
        {
            //Index共有しない
            for (int i = 0; i < unShareIndexAnimationList.Count; i++)
            {
                int gameObjectID = unShareIndexAnimationList[i].gameObject.GetInstanceID();
                float currentAnimationDuration = unShareIndexAnimationList[i].currentDuration();
                // A tile advances when the time since its last step reaches its current frame's
                // duration.
                if (newTimes - unShareIndexLastUpdateTimeDic[gameObjectID] >= currentAnimationDuration)
                {
                    unShareIndexLastUpdateTimeDic[gameObjectID] = Time.time;                 //時刻を更新
                    unShareIndexAnimationList[i].PlayNextSprite();       //再生
                }
            }
        }

        //時刻差分動画入力後の徐算調整
        if (shareIndexAnimationList.Count > 0)
        {
            //Index共有
            for (int i = 0; i < shareIndexAnimationList.Count; i++)
            {
                int spriteKey = shareIndexAnimationList[i].spriteKey;

                // The first tile of a key to pass this check advances the index and resets the
                // key's time to now. Other tiles with that key in the same frame then see zero
                // elapsed time and only copy the index. Example: duration 0.1 s, last step at
                // 2.00, now 2.12: index 3 becomes 4, and with 4 frames it wraps to 0.
                if (newTimes - shareIndexLastUpdateTimeDic[spriteKey] >= shareIndexAnimationList[i].currentDuration())
                {
                    shareIndexLastUpdateTimeDic[spriteKey] = Time.time;                 //時刻を更新
                    shareIndexAnimationPlayIndexDic[spriteKey] += 1;  //PlayIndex操作
                    if (shareIndexAnimationPlayIndexDic[spriteKey] >= shareIndexAnimationList[i].spriteAnimationInfo.Length)
                    {
                        shareIndexAnimationPlayIndexDic[spriteKey] = 0;       //次がなければ頭から
                    }
                }
                // This runs for every tile each frame, so a newly visible tile snaps to its key's
                // current frame.
                shareIndexAnimationList[i].UpdateSpriteByTargetPlayIndex(shareIndexAnimationPlayIndexDic[spriteKey]);               //再生
            }
        }
    }
}
