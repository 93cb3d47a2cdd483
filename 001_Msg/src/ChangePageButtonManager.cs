/*
 * Sets up one button to either close a modal or change page, decided once in Awake by IsModal.
 * Changing page plays a sound effect, clears the history, and fades only if IsFade is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangePageButtonManager : MonoBehaviour
{
    public Button _button;
    public string GameObjectName;
    public bool IsFade;
    public bool IsModal;

    void Awake()
    {
        if (IsModal)
        {
            _button.onClick.AddListener(() =>
            {
                OnCloseModal(GameObjectName);
            });

            // Returning here keeps a modal-close button from also getting the page-change
            // listener.
            return;
        }

        _button.onClick.AddListener(() =>
        {
            OnChangeToPage(GameObjectName, IsFade);
        });
    }

    public void OnChangeToPage (string pageName, bool isFade)
    {
        AudioSystem.PlaySe("V3_SE_001");
        Browser.GoTo(pageName, new PageOption() { Fade = isFade, ClearHistory = true });
    }

    public void OnCloseModal(string gameObjectName)
    {
        Browser.CloseModal(GameObjectName, null);
    }
}
