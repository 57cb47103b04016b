/// <summary>
/// The game idles at the menu until Play sets GameRunning, so the first (default) value is not
/// GameRunning.
/// </summary>
public enum GameState
{
	GamePaused, GameRunning, GameOver
}
