/*
 * Template holder with two jobs. In play mode, when a ResourceCache exists, it registers each
 * child GameObject under its own name. In the editor it outlines its RectTransform area with gizmo
 * lines.
 */
using System;
using Cfs;
using UnityEngine;

/// <summary>
/// テンプレート制御用コンポーネント
/// テンプレートに設定しておいたGameObjectをRegisterテーブルに登録する。
/// </summary>
[ExecuteInEditMode]
public class WindowTemplate : MonoBehaviour
{
    private void Awake()
    {
        if (UnityEngine.Application.isPlaying)
        {
            if (MonoSingleton<ResourceCache>.HasInstance)
            { 
                //ゲーム起動中
                try
                {
                    // Only child 0 is read on each pass, so the loop ends only once each
                    // registration has moved that child off this transform. An exception is logged
                    // and stops registration of the rest.
                    while(transform.childCount > 0)
                    {
                        //先にあるGameObjectをプレリクエストを連番してRegisterを行います。
                        var v2 = transform.GetChild(0).gameObject;
                        ResourceCache.PreloadResource.Register(v2.name, v2);
                    }
                }
                catch(System.Exception e){
                    Debug.LogException(e);
                }
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color(0.6f, 0.8f, 0.85f);

        // Centeringを制御しようかと考えたのだが、この座標は仮設置場所としては有効としたのでそのまま表示しておきます。
        var pos = transform.localPosition;
        var size = this.GetComponent<RectTransform>().sizeDelta;

        // Corners lie half the sizeDelta around localPosition: size 200 by 100 at the origin gives
        // corners at x ±100 and y ±50.
        var posLeftBottom = pos + new Vector3(-size.x / 2f, -size.y / 2f);
        var posRightBottom = pos + new Vector3(size.x / 2f, -size.y / 2f);
        var posRightTop = pos + new Vector3(size.x / 2f, size.y / 2f);
        var posLeftTop = pos + new Vector3(-size.x / 2f, size.y / 2f);

        Gizmos.DrawLine(posLeftBottom, posRightBottom);
        Gizmos.DrawLine(posLeftTop, posRightTop);
        Gizmos.DrawLine(posLeftBottom, posLeftTop);
        Gizmos.DrawLine(posRightBottom, posRightTop);

    }
}
