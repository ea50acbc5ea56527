/*
 * Shows the coin count on the HUD panel and animates its changes. Init stores the text's starting
 * colour and takes the count from the GameManager held by the runtime scene provider.
 * IncreaseCoins and DecreaseCoins move a target total and tween the shown number towards it. Since
 * UpdateText is the only writer of _currentCoins, each new tween starts from what is on screen.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace Assets.CodeBase.Infrastructure.Services.Economy
{
    public class CoinPanelHandler : MonoBehaviour
    {
        [SerializeField] private int _dayNumberToEnable;
        [SerializeField] private GameObject _panel;
        [SerializeField] private TMP_Text _coinsText;
        [SerializeField] private Color _noMoneyColor;

        private Tween _counterTween;
        private Sequence _noMoneySeq;
        private Color _textColor;
        private int _totalCoins;
        private int _currentCoins;

        private GameManager GameManager => AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;

        public void Init()
        {
            _noMoneySeq?.Kill();
            // Init must run before NoMoneyTextEffect, which flashes back to this stored colour.
            // The flash is killed first so that a mid-flash colour is not stored.
            _textColor = _coinsText.color;
            TotalUpdateValue();
        }

        /// <summary>
        /// Jumps straight to the GameManager's value and cancels any running count.
        /// </summary>
        public void TotalUpdateValue()
        {
            _counterTween?.Kill();
            _totalCoins = GameManager.CurrentCoins;
            UpdateText(_totalCoins);
        }

        public void IncreaseCoins(int deltaValue)
        {
            _totalCoins += deltaValue;
            // Example: with 100 shown, IncreaseCoins(20) sets the target to 120 and counts from
            // 100 to 120 over 0.6 s. A DecreaseCoins(30) while 110 is shown restarts the count
            // from 110 towards 90.
            CounterEffect();
        }

        public void DecreaseCoins(int deltaValue)
        {
            _totalCoins -= deltaValue;
            CounterEffect();
        }

        public void NoMoneyTextEffect()
        {
            _noMoneySeq?.Kill();
            // Resetting the colour first makes an interrupted flash restart from the normal
            // colour. SetLink kills the sequence when the text object is destroyed. The flash
            // takes 0.1 s to reach the no-money colour and 0.3 s to return.
            _coinsText.color = _textColor;
            _noMoneySeq = DOTween.Sequence()
                .SetLink(_coinsText.gameObject)
                .Append(_coinsText.DOColor(_noMoneyColor, 0.1f).SetEase(Ease.InOutSine))
                .Append(_coinsText.DOColor(_textColor, 0.3f).SetEase(Ease.InOutSine));
        }

        public void CheckEnablePanel()
        {
            // With _dayNumberToEnable at 3, the panel stays hidden on days 1 and 2.
            _panel.SetActive(GameManager.CurrentDayNum >= _dayNumberToEnable);
        }

        private void CounterEffect()
        {
            _counterTween?.Kill();
            _counterTween = DOVirtual.Int(_currentCoins, _totalCoins, .6f, UpdateText)
                .SetEase(Ease.Linear)
                .OnComplete(() => UpdateText(_totalCoins));
        }

        private void UpdateText(int value)
        {
            _currentCoins = value;
            _coinsText.text = value.ToString();
        }
    }
}
