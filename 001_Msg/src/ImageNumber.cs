/*
 * Shows an integer using one Image per digit, drawing each digit's sprite from NumberImages
 * indexed by the digit value 0 to 9. SetImageNumberAll treats Images[0] as the ones place and
 * caches each image's last number so repeated values skip the update. SetNumber reverses the
 * array, so in that case the last image holds the ones place.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using System.Linq;

public class ImageNumber : MonoBehaviour {
	//! Imageman作成の番号用ファイル名規則
	public string NumberFormat = "{0:000}";

	public Image[] Images;
	public Sprite[] NumberImages;
	public bool HideZero;

	private int[] currentNumber_;

	private Dictionary<int, Sprite> numberToImageList_ = new Dictionary<int, Sprite>();

	void Awake()
	{
		for(int i = 0; i < 10; ++i) {

			//Imageman用
			string numberName = string.Format(NumberFormat, i);

			foreach(var img in NumberImages) {
				if(img.texture.name.Contains(numberName)) {
					numberToImageList_.Add(i, img);
					break;
				}
			}
		}
	}

	private void setImageNumber(int num, int numDigit = 1, int imageIndex = 0, bool force = false)
	{
		if (num != currentNumber_[imageIndex] || force) {

			// Picks the digit at place numDigit: for 345 with numDigit 2, 345 % 100 is 45, divided
			// by 10 is 4.5, and floored is 4. A negative number gives a negative index, which is
			// clamped to 0 below.
			int numberImageIndex = Mathf.FloorToInt((num % Mathf.Pow(10, numDigit)) / (numDigit > 1 ? Mathf.Pow(10, numDigit - 1) : 1));

			if (numberImageIndex < 0) {
				numberImageIndex = 0;
			}
			if (HideZero && numDigit > 1) {
				Images[imageIndex].gameObject.SetActive(numberImageIndex != 0);
			}
			Images[imageIndex].sprite = NumberImages[numberImageIndex];
			currentNumber_[imageIndex] = num;
		}
	}

	public void SetImageNumberAll(int num)
	{
		bool force = false;
		// The first call allocates the number cache and forces every image to update.
		if (currentNumber_ == null) {
			currentNumber_ = new int[Images.Length];
			force = true;
		}
		for (int i = 0; i < Images.Length; ++i) {
			if (Images[i] != null) {
				setImageNumber(num, i + 1, i, force);
			}
		}
	}

	public void SetNumber(int num) {
		var images = Images.Reverse().ToArray();

		void setImage(int index, int n) {
			images[index].enabled = true;
			images[index].sprite = NumberImages[n];
		}

		var numStr = num.ToString();

		for (int i = 0; i < images.Length; i++) {
			// Places beyond the number's length are hidden when HideZero is set and shown as 0
			// otherwise. Digits beyond the image count are dropped, so 42 on four images shows
			// 0042.
			if (i > numStr.Length - 1) {
				if (HideZero) {
					images[i].enabled = false;
				} else {
					setImage(i, 0);
				}
				continue;
			}
			setImage(i, int.Parse(numStr.Substring(numStr.Length - i - 1, 1)));
		}
	}

	//指定した数値の桁数
	private int Digit(int num)
	{
		if(num == 0) return 1;
		return (int)Mathf.Log10(num) + 1;
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}
	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
