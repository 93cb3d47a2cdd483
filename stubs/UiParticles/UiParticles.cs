// Stand-in for the UiParticles UI particle renderer (plain): a MaskableGraphic; its material is stored.
using UnityEngine.UI;

namespace UiParticles
{
    public class UiParticles : MaskableGraphic { }
}
