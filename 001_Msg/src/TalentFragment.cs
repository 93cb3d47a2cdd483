/*
 * Shows a fragment colour with a current count. When the new count differs, it adds an arrow and
 * the new count, green when it goes up and red when it goes down.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TalentFragmentData
{
    public Color Color { get; set;}
    public int Current { get; set;}
    public int Become { get; set;}
}

public class TalentFragment : MonoBehaviour
{
    public Image Fragment;
    public TextMeshProUGUI Current;
    public TextMeshProUGUI Arrow;
    public TextMeshProUGUI Become;

    public void FillData(TalentFragmentData data)
    {
        Fragment.SetColor(data.Color);
        Current.SetText(data.Current.ToString());
        // When the values are equal, the arrow and new value are blank. For example, 3 to 3 shows
        // only "3", while 3 to 5 shows "3 > 5" in green.
        bool isSame = (data.Current.Equals(data.Become)) ? true : false;
        Arrow.SetText((isSame) ? "" : ">");
        Become.SetText((isSame) ? "" : data.Become.ToString());
        Become.SetColor((data.Become > data.Current) ? Color.green : Color.red);
    }
}
