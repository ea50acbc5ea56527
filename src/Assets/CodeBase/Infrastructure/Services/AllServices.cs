/*
 * Acts as a service locator in which the nested generic class gives each service type its own
 * static slot. RegisterSingle replaces any earlier value, and Single returns the type's default,
 * null for classes, when nothing was registered. Lookups go by the exact type argument.
 */
namespace Assets.CodeBase.Infrastructure.Services
{
    public class AllServices
    {
        private static AllServices _instance;

        public static AllServices Container => _instance ??= new AllServices();

        public void RegisterSingle<TService>(TService implementation) where TService : IService =>
            Implementation<TService>.ServiceInstance = implementation;

        public TService Single<TService>() where TService : IService =>
            Implementation<TService>.ServiceInstance;

        private static class Implementation<TService> where TService : IService
        {
            public static TService ServiceInstance;
        }
    }
}
