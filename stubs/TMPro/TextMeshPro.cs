// Stand-in for TextMeshPro's world-space text component (plain): all state lives in TMP_Text.
namespace TMPro
{
    public class TextMeshPro : TMP_Text { }
}
