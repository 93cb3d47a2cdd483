// Stand-in for TextMeshPro's UI text component (plain): all state lives in TMP_Text.
namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text { }
}
