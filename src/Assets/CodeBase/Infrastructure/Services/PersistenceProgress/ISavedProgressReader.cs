/*
 * Read-only side of persistence: receives player progress to load from.
 */
namespace Assets.CodeBase.Infrastructure.Services.PersistenceProgress
{
    public interface ISavedProgressReader
    {
        void LoadProgress(Data.PlayerProgress playerProgress);
    }
}
