/*
 * Exercises the hybridizer screen from saved games. Each test opens the screen, may pick an area
 * size and freeze it over Punnett cells, then pulls the stick. It checks sounds, particles,
 * animator flags, button state, coins and game state, and after some game time the children placed
 * in the child aquarium. Day 1 needs no area, and on day 3 a frozen area is needed but free. On
 * day 7 the size sets the cost: 10, 20 or 30 coins for sizes 2, 3 or 4. AssertSplitByOrder checks
 * how the born children are divided between the day's order and the lost fish.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.CodeBase.Hero;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Infrastructure.States;
using CodeBase.Gameplay.DailyTaskSystem;
using CodeBase.Gameplay.Gibromedator;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HybridizerTests
{
    [Fact]
    public void OnDayOneTheStickGivesThreeChildrenSplitByTheOrder()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100);
        game.Do("click HybrymiodatorLink");
        // On day 1 the area selector is not active, yet the stick still works.
        Assert.False(game.IsActive("SelectArea"));

        game.Do("click HybroStick");
        Assert.Equal(game.Audio.GM_BigTurnOnButton, game.Sounds.Last());
        Assert.True(game.Find<ParticleSystem>("EnableParticles_1").isPlaying);
        // After a successful pull the stick button is disabled. The eight seconds let the work
        // finish and switch to the child aquarium.
        Assert.False(game.Find<Button>("HybroStick").interactable);
        game.Wait(8f);

        Assert.Equal(ScreenType.ChildAquarium, game.GameManager.ScreenHandler.ActiveScreenType);
        Assert.IsType<FishSellState>(game.State);
        var handler = game.GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler;
        Assert.Equal(3, handler.ThreeFishesChildRoots.GetComponentsInChildren<Fish>().Length);
        AssertSplitByOrder(game, bornCount: 3);
    }

    [Fact]
    public void ChildrenWithNoPlacesInTheAquariumLeaveTheInputOn()
    {
        using GameSession game = GameSession.SavedGame(day: 1, coins: 100, parents: new[] { "AaBbCc" });
        game.Do("click HybrymiodatorLink");
        game.Do("click HybroStick");
        game.Wait(10f);

        Assert.Contains("Error: ERROR! Fish children COUNT is NOT VALIDATE!!!", game.Logs);
        // Even after that error the event system is still enabled, so input keeps working.
        Assert.True(AllServices.Container.Single<IRuntimeSceneProvider>().EventSystem.enabled);
    }

    [Fact]
    public void TheStickFailsWhileTheAreaIsNotFrozen()
    {
        using GameSession game = GameSession.SavedGame(day: 3, coins: 100);
        game.Do("click HybrymiodatorLink");
        Animator stick = game.Find<Animator>("HybroStick");

        game.Do("click HybroStick");

        // With no frozen area on day 3, only the failure flag is set. The button stays clickable,
        // no coins are taken and the screen stays put.
        Assert.True(stick.GetBool(AnimatorParameters.StickNoSuccessPressed));
        Assert.False(stick.GetBool(AnimatorParameters.StickSuccessPressed));
        Assert.True(game.Find<Button>("HybroStick").interactable);
        Assert.Equal(100, game.GameManager.CurrentCoins);
        game.Wait(8f);
        Assert.Equal(ScreenType.Hybrymiodator, game.GameManager.ScreenHandler.ActiveScreenType);
    }

    [Theory]
    [InlineData(2, 3, 10)]
    [InlineData(3, 6, 20)]
    [InlineData(4, 10, 30)]
    public void AFrozenAreaTakesItsCostAndGivesChildrenOfItsCells(int size, int children, int cost)
    {
        using GameSession game = GameSession.SavedGame(day: 7, coins: 100);
        game.Do("click HybrymiodatorLink");
        game.Do($"click Size{size}Button");
        SelectArea area = game.Find<SelectArea>("SelectArea");
        Assert.Equal(size, area.CurrentSize);

        // Entering a cell moves the area onto it, and clicking it freezes the area there.
        game.Do("enter PennetCell(Clone)#6");
        game.Do("click PennetCell(Clone)#6");
        Assert.True(area.IsFreeze);
        Assert.Equal(game.Audio.GM_SelectArea, game.Sounds.Last());
        // The frozen colours are taken before the pull. Each child must remove one matching entry,
        // so no colour is born more often than the frozen cells hold it.
        List<Color> frozenCells = game.Find<PennetTable>("PennetTable").GetSelectedPhenotypes();

        // Leaving the cell keeps the area frozen for the stick.
        game.Do("exit PennetCell(Clone)#6");
        game.Do("click HybroStick");
        Assert.Equal(100 - cost, game.GameManager.CurrentCoins);
        game.Wait(10f);

        var handler = game.GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler;
        // The root is picked by children count: 3, 6, or otherwise 10.
        Transform childRoots = children == 3 ? handler.ThreeFishesChildRoots : children == 6 ? handler.SixFishesChildRoots : handler.TenFishesChildRoots;
        List<Color> born = childRoots.GetComponentsInChildren<Fish>().Select(fish => fish.FishView.Phenotype).ToList();
        Assert.Equal(children, born.Count);
        foreach (Color child in born)
            Assert.True(frozenCells.Remove(child), $"{child} is not from a frozen cell");
        AssertSplitByOrder(game, children);
    }

    [Fact]
    public void AFrozenAreaKeepsItsSize()
    {
        using GameSession game = GameSession.SavedGame(day: 3, coins: 100);
        game.Do("click HybrymiodatorLink");
        game.Do("click Size2Button");
        game.Do("enter PennetCell(Clone)#16");
        // Clicking the table, not a cell, also freezes the area.
        game.Do("click PennetTable");

        game.Do("click Size4Button");
        // Once frozen, choosing size 4 leaves the size at 2, and the three children below match
        // size 2.
        Assert.Equal(2, game.Find<SelectArea>("SelectArea").CurrentSize);
        game.Do("click HybroStick");
        game.Wait(10f);

        Assert.Equal(3, game.GameManager.ScreenHandler.ChildAquariumScreenProvider.ChildHandler.ThreeFishesChildRoots.GetComponentsInChildren<Fish>().Length);
    }

    [Fact]
    public void FromPayDayAnUnpaidSizePutsTheLampOutAndFails()
    {
        using GameSession game = GameSession.SavedGame(day: 7, coins: 15);
        game.Do("click HybrymiodatorLink");
        GameObject lamp = game.Find<HybroStickController>("HybroStick").Lamp;
        Assert.False(lamp.activeSelf);

        game.Do("click Size2Button");
        Assert.True(lamp.activeSelf);
        game.Do("click Size3Button");
        Assert.False(lamp.activeSelf);

        game.Do("enter PennetCell(Clone)#1");
        game.Do("click PennetTable");
        game.Do("click HybroStick");

        Assert.True(game.Find<Animator>("HybroStick").GetBool(AnimatorParameters.StickNoSuccessPressed));
        // A refused pull takes no coins.
        Assert.Equal(15, game.GameManager.CurrentCoins);
        Assert.True(game.Find<Button>("HybroStick").interactable);
        game.Wait(0.05f);
        // Shortly after the refused pull, the coins text is tinted away from white.
        Assert.NotEqual(game.Find<TMPro.TMP_Text>("HybryCoinsText").color, Color.white);
    }

    [Fact]
    public void BeforePayDayEverySizeIsFree()
    {
        using GameSession game = GameSession.SavedGame(day: 3, coins: 5);
        game.Do("click HybrymiodatorLink");
        // With 5 coins on day 3 the lamp is already lit, since no size costs anything.
        Assert.True(game.Find<HybroStickController>("HybroStick").Lamp.activeSelf);

        game.Do("enter PennetCell(Clone)#1");
        game.Do("click PennetTable");
        game.Do("click HybroStick");

        // The pull passes into the work state with the coins unchanged.
        Assert.Equal(5, game.GameManager.CurrentCoins);
        Assert.IsType<HybrymedatorWorkState>(game.State);
    }

    /// <summary>
    /// Created lines must follow the order's colours position by position, each with 0 up to the
    /// ordered count. Created plus lost must add up to bornCount. An order line left short may have
    /// no lost fish of its colour. For example, if 2 red are ordered and only 1 red is born,
    /// created holds red 1 and lost holds no red.
    /// </summary>
    private static void AssertSplitByOrder(GameSession game, int bornCount)
    {
        var fasade = game.GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybromidatorFasade;
        List<FishPhenotypeCount> order = game.Config.DailyConfigCollector.GetConfigByDay(game.GameManager.CurrentDayNum).OrderFishData;
        List<FishPhenotypeCount> created = fasade.GetCreatedFishByOrder();
        List<FishPhenotypeCount> lost = fasade.GetLostFish();

        Assert.Equal(bornCount, created.Sum(line => line.Count) + lost.Sum(line => line.Count));
        for (int i = 0; i < order.Count; i++)
        {
            Assert.Equal(order[i].PhenotypeColor, created[i].PhenotypeColor);
            Assert.InRange(created[i].Count, 0, order[i].Count);
            if (created[i].Count < order[i].Count)
                Assert.DoesNotContain(lost, line => line.PhenotypeColor.Equals(order[i].PhenotypeColor));
        }
    }
}
