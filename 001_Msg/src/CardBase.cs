/// <summary>
/// カードの抽象クラス
/// </summary>
/// <typeparam name="T">
/// CardBehaviorBaseを継承したカードのクラス
/// </typeparam>
public abstract class CardBase<T>
{
    /// <summary>
    /// 初期化済みか
    /// </summary>
    public bool isInit = false;

    /// <summary>
    /// カードの処理
    /// </summary>
    public T CardBehavior;

    /// <summary>
    /// カードの初期化
    /// </summary>
    /// <param name="newCardBehavior">
    /// カードの処理
    /// </param>
    public void init(T newCardBehavior)
    {
        CardBehavior = newCardBehavior;
    }
}
