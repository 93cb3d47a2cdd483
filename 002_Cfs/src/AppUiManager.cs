/*
 * Outlines the touched or submitted UI element by copying its sprite, image type, position and
 * size onto one highlight image and firing "Selected" or "Clicked" on that image's Animator.
 * Nothing runs unless the static TouchEnabled flag is set. LateUpdate copies the EventSystem
 * selection into prevSelected_, while the press, release and submit callbacks set prevSelected_
 * themselves and redraw the highlight.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

// ハイライトを制御して見やすくする
[DefaultExecutionOrder(-999)]
public class AppUiManager : MonoBehaviour
{
    public GameObject highlightImageObj_;
    private Image highlightImage_;
    private Animator highlightAnim_;
    static public bool TouchEnabled = false;

    private EventSystem es_ = null;
    private GameObject prevSelected_ = null;
    /// <summary>
    /// The element the highlight was last drawn for; a second request for the same element is
    /// ignored.
    /// </summary>
    private GameObject prevPrevSelected_ = null;

    private float animStartAt_ = 0.0f;

    private void Awake()
    {
        this.highlightImageObj_.SetActive(false);
        this.highlightImage_ = this.highlightImageObj_.GetComponent<Image>();
        this.highlightAnim_ = this.highlightImageObj_.GetComponent<Animator>();
    }

    private void LateUpdate()
    {
        if(!TouchEnabled)
            return;

        es_ = EventSystem.current;
        if(es_ == null)
            return;

        var es_selected = es_.currentSelectedGameObject;
        prevSelected_ = es_selected;
    }

    void updateHighlight()
    {
        if(!TouchEnabled)
            return;

        // Redraws are skipped for 0.4 s of real time after a submit; realtimeSinceStartup ignores
        // Time.timeScale, so the wait holds even while the game is paused.
        if(Time.realtimeSinceStartup < animStartAt_ + 0.4f)
            return;

        if(prevSelected_ == null)
        {
            highlightImageObj_.SetActive(false);
            prevPrevSelected_ = null;
            return;
        }

        if(prevSelected_ == prevPrevSelected_)
            return;

        prevPrevSelected_ = prevSelected_;
        var image = prevSelected_.GetComponent<Selectable>().targetGraphic as Image;
        if(image == null)
        {
            image = prevSelected_.GetComponent<Image>();
        }

        if(image != null)
        {
            highlightImage_.sprite = image.sprite;

            var buttonRect = prevSelected_.GetComponent<RectTransform>();
            var rectTrans = highlightImage_.GetComponent<RectTransform>();
            rectTrans.position = buttonRect.position;
            rectTrans.ForceUpdateRectTransforms();
            rectTrans.sizeDelta = new Vector2(buttonRect.rect.width, buttonRect.rect.height);
            // rect.center is the middle of the button's rect measured from its pivot, so a 100×40
            // button pivoted at its bottom-left shifts the highlight by (50, 20).
            rectTrans.localPosition += new Vector3(buttonRect.rect.center.x, buttonRect.rect.center.y, 0);
            highlightImage_.type = image.type;

            highlightImageObj_.SetActive(true);
            highlightAnim_.SetTrigger("Selected");
        }
    }

    public void OnSubmit(GameObject target)
    {
        if(!TouchEnabled)
            return;

        if(target != null)
        {
            prevSelected_ = target;
            updateHighlight();
            // updateHighlight runs before animStartAt_ is reset, so the submitted element is
            // outlined first and only later redraws wait out the 0.4 s.
            highlightAnim_.SetTrigger("Clicked");
            animStartAt_ = Time.realtimeSinceStartup;
        }
    }

    public void OnPressed(GameObject target)
    {
        if(!TouchEnabled)
            return;

        prevSelected_ = target;
        updateHighlight();
    }

    public void OnUnpressed(GameObject target)
    {
        if(!TouchEnabled)
            return;

        // Only a release from the element that was pressed clears the highlight; a release from
        // any other element leaves it in place.
        if(prevSelected_ == target)
        {
            prevSelected_ = null;
            updateHighlight();
        }
    }
}
