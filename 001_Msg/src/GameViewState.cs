/// <summary>
/// Game description view state
/// </summary>
public class GameViewState
{
	/// <summary>
	/// Is active
	/// </summary>
	public bool Active;

	/// <summary>
	/// Created here so a new state never holds a null browser state.
	/// </summary>
	public AppBrowserState AppBrowserState = new AppBrowserState();
}
