// Stand-in for TextMeshPro's character record (plain): a code point and its glyph.
using UnityEngine.TextCore;

namespace TMPro
{
    public class TMP_Character
    {
        public uint unicode;
        public Glyph glyph;

        public TMP_Character() { }
        public TMP_Character(uint unicode, Glyph glyph) { this.unicode = unicode; this.glyph = glyph; }
    }
}
