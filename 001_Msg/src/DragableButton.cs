/*
 * Tracks a left-button press on this UI element and how far the pointer has moved since that
 * press, in the element's own local coordinates. Pushed is cleared on pointer-up, on disable, and
 * in Update whenever no touch or mouse button is held, which catches releases the event system did
 * not deliver.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragableButton : MonoBehaviour
 , IPointerDownHandler
 , IPointerUpHandler
 , IDragHandler
{
	public bool Pushed { get { return pushed_; } }
	public Vector2 DragDelta { get; private set; }

	//! 親のRectTransform
	private RectTransform rt_;
	private bool pushed_;
	private Vector2 startPosition_;

	public Canvas TargetCanvas;

	void Awake()
	{
		rt_ = GetComponent<RectTransform>();
	}

	void OnDisable()
	{
		pushed_ = false;
	}

	public void OnPointerDown(PointerEventData e)
	{
		if (e.button == PointerEventData.InputButton.Left) {
			pushed_ = true;
			startPosition_ = this.screenToLocal(e.position);
			// DragDelta keeps its last value after a release until the next press resets it here.
			DragDelta = Vector2.zero;
		}
	}

	public void OnPointerUp(PointerEventData e)
	{
		pushed_ = false;
	}

	public void OnDrag(PointerEventData e)
	{
		DragDelta = this.screenToLocal(e.position) - startPosition_;
	}

	Vector2 screenToLocal(Vector2 screenPosition)
	{
		Vector2 local = Vector2.zero;

		if (MonoSingleton< Browser >.HasInstance) {
			RectTransformUtility.ScreenPointToLocalPointInRectangle(rt_, screenPosition, MonoSingleton< Browser >.Instance.UiCamera, out local);
		} else {
			RectTransformUtility.ScreenPointToLocalPointInRectangle(rt_, screenPosition, TargetCanvas.worldCamera, out local);
		}

		return local;
	}

	void Update()
	{
		if (Input.touchCount == 0 && !Input.GetMouseButton(0)) {
			pushed_ = false;
		}
	}
}
