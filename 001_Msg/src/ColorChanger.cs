/*
 * Pushes Color to the materials of the MeshRenderers under this object, but only on the frame
 * after the value changes. Because dirty starts true, the first Update applies the initial color.
 */
using UnityEngine;

public class ColorChanger : MonoBehaviour
{
	[SerializeField] private Color color_ = Color.white;

	bool dirty = true;

	public Color Color
	{
		get
		{
			return color_;
		}
		set
		{
			if (value != color_)
			{
				color_ = value;
				dirty = true;
			}
		}
	}

	void Update()
	{
		OnPreRender();
	}

	void OnPreRender()
	{
		if(dirty)
		{
			dirty = false;

			foreach(var item in GetComponentsInChildren<MeshRenderer>())
			{
				item.material.color = color_;
			}
		}
	}
}
