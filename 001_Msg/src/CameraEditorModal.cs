/*
 * Lets the player edit a custom camera in slot 4 of the game's camera state machine through six
 * text fields and six sliders. Position edits go into the explore camera's follow offset and
 * rotation edits into its composer's tracked-object offset. While slot 4 is current, edits are
 * saved to PlayerPrefs. updateNorValue mirrors them into the normal slot-4 camera, and UpdateUis
 * mirrors them into the default camera. OnActivateWidget must run before any Change method or
 * replaceValueFromTargetCamera, because it fills the cached component fields those methods
 * dereference. replaceValueFromTargetCamera copies another slot's offsets into the slot-4 cameras
 * for preview, and choosing slot 4 restores the saved values.
 */
using System;
using Cinemachine;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CameraEditorModal : Modal
{
	/// <summary>
	/// Slot whose values are on screen. Edits write to PlayerPrefs only while it is 4, and every
	/// activation resets it to 4.
	/// </summary>
	public int currentCamType = 4;

	/// <summary>
	/// Set on activation and cleared by CloseModal.
	/// </summary>
	public static CameraEditorModal Instance;

	/// <summary>
	/// Components of the default camera. UpdateUis copies the edited offsets into them on every
	/// refresh.
	/// </summary>
	private CinemachineComposer defComposer;

	private CinemachineFramingTransposer defFramingTransposer;

	/// <summary>
	/// Components of normal camera slot 4, which updateNorValue keeps in step with the explore
	/// values.
	/// </summary>
	private CinemachineComposer Norcomposer;

	private CinemachineFramingTransposer NorFramingTransposer;

	/// <summary>
	/// Components of explore camera slot 4, which hold the values being edited. Expcomposer backs
	/// the rotation fields, and ExpFramingTransposer, fetched as a CinemachineTransposer, backs the
	/// position fields through m_FollowOffset.
	/// </summary>
	private CinemachineComposer Expcomposer;

	private CinemachineTransposer ExpFramingTransposer;

	[SerializeField]
	public TMP_InputField posX;

	public Slider posX_slider;

	[SerializeField]
	public TMP_InputField posY;

	public Slider posY_slider;

	[SerializeField]
	public TMP_InputField posZ;

	public Slider posZ_slider;

	[SerializeField]
	public TMP_InputField rotX;

	public Slider rotX_slider;

	[SerializeField]
	public TMP_InputField rotY;

	public Slider rotY_slider;

	[SerializeField]
	public TMP_InputField rotZ;

	public Slider rotZ_slider;

	public override void OnActivateWidget(ModalOption Option)
	{
		Instance = this;
		currentCamType = 4;
		CheckCinmachine();
		// A slot previewed before the last close left its offsets in the cached cameras.
		replaceValueFromTargetCamera(currentCamType);
	}

	/// <summary>
	/// Slider callback. It rounds to three decimals and goes through the string overload, so
	/// sliders and text fields share one path; for example, 1.23456 becomes "1.235".
	/// </summary>
	public void ChangePositionX(float value)
	{
		ChangePositionX(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// Text-field callback. TryParse overwrites the initial value of result either way, and input
	/// that doesn't parse leaves the camera, text and slider unchanged. Assigning the slider clamps
	/// what it shows to its range, while the camera keeps the typed value.
	/// </summary>
	public void ChangePositionX(string value)
	{
		float result = ExpFramingTransposer.m_FollowOffset.x;
		if (float.TryParse(value, out result))
		{
			ExpFramingTransposer.m_FollowOffset.x = result;
			posX.text = ExpFramingTransposer.m_FollowOffset.x.ToString();
			posX_slider.value = result;
			// Only the custom slot is persisted, so while another slot is previewed, edits move
			// the live cameras but not the saved values.
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamPosX", ExpFramingTransposer.m_FollowOffset.x);
			}
			updateNorValue();
		}
	}

	/// <summary>
	/// Same rounding path as ChangePositionX, for the Y axis.
	/// </summary>
	public void ChangePositionY(float value)
	{
		ChangePositionY(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// Same flow as ChangePositionX, on the Y component of the follow offset.
	/// </summary>
	public void ChangePositionY(string value)
	{
		float result = ExpFramingTransposer.m_FollowOffset.y;
		if (float.TryParse(value, out result))
		{
			ExpFramingTransposer.m_FollowOffset.y = result;
			posY.text = ExpFramingTransposer.m_FollowOffset.y.ToString();
			posY_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamPosY", ExpFramingTransposer.m_FollowOffset.y);
			}
			updateNorValue();
		}
	}

	/// <summary>
	/// Same rounding path as ChangePositionX, for the Z axis.
	/// </summary>
	public void ChangePositionZ(float value)
	{
		ChangePositionZ(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// Same flow as ChangePositionX, on the Z component of the follow offset.
	/// </summary>
	public void ChangePositionZ(string value)
	{
		float result = ExpFramingTransposer.m_FollowOffset.z;
		if (float.TryParse(value, out result))
		{
			ExpFramingTransposer.m_FollowOffset.z = result;
			posZ.text = ExpFramingTransposer.m_FollowOffset.z.ToString();
			posZ_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamPosZ", ExpFramingTransposer.m_FollowOffset.z);
			}
			updateNorValue();
		}
	}

	/// <summary>
	/// Rotation sliders take the same rounding path as the position ones.
	/// </summary>
	public void ChangeRotationX(float value)
	{
		ChangeRotationX(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// The rotation fields edit the composer's tracked-object offset, not an angle, and otherwise
	/// follow the same parse, save and mirror steps as the position handlers.
	/// </summary>
	public void ChangeRotationX(string value)
	{
		float result = Expcomposer.m_TrackedObjectOffset.x;
		if (float.TryParse(value, out result))
		{
			Expcomposer.m_TrackedObjectOffset.x = result;
			rotX.text = Expcomposer.m_TrackedObjectOffset.x.ToString();
			rotX_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotX", Expcomposer.m_TrackedObjectOffset.x);
			}
			updateNorValue();
		}
	}

	public void ChangeRotationY(float value)
	{
		ChangeRotationY(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// Same as ChangeRotationX, for the Y component.
	/// </summary>
	public void ChangeRotationY(string value)
	{
		float result = Expcomposer.m_TrackedObjectOffset.y;
		if (float.TryParse(value, out result))
		{
			Expcomposer.m_TrackedObjectOffset.y = result;
			rotY.text = Expcomposer.m_TrackedObjectOffset.y.ToString();
			rotY_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotY", Expcomposer.m_TrackedObjectOffset.y);
			}
			updateNorValue();
		}
	}

	public void ChangeRotationZ(float value)
	{
		ChangeRotationZ(Math.Round(value, 3).ToString());
	}

	/// <summary>
	/// Same as ChangeRotationX, for the Z component.
	/// </summary>
	public void ChangeRotationZ(string value)
	{
		float result = Expcomposer.m_TrackedObjectOffset.z;
		if (float.TryParse(value, out result))
		{
			Expcomposer.m_TrackedObjectOffset.z = result;
			rotZ.text = Expcomposer.m_TrackedObjectOffset.z.ToString();
			rotZ_slider.value = result;
			if (currentCamType == 4)
			{
				PlayerPrefs.SetFloat("customCamRotZ", Expcomposer.m_TrackedObjectOffset.z);
			}
			updateNorValue();
		}
	}

	private void CheckCinmachine()
	{
		// The Cinemachine components are looked up once and cached. Later openings reuse them and
		// skip the PlayerPrefs load here; OnActivateWidget reloads the saved values after this.
		if (ExpFramingTransposer == null || Expcomposer == null)
		{
			// Every cached lookup targets index 4 of the NormalCameras and ExploreCameras arrays,
			// or the default camera.
			Norcomposer = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[4].GetCinemachineComponent<CinemachineComposer>();
			NorFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[4].GetCinemachineComponent<CinemachineFramingTransposer>();
			Expcomposer = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[4].GetCinemachineComponent<CinemachineComposer>();
			ExpFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[4].GetCinemachineComponent<CinemachineTransposer>();
			defComposer = DRAGameMaster.Instance.mainGameCameraStateMachine.defaultCamera.GetCinemachineComponent<CinemachineComposer>();
			defFramingTransposer = DRAGameMaster.Instance.mainGameCameraStateMachine.defaultCamera.GetCinemachineComponent<CinemachineFramingTransposer>();
			// With no saved key, the cameras' current offsets become the saved values. Only
			// customCamPosX is checked, so if it exists and another key doesn't, GetFloat returns
			// 0 for that key.
			if (!PlayerPrefs.HasKey("customCamPosX"))
			{
				Save();
			}
			else
			{
				ExpFramingTransposer.m_FollowOffset = new Vector3(PlayerPrefs.GetFloat("customCamPosX"), PlayerPrefs.GetFloat("customCamPosY"), PlayerPrefs.GetFloat("customCamPosZ"));
				Expcomposer.m_TrackedObjectOffset = new Vector3(PlayerPrefs.GetFloat("customCamRotX"), PlayerPrefs.GetFloat("customCamRotY"), PlayerPrefs.GetFloat("customCamRotZ"));
			}
		}
		// Runs on every call, cached or not, pushing the explore values to the normal camera, the
		// UI and the default camera.
		updateNorValue();
		UpdateUis();
	}

	private void updateNorValue()
	{
		// The normal framing transposer receives the explore follow offset as its tracked-object
		// offset.
		Norcomposer.m_TrackedObjectOffset = Expcomposer.m_TrackedObjectOffset;
		NorFramingTransposer.m_TrackedObjectOffset = ExpFramingTransposer.m_FollowOffset;
	}

	/// <summary>
	/// Previews slot cameraType by copying its four offsets into the slot-4 components, without
	/// saving. For slot 4, the saved PlayerPrefs values then replace the explore offsets and are
	/// mirrored into the normal camera. For other slots, normal slot 4 keeps the copied normal
	/// offsets of that slot.
	/// </summary>
	public void replaceValueFromTargetCamera(int cameraType)
	{
		currentCamType = cameraType;
		Norcomposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[cameraType].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
		NorFramingTransposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.NormalCameras[cameraType].GetCinemachineComponent<CinemachineFramingTransposer>().m_TrackedObjectOffset;
		Expcomposer.m_TrackedObjectOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[cameraType].GetCinemachineComponent<CinemachineComposer>().m_TrackedObjectOffset;
		ExpFramingTransposer.m_FollowOffset = DRAGameMaster.Instance.mainGameCameraStateMachine.ExploreCameras[cameraType].GetCinemachineComponent<CinemachineTransposer>().m_FollowOffset;
		if (currentCamType == 4)
		{
			ExpFramingTransposer.m_FollowOffset = new Vector3(PlayerPrefs.GetFloat("customCamPosX"), PlayerPrefs.GetFloat("customCamPosY"), PlayerPrefs.GetFloat("customCamPosZ"));
			Expcomposer.m_TrackedObjectOffset = new Vector3(PlayerPrefs.GetFloat("customCamRotX"), PlayerPrefs.GetFloat("customCamRotY"), PlayerPrefs.GetFloat("customCamRotZ"));
			updateNorValue();
		}
		// Refreshes the fields and sliders and moves the default camera to the explore values.
		UpdateUis();
	}

	/// <summary>
	/// Writes all six explore offsets. CheckCinmachine calls it on first use, and it is public for
	/// outside callers.
	/// </summary>
	public void Save()
	{
		PlayerPrefs.SetFloat("customCamPosX", ExpFramingTransposer.m_FollowOffset.x);
		PlayerPrefs.SetFloat("customCamPosY", ExpFramingTransposer.m_FollowOffset.y);
		PlayerPrefs.SetFloat("customCamPosZ", ExpFramingTransposer.m_FollowOffset.z);
		PlayerPrefs.SetFloat("customCamRotX", Expcomposer.m_TrackedObjectOffset.x);
		PlayerPrefs.SetFloat("customCamRotY", Expcomposer.m_TrackedObjectOffset.y);
		PlayerPrefs.SetFloat("customCamRotZ", Expcomposer.m_TrackedObjectOffset.z);
	}

	/// <summary>
	/// Besides the UI, every refresh copies the edited offsets into the default camera. Slider
	/// assignments clamp to each slider's range.
	/// </summary>
	private void UpdateUis()
	{
		posX.text = ExpFramingTransposer.m_FollowOffset.x.ToString();
		posY.text = ExpFramingTransposer.m_FollowOffset.y.ToString();
		posZ.text = ExpFramingTransposer.m_FollowOffset.z.ToString();
		rotX.text = Expcomposer.m_TrackedObjectOffset.x.ToString();
		rotY.text = Expcomposer.m_TrackedObjectOffset.y.ToString();
		rotZ.text = Expcomposer.m_TrackedObjectOffset.z.ToString();
		posX_slider.value = ExpFramingTransposer.m_FollowOffset.x;
		posY_slider.value = ExpFramingTransposer.m_FollowOffset.y;
		posZ_slider.value = ExpFramingTransposer.m_FollowOffset.z;
		rotX_slider.value = Expcomposer.m_TrackedObjectOffset.x;
		rotY_slider.value = Expcomposer.m_TrackedObjectOffset.y;
		rotZ_slider.value = Expcomposer.m_TrackedObjectOffset.z;
		defComposer.m_TrackedObjectOffset = Expcomposer.m_TrackedObjectOffset;
		defFramingTransposer.m_TrackedObjectOffset = ExpFramingTransposer.m_FollowOffset;
	}

	public void CloseModal()
	{
		// Leaves editor mode on the camera state machine and reports result 1 before closing.
		DRAGameMaster.Instance.mainGameCameraStateMachine.OnEditorMode = false;
		Instance = null;
		ModalResult = 1;
		Close();
	}
}
