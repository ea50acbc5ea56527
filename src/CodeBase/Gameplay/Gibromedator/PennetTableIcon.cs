/*
 * Shows one cell of a grid as a coloured background with a genotype label, and animates that cell.
 * Init sets the base colour, and every later tint is worked out from it. Pointer enter and exit
 * play a sound keyed by the cell's row and column, scale the cell up or back, and raise
 * OnPointerOnCell with the genotype or null. The dark fades share _fadeMainSeq. The two shine
 * effects use _fadeSeq and also kill _fadeMainSeq, so a shine cuts off a running fade. A fade,
 * though, leaves a running shine alone.
 */
using System;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Assets.CodeBase.Infrastructure.Services.Audio;
using Assets.CodeBase.Infrastructure.Services;

namespace CodeBase.Gameplay.Gibromedator
{
    public class PennetTableIcon : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        /// <summary>
        /// Hover scale factor: 1.05 grows the cell by 5% over its base scale of one.
        /// </summary>
        [SerializeField] private float _scaleMultiplier = 1.05f;
        [SerializeField] private Image _cellBack;
        [SerializeField] private Image _shineFrame;
        [SerializeField] private TMP_Text _genText;
        /// <summary>
        /// Holds the current hover scale tween, so enter and exit can kill it before starting the
        /// opposite one and two scale tweens never run at once.
        /// </summary>
        private Tweener _tween;
        private string _cellGen;
        /// <summary>
        /// Used by FadeInDark, FadeInDarkAndBack and FadeInDeepDark; each of them kills and
        /// replaces it.
        /// </summary>
        private Sequence _fadeMainSeq;
        private Sequence _fadeSeq;
        /// <summary>
        /// Stored as (row, column) only so the audio manager can choose a sound by the cell's
        /// position.
        /// </summary>
        private Vector2Int _cellIndex;

        public string IconGen => _cellGen;
        public Color PhenotypeColor { get; private set; }

        /// <summary>
        /// Carries the genotype when the pointer enters and null when it leaves, so null means no
        /// cell is hovered.
        /// </summary>
        public event Action<string> OnPointerOnCell;


        /// <summary>
        /// Must run before any colour effect, because PhenotypeColor is the base of every tint and
        /// stays default until this is called.
        /// </summary>
        public void Init(Color color, string genotype, int rowIndex, int columnIndex)
        {
            _cellBack.color = color;
            PhenotypeColor = color;
            _genText.text = genotype;
            _cellGen = genotype;
            _cellIndex = new Vector2Int(rowIndex, columnIndex);
        }

        public void OnPointerEnter (PointerEventData eventData)
        {
            AllServices.Container.Single<IAudioManager>()
                .PlayTableCellSound(_cellIndex);
            _tween?.Kill();
            OnPointerOnCell?.Invoke(_cellGen);
            _tween = transform.DOScale(Vector3.one * _scaleMultiplier, 0.3f)
                .SetLink(gameObject);
        }


        public void OnPointerExit(PointerEventData eventData)
        {
            _tween?.Kill();
            OnPointerOnCell?.Invoke(null);
            _tween = transform.DOScale(Vector3.one, 0.2f)
                .SetLink(gameObject);
        }

        /// <summary>
        /// True dims the background to 70% of each RGB channel, so (1, 0.5, 0) becomes (0.7, 0.35,
        /// 0) with alpha 1, and turns the frame grey. False restores the base colour and fades the
        /// frame to Color.grey * 0, which zeroes every channel, alpha included.
        /// </summary>
        public void FadeInDark(bool isDark)
        {
            _fadeMainSeq?.Kill();

            _fadeMainSeq = DOTween.Sequence()
                .SetLink(_cellBack.gameObject);

            if (isDark)
            {
                _fadeMainSeq
                    .Append(_cellBack.DOColor(new Color(PhenotypeColor.r*0.7f, PhenotypeColor.g*0.7f, PhenotypeColor.b*0.7f), 0.2f))
                    .Join(_shineFrame.DOColor(Color.grey, 0.2f));
            }
            else
            {
                _fadeMainSeq
                    .Append(_cellBack.DOColor(PhenotypeColor, 0.1f))
                    .Join(_shineFrame.DOColor(Color.grey * 0, 0.2f));
            }
        }

