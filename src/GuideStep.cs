/// <summary>
/// Tutorial steps that the code names; GuideManager.GetStep() is compared against them.
/// </summary>
public static class GuideStep
{
	public const int ExpCards_First_Button_Accept = 34;
}
