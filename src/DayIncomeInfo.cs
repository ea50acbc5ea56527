/*
 * Shows a running "+N" coin total for the day. Init hides the panel and zeroes both the total and
 * the displayed number. Each Income call shows the panel, adds to the total, pulses the panel's
 * scale and animates the displayed number up to the new total.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;

public class DayIncomeInfo : MonoBehaviour
{
	[SerializeField] private Transform _infoPanel;
	[SerializeField] private TextMeshProUGUI _coinsCountText;
	
	private Tween _counterTween;
	private int _totalSum = 0;
	private int _currentSum = 0;

	public void Init()
	{
		_infoPanel.gameObject.SetActive(false);
		_totalSum = 0;
		UpdateText(0);
	}

	public void Income(int deltaValue)
	{
		if (!_infoPanel.gameObject.activeSelf)
		{
			_infoPanel.gameObject.SetActive(true);
		}

		_totalSum += deltaValue;
		PumpEffect();
		CounterEffect();
	}

	private void PumpEffect()
	{
		DOTween.Kill(_infoPanel);
		_infoPanel.localScale = Vector3.one;
		DOTween.Sequence()
			.SetLink(_infoPanel.gameObject)
			.Append(_infoPanel.DOScale(Vector3.one * 1.1f, .10f).SetEase(Ease.OutSine))
			.Append(_infoPanel.DOScale(Vector3.one, .13f).SetEase(Ease.InOutSine));
	}

	private void CounterEffect()
	{
		// Killing the running count and starting from _currentSum makes the count resume from what
		// is on screen: if 40 is showing and the total becomes 100, it counts 40→100 over 0.6s.
		_counterTween.Kill();
		int valueFrom = _currentSum;
		int valueTo = _totalSum;
		_counterTween = DOVirtual.Int(valueFrom, valueTo, .6f, (value) =>
			{
				UpdateText(value);
			})
			.SetEase(Ease.Linear)
			.OnComplete(() =>
			{
				UpdateText(_totalSum);
			});
	}

	private void UpdateText(int value)
	{
		_currentSum = value;
		_coinsCountText.text = $"+{value}";
	}
}
