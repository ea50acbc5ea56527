/*
 * Prefab path constants, in the string form that IAssetProvider's Instantiate overloads take.
 */
namespace Assets.CodeBase.Infrastructure.AssetManagement
{
    public static class AssetsPath
    {
        public const string FishPath = "Prefabs/Fish";
        public const string HudPath = "Prefabs/UI/Hud";
        public const string LaboratoryPath = "Prefabs/LaboratoryPrefab";
        public const string CusceneSlidesPath = "Prefabs/CusceneSlides";
        public const string DialogWindowPath = "Prefabs/Dialogue/DialogReplicPrefab";
    }
}
