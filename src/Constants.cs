/// <summary>
/// Animator parameter name strings for movement states and stick button states, plus a 0.001
/// tolerance named Epsilon for float comparisons.
/// </summary>
public static class AnimatorParameters
{
    public const string Moving = "moving";
    public const string ForceIdle = "forceIdle";
    public const string ForceMove = "forceMove";

    public const string StickSuccessPressed = "SuccessPressed";
    public const string StickNoSuccessPressed = "NoSuccessPressed";
    public const string StickNormal = "Normal";
    public const string StickHighlighted = "Highlighted";
    public const string StickReset = "Reset";
}

public static class Constants
{
    public const float Epsilon = .001f;
}
