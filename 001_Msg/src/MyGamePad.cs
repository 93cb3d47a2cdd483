/*
 * Per-frame gamepad poll for five slots, where slot 0 mirrors host pad 1 and slots 2 to 4 are
 * guests. Update refreshes states and connection flags, and the static getters expose them as one
 * host entry plus guest entries. Vibration requests on the host also set slot 0.
 */
using GamepadInput;
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MyGamePad : MonoSingleton<MyGamePad>
{
	public enum TimeTag
	{
		Vibration,
	}

	public const int PadNum = 5;

	Timer<TimeTag>[] timers_ = new Timer<TimeTag>[PadNum] { new Timer<TimeTag>(), new Timer<TimeTag>(), new Timer<TimeTag>(), new Timer<TimeTag>(), new Timer<TimeTag>() };
	bool[] useVibration_ = new bool[PadNum] { false, false, false, false, false };

	public static bool[] ConnectStatus
	{
		get
		{
			// Four entries: entry 0 is the host, true when slot 0 or 1 is connected, and entries 1
			// to 3 come from slots 2 to 4.
			bool[] status = new bool[PadNum - 1];
			for (int i = 0; i < PadNum - 1; i++)
			{
				status[i] = (i == 0) ? HostConnectStatus : Instance.connectStatus_[i + 1];
			}
			return status;
		}
	}

	public static bool HostConnectStatus
	{
		get
		{
			// ０もしくは１が接続されていればＯＫ
			return Instance.connectStatus_[0] || Instance.connectStatus_[1];
		}
	}

	public static int ConnectCounts
	{
		get
		{
			// Counts the true entries of ConnectStatus, so the host counts once even when both
			// slots 0 and 1 are connected.
			int cnt = 0;
			for (int i = 0; i < ConnectStatus.Length; i++)
			{
				if (ConnectStatus[i])
				{
					cnt++;
				}
			}
			return cnt;
		}
	}

	public static GamepadInput.GamepadState HostPadState
	{
		get
		{
			return GetPadState(1); // ホスト側は１を使用
		}
	}

	public static GamepadInput.GamepadState GetPadState(int index)
	{
		// On Switch, the host read falls back to slot 0 whenever slot 1 reports no input.
		if (ConfigInfo.Platform == ConfigInfo.PlatformKind.Switch && index == 1)
		{
			if (!Instance.GetSwitchAnyInput(index))
			{
				return Instance.gamepadStates_[0];
			}
		}
		return Instance.gamepadStates_[index];
	}
	GamepadState[] gamepadStates_ = new GamepadState[PadNum];
	bool[] connectStatus_ = new bool[PadNum];

	// Use this for initialization
	void Start()
	{

	}

	public static void LrAssignmentMode(bool state)
	{

	}

	// Update is called once per frame
	void Update()
	{
		for (int i = 0; i < PadNum; i++)
		{
			if (ConfigInfo.Platform == ConfigInfo.PlatformKind.Switch)
			{
				gamepadStates_[i] = GetStateSwitch(i);
			}
			else
			{
				gamepadStates_[i] = GamePad.GetState((GamePad.Index)(i), gamepadStates_[i], false);

				var padNames = Input.GetJoystickNames();
				int imax = connectStatus_.Length;
				int idx = 1;
				// The k-th joystick name sets slot k+1, so names fill slots 1 to 4 and any further
				// names are ignored. Slots beyond the listed names keep their last value.
				foreach (var name in padNames)
				{
					if (string.IsNullOrEmpty(name))
					{
						connectStatus_[idx] = false;
					}
					else
					{
						connectStatus_[idx] = (!string.IsNullOrEmpty(padNames[idx - 1]));
					}
					idx++;
					if (idx >= imax)
					{
						break;
					}
				}
				// Slot 0 copies slot 1, so the host status is the same through either index.
				connectStatus_[0] = connectStatus_[1];
			}
		}
	}

	public static void SetVibrationValue(int index, float seconds, float high, float low = 0f)
	{
		Instance.useVibration_[index] = true;
		Instance.timers_[index].SetTimerWithSeconds(TimeTag.Vibration, seconds, true);
		// A host vibration also sets slot 0; the call for slot 0 does not recurse again.
		if (index == 1)
		{
			SetVibrationValue(0, seconds, high, low);
		}
	}

	bool GetSwitchAnyInput(int index)
	{
		return false;
	}

	GamepadInput.GamepadState GetStateSwitch(int i)
	{
		return new GamepadState();
	}

	void UpdateAssignmentMode(int i)
	{
		
	}

	public IEnumerator ShowControllerSupport()
	{
		yield return null;
	}
}
