/*
 * Back button component: Fire calls Browser.Back, and Enable and Disable switch the Button that
 * Awake fetches.
 */
using RSG;
using UnityEngine;
using UnityEngine.UI;

public class BackButton : UiContent
{
    private Button button_;
    void Awake()
    {
        this.button_ = this.GetComponent<Button>();
    }
    public void Fire() {
        Browser.Back(null);
    }
    public void Enable() {
        // Defers until Awake has set button_, so Enable may run earlier; Disable does not wait.
        new WaitUntil(() => button_ != null).AsPromise()
            .Done(() => button_.interactable = true);
    }
    public void Disable() {
        button_.interactable = false;
    }
}
