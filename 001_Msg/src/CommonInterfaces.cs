/*
 * Contracts shared by game objects and UI. Board blocks, squares, cards and player types describe
 * themselves and report their kind, and frame-update and view interfaces take a Msg.UpdateFrame.
 * Message processors either act in place or return a Google.ProtocolBuffers message, and UI
 * elements expose select, click and toggle hooks that receive the GameObject involved.
 */
using UnityEngine;

public interface BlockBaseBehavior
{
    void descriptSelf();
    BlockType getType();
}

public interface CardBehavior
{
    void descriptSelf();
    DraIkuseiEnums.Card getType();
}

public interface DRAPlayerBehavior
{
    void descriptSelf();
    int levelupAbility();
    DraIkuseiEnums.InclinationType getType();
}

public interface IAutoSkip
{
    void AutoSkip();
}

public interface IButtonBehaviour
{
    void OnClick(GameObject g);
}

public interface IGameUpdate
{
    void UpdateGame(Msg.UpdateFrame mes);
}

public interface IGameView
{
    GameViewState GetState();
    void UpdateView(Msg.UpdateFrame mes);
}

public interface IId
{
    int Id { get; set; }
}

public interface IInteractive<T>
{
    void UpdateIInteractive(T mes);
}

public interface ILogger
{
    void EnableLogging();
}

public interface IMessageProcessor
{
    void Process();
}

public interface IRequester
{
    void ClearRequest();
}

public interface IResponseMessageProcessor
{
    Google.ProtocolBuffers.Message Process();
}

public interface ISelectableGroupElement
{
    GameObject GameObject { get; }
    bool IsSelect { get; }
    void Deselect();
}

public interface IToggleBehaviour
{
    void OnValueChanged(GameObject g);
}

public interface ITouchable
{
    void ShowCollision();
}

public interface IUiButton
{
    void Select();
    void Deselect();
    void SetName(string Name, string id);
}

/// <summary>
/// The constraint limits T to Google.ProtocolBuffers.Message types, so the exposed frame is always
/// a message.
/// </summary>
public interface IUpdateFrame<T> where T : Google.ProtocolBuffers.Message
{
    T UpdateFrame { get; }
}

public interface MasuBehavior
{
    void descriptSelf();
    MasuType getType();
}
