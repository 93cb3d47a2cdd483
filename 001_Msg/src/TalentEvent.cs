/*
 * Runs an event whose text counts pages down from a random start of 3 to 7. It pauses at page 2
 * for a yes or no choice and closes when the count reaches zero.
 */
using TMPro;
using UnityEngine;

public class TalentEvent : Modal
{
    public enum Section
    {
        End,
        Confirm = 2
    }

    public TextMeshProUGUI CountDown;

    public GameObject ButtonYes;

    public GameObject ButtonNo;

    private int pages_;

    private bool isEndPage_ => pages_ <= 0;

    private bool isConfirmPage_ => pages_ == 2;

    public void Start()
    {
        // Integer Random.Range excludes its upper bound, so this gives 3 to 7.
        pages_ = Random.Range(3, 8);
        setCountDown(pages_);
        setConfirmButtonActive(active: false);
    }

    public void NextPage()
    {
        // NextPage is ignored while the yes and no buttons show, and only ConfirmButton advances
        // then. Starting from 3: NextPage goes to 2 and shows the buttons, ConfirmButton goes to
        // 1, and NextPage goes to 0 and closes.
        if (!isConfirmPage_)
        {
            doNextPage();
            if (isEndPage_)
            {
                endEvent();
            }
            else if (isConfirmPage_)
            {
                setConfirmButtonActive(active: true);
            }
        }
    }

    public void ConfirmButton(int selected)
    {
        Debug.Log(selected);
        setConfirmButtonActive(active: false);
        doNextPage();
    }

    private void setConfirmButtonActive(bool active)
    {
        ButtonYes.SetActive(active);
        ButtonNo.SetActive(active);
    }

    private void doNextPage()
    {
        pages_--;
        setCountDown(pages_);
    }

    private void setCountDown(int c)
    {
        CountDown.SetText("Dummy Event " + c);
    }

    private void endEvent()
    {
        Close();
    }
}
