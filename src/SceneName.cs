/// <summary>
/// Names of the main game scene and the cutscene scene.
/// </summary>
public static class SceneName
{
    public const string GameScene = "Main";
    public const string CutsceneScene = "CutScene";
}
