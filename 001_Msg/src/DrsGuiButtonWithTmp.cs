/*
 * A list button that also shows its name in a TextMeshPro label. If no label is assigned, Awake
 * finds one among the children.
 */
using TMPro;

public class DrsGuiButtonWithTmp : DrsGuiButton
{
    public TextMeshProUGUI ButtonName;

    private void Awake()
    {
        if (ButtonName == null) { ButtonName = GetComponentInChildren<TextMeshProUGUI>(true); }
    }

    public override void SetName(string newName, string id)
    {
        ButtonName.text = newName;
        base.SetName(newName, id);
    }

    /// <summary>
    /// The label always gets newName. With TempOnly set, the object name is left unchanged.
    /// Otherwise GameObjectName replaces newName in the name:id object name.
    /// </summary>
    public void SetName(string newName, string id, Option option)
    {
        ButtonName.text = newName;

        var n = newName;
        if (option != null)
        {
            if (option.TempOnly) { return; }
            n = option.GameObjectName;
        }

        base.SetName(n, id);
    }

    public class Option
    {
        public bool TempOnly;
        public string GameObjectName;
    }
}
