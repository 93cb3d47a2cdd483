/*
 * Shows a titled property with its current value. When the coming value differs, it adds an arrow
 * and that value.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TrainingCharacterPropertyData
{
    public string Title { get; set; }
    public int Current { get; set;}
    public int Become { get; set;}
}

public class TrainingCharacterProperty : MonoBehaviour
{
    public TextMeshProUGUI Title;
    public TextMeshProUGUI Current;
    public TextMeshProUGUI Arrow;
    public TextMeshProUGUI Become;

    public void FillData(TrainingCharacterPropertyData data)
    {
        Title.SetText(data.Title);
        Current.SetText(data.Current.ToString());
        bool isSame = (data.Current.Equals(data.Become)) ? true : false;
        Arrow.SetText((isSame) ? "" : ">");
        Become.SetText((isSame) ? "" : data.Become.ToString());
        // The colour is set even when the new value is blank. A lower value, such as 10 to 8,
        // shows red, and a higher one shows green.
        Become.SetColor((data.Become > data.Current) ? Color.green : Color.red);
    }
}
