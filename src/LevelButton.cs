/// <summary>
/// Sets the inherited isEnabled flag from the unlocked value it is given.
/// </summary>
public class LevelButton : ButtonPlayLevel
{
    public void IsUnlocked(bool unlocked)
    {
        isEnabled = unlocked;
    }
}
