/*
 * Progress participant that can both load from and write into PlayerProgress.
 */
namespace Assets.CodeBase.Infrastructure.Services.PersistenceProgress
{
    public interface ISavedProgress : ISavedProgressReader
    {
        void UpdateProgress(Data.PlayerProgress playerProgress);
    }
}
