/*
 * Stores the Image on the same GameObject in Awake so that SetColor can recolor it. SetColor
 * relies on that stored reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class PageBackgroundImage : MonoBehaviour
{
    //==================
    //Private Variable
    //==================
    private Image backGroundImage;

    //==================
    //Private Function
    //==================
    private void Awake()
    {
        backGroundImage = GetComponent<Image>();
    }

    //==================
    //Public Method Function
    //==================
    public void SetColor(Color value)
    {
        backGroundImage.color = value;
    }
}
