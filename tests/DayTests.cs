/*
 * Drives a saved game through whole player actions and checks what the screens, sounds, texts,
 * coins and saved progress show afterwards. Each session test opens a GameSession from SavedGame
 * with a day and a coin count, and the using statement disposes it when the test ends. The test
 * then sends text commands such as "click X", "enter X" or "exit X" that name scene objects, and
 * calls Wait where a step needs game time to pass before the asserts. Order and coin expectations
 * are read from the session's config rather than written as fixed numbers. The last test reads the
 * day configs straight from GameConfigAsset.Create and opens no session.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Logic.PennetTable;
using CodeBase.Gameplay.DailyTaskSystem;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;
using Xunit;

public class DayTests
{
    /// <summary>
    /// The last argument picks the expected low-pass value read at the end. The two aquarium
    /// screens expect 600, and the Hybrymiodator screen expects 5000.
    /// </summary>
    [Theory]
    [InlineData("HybrymiodatorLink", ScreenType.Hybrymiodator, "HybrymiodatorBackLink", false)]
    [InlineData("ParentAquariumLink", ScreenType.ParentAquarium, "ParentAquariumBackLink", true)]
    [InlineData("ChildAquariumLink", ScreenType.ChildAquarium, "ChildAquariumBackButton", true)]
    public void EachScreenLinkOpensItsScreenAndTheBackButtonReturns(string link, ScreenType screen, string back, bool underwater)
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100);

        // Hovering is checked before the click. The link's "Light" object turns on, and the hover
        // sound is the last one played.
        game.Do($"enter {link}");
        Assert.True(game.IsActive(link + "Light"));
        Assert.Equal(game.Audio.OnAquaSelectedSound, game.Sounds.Last());

        game.Do($"click {link}");
        game.Wait(1f);
        Assert.Equal(screen, game.GameManager.ScreenHandler.ActiveScreenType);
        // HybrymiodatorLink is hidden on each target screen, including the Hybrymiodator screen
        // itself. It shows again only after the back button.
        Assert.False(game.IsActive("HybrymiodatorLink"));
        Assert.True(game.IsActive(back));
        Assert.Equal(game.Audio.UIButtonClick, game.Sounds.Last());
        game.AudioSources.AudioMixer.GetFloat("underwaterEffect5000", out float lowPass);
        // The mixer value is compared with a tolerance of 1. For example, ParentAquarium passes if
        // it reads anything from 599 to 601.
        Assert.Equal(underwater ? 600f : 5000f, lowPass, 1f);

        game.Do($"click {back}");
        game.Wait(1f);
        Assert.True(game.IsActive("HybrymiodatorLink"));
        Assert.Equal(game.Audio.UIButtonClick, game.Sounds.Last());
    }

    [Fact]
    public void HybrymiodatorScreenTakesTheParentsIntoItsWindowsAndShowsTheDaysTable()
    {
        using GameSession game = GameSession.SavedGame(day: 3, coins: 100);
        game.Do("click HybrymiodatorLink");
        game.Wait(3f);

        var spawner = game.GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybroFishSpawner;
        Assert.Equal(Vector3.zero, spawner.FishRoot_1.GetComponentInChildren<Fish>().transform.localPosition);
        Assert.Equal(Vector3.zero, spawner.FishRoot_2.GetComponentInChildren<Fish>().transform.localPosition);
        PennetTable table = game.Find<PennetTable>("PennetTable");
        Assert.Equal(16, table.Icons.Length);
        // No cell may keep white, which is Graphic's default color in these stubs. So each of the
        // 16 cells must have been given a phenotype color.
        Assert.All(table.Icons.Cast<PennetTableIcon>(), cell => Assert.NotEqual(Color.white, cell.PhenotypeColor));
    }

    [Fact]
    public void HomozygousParentsFillTheTableWithTheirOwnAllelesOnly()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100, parents: new[] { "AA", "aa" });
        game.Do("click HybrymiodatorLink");

        PennetTable table = game.Find<PennetTable>("PennetTable");
        Assert.Equal(4, table.Icons.Length);
        // Every cell takes one allele from each parent: A from "AA" and a from "aa". That makes
        // all four cells "Aa".
        Assert.All(table.Icons.Cast<PennetTableIcon>(), cell => Assert.Equal("Aa", cell.IconGen));
    }

    [Fact]
    public void EnteringACellShowsItsInfoAndMovesTheSelectArea()
    {
        using GameSession game = GameSession.SavedGame(day: 3, coins: 100);
        game.Do("click HybrymiodatorLink");
        // With Size2Button the select area covers a 2×2 block. Entering cell #16 gives the four
        // index pairs in rows 2–3 and columns 2–3.
        game.Do("click Size2Button");

        game.Do("enter PennetCell(Clone)#16");
        game.Wait(0.5f);
        PennetTableIcon cell = game.Find<PennetTableIcon>("PennetCell(Clone)#16");
        Assert.Equal(cell.IconGen, game.Text("FishInfoGenotype"));
        // Find returns the first phenotype with a matching color. The check therefore relies on
        // each phenotype color belonging to only one phenotype.
        PhenotypeConfig phenotype = game.Config.GlobalFishConfig.FishPhenotypes.Find(p => p.PhenotypeColor.Equals(cell.PhenotypeColor));
        Assert.Equal(phenotype.Description, game.Text("FishInfoDescription"));
        SelectArea area = game.Find<SelectArea>("SelectArea");
        Assert.Equal(new[] { (2, 2), (2, 3), (3, 2), (3, 3) }, area.GetIndexes());

        game.Do("exit PennetCell(Clone)#16");
        Assert.False(game.IsActive("FishInfo"));
        Assert.False(area.HasSelectedIcon);
    }

    [Fact]
    public void ADayGoesFromTheOrderToTheCargoTheKitchenAndTheNextDay()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100);
        game.Do("click HybrymiodatorLink");
        game.Do("click HybroStick");
        game.Wait(8f);

        Assert.True(game.IsActive("CircleTable"));
        List<FishPhenotypeCount> order = game.Config.DailyConfigCollector.GetConfigByDay(1).OrderFishData;
        // Each order line is shown as "x" plus its count, for example "x3". The comparison is
        // order-sensitive, so the found OrderCountText objects must come in the order of the
        // config lines.
        Assert.Equal(order.Select(line => "x" + line.Count), GameObjectsNamed("OrderCountText").Select(o => o.GetComponent<TMPro.TMP_Text>().text));

        var fasade = game.GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybromidatorFasade;
        // These are read before SendFishButton, while the created fish are still held. For
        // example, 3 fish whose color sells for 10 make price 30, and the coins should then be
        // 130.
        int valid = fasade.GetCreatedFishByOrder().Sum(line => line.Count);
        int price = fasade.GetCreatedFishByOrder().Sum(line => line.Count * line.PhenotypeColor.ConvertToSellCost(game.Config.GlobalFishConfig));
        int lost = fasade.GetLostFish().Sum(line => line.Count);
        game.Do("click SendFishButton");
        game.Wait(4f);

        var handler = game.GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler;
        Assert.Equal(valid, handler.CargoChildRoots.GetComponentsInChildren<Fish>().Length);
        Assert.Equal(100 + price, game.GameManager.CurrentCoins);
        Assert.Equal((100 + price).ToString(), game.Text("ChildAquaCoinsText"));
        Assert.Equal("+" + price, game.Text("DayIncomeText"));
        // Once the cargo is sent, the day can be finished.
        Assert.True(game.Find<UnityEngine.UI.Button>("DayFinishButton").interactable);

        game.Do("click DayFinishButton");
        game.Wait(3f);
        // Lost fish are paid only at DayFinishButton, each at FishKitchenSellCost. For example, 2
        // lost fish at 5 add 10, so DayIncomeText then shows "+" plus price + 10.
        int kitchen = lost * game.Config.EconomyConfig.FishKitchenSellCost;
        Assert.Equal(100 + price + kitchen, game.GameManager.CurrentCoins);
        Assert.Equal("+" + (price + kitchen), game.Text("DayIncomeText"));
        Assert.True(game.GameManager.ScreenHandler.ChildAquariumScreenProvider.FishSeller.IsCargoOut);
        // The day-one clip is kept so the next day can be checked for a different music clip.
        AudioClip dayOneMusic = game.AudioSources.MusicAudioSource.clip;

        game.Do("click NextDayButton");
        game.Wait(3f);
        Assert.Equal("День 2", game.Text("DayTitleText"));
        Assert.True(game.IsActive("HybrymiodatorLink"));
        Assert.NotEqual(dayOneMusic, game.AudioSources.MusicAudioSource.clip);
        Assert.Equal(2, game.SavedProgress.CurrentDayNum);
        Assert.Equal(100 + price + kitchen, game.SavedProgress.CurrentCoins);
        // After the move to day 2, exactly two Fish objects remain in the scene.
        Assert.Equal(2, Object.FindObjectsOfType<Fish>().Length);
    }

    [Fact]
    public void ExitPlaysTheClickAndQuits()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100);
        bool quit = false;
        void OnQuit() => quit = true;
        // Application.quitting is reached through the type, so the handler is removed right after
        // the click. Otherwise it would stay attached for later tests.
        Application.quitting += OnQuit;

        game.Do("click ExitButton");
        Application.quitting -= OnQuit;

        Assert.True(quit);
        Assert.Equal(game.Audio.UIButtonClick, game.Sounds.Last());
    }

    [Fact]
    public void ADayPastTheLastUsesTheLast()
    {
        DailyConfigCollector days = Assets.Prefabs.GameConfigAsset.Create().DailyConfigCollector;

        Assert.Same(days.DailyConfigs[0], days.GetConfigByDay(1));
        // Day numbers start at 1, so day 1 maps to index 0. Any day past the list, here count + 5,
        // gives the very same last config object.
        Assert.Same(days.DailyConfigs[^1], days.GetConfigByDay(days.DailyConfigs.Count + 5));
    }

    private static IEnumerable<GameObject> GameObjectsNamed(string name) =>
        Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(o => o.name == name);
}
