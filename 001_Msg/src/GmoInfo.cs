using Sirenix.OdinInspector;
using UnityEngine;

/// <summary>
/// GMO情報を保持
/// </summary>
public class GmoInfo : MonoBehaviour
{
	/// <summary>
	/// GMO番号
	/// </summary>
	public int GmoNo;

	/// <summary>
	/// モデルのGameObject
	/// </summary>
	public GameObject Model;

	/// <summary>
	/// ルート層GameObject
	/// </summary>
	public GameObject Root;

	/// <summary>
	/// 当た り判定用の頂点色(RGB各色8bitで頂点色が入る50音+記号等の限られた種類+幾つかの拡張分)
	/// </summary>
	public Vector3 OffCol;

	/// <summary>
	/// GMOの元のファイル
	/// </summary>
	public GmoFile GmoFile;

	/// <summary>
	/// モデルごとのマテリアル
	/// </summary>
	public Renderer[] AllModels { get; private set; }
	public void SetModels(Renderer[] models)
	{
		AllModels = models;
	}
	/// <summary>
	/// 影テクスチャには何番が紐づいているか
	/// </summary>
	public int CachedShadow = -1;
	/// <summary>
	/// 当たり判定用の頂点色
	/// </summary>
	Vector3[] gHsCharaColor = new Vector3[]
	{
				new Vector3(255, 0, 0),
				new Vector3(255, 0, 32),
				new Vector3(255, 0, 64),
				new Vector3(255, 0, 96),
				new Vector3(255, 0, 128),
				new Vector3(255, 0, 160),
				new Vector3(255, 0, 192),
				new Vector3(255, 0, 224),
				new Vector3(255, 0, 255),
				new Vector3(255, 32, 0),
				new Vector3(255, 32, 32),
				new Vector3(255, 32, 64),
				new Vector3(255, 32, 96),
				new Vector3(255, 32, 128),
				new Vector3(255, 32, 160),
				new Vector3(255, 32, 192),
				new Vector3(255, 32, 224),
				new Vector3(255, 64, 0),
	};

	/// <summary>
	/// Not set by this class.
	/// </summary>
	[HideInInspector] public bool Updated = false;

	/// <summary>
	/// HitColorのインデックスを返す
	/// </summary>
	public int HitColorNo
	{
		get
		{
			for (int i = 0; i < gHsCharaColor.Length; i++)
				if (gHsCharaColor[i] == OffCol)
					return i;
			return -1;
		}
	}
}
