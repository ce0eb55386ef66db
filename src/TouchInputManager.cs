/// <summary>
/// An empty subclass of InputManager that adds nothing to it.
/// </summary>
public class TouchInputManager : InputManager
{
}
