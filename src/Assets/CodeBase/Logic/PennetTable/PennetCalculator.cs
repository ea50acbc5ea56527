/*
 * On start, takes the genotype strings of two configured assets. If their lengths differ, it logs
 * an error and stops; otherwise it logs the cross and splits both strings into allele lists.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.CodeBase.Logic.PennetTable
{
    public class PennetCalculator : MonoBehaviour
    {
        [SerializeField] private GenotypeConfig _config1;
        [SerializeField] private GenotypeConfig _config2;

        private void Start() => 
            Calculate(_config1.ResultGenotype, _config2.ResultGenotype);

        private void Calculate(string config1ResultGenotype, string config2ResultGenotype)
        {
            // The lengths must match: "AaBb" against "Aab" stops here with an error.
            if (config1ResultGenotype.Length.Equals(config2ResultGenotype.Length) == false)
            {
                Debug.LogError("Error in selection genotypes lengths");
                return;
            }
            
            
            Debug.Log($"Gybrid {config1ResultGenotype}x{config2ResultGenotype}");

            List<AlleleData> alleles_1 = PennetExtentions.ConvertToAlleles(config1ResultGenotype);
            List<AlleleData> alleles_2 = PennetExtentions.ConvertToAlleles(config2ResultGenotype);

            foreach (AlleleData data1 in alleles_1)
            foreach (AlleleData data2 in alleles_2)
            {
            }
        }
    }
}
