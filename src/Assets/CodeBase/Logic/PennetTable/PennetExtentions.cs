/*
 * Converts between allele lists, genotype strings, phenotype colors and fish visuals. Letter case
 * carries dominance, so a string and its allele list convert back and forth. The color-based
 * methods first find the phenotype asset whose color equals the given one, throw if none matches,
 * and then build a skin or color scheme from that asset's alleles as a genotype string.
 */
using System.Collections.Generic;
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Gameplay.Characters;
using CodeBase.Gameplay.DailyTaskSystem;
using UnityEngine;

namespace Assets.CodeBase.Logic.PennetTable
{
    public static class PennetExtentions
    {
        public static string ConvertToGenotype(this List<AlleleData> data)
        {
            string genotype = string.Empty; 
            // Joins each allele's text in order: dominant A, recessive a and dominant B give
            // "AaB".
            foreach (AlleleData allele in data) 
                genotype += allele.ToString();

            return genotype;
        }

        public static List<AlleleData> ConvertToAlleles(this string genotype)
        {
            List<AlleleData> data = new List<AlleleData>();
            foreach (char letter in genotype)
            {
                // Any character that is not upper case, digits included, is stored as recessive
                // with the character unchanged.
                if (char.IsUpper(letter))
                {
                    data.Add(new AlleleData(letter, true));
                }
                else
                {
                    data.Add(new AlleleData(letter, false));
                }
            }

            return data;
        }

        public static FishSkin ConvertToSkin(this string genotype, GlobalFishConfig fishConfig)
        {
            List<AlleleData> alleles = genotype.ConvertToAlleles();
            // The body sprite depends only on the body part, while the tail, top fin and down fin
            // sprites are chosen from the alleles; both lower fins share one sprite.
            FishSkin skin = new FishSkin
            {
                BodySprite = fishConfig.GetSpriteByPart(BodyType.Body),
                TailSprite = fishConfig.GetSpriteByAllele(alleles, BodyType.Tail),
                TopFinSprite = fishConfig.GetSpriteByAllele(alleles, BodyType.TopFin),
            };
            Sprite downFinSprite = fishConfig.GetSpriteByAllele(alleles, BodyType.DownFin);
            skin.DownBackFinSprite = downFinSprite;
            skin.DownFrontFinSprite = downFinSprite;
            // A skin built straight from a genotype has cost 0 and a white phenotype; the color
            // overload replaces both.
            skin.SkinSellCost = 0;
            skin.SkinPhenotype = Color.white;
            return skin;
        }

        public static FishSkin ConvertToSkin(this Color phenotype, GlobalFishConfig fishConfig)
        {
            // Color.Equals compares the components exactly, so a color that differs slightly finds
            // no match and throws.
            PhenotypeConfig phenotypeConfig = fishConfig.FishPhenotypes.Find(x => x.PhenotypeColor.Equals(phenotype));
            if (phenotypeConfig == null)
                throw new System.Exception($"There is no phenotype with color: {phenotype}");

            // Builds the skin through the genotype overload, then fills in the phenotype and cost;
            // the cost comes from a second lookup of the same color.
            FishSkin skin = phenotypeConfig.PhenotypeAlleles.ConvertToGenotype().ConvertToSkin(fishConfig);
            skin.SkinPhenotype = phenotype;
            skin.SkinSellCost = phenotype.ConvertToSellCost(fishConfig);
            
            return skin;
        }

        public static FishColorScheme ConvertToColorScheme(this string genotype, GlobalFishConfig fishConfig)
        {
            List<AlleleData> alleles = genotype.ConvertToAlleles();
            return new FishColorScheme()
            {
                DownFinColor = fishConfig.GetIconColorByAllele(alleles, BodyType.DownFin),
                TopFinColor = fishConfig.GetIconColorByAllele(alleles, BodyType.TopFin),
                TailColor = fishConfig.GetIconColorByAllele(alleles, BodyType.Tail)
            };
        }

        public static FishColorScheme ConvertToColorScheme(this Color phenotype, GlobalFishConfig fishConfig)
        {
            PhenotypeConfig phenotypeConfig = fishConfig.FishPhenotypes.Find(x => x.PhenotypeColor.Equals(phenotype));
            if (phenotypeConfig == null)
                throw new System.Exception($"There is no phenotype with color: {phenotype}");
            
            return phenotypeConfig.PhenotypeAlleles.ConvertToGenotype().ConvertToColorScheme(fishConfig);
        }

        public static int ConvertToSellCost(this Color phenotype, GlobalFishConfig fishConfig)
        {
            PhenotypeConfig phenotypeConfig = fishConfig.FishPhenotypes.Find(x => x.PhenotypeColor.Equals(phenotype));
            if (phenotypeConfig == null)
                throw new System.Exception($"There is no phenotype with color: {phenotype}");
            
            return phenotypeConfig.SellCost;
        }

        public static string SortGenotype(this string genotype)
        {
            List<AlleleData> alleles = genotype.ConvertToAlleles();
            // Walks the alleles in pairs and puts the dominant one first: "aAbB" becomes "AaBb"; a
            // trailing odd letter stays as it is.
            for (int i = 0; i < alleles.Count - 1; i += 2)
            {
                if (!alleles[i].IsDominant && alleles[i+1].IsDominant)
                {
                    (alleles[i], alleles[i+1]) = (alleles[i+1], alleles[i]);
                }
            }
            return alleles.ConvertToGenotype();
        }

        public static List<Color> ToPhenotypeList(this List<FishPhenotypeCount> fishPhenotypeList)
        {
            List<Color> phenotypeList = new List<Color>();
            foreach (FishPhenotypeCount fishPhenotypeCount in fishPhenotypeList)
            {
                // Repeats each color Count times in list order: red with 2 and blue with 1 give
                // red, red, blue; a zero or negative count adds nothing.
                for (int i = 0; i < fishPhenotypeCount.Count; i++)
                {
                    phenotypeList.Add(fishPhenotypeCount.PhenotypeColor);
                }
            }
            
            return phenotypeList;
        }
    }
}
