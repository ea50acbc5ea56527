/*
 * Builds the GameConfig in code from three parts: economy numbers, the fish config and the daily
 * tasks. The fish config defines four phenotypes, a genotype table that maps each allele string to
 * one of them, and a sprite part for each allele. Daily tasks name phenotypes by colour, taken
 * from the phenotype list by position, so CreateDailyConfigs relies on the list order set in
 * CreateGlobalFishConfig. Genotype configs are finished by calling their OnValidate through
 * reflection once their private fields are set.
 */
using System.Collections.Generic;
using System.Reflection;
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Logic.PennetTable;
using CodeBase.Gameplay.DailyTaskSystem;
using UnityEngine;

namespace Assets.Prefabs
{
    /// <summary>
    /// The GameConfig asset with its economy, fish and daily configs. Two genes with complete
    /// dominance: the tail by gene A, the fins by gene B.
    /// </summary>
    public static class GameConfigAsset
    {
        public static GameConfig Create()
        {
            GameConfig config = ScriptableObject.CreateInstance<GameConfig>();
            config.name = "GameConfig";
            config.EconomyConfig = CreateEconomyConfig();
            config.GlobalFishConfig = CreateGlobalFishConfig();
            config.DailyConfigCollector = CreateDailyConfigs(config.GlobalFishConfig.FishPhenotypes);
            return config;
        }

        private static EconomyConfig CreateEconomyConfig()
        {
            EconomyConfig economy = ScriptableObject.CreateInstance<EconomyConfig>();
            economy.name = "EconomyConfig";
            // Starting money is 100, the three select-area costs are 10, 20 and 30, and a kitchen
            // sale brings 2, below every phenotype's sell cost.
            economy.StartMoneyValue = 100;
            economy.FishKitchenSellCost = 2;
            economy.MinSelectAreaCost = 10;
            economy.MiddleSelectAreaCost = 20;
            economy.MaxSelectAreaCost = 30;
            return economy;
        }

        private static GlobalFishConfig CreateGlobalFishConfig()
        {
            // Each name gives the allele pattern, with _ meaning either allele. Sell cost rises
            // 10, 15, 20, 30 as more recessive traits show, so aabb is the dearest. The last
            // argument is one genotype of the pattern, turned into alleles by ConvertToAlleles.
            PhenotypeConfig veilTallFins = Phenotype("A_B_", new Color(1f, 0.55f, 0.1f), 10,
                "Вуалевый хвост и высокие плавники. Оба признака доминантные.", "AABB");
            PhenotypeConfig veilShortFins = Phenotype("A_bb", new Color(0.2f, 0.6f, 1f), 15,
                "Вуалевый хвост и короткие плавники.", "AAbb");
            PhenotypeConfig shortTailTallFins = Phenotype("aaB_", new Color(0.3f, 0.85f, 0.35f), 20,
                "Короткий хвост и высокие плавники.", "aaBB");
            PhenotypeConfig shortTailShortFins = Phenotype("aabb", new Color(0.75f, 0.3f, 0.9f), 30,
                "Короткий хвост и короткие плавники. Оба признака рецессивные: редкая рыбка.", "aabb");

            GlobalFishConfig fishConfig = ScriptableObject.CreateInstance<GlobalFishConfig>();
            fishConfig.name = "GlobalFishConfig";
            fishConfig.FishPhenotypes = new List<PhenotypeConfig>
                { veilTallFins, veilShortFins, shortTailTallFins, shortTailShortFins };

            // Any A gives the veil tail and any B gives tall fins; for example, AaBb maps to A_B_
            // and Aabb maps to A_bb. The one-gene entries AA, Aa and aa carry no B, yet they map
            // to tall-fin phenotypes.
            fishConfig.FishGenotypes = new List<GenotypeConfig>
            {
                Genotype("AA", veilTallFins),
                Genotype("Aa", veilTallFins),
                Genotype("aa", shortTailTallFins),
                Genotype("AABB", veilTallFins),
                Genotype("AABb", veilTallFins),
                Genotype("AAbb", veilShortFins),
                Genotype("AaBB", veilTallFins),
                Genotype("AaBb", veilTallFins),
                Genotype("Aabb", veilShortFins),
                Genotype("aaBB", shortTailTallFins),
                Genotype("aaBb", shortTailTallFins),
                Genotype("aabb", shortTailShortFins),
            };

            // Body and head are the same for every fish and tied to no allele.
            fishConfig.MainParts = new List<FishPartData>
            {
                new FishPartData { BodyType = BodyType.Body, Sprite = new Sprite { name = "Body" } },
                new FishPartData { BodyType = BodyType.Head, Sprite = new Sprite { name = "Head" } },
            };

            // The dominant allele of each part comes first, so a heterozygote finds it first.
            fishConfig.FishPartsData = new List<FishPartDataByAllele>
            {
                Part('A', true, BodyType.Tail, "Tail_Veil", new Color(1f, 0.45f, 0.1f)),
                Part('a', false, BodyType.Tail, "Tail_Short", new Color(0.35f, 0.8f, 0.9f)),
                Part('B', true, BodyType.TopFin, "TopFin_Tall", new Color(0.95f, 0.85f, 0.2f)),
                Part('b', false, BodyType.TopFin, "TopFin_Short", new Color(0.55f, 0.35f, 0.85f)),
                Part('B', true, BodyType.DownFin, "DownFin_Tall", new Color(0.9f, 0.3f, 0.3f)),
                Part('b', false, BodyType.DownFin, "DownFin_Short", new Color(0.3f, 0.45f, 0.9f)),
            };

            return fishConfig;
        }

