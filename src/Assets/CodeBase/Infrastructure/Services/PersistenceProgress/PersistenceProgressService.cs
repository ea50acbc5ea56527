/*
 * Holds the PlayerProgress object that SaveLoadService has writers update and then stores as JSON.
 */
using Assets.CodeBase.Data;

namespace Assets.CodeBase.Infrastructure.Services.PersistenceProgress
{
    public class PersistenceProgressService : IPersistenceProgressService
    {
        public PlayerProgress Progress { get; set; }
    }
}
