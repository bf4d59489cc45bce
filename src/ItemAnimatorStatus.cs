/// <summary>
/// Item animator states; Enter and Delay are fired as triggers by name.
/// </summary>
public enum ItemAnimatorStatus
{
    Enter,
    Delay
}
