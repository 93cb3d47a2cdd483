/*
 * Resizes this element to the aspect ratio of the image, growing it in small steps until its width
 * or height reaches the size of the parent's rect.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageFit : MonoBehaviour
{
	Image image_;

	/// <summary>
	/// 指定した画像を表示するためのサイズに合わせる
	/// </summary>
	public void Fit()
	{
		RectTransform rt = transform.parent.rectTransform();

		//画像がセットされているImageコンポーネントを探す
		if (image_ == null) {
			image_ = GetComponent<Image>();
		}

		Texture2D baseImage = null;

		if (image_.sprite != null) {
			baseImage = image_.sprite.texture;
		}

		// When overrideSprite is set, it wins over sprite because it is checked last.
		if (image_.overrideSprite != null) {
			baseImage = image_.overrideSprite.texture;
		}

		if (baseImage == null)
		{
			Debug.Log("!! Texture Not Found !!");
			return;
		}

		//画像の大きさの最大公約数
		float gcdNum = gcd(baseImage.width, baseImage.height);

		//画像の大きさの縦横比
		float sizeX = baseImage.width / gcdNum;
		float sizeY = baseImage.height / gcdNum;

		float imageSizeX = 0, imageSizeY = 0;

		//画像の縦横比の大きい方の桁数
		int digitNum = sizeX > sizeY ? Digit(sizeX) - 1 : Digit(sizeY) - 1;

		//画像の大きさの縦横比をdigitNum桁の小数にする
		float smallImageSizeX = sizeX / Mathf.Pow(10, digitNum);
		float smallImageSizeY = sizeY / Mathf.Pow(10, digitNum);

		//画像の縦横比を元に画像の表示する範囲の大きさを決める
		while (
				(imageSizeX < rt.rect.width)
				&& (imageSizeY < rt.rect.height)
		)
		{
			// Example: a 1920x1080 texture gives a gcd of 120, a ratio of 16:9, digitNum 1, and
			// steps of 1.6 and 0.9. In an 800x600 parent, the width reaches 800 after about 500
			// steps, giving roughly 800x450.
			imageSizeX += smallImageSizeX;
			imageSizeY += smallImageSizeY;
		}

		transform.rectTransform().SetSize(imageSizeX, imageSizeY);
	}

	//指定した数値の桁数
	private int Digit(float num)
	{
		if (num == 0) return 1;
		return (int)Mathf.Log10(num) + 1;
	}

	//指定した数値の最大公約数
	private float gcd(float x, float y)
	{
		if (y == 0) return x;
		return gcd(y, x % y);
	}
}
