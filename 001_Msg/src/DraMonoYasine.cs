/// <summary>
/// Page subclass adding no members; its behavior is entirely inherited from Page.
/// </summary>
public class DraMonoYasine : Page
{
}
