/*
 * Replaces the image's sprite each frame with the one the subclass picks. Id can be written
 * through IId, for example by CreateButtons or IdManager.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using Msg;

public abstract class SpriteUpdater : MonoBehaviourEx, IGameUpdate, IId
{
    public Image Image;
    public SpriteAtlas Atlas;
    public int Id { get; set; }

    //UpdateGameの処理.
    protected abstract Sprite getSprite(UpdateFrame mes);

    public void UpdateGame(UpdateFrame mes)
    {
        Image.sprite = getSprite(mes);
    }
}
