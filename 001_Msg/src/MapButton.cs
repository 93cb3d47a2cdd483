/*
 * Shows the map image only while the current tansaku state is in big map mode. That state comes
 * from the ainori manager in ainori mode and from the adv manager otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using Msg;

public class MapButton : MonoBehaviour
{
	public Image Image;

	public void Redraw(UpdateFrame mes)
	{
		var tansakuManager = mes.WrdScriptManager.TansakuFlashManager;
		var tansaku = mes.WrdScriptManager.Mode == WrdScriptManager.Types.Mode.WrdScriptAinori ? tansakuManager.AinoriFlashManager.AinoriAdvTansaku : tansakuManager.AdvFlashManager.AdvTansaku;
		var show = tansaku.TansakuMapMode == AdvTansaku.Types.AdvTansakuMap.AtmMapBig;
		Image.enabled = show;
	}
}
