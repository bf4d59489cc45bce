/// <summary>
/// UI effects; the name is the prefab name under Resources "Effects/".
/// </summary>
public enum EffectType
{
    ButtonTouchSmall,
    Upgrade
}
