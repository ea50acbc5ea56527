/// <summary>
/// The four screen kinds, numbered 0 to 3 in declaration order.
/// </summary>
public enum ScreenType
{
    Laboratory,
    Hybrymiodator,
    ParentAquarium,
    ChildAquarium
}
