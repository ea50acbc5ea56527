/*
 * Service holding the current player progress object, readable and replaceable.
 */
using Assets.CodeBase.Data;

namespace Assets.CodeBase.Infrastructure.Services.PersistenceProgress
{
    public interface IPersistenceProgressService : IService
    {
        PlayerProgress Progress { get; set; }
    }
}
