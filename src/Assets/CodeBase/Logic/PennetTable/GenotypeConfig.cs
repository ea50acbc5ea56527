/*
 * Turns a hand-filled allele list into the genotype string that ResultGenotype returns, recomputed
 * on each Inspector validation; its color comes from the linked phenotype asset.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Logic.PennetTable
{
    [CreateAssetMenu(fileName = "GenotypeConfig", menuName = "Configs/GenotypeConfig", order = 0)]
    public class GenotypeConfig : ScriptableObject
    {
        [SerializeField] private PhenotypeConfig _phenotype;
        
        [Header("FEELS AUTOMATIC")]
        [SerializeField] private string _resultGenotype;

        public List<AlleleData> Allele => _alleles;
        public string ResultGenotype => _resultGenotype;
        public Color PhenotypeColor => _phenotype.PhenotypeColor;

        /// <summary>
        /// OnValidate runs only in the editor, so changes to _alleles at runtime do not update
        /// _resultGenotype.
        /// </summary>
        private void OnValidate() => _resultGenotype = PennetExtentions.ConvertToGenotype(_alleles);

        [Header("FEELS BY HANDS")] [SerializeField] private List<AlleleData> _alleles = new List<AlleleData>();
    }
}
