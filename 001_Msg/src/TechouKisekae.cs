/*
 * Sets the image's color each frame from the subclass. defaultColor is captured in Awake, before
 * any UpdateGame change, and Id starts at -1.
 */
using Msg;
using UnityEngine;
using UnityEngine.UI;

public abstract class TechouKisekae : MonoBehaviourEx, IGameUpdate, IId
{
    public Image Image;
    protected Color defaultColor;

    protected abstract Color GetColor(UpdateFrame mes);

    private void Awake()
    {
        defaultColor = Image.color;
    }

    public void UpdateGame(UpdateFrame mes)
    {
        Image.color = GetColor(mes);
    }

    public int Id { get; set; } = -1;
}
