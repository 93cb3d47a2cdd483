/*
 * Displays a full-size image that can be dragged, pinch-zoomed between 0.5x and 3x, rotated by 90
 * degrees and reset, reading touch state from a TouchAreaOld each frame. Panning is bounded by
 * curMaxPosition_, which is the element's half-size bounds scaled by the current zoom. Buttons are
 * shown when a touch starts and hidden once no touch has occurred for touchEndWaitSecond_, with
 * optional callbacks run at both points.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class ImageViewer : MonoBehaviour
{
	public TouchAreaOld touchArea;

	public Image ImageFullSize;
	public GameObject[] Buttons;
	public bool TouchStart { get; private set; }

	public bool Touching {
		get {
			return touchArea.Pushed;
		}
	}

	float scaleRate_ = 1.0f;
	float nowRate_ = 1.0f;
	bool pushing_ = false;
	bool pinching_ = false;

	Vector3 imageFullSizeStartPos_ = new Vector3(0, 0);

	/// <summary>
	/// Left and Top are the positive half-width and half-height, and Right and Bottom are their
	/// negatives. So Left is the upper x bound and Right the lower one; for a 1000-wide element, x
	/// stays within -500 to 500 at scale 1.
	/// </summary>
	Position maxPosition_;
	Position curMaxPosition_;

	private bool changeRotation_ = true;
	float touchEndActionTime_ = 0f;

	//! 大画像を画面いっぱいに表示した際に、どのくらい画面外に余裕を出すか
	Vector2 imageMoveMargin_;

	//! 画面タッチ開始時に実行する処理
	System.Action touchStartAction_ = null;
	//! 画面タッチ終了後に一定時間ごとに実行する処理
	System.Action touchEndWaitAction_ = null;

	private float touchEndWaitSecond_ = 2f;


	bool resetDestory_;

	// ============================ for INTERFACE ============================
	public void SetTouchStartAction(Action action)
	{
		touchStartAction_ = action; // Awake より前に呼ばれないようにすること
	}

	public void SetTouchEndWaitAction(Action action, float second = 0)
	{
		touchEndWaitAction_ = action;
		// A wait of zero or less keeps the previous wait, which is 2 seconds unless changed.
		if(second > 0) {
			touchEndWaitSecond_ = second;
		}
	}

	public void SetSprite(Sprite sprite, bool resetDestory = true)
	{
		resetDestory_ = resetDestory;

		Rect parentRect = ((RectTransform)gameObject.transform).rect;
		maxPosition_ = new Position {
			Top = parentRect.height / 2.0f,
			Bottom = -parentRect.height / 2.0f,
			Left = parentRect.width / 2.0f,
			Right = -parentRect.width / 2.0f,
		};
		curMaxPosition_ = maxPosition_;

		ImageFullSize.overrideSprite = sprite;

		//画面外余地の計算
		imageMoveMargin_ = new Vector2(
			(float)(sprite.rect.width * 0.8),
			(float)(sprite.rect.height * 0.7)
			);

		changeRotation_ = true;
		//初期化
		ImageFullSize.rectTransform.localRotation = Quaternion.Euler(0,0,0);
        
	}

	public void ResetSprite()
	{
		// The sprite is destroyed only if SetSprite was told to do so, which lets a caller keep
		// ownership of a shared sprite.
		if (resetDestory_) {
			Destroy(ImageFullSize.overrideSprite);
		}
		ImageFullSize.overrideSprite = null;
	}

	public void ResetDefault(bool playSe = false)
	{
		if (playSe) {
			AppUtil.PlaySe("V3_SE_015");
		}
		// restore
		curMaxPosition_ = maxPosition_;
		ImageFullSize.rectTransform.localScale = Vector3.one;
		ImageFullSize.rectTransform.localPosition = Vector3.zero;

		updateTouchEndTime();
	}

	public void ChangeRotation()
	{
		AppUtil.PlaySe("V3_SE_015");
		int angle = 0;
		if (changeRotation_)
			angle = 90;
		ImageFullSize.rectTransform.localRotation = Quaternion.Euler(0, 0, angle);
		changeRotation_ = (changeRotation_) ? false : true;

		updateTouchEndTime();
	}
	// ============================ for INTERFACE ============================

	void updateTouchEndTime()
	{
		touchEndActionTime_ = Time.time + touchEndWaitSecond_;
	}

	Position getMaxPositionWithScale(float scale)
	{
		return new Position {
			Top = maxPosition_.Top * scale,
			Bottom = maxPosition_.Bottom * scale,
			Left = maxPosition_.Left * scale,
			Right = maxPosition_.Right * scale
		};
	}

	void updateImagePosition(Vector3 pos)
	{
		Vector3 newPos = ImageFullSize.rectTransform.localPosition;

		// Each axis moves only when the target is strictly inside its bounds; otherwise that axis
		// keeps its current value.
		if (curMaxPosition_.Left > pos.x &&
			curMaxPosition_.Right < pos.x) {
			newPos.x = pos.x;
		}
		if (curMaxPosition_.Top > pos.y &&
			curMaxPosition_.Bottom < pos.y) {
			newPos.y = pos.y;
		}

		ImageFullSize.rectTransform.localPosition = newPos;
	}

	void Update()
	{
		// TouchStart is set further down, so the start action and the button display run on the
		// frame after a touch begins.
		if(TouchStart && touchStartAction_ != null)
		{
			touchStartAction_();
			foreach (var button in Buttons)
			{
				button.SetActive(true);
			}
		}

		if (Touching)
		{
			updateTouchEndTime();
		}

		// touchEndActionTime_ starts at 0. Once an end-wait action is set, it runs and the buttons
		// hide on every frame while no touch pushes the deadline forward.
		if(touchEndActionTime_ < Time.time && touchEndWaitAction_ != null)
		{
			touchEndWaitAction_();
			foreach(var button in Buttons)
			{
				button.SetActive(false);
			}
		}

		if (!pushing_ && Touching)
		{
			TouchStart = true;
			imageFullSizeStartPos_ = ImageFullSize.rectTransform.localPosition;
		}
		else
			TouchStart = false;

		pushing_ = touchArea.Pushed;

		if (touchArea.TouchCount < 2 && pinching_)
		{
			pinching_ = false;
			touchArea.OverwriteStartPosition();
			return;
		}

		if (touchArea.TouchCount == 1)
		{
			// 画像の拡大時以外の時
			if (touchArea.DragDelta.x != 0 || touchArea.DragDelta.y != 0)
			{
				updateImagePosition(imageFullSizeStartPos_ + (Vector3)touchArea.DragDelta);
			}
		}
		else if (touchArea.TouchCount >= 2)
		{
			// The first two-finger frame only records the current scale as the base that pinchRate
			// multiplies.
			if (pinching_ == false)
			{
				scaleRate_ = ImageFullSize.rectTransform.localScale.x;
				nowRate_ = ImageFullSize.rectTransform.localScale.x;
				pinching_ = true;
				return;
			}

			var pinchRate = touchArea.PinchRate;
			if (pinchRate != 0f)
			{
				float nowReq = nowRate_;

				if (!(float.IsNaN(pinchRate) || float.IsInfinity(pinchRate)))
				{
					nowRate_ = scaleRate_ * pinchRate;
					nowRate_ = Mathf.Max(nowRate_, 0.5f);
					nowRate_ = Mathf.Min(nowRate_, 3f);
				}

				float diff = Math.Abs(nowReq - nowRate_);
				// A change of more than 0.2 from the previous frame is skipped, but nowRate_ still
				// keeps the new value. For example, base 1 with pinchRate 1.1 gives 1.1, which is
				// applied; a jump to 1.5 is not applied, and later frames compare against 1.5.
				if (diff > 0.2f || diff == 0f)
				{
					return;
				}

				curMaxPosition_ = getMaxPositionWithScale(nowRate_);

				float newX = ImageFullSize.rectTransform.localPosition.x;
				float newY = ImageFullSize.rectTransform.localPosition.y;

				if (newX > curMaxPosition_.Left || newX < curMaxPosition_.Right)
				{
					// Clamping to 98% of the bound puts the position strictly inside it, which
					// updateImagePosition requires before it accepts the move.
					updateImagePosition(new Vector3((newX>0)?curMaxPosition_.Left*0.98f: curMaxPosition_.Right * 0.98f, newY));
				}
				if (newY > curMaxPosition_.Top || newY < curMaxPosition_.Bottom)
				{
					updateImagePosition(new Vector3(newX, (newY > 0) ? curMaxPosition_.Top * 0.98f : curMaxPosition_.Bottom * 0.98f));
				}

				ImageFullSize.rectTransform.localScale = new Vector2(nowRate_, nowRate_);
			}
		}
	}
}
