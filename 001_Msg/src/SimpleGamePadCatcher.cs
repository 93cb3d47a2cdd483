/*
 * Turns host gamepad presses into calls on assignable Action fields, at most one per frame, and
 * manages which UI Button the EventSystem keeps selected. Two cooldowns in a Timer<string>, keyed
 * CanDo and AxisCanDo, rate-limit buttons and the stick. Update does nothing while IsOnLockInput
 * is set. Locking records the selected button, and unlocking reselects it, or defaultSelectButton,
 * after 0.25 seconds. Default selection is applied once per arming: when isSelectDefault is false,
 * the next Update selects defaultSelectButton and sets the flag true again.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SimpleGamePadCatcher : MonoBehaviour
{
	[SerializeField]
	public float CanDoWaitTime = 0.15f;

	[SerializeField]
	public float AxisCanDoWaitTime = 0.15f;

	private const string CanDo = "CanDo";

	private const string AxisCanDo = "AxisCanDo";

	public bool IsOnLockInput = false;

	public Timer<string> timer;

	public Button defaultSelectButton;

	public bool isSelectDefault = false;

	public Action Enter_ButtonDownAction;

	public Action Cancel_ButtonDownAction;

	public Action X_ButtonDownAction;

	public Action Y_ButtonDownAction;

	public Action Option_ButtonDownUpAction;

	public Action L_ButtonDownAction;

	public Action R_ButtonDownAction;

	public Action LS_ButtonAction;

	public Action RS_ButtonAction;

	public Action<Vector2> Axis_ButtonAction;

	public Button lastSelect;

	public EventSystem eventSystem;

	public void Start()
	{
		eventSystem = UnityEngine.Object.FindObjectOfType<EventSystem>();
		if (eventSystem == null)
		{
			// With no EventSystem yet, it polls for one after 1 second and then every 10 seconds.
			InvokeRepeating("TryToGetEventSystem", 1f, 10f);
		}
		timer = new Timer<string>();
		timer.SetTimerWithSeconds("CanDo", CanDoWaitTime, false);
		timer.SetTimerWithSeconds("AxisCanDo", AxisCanDoWaitTime, false);
	}

	private void TryToGetEventSystem()
	{
		if (eventSystem == null)
		{
			eventSystem = UnityEngine.Object.FindObjectOfType<EventSystem>();
			return;
		}
		// Reached on the first poll after the EventSystem is found. It then selects the default at
		// once if no button was remembered.
		CancelInvoke("TryToGetEventSystem");
		if (defaultSelectButton != null && lastSelect == null)
		{
			BindDefaultButtonAndAutoSelect(defaultSelectButton, 0f);
		}
	}

	public void ResetCanDo()
	{
		timer.SetTimerWithSeconds("CanDo", CanDoWaitTime, false);
	}

	public void ResetAxisCanDo()
	{
		timer.SetTimerWithSeconds("AxisCanDo", AxisCanDoWaitTime, false);
	}

	public bool IsCanDo()
	{
		// A true result restarts the cooldown, so the next true needs the wait (0.15 s by default)
		// to pass again.
		if (timer.IsEndTime("CanDo"))
		{
			ResetCanDo();
			return true;
		}
		return false;
	}

	public bool IsAxisCanDo()
	{
		if (timer.IsEndTime("AxisCanDo"))
		{
			ResetAxisCanDo();
			return true;
		}
		return false;
	}

	public void SetWaitForSecondToAllowGamePadInput(float waitTime)
	{
		// A pending unlock is not replaced, so a second call during the wait keeps the first
		// delay.
		if (!IsInvoking("ActiveInput"))
		{
			IsOnLockInput = true;
			Invoke("ActiveInput", waitTime);
		}
	}

	private void ActiveInput()
	{
		UnlockGamePadInput();
	}

	public void LockGamePadInput()
	{
		IsOnLockInput = true;
		if (eventSystem != null && eventSystem.currentSelectedGameObject != null)
		{
			lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
		}
	}

	public void LockGamePadInputAndClearSelect(bool clearEvent = true)
	{
		IsOnLockInput = true;
		if (eventSystem != null)
		{
			if (eventSystem.currentSelectedGameObject != null)
			{
				lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
			}
			if (clearEvent)
			{
				eventSystem.SetSelectedGameObject(null);
			}
		}
		// Every bound action is dropped here, so callers must bind them again after this.
		ClearAllEvent();
	}

	public void ClearAllEvent()
	{
		Enter_ButtonDownAction = null;
		Cancel_ButtonDownAction = null;
		X_ButtonDownAction = null;
		Y_ButtonDownAction = null;
		Option_ButtonDownUpAction = null;
		L_ButtonDownAction = null;
		R_ButtonDownAction = null;
		LS_ButtonAction = null;
		RS_ButtonAction = null;
		Axis_ButtonAction = null;
	}

	public void GetLastSelect()
	{
		if (lastSelect != null)
		{
			if (eventSystem != null)
			{
				// Clearing first makes the next set a real change even when the same object is
				// already selected.
				eventSystem.SetSelectedGameObject(null);
				eventSystem.SetSelectedGameObject(lastSelect.gameObject);
			}
			lastSelect.Select();
		}
	}

	public void UnlockGamePadInput()
	{
		IsOnLockInput = false;
		// The remembered button wins over the default; either one is selected once 0.25 s have
		// passed.
		BindDefaultButtonAndAutoSelect(lastSelect != null ? lastSelect : defaultSelectButton, 0.25f);
	}

	private void Update()
	{
		if (!IsOnLockInput)
		{
			CheckIsSelectDefaultButton();
			CheckButtonInputAndDoAction();
		}
	}

	public void CheckIsSelectDefaultButton()
	{
		if (isSelectDefault)
		{
			return;
		}
		if (defaultSelectButton != null)
		{
			if (defaultSelectButton != null)
			{
				if (eventSystem != null)
				{
					eventSystem.SetSelectedGameObject(null);
					eventSystem.SetSelectedGameObject(defaultSelectButton.gameObject);
				}
				defaultSelectButton.Select();
			}
			isSelectDefault = true;
		}
		else
		{
			isSelectDefault = true;
		}
	}

	public void BindDefaultButtonAndAutoSelect(Button target, float waitTime = 0.65f)
	{
		// A wait of zero lets the next Update select the button at once. Any other wait blocks
		// selection and restarts the unblock timer, so only the latest call's delay counts.
		if (waitTime == 0f)
		{
			isSelectDefault = false;
		}
		else
		{
			isSelectDefault = true;
			if (IsInvoking("doAllowSelectDefault"))
			{
				CancelInvoke("doAllowSelectDefault");
			}
			Invoke("doAllowSelectDefault", waitTime);
		}
		defaultSelectButton = target;
	}

	private void doAllowSelectDefault()
	{
		isSelectDefault = false;
	}

	public void CheckButtonInputAndDoAction()
	{
		GamepadInput.GamepadState hostPadState = MyGamePad.HostPadState;
		// Any one of these inputs uses up the button cooldown, even if its action is null.
		if ((hostPadState.ButtonDown.Enter || hostPadState.ButtonDown.Cancel || hostPadState.ButtonDown.X || hostPadState.ButtonDown.Y || hostPadState.LeftShoulder || hostPadState.RightShoulder || hostPadState.Left || hostPadState.Right || hostPadState.Option) && IsCanDo())
		{
			// Priority order settles simultaneous presses: Enter, Cancel, X, Y, Left, Right, the
			// shoulders, then Option; only the first one runs.
			if (hostPadState.ButtonDown.Enter)
			{
				DoButtonEvent(Enter_ButtonDownAction);
				return;
			}
			if (hostPadState.ButtonDown.Cancel)
			{
				DoButtonEvent(Cancel_ButtonDownAction);
				return;
			}
			if (hostPadState.ButtonDown.X)
			{
				DoButtonEvent(X_ButtonDownAction);
				return;
			}
			if (hostPadState.ButtonDown.Y)
			{
				DoButtonEvent(Y_ButtonDownAction);
				return;
			}
			if (hostPadState.Left)
			{
				DoButtonEvent(L_ButtonDownAction);
				return;
			}
			if (hostPadState.Right)
			{
				DoButtonEvent(R_ButtonDownAction);
				return;
			}
			if (hostPadState.LeftShoulder)
			{
				DoButtonEvent(LS_ButtonAction);
				return;
			}
			if (hostPadState.RightShoulder)
			{
				DoButtonEvent(RS_ButtonAction);
				return;
			}
			if (hostPadState.Option)
			{
				DoButtonEvent(Option_ButtonDownUpAction);
				return;
			}
		}
		// Reached when no button action ran. The stick has its own cooldown, which is used up
		// whenever the axis is non-zero, even without a bound action.
		if (hostPadState.Axis != Vector2.zero && IsAxisCanDo() && Axis_ButtonAction != null)
		{
			Axis_ButtonAction(hostPadState.Axis);
		}
	}

	public void DoButtonEvent(Action action)
	{
		if (action != null)
		{
			if (eventSystem != null && eventSystem.currentSelectedGameObject != null)
			{
				// Remembers the current selection before the action runs, so GetLastSelect or an
				// unlock can return to it.
				lastSelect = eventSystem.currentSelectedGameObject.GetComponent<Button>();
			}
			action();
		}
	}
}
