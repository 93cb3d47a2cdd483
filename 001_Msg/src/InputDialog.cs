/*
 * Shows a modal text-input dialog. Open loads the dialog as a component, fills its labels from the
 * option and opens it modally. The button click stores the field text and closes the modal, and
 * the returned promise then resolves with that text.
 */
using Game;
using RSG;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InputDialog : MonoBehaviour, ScreenLocker.IModalEventHandler
{
    public TMP_Text MessageText;
    public TMP_Text ButtonText;
    public TMP_InputField InputField;

    public string Result { get; private set; }

    Option opt_;

    public class Option
    {
        public TextMarker Message;
        public TextMarker ButtonText;
    }

    public void OnModalOpen() { }
    public void OnModalClose() { }
    public void OnModalBackKeyPushed() { }

    void init(Option opt)
    {
        opt_ = opt;

        MessageText.text = opt.Message.Text;
        ButtonText.text = opt.ButtonText.Text;
    }

    public void OnButtonClick(GameObject target)
    {
        // Result is set before Unmodal, so the continuation in Open reads the entered text.
        Result = InputField.text;
        ScreenLocker.Unmodal(gameObject);
    }

    public static IPromise<string> Open(Option opt)
    {
        return ResourceCache.CreateAsComponent<InputDialog>("InputDialog")
            .Then(dialog =>
            {
                dialog.init(opt);
                return ScreenLocker.Modal(dialog.gameObject, null)
                    .Then(_ => dialog.Result);
            });
    }
}
