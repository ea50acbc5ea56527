/*
 * Checks the genetics helpers against a config asset created in memory. It covers allele parsing,
 * where uppercase marks a dominant allele, and genotype sorting. It also covers expanding order
 * lines into one colour per fish and looking up skin and sell cost by phenotype colour. Last, it
 * covers the sprite a body part takes when its gene has no allele.
 */
using System;
using System.Collections.Generic;
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Logic.PennetTable;
using Assets.Prefabs;
using CodeBase.Gameplay.DailyTaskSystem;
using UnityEngine;
using Xunit;

public class RulesTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test gets a freshly created config.
    /// </summary>
    private readonly GlobalFishConfig _fish = GameConfigAsset.Create().GlobalFishConfig;

    [Fact]
    public void GenotypesKeepDominanceInTheirCaseAndSortDominantFirst()
    {
        List<AlleleData> alleles = "Ab".ConvertToAlleles();

        Assert.Equal(new[] { new AlleleData('A', true), new AlleleData('b', false) }, alleles);
        Assert.Equal("Ab", alleles.ConvertToGenotype());
        // Within each gene the dominant letter comes first, so "aABb" becomes "AaBb" and "aabB"
        // becomes "aaBb".
        Assert.Equal("AaBb", "aABb".SortGenotype());
        Assert.Equal("aaBb", "aabB".SortGenotype());
    }

    [Fact]
    public void OrderLinesExpandToOneColourAFish()
    {
        List<Color> fish = new List<FishPhenotypeCount>
        {
            new FishPhenotypeCount { PhenotypeColor = Color.red, Count = 2 },
            new FishPhenotypeCount { PhenotypeColor = Color.blue, Count = 0 },
            new FishPhenotypeCount { PhenotypeColor = Color.green, Count = 1 },
        }.ToPhenotypeList();

        // A line with Count 0 adds no fish, and the line order is kept.
        Assert.Equal(new[] { Color.red, Color.red, Color.green }, fish);
    }

    [Fact]
    public void AFishSkinComesFromItsPhenotypeAndAnUnknownColourIsRefused()
    {
        // The last configured phenotype is taken as the recessive one.
        PhenotypeConfig recessive = _fish.FishPhenotypes[^1];

        Assert.Equal(recessive.SellCost, recessive.PhenotypeColor.ConvertToSkin(_fish).SkinSellCost);
        // Black is not a configured phenotype. Assert.Throws needs the exact type Exception, not a
        // subclass.
        Assert.Throws<Exception>(() => Color.black.ConvertToSkin(_fish));
        Assert.Throws<Exception>(() => Color.black.ConvertToSellCost(_fish));
    }

    [Fact]
    public void APartWithNoAlleleOfItsGeneTakesTheDominantLook()
    {
        List<AlleleData> oneGene = "aa".ConvertToAlleles();

        // "aa" holds no allele of the B gene, so the top fin gets the very same sprite object as
        // "BB". The tail, which does depend on A, differs from "AA".
        Assert.Same(_fish.GetSpriteByAllele("BB".ConvertToAlleles(), BodyType.TopFin), _fish.GetSpriteByAllele(oneGene, BodyType.TopFin));
        Assert.NotSame(_fish.GetSpriteByAllele("AA".ConvertToAlleles(), BodyType.Tail), _fish.GetSpriteByAllele(oneGene, BodyType.Tail));
    }
}
