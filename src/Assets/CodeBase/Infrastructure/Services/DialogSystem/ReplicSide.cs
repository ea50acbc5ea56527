/*
 * Which side of the dialog view a line's speaker appears on.
 */
namespace Assets.CodeBase.Infrastructure.Services.DialogSystem
{
    public enum ReplicSide
    {
        Left,
        Right
    }
}
