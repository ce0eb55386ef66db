/// <summary>
/// A state enum whose only value is Playing.
/// </summary>
public enum GameState
{
    Playing
}
