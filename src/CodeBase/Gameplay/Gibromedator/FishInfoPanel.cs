/*
 * Fills a fish info panel from a genotype string. A null genotype hides the panel. Any other
 * genotype shows the panel with the raw string, a description found through two lookups in the
 * shared fish config, and three icon tints from the color scheme the config gives for that
 * genotype.
 */
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Logic.PennetTable;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CodeBase.Gameplay.Gibromedator
{
    public class FishInfoPanel : MonoBehaviour
    {
        [SerializeField] private GlobalFishConfig _globalFishConfig;
        [SerializeField] private GameObject _panel;
        [SerializeField] private TMP_Text _genotypeText;
        [SerializeField] private TMP_Text _descriptionText;
        [SerializeField] private Image _tailIcon;
        [SerializeField] private Image _topFinIcon;
        [SerializeField] private Image _downFinIcon;

        public void ShowInfoAbout(string genotype)
        {
            if (genotype == null)
            {
                _panel.SetActive(false);
                return;
            }

            _panel.SetActive(true);
            _genotypeText.text = genotype;

            // The input goes through SortGenotype before it is compared with each ResultGenotype,
            // so an input whose alleles are in another order still matches when its sorted form
            // equals the stored string.
            GenotypeConfig genotypeConfig = _globalFishConfig.FishGenotypes.Find(x =>
                x.ResultGenotype.Equals(genotype.SortGenotype()));
            PhenotypeConfig phenotypeConfig = genotypeConfig == null
                ? null
                : _globalFishConfig.FishPhenotypes.Find(x => x.PhenotypeColor.Equals(genotypeConfig.PhenotypeColor));
            // With no genotype entry, or no phenotype for that entry's color, the chain gives an
            // empty description instead of throwing.
            _descriptionText.text = phenotypeConfig == null ? string.Empty : phenotypeConfig.Description;

            FishColorScheme colorScheme = genotype.ConvertToColorScheme(_globalFishConfig);
            _tailIcon.color = colorScheme.TailColor;
            _topFinIcon.color = colorScheme.TopFinColor;
            _downFinIcon.color = colorScheme.DownFinColor;
        }
    }
}
