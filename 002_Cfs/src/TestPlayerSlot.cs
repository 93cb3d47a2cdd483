/*
 * A test screen that counts Right presses and shows the count in a Text on the same object. Start
 * zeroes the count and deletes the file, and Select stores the count and flushes it.
 */
using System.Collections;
using System.Text;
using UnityEngine;

using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class TestPlayerSlot : MonoBehaviour
{
    Text textArea_;
    int counter_;

    void Awake()
    {
        this.textArea_ = this.GetComponent<Text>();
    }

    IEnumerator Start()
    {
        // The count is read once the slot's file has been loaded.
        while(!PlayerSlot.Initialized)
        {
            yield return 0;
        }
        // Update runs while Start is still waiting, so presses counted before loading finishes are
        // replaced by the value read here.
        counter_ = PlayerSlot.GetInt("counter", 0);
    }

    void Update()
    {
        if(HidController.HidInput.Button.PushedRight)
        {
            counter_++;
        }
        if(HidController.HidInput.Button.PushedStart)
        {
            counter_ = 0;
            PlayerSlot.DeleteFile();
        }
        if(HidController.HidInput.Button.PushedSelect)
        {
            PlayerSlot.SetInt("counter", counter_);
            PlayerSlot.Flush();
        }

        StringBuilder sb = new StringBuilder();
        sb.AppendLine(string.Format("count:{0}", counter_));
        this.textArea_.text = sb.ToString();
    }
}
