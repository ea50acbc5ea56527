/*
 * Shows a day label on a panel that fades in, holds for two seconds and fades out, and can also
 * hide the panel at once.
 */
using System.Collections;
using TMPro;
using UnityEngine;

namespace Assets.CodeBase.Gameplay.Effects
{
    public class DayTitlePanel : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _text;

        [SerializeField] private CanvasGroup _panelCanvasGroup;

        /// <summary>
        /// True only while PanelSequence runs, so ForceHideDayTitle does nothing when no fade is
        /// active.
        /// </summary>
        private bool _isPanelAnimated;

        public void ShowDayTitle(int dayNum)
        {
            _text.text = "День " + dayNum;

            // Stopping any running sequence first lets a new call restart the fade from zero
            // instead of running two fades at once.
            StopAllCoroutines();
            StartCoroutine(PanelSequence());
        }
        
        public void ForceHideDayTitle()
        {
            if (!_isPanelAnimated)
                return;
            
            StopAllCoroutines();
            _panelCanvasGroup.alpha = 0f;
                 
            _panelCanvasGroup.gameObject.SetActive(false);
            
            _isPanelAnimated = false;
        }

        private IEnumerator PanelSequence()
        {
            _isPanelAnimated = true;

            _panelCanvasGroup.alpha = 0f;
            _panelCanvasGroup.gameObject.SetActive(true);

            while (_panelCanvasGroup.alpha < 1f)
            {
                // Steps of 0.5 every 0.03 s go 0 to 0.5 to 1, so the fade-in takes two steps.
                _panelCanvasGroup.alpha += 0.5f;

                yield return new WaitForSeconds(0.03f);
            }

            _panelCanvasGroup.alpha = 1f;
            yield return new WaitForSeconds(2f);

            while (_panelCanvasGroup.alpha > 0f)
            {
                // Steps of 0.03 every 0.03 s need about 34 passes, close to one second, to reach
                // zero.
                _panelCanvasGroup.alpha -= 0.03f;

                yield return new WaitForSeconds(0.03f);
            }

            _panelCanvasGroup.alpha = 0f;

            _panelCanvasGroup.gameObject.SetActive(false);

            _isPanelAnimated = false;
        }
    }
}
