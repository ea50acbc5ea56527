/*
 * Holds the fish art configuration as a Unity asset and answers sprite and color lookups for body
 * parts. MainParts gives one default sprite per BodyType. FishPartsData pairs an allele and a body
 * type with a sprite and an icon color. Every lookup takes the first matching list entry, so list
 * order decides between duplicates. A missing entry throws instead of returning null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CodeBase.Logic.PennetTable;
using UnityEngine;

namespace Assets.CodeBase.Data.ConfigScripts
{
    [CreateAssetMenu(fileName = ("GlobalFishConfig"), menuName = "Configs/GlobalFishConfig")]
    public class GlobalFishConfig : ScriptableObject 
    {
        public List<PhenotypeConfig> FishPhenotypes;
        public List<GenotypeConfig> FishGenotypes;
        public List<FishPartData> MainParts;

        public List<FishPartDataByAllele> FishPartsData = new List<FishPartDataByAllele>();

        /// <summary>
        /// Throws when no MainParts entry has this BodyType or when that entry's Sprite is unset.
        /// </summary>
        public Sprite GetSpriteByPart(BodyType bodyType)
        {
            Sprite spriteByPart = MainParts.Find(x => x.BodyType.Equals(bodyType))?.Sprite;
            
            if (spriteByPart != null)
                return spriteByPart;
            throw new Exception($"You try to get sprite for part [{bodyType}], but sprite is NULL. Please check config file");
        }
        
        public Sprite GetSpriteByAllele(List<AlleleData> allele, BodyType type)
        {
            // First looks for an entry for this part whose allele is in the given list. If there
            // is none, it falls back to the first dominant-allele entry for the part, so a list
            // holding only an unconfigured allele still gets the dominant sprite.
            FishPartDataByAllele spriteByAllele = FishPartsData.Find(x => allele.Contains(x.AlleleData) && x.BodyType.Equals(type));
            if (spriteByAllele == null)
            {
                spriteByAllele = FishPartsData.Find(x => x.BodyType.Equals(type) && x.AlleleData.IsDominant);
                if (spriteByAllele == null)
                    throw new Exception($"You try to get sprite for allele [{allele}], but sprite is NULL. Please check config file");
            }

            return spriteByAllele.Sprite;
        }
        
        public Color GetIconColorByAllele(List<AlleleData> allele, BodyType type)
        {
            // Uses the same two-step search as GetSpriteByAllele but returns the entry's icon
            // color instead of its sprite.
            FishPartDataByAllele spriteByAllele = FishPartsData.Find(x => allele.Contains(x.AlleleData) && x.BodyType.Equals(type));
            if (spriteByAllele == null)
            {
                spriteByAllele = FishPartsData.Find(x => x.BodyType.Equals(type) && x.AlleleData.IsDominant);
                if (spriteByAllele == null)
                    throw new Exception($"You try to get color for allele [{allele}], but there is NO data with part {type}. Please check config file");
            }

            return spriteByAllele.IconColor;
        }
    }

    [Serializable]
    public class FishPartData
    {
        public BodyType BodyType;
        public Sprite Sprite;
    }

    [Serializable]
    public class FishPartDataByAllele
    {
        public AlleleData AlleleData;
        public BodyType BodyType;
        public Sprite Sprite;
        public Color IconColor;
    }
}
