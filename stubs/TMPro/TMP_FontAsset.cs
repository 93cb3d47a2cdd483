// Stand-in for TextMeshPro's font asset (plain): a character table that starts empty unless filled,
// fallback fonts, material and atlas texture as stored.
using System.Collections.Generic;
using UnityEngine;

namespace TMPro
{
    public class TMP_FontAsset : ScriptableObject
    {
        public Dictionary<uint, TMP_Character> characterLookupTable { get; } = new Dictionary<uint, TMP_Character>();
        public List<TMP_FontAsset> fallbackFontAssetTable = new List<TMP_FontAsset>();
        public Material material;
        public Texture2D atlasTexture;
    }
}
