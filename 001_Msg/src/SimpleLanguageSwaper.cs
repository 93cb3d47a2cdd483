/*
 * Fills a sibling TextMeshProUGUI with the text CommonTextManager returns for languageDataGroup
 * and Key. With no manager at Start it disables itself, and DoUpdate reloads the text.
 */
using TMPro;
using UnityEngine;

public class SimpleLanguageSwaper : MonoBehaviour
{
	public bool isInited;

	public LanguageDataGroup languageDataGroup;

	public string Key;

	public void Start()
	{
		if (CommonTextManager.Instance == null)
		{
			base.enabled = false;
		}
		else
		{
			Init();
		}
	}

	private void Init()
	{
		TextMeshProUGUI component = GetComponent<TextMeshProUGUI>();
		if (component != null)
		{
			component.text = CommonTextManager.Instance.GetLanguageDataByGroupAndKey(languageDataGroup, Key);
			isInited = true;
		}
	}

	public void DoUpdate()
	{
		isInited = false;
		Init();
	}
}
