/*
 * Draws a debug overlay: a status line that each AddMessage call replaces, then a separator, then
 * a log with the newest entry on top. The overlay is drawn in OnGUI only while isShow is set.
 */
using System;
using UnityEngine;

public class DebugMessage : MonoBehaviour
{
	private static DebugMessage instance_;

	private string debugText_ = "";

	private System.Text.StringBuilder debugLog_ = new System.Text.StringBuilder();

	private GUIStyle textStyle_ = new GUIStyle();

	public bool isShow;

	public static DebugMessage Instance
	{
		get
		{
			return instance_;
		}
	}

	private void Awake()
	{
		if ((UnityEngine.Object)instance_ != (UnityEngine.Object)null)
		{
			// Removes only this component, leaving its GameObject in place, and keeps the first
			// instance as the singleton.
			UnityEngine.Object.Destroy(this);
		}
		else
		{
			instance_ = this;
		}
	}

	public void AddMessage(string str)
	{
		debugText_ = str;
	}

	public void AddLog(string str)
	{
		// Each entry is inserted at the start of the log, so newest entries come first.
		debugLog_.Insert(0, str + Environment.NewLine);
	}

	private void OnGUI()
	{
		if (isShow)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			stringBuilder.AppendLine(debugText_.ToString());
			stringBuilder.AppendLine("---------------------------------------");
			stringBuilder.Append(debugLog_.ToString());
			// The style is reset on every GUI pass; the label spans the whole screen from an
			// offset of 10 pixels.
			textStyle_.fontSize = 18;
			textStyle_.fontStyle = FontStyle.Bold;
			textStyle_.stretchHeight = true;
			textStyle_.normal.textColor = Color.black;
			GUI.Label(new Rect(10f, 10f, Screen.width, Screen.height), stringBuilder.ToString(), textStyle_);
		}
	}
}
