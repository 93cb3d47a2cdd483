using UnityEngine;
/// <summary>
/// Debug aid that works by holding a key down.
/// </summary>
public class SpeedUp : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.U))
        {
            // Time.timeScale stays at 5 after U is released. It also shortens scaled waits such as
            // WaitForSeconds.
            Time.timeScale = 5;
        }

        if (Input.GetKey(KeyCode.P))
        {
            // Resets to normal speed. Nothing else here restores it.
            Time.timeScale = 1;
        }
    }
}
