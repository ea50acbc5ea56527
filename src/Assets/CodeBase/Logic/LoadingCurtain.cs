/*
 * Fades a full-screen canvas group in or out with coroutines and survives scene loads. IsPlaying
 * is true while either fade is running.
 */
using System.Collections;
using UnityEngine;

namespace Assets.CodeBase.Logic
{
    public class LoadingCurtain : MonoBehaviour
    {
        public CanvasGroup Curtain;

        public bool IsPlaying { get; set; }

        private void Awake() => DontDestroyOnLoad(this);

        public void Show()
        {
            // Stopping running coroutines first keeps a fade in from competing with a fade out on
            // the same alpha.
            StopAllCoroutines();
            
            Curtain.alpha = 0;
            gameObject.SetActive(true);
            StartCoroutine(Fade());
        }

        public void Hide(System.Action onComplete = null)
        {
            StopAllCoroutines();
            
            gameObject.SetActive(true);
            Curtain.alpha = 1;
            StartCoroutine(FadeOut(onComplete));
        }

        private IEnumerator Fade()
        {
            while (Curtain.alpha < 1)
            {
                // Steps of 0.1 every 0.03 seconds reach 1 in about ten steps, roughly 0.3 seconds.
                Curtain.alpha += 0.1f;
                IsPlaying = true;
                yield return new WaitForSeconds(0.03f);
            }
            
            Curtain.alpha = 1;
            IsPlaying = false;
        }

        IEnumerator FadeOut(System.Action onComplete = null)
        {
            while (Curtain.alpha > 0)
            {
                // Steps of 0.03 every 0.03 seconds take about 34 steps, roughly one second, so
                // fading out is slower than fading in; onComplete runs only after the object is
                // deactivated.
                Curtain.alpha -= 0.03f;
                IsPlaying = true;

                yield return new WaitForSeconds(0.03f);
            }
            
            
            Curtain.alpha = 0;
            gameObject.SetActive(false);
            IsPlaying = false;
            onComplete?.Invoke();
        }
    }
}
