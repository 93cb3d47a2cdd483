/*
 * Reads launch arguments into static settings, then applies them. Parse must run before Process,
 * which forces the frame rate and tiles numbered windows on a three-column grid.
 */
using UnityEngine;

public class CommandLineParser
{
	public static int WindowPos = -1;
	public static int TargetFps = 60;
	public static bool DownloadOnly;
	public static string CfsTag;
	public static bool WaitKillingMessage = false;

	public static void Parse()
	{
		var args = System.Environment.GetCommandLineArgs();
		// Starts at 1 because index 0 holds the program path. Unknown arguments are skipped, and
		// each option that takes a value consumes the argument after it.
		for (int i = 1; i < args.Length; ++i)
		{
			switch (args[i])
			{
				case "--url":
					// The value becomes the page opened after boot.
					InitializeScene.StartUrl = args[i + 1];
					i++;
					break;
				case "--pos":
					WindowPos = int.Parse(args[i + 1]);
					WaitKillingMessage = true;
					i++;
					break;
				case "--fps":
					TargetFps = int.Parse(args[i + 1]);
					i++;
					break;
				case "--cfs-tag":
					CfsTag = args[i + 1].Trim();
					i++;
					break;
				case "--download-only":
					DownloadOnly = true;
					break;
			}
		}
	}

	public static void Process()
	{
		var delegateObject = CodeStage.AdvancedFPSCounter.AFPSCounter.Instance;
		if (delegateObject != null)
		{
			delegateObject.ForceFrameRate = true;
			delegateObject.ForcedFrameRate = TargetFps;
			Application.targetFrameRate = TargetFps;
		}

		if (WindowPos >= 0)
		{
			// WindowPos 4 gives column 1 and row 1, so the window lands at x 660, y 360 with a
			// size of 540 by 360.
			int i = WindowPos % 3;
			int j = WindowPos / 3;
			int w = 540;
			int h = 360;
			string t = "DFZ Aging " + WindowPos;
			NativeWindow.SetTitle("DragonFangZ", t);
			NativeWindow.SetPosition(t, 120 + i * w, j * h, w, h);
		}
	}
}
