/// <summary>
/// A movement component's contract: initialize, update, and switch it on or off.
/// </summary>
public interface IMovement
{
    void InitializeMovement();
    void UpdateMovement();
    void Enable();
    void Disable();
}
