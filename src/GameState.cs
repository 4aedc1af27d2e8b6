/// <summary>
/// Game state enum whose only member is Null.
/// </summary>
public enum GameState
{
    Null,
}
