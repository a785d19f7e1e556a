/// <summary>
/// Declares two parameterless methods, Interact and RestoreColor, that implementing scripts must
/// provide.
/// </summary>
public interface Iinteractable
{
    void Interact();

    void RestoreColor();
}
