/// <summary>
/// The lobby's controller. LoadScene comes from GameState.
/// </summary>
public class LobbyController : GameState
{
}
