// Stand-in for TextMeshPro's ShaderUtilities (plain): the ids of the font shader properties the code sets.
using UnityEngine;

namespace TMPro
{
    public static class ShaderUtilities
    {
        public static readonly int ID_FaceColor = Shader.PropertyToID("_FaceColor");
        public static readonly int ID_FaceDilate = Shader.PropertyToID("_FaceDilate");
        public static readonly int ID_OutlineColor = Shader.PropertyToID("_OutlineColor");
        public static readonly int ID_OutlineWidth = Shader.PropertyToID("_OutlineWidth");
        public static readonly int ID_OutlineSoftness = Shader.PropertyToID("_OutlineSoftness");
    }
}
