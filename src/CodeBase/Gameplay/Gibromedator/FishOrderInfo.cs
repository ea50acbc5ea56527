/*
 * Shows one line of a fish order: three icons tinted by the color scheme the fish config gives for
 * the line's phenotype color, and the count with an x before it, so a count of 3 shows as x3.
 */
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Gameplay.Characters;
using Assets.CodeBase.Logic.PennetTable;
using CodeBase.Gameplay.DailyTaskSystem;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace CodeBase.Gameplay.Gibromedator
{
    public class FishOrderInfo : MonoBehaviour
    {
        [SerializeField] private GlobalFishConfig _globalFishConfig;
        [SerializeField] private Image _tailIcon;
        [SerializeField] private Image _topFinIcon;
        [SerializeField] private Image _downFinIcon;
        [SerializeField] private TMP_Text _countText;

        public void Init(FishPhenotypeCount line)
        {
            FishColorScheme colorScheme = line.PhenotypeColor.ConvertToColorScheme(_globalFishConfig);
            _tailIcon.color = colorScheme.TailColor;
            _topFinIcon.color = colorScheme.TopFinColor;
            _downFinIcon.color = colorScheme.DownFinColor;
            _countText.text = "x" + line.Count;
        }
    }
}
