/*
 * Runs everything the attached camera renders through a shader material. Once a capture type has
 * been set, it copies that frame into a readable Texture2D and reports it in a
 * ScreenCaptureResponse written through the GameManager singleton. Each capture happens once:
 * setting CaputureType arms it, and the next OnRenderImage performs it and puts the request back
 * to -1.
 */
using System;
using UnityEngine;


[RequireComponent(typeof(Camera))]
public class CameraPostEffect : MonoBehaviour
{
	public static bool LogEnabled;
	public static bool FileSave;

	// set Inspector
	public Shader shader;

	[SerializeField, Unity.Collections.ReadOnly] public Material material;
	private RenderTexture captureTexture;
	private Texture2D texture;
	private int capturing = -1;

	// ============================ for INTERFACE ============================
	public RenderTexture LastCapturedTexture { get { return captureTexture; } }

	public Texture2D Texture { get { return texture; } }

	public int CaputureType { set { capturing = value; } }
	// ============================ for INTERFACE ============================

	void Awake( )
	{
		// The shader has to be assigned in the Inspector before Awake, because the material is
		// built from it only once, here.
		material = new Material(shader);
	}

	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		Graphics.Blit(src, dest, material);
		if (capturing != -1)
		{
			// Both textures are created on the first capture, at the size CameraManager reports at
			// that moment, and later captures reuse them.
			if (captureTexture == null)
			{
				Vector2 size = SerializedMonoSingleton< CameraManager >.Instance.GetCaptureTextureSize();
				captureTexture = new RenderTexture((int)size.x, (int)size.y, 0);
				texture = new Texture2D((int)size.x, (int)size.y, TextureFormat.ARGB32, false, false);
			}

			// 手動でレンダーテクスチャをスクショする
			Graphics.Blit(dest, captureTexture);
			// Blit leaves captureTexture as the active render target, and ReadPixels copies from
			// the active target; Apply then uploads the pixels it read into the Texture2D.
			texture.ReadPixels(new Rect(0, 0, captureTexture.width, captureTexture.height), 0, 0);
			texture.Apply();

			// リクエスト返して終わり？
			var mes = new Msg.ScreenCaptureResponse();
			mes.CaptureType = capturing;
			SerializedMonoSingleton< GameManager >.Instance.WriteMessage(mes);
			capturing = -1;

			if (FileSave)
			{
				byte[] data = texture.EncodeToJPG();
				System.IO.File.WriteAllBytes(string.Format("{0}/{1}.jpg", Application.temporaryCachePath, System.DateTime.Now.ToString("yyyyMMddHHmmss")), data);
			}
		}
	}
}
