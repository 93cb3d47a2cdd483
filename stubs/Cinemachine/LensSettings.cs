// Stand-in for Cinemachine's LensSettings (plain): the lens values as stored.
namespace Cinemachine
{
    [System.Serializable]
    public struct LensSettings
    {
        public float FieldOfView;

        public static LensSettings Default => new LensSettings { FieldOfView = 40f };
    }
}
