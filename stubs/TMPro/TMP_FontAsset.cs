// Stand-in for TextMeshPro's font asset (plain): a dynamic font, so a character looked up is added with
// a blank glyph (nothing is drawn); fallback fonts, material and atlas texture as stored.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        public CharacterTable characterLookupTable { get; } = new CharacterTable();
        public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();
        public Material material;
        public Texture2D atlasTexture;

        public class CharacterTable : Dictionary<uint, TMP_Character>
        {
            public new bool TryGetValue(uint unicode, out TMP_Character c)
            {
                if (!base.TryGetValue(unicode, out c)) this[unicode] = c = new TMP_Character(unicode, new UnityEngine.TextCore.Glyph());
                return true;
            }
        }
    }
}
