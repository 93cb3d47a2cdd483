/*
 * Shows the "data" option as the title, wrapped in a fixed template unless "RplaceMessage" is
 * true; CloseModal returns 1 and closes.
 */
using RSG;
using TMPro;
using UnityEngine;

public class MasuModal : Modal
{
    public TextMeshProUGUI Title;

    public override void OnActivateWidget(ModalOption Option)
    {
        if (!Option.GetBoolParam("RplaceMessage"))
        {
            ((TMP_Text)Title).SetText(string.Format("{0} に止まりました", (object)Option.GetStringParam("data", "")));
        }
        else
        {
            ((TMP_Text)Title).SetText(Option.GetStringParam("data", ""));
        }
    }

    public void CloseModal()
    {
        base.ModalResult = 1;
        Close();
    }
}