        /// <summary>
        /// Dims to 70% with a grey frame over 0.2 s, holds for 0.1 s, then restores over 0.3 s: 0.6
        /// s in all, ending on the base colour with an invisible frame.
        /// </summary>
        public void FadeInDarkAndBack()
        {
            _fadeMainSeq?.Kill();

            _fadeMainSeq = DOTween.Sequence()
                .SetLink(_cellBack.gameObject);

            _fadeMainSeq
                .Append(_cellBack.DOColor(new Color(PhenotypeColor.r*0.7f, PhenotypeColor.g*0.7f, PhenotypeColor.b*0.7f), 0.2f).SetEase(Ease.InOutSine))
                .Join(_shineFrame.DOColor(Color.grey, 0.2f).SetEase(Ease.InOutSine))
                .AppendInterval(0.1f)
                .Append(_cellBack.DOColor(PhenotypeColor, 0.3f).SetEase(Ease.InOutSine))
                .Join(_shineFrame.DOColor(Color.grey * 0, 0.3f).SetEase(Ease.InOutSine));
        }

        /// <summary>
        /// Flashes the background to 130% of the base colour with a white frame, then settles at
        /// 70% with a transparent frame. It ends dimmed and does not restore the base colour. Total
        /// time is 0.15 + 0.45 = 0.6 s.
        /// </summary>
        public void ShortShine()
        {
            _fadeMainSeq?.Kill();
            _fadeSeq?.Kill();

            _fadeSeq = DOTween.Sequence()
                .SetLink(_cellBack.gameObject);

            _fadeSeq
                .Append(_cellBack.DOColor(PhenotypeColor * 1.3f, 0.15f).SetEase(Ease.InOutSine))
                .Join(_shineFrame.DOColor(Color.white, 0.15f))
                .Append(_cellBack.DOColor(new Color(PhenotypeColor.r*0.7f, PhenotypeColor.g*0.7f, PhenotypeColor.b*0.7f), 0.45f).SetEase(Ease.InOutSine)) 
                .Join(_shineFrame.DOColor(Color.white * 0, 0.45f));
        }

        /// <summary>
        /// Runs one flash and a 0.1 s hold, then three brightness pulses while the frame alternates
        /// grey and white. It ends on 130% colour with a grey frame and is not looped. Total time
        /// is 0.18 + 0.1 + 0.2 + 0.15 + 3 × 0.35 - 0.35 + 0.35 = 1.33 s.
        /// </summary>
        public void ConstantShine()
        {
            _fadeMainSeq?.Kill();
            _fadeSeq?.Kill();

            _fadeSeq = DOTween.Sequence()
                .SetLink(_cellBack.gameObject);

            _fadeSeq
                .Append(_cellBack.DOColor(PhenotypeColor * 1.3f, 0.18f).SetEase(Ease.OutSine))
                    .Join(_shineFrame.DOColor(Color.white, 0.18f))
                .AppendInterval(0.1f)
                .Append(_cellBack.DOColor(PhenotypeColor, 0.2f).SetEase(Ease.InOutSine))
                .Append(_cellBack.DOColor(PhenotypeColor * 1.3f, 0.15f).SetEase(Ease.InOutSine))
                    .Join(_shineFrame.DOColor(Color.grey, 0.15f))

                .Append(_cellBack.DOColor(PhenotypeColor, 0.2f).SetEase(Ease.InOutSine))
                    .Join(_shineFrame.DOColor(Color.white, 0.2f))
                .Append(_cellBack.DOColor(PhenotypeColor * 1.3f, 0.15f).SetEase(Ease.InOutSine))
                    .Join(_shineFrame.DOColor(Color.grey, 0.15f))

                .Append(_cellBack.DOColor(PhenotypeColor, 0.2f).SetEase(Ease.InOutSine))
                    .Join(_shineFrame.DOColor(Color.white, 0.2f))
                .Append(_cellBack.DOColor(PhenotypeColor * 1.3f, 0.15f).SetEase(Ease.InOutSine))
                    .Join(_shineFrame.DOColor(Color.grey, 0.15f));
        }

        /// <summary>
        /// Deeper and slower than FadeInDark: the background goes to 50% of each channel over 0.8 s
        /// while the frame fades out.
        /// </summary>
        public void FadeInDeepDark()
        {
            _fadeMainSeq?.Kill();

            _fadeMainSeq = DOTween.Sequence()
                .SetLink(_cellBack.gameObject);

            _fadeMainSeq
                .Append(_cellBack.DOColor(new Color(PhenotypeColor.r*0.5f, PhenotypeColor.g*0.5f, PhenotypeColor.b*0.5f), 0.8f).SetEase(Ease.InOutSine).SetLink(_cellBack.gameObject))
                .Join(_shineFrame.DOColor(Color.grey * 0, 0.8f));
        }
    }
}
