using UnityEngine;
using UnityEngine.SceneManagement;

public class IkuseiMain : MonoBehaviour
{
    public IkuseiMainState state_;

    // Start is called before the first frame update
    void Start()
    {
        // Initial must run before ChangeState, so every run enters IkuseiMainInitialize first.
        state_.Initial(this, IkuseiMainSystem.Instance.stateManager_, state_);
        state_.ChangeState(IkuseiMainState.IkuseiMainStates.IkuseiMainInitialize.ToString());
    }

    // Update is called once per frame
    void Update()
    {
        if (state_ != null)
        {
            state_.UpdateState();
        }
    }
}
