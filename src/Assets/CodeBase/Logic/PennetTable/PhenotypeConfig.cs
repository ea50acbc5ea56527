/*
 * Ties a phenotype color to its sell cost, description and alleles; PennetExtentions finds it in
 * the fish config by exact color match.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Logic.PennetTable
{
    [CreateAssetMenu(fileName = "PhenotypeConfig", menuName = "Configs/PhenotypeConfig", order = 0)]
    public class PhenotypeConfig : ScriptableObject
    {
        public Color PhenotypeColor;
        public int SellCost;
        [Space]
        [Multiline(3)]
        public string Description;
        public List<AlleleData> PhenotypeAlleles;
    }
}
