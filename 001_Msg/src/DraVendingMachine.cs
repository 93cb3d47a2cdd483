/// <summary>
/// Modal subclass with no members of its own, relying wholly on Modal.
/// </summary>
public class DraVendingMachine : Modal
{
}
