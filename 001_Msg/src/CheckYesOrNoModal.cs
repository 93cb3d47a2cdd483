/// <summary>
/// Plain yes/no modal; the result is true for yes and false for no.
/// </summary>
public class CheckYesOrNoModal : Modal
{
    /// <summary>
    /// 否定
    /// </summary>
    public void DoNo()
    {
        ModalResult = false;
        Close(null);
    }
    /// <summary>
    /// 肯定
    /// </summary>
    public void DoYes()
    {
        ModalResult = true;
        Close(null);
    }

}
