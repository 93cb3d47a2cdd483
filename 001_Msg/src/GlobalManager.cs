/*
 * Scene singleton exposing a global switch for emulating application pause events.
 */
using UnityEngine;

public class GlobalManager : MonoSingleton<GlobalManager>
{
	// HID が一定間隔でスリープするせいで、
	// スリープ中に（本来２フレーム以上かかる）ポーズメニューを
	// 起動するロジックがあるためクラッシュしてしまう。
	// 対処療法
	public static bool EnableApplicationPauseEmulation = true;

	public void OnApplicationPauseEmulated()
    {
    }
}
