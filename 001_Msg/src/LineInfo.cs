/*
 * Marker on each pooled line object; LineManager uses IsFrameDraw to hide lines not drawn this
 * frame.
 */
using UnityEngine;

public class LineInfo : Sirenix.OdinInspector.SerializedMonoBehaviour
{
	/// <summary>
	/// 今回のフレームで表示するか
	/// </summary>
	public bool IsFrameDraw;

	public Vector3 pos0;
	public Vector3 pos1;
	public Vector3 vert0;
	public Vector3 vert1;
	public Vector3 vert2;
	public Vector3 vert3;
	public Color color;
}
