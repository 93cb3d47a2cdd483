using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Developer overlay toggled from the debug menu: the page shown and the pointer position.
/// </summary>
public class DebugHud : MonoSingleton<DebugHud>
{
    public GameObject Panel;
    public Text FileNameText;
    public Text RaycastInfoText;

    public static void Toggle()
    {
        Instance.Panel.SetActive(!Instance.Panel.activeSelf);
    }

    void Update()
    {
        if (!Panel.activeSelf) return;
        var history = Browser.HasInstance ? Browser.Instance.GetHistory() : null;
        FileNameText.text = history != null && history.Count > 0 ? history[history.Count - 1] : "";
        RaycastInfoText.text = Input.mousePosition.ToString();
    }
}
