/*
 * Base component for modal widgets. Its start, activate and finish hooks do nothing by default,
 * and Close asks Browser to close this modal by its concrete class name. ModalOption adds
 * CloseWhenShow to PageOption.
 */
using UnityEngine;

/// <summary>
/// Modal管理用Widgetに付与し、遷移制御用認識させる為のコンポーネント
/// </summary>
public abstract class Modal : MonoBehaviour
{
    public static bool DevelopMode = false;

    public object ModalResult;
    [HideInInspector]
    public bool IsClose = false;

    public RSG.Promise<object> OnClose;

    public virtual void OnStartWidget(ModalOption Option)
    {
        // DO NOTHING
    }

    /// <summary>
    /// モーダルを表示した直後の画面反応用
    /// </summary>
    public virtual void OnActivateWidget(ModalOption Option)
    {
        // DO NOTHING
    }

    /// <summary>
    /// モーダル遷移後の破棄処理
    /// </summary>
    public virtual void OnFinishWidget(ModalOption Option)
    {
        // DO NOTHING
    }

    protected void Close(ModalOption modalOption = null)
    {
        // GetType gives the runtime subclass, so each modal type is identified by its own class
        // name.
        Browser.CloseModal(this.GetType().Name, modalOption);
    }
}

public class ModalOption : PageOption
{
    public bool CloseWhenShow = false;
    public ModalOption()
    {
    }
}