        private static DailyConfigCollector CreateDailyConfigs(List<PhenotypeConfig> phenotypes)
        {
            // Indices 0 to 3 follow the list order in CreateGlobalFishConfig, so reordering that
            // list changes which phenotype each order asks for.
            Color veilTallFins = phenotypes[0].PhenotypeColor;
            Color veilShortFins = phenotypes[1].PhenotypeColor;
            Color shortTailTallFins = phenotypes[2].PhenotypeColor;
            Color shortTailShortFins = phenotypes[3].PhenotypeColor;

            DailyConfigCollector collector = ScriptableObject.CreateInstance<DailyConfigCollector>();
            collector.name = "DailyConfigCollector";
            // Each day's order agrees with its order genotypes through the table above. Day 3
            // lists AaBb twice and aaBb once, giving 2 of A_B_ and 1 of aaB_. Day 4's Aabb and
            // aabb give one each of A_bb and aabb.
            collector.DailyConfigs = new List<DailyTaskConfig>
            {
                Day(1, "Aa", new List<string> { "Aa", "Aa" },
                    Order(veilTallFins, 2)),
                Day(2, "Aa", new List<string> { "aa" },
                    Order(shortTailTallFins, 1)),
                Day(3, "AaBb", new List<string> { "AaBb", "AaBb", "aaBb" },
                    Order(veilTallFins, 2), Order(shortTailTallFins, 1)),
                Day(4, "AaBb", new List<string> { "Aabb", "aabb" },
                    Order(veilShortFins, 1), Order(shortTailShortFins, 1)),
            };
            return collector;
        }

        private static PhenotypeConfig Phenotype(string name, Color color, int sellCost, string description, string alleles)
        {
            PhenotypeConfig phenotype = ScriptableObject.CreateInstance<PhenotypeConfig>();
            phenotype.name = name;
            phenotype.PhenotypeColor = color;
            phenotype.SellCost = sellCost;
            phenotype.Description = description;
            phenotype.PhenotypeAlleles = alleles.ConvertToAlleles();
            return phenotype;
        }

        /// <summary>
        /// The private _phenotype and _alleles are set by name, then OnValidate runs as Unity would
        /// run it when the asset is edited. If GenotypeConfig had no non-public instance
        /// OnValidate, GetMethod would return null and Invoke would throw.
        /// </summary>
        private static GenotypeConfig Genotype(string genotype, PhenotypeConfig phenotype)
        {
            GenotypeConfig config = ScriptableObject.CreateInstance<GenotypeConfig>();
            config.name = genotype;
            config.Set("_phenotype", phenotype);
            config.Set("_alleles", genotype.ConvertToAlleles());
            typeof(GenotypeConfig).GetMethod("OnValidate", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(config, null);
            return config;
        }

        /// <summary>
        /// Pairs one allele letter and its dominance with the sprite and icon colour for one body
        /// part.
        /// </summary>
        private static FishPartDataByAllele Part(char letter, bool dominant, BodyType bodyType, string spriteName, Color iconColor)
        {
            return new FishPartDataByAllele
            {
                AlleleData = new AlleleData(letter, dominant),
                BodyType = bodyType,
                Sprite = new Sprite { name = spriteName },
                IconColor = iconColor
            };
        }

        /// <summary>
        /// Names the day Day_N, puts its single parent genotype into a one-item list, and copies
        /// the params order into OrderFishData.
        /// </summary>
        private static DailyTaskConfig Day(int number, string parentGenotype, List<string> orderGenotypes,
            params FishPhenotypeCount[] order)
        {
            DailyTaskConfig day = ScriptableObject.CreateInstance<DailyTaskConfig>();
            day.name = "Day_" + number;
            day.Set("_startFishGenotypes", new List<string> { parentGenotype });
            day.Set("_orderFishGenotypes", orderGenotypes);
            day.OrderFishData = new List<FishPhenotypeCount>(order);
            return day;
        }

        /// <summary>
        /// An order line asks for count fish of the phenotype with this colour.
        /// </summary>
        private static FishPhenotypeCount Order(Color phenotype, int count) =>
            new FishPhenotypeCount { PhenotypeColor = phenotype, Count = count };
    }
}
