/// <summary>
/// Base of the managers that draw what the game logic sends: a message handed to ResvMessage is
/// drawn at once by the subclass's doRender.
/// </summary>
public abstract class RenderManager<TSelf, TMsg> : SerializedMonoSingleton<TSelf>
    where TSelf : RenderManager<TSelf, TMsg>
{
    public void ResvMessage(TMsg mes)
    {
        doRender(mes);
    }

    protected abstract void doRender(TMsg mes);

    protected override void Awake()
    {
        base.Awake();
    }
}
