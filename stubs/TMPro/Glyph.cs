// Stand-in for UnityEngine.TextCore's Glyph and GlyphRect (plain), which only TextMeshPro hands out.
namespace UnityEngine.TextCore
{
    public class Glyph
    {
        public uint index { get; set; }
        public GlyphRect glyphRect { get; set; }
    }

    public struct GlyphRect
    {
        public int x { get; set; }
        public int y { get; set; }
        public int width { get; set; }
        public int height { get; set; }

        public GlyphRect(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
