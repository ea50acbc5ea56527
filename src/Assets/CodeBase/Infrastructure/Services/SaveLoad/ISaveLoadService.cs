/*
 * Save/load contract: save progress, load a PlayerProgress, and register ISavedProgress
 * participants.
 */
using Assets.CodeBase.Data;
using Assets.CodeBase.Infrastructure.Services.PersistenceProgress;

namespace Assets.CodeBase.Infrastructure.Services.SaveLoad
{
    public interface ISaveLoadService : IService
    {
        void SaveProgress();
        PlayerProgress LoadProgress();
        void AddSavedProgress(ISavedProgress progress);
    }
}
