/*
 * A marker type: AllServices only stores services whose type implements it.
 */
namespace Assets.CodeBase.Infrastructure.Services
{
    public interface IService
    {
    }
}
