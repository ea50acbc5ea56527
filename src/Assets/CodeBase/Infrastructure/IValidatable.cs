/*
 * Contract for objects exposing a parameterless Validate method.
 */
namespace Assets.CodeBase.Infrastructure
{
    public interface IValidatable
    {
        public void Validate();
    }
}
