/*
 * Contract for objects exposing a parameterless Update method.
 */
namespace Assets.CodeBase.Infrastructure
{
    public interface IUpdatable
    {
        void Update();
    }
}
