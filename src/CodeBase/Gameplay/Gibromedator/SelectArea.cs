/*
 * Moves a square selection frame of 2 to 4 cells a side over the cell grid of a PennetTable. It
 * becomes active in Init only once the current day reaches a configured number. ReplaceTo clamps
 * the requested top-left cell so the square stays inside the grid and animates the frame there;
 * GetIndexes then lists the covered (row, column) pairs. Freezing pins the position and size and
 * darkens the unselected cells. Requests made while frozen are remembered and applied on unfreeze.
 * Two feedback effects, a shake with colour flashes and an alpha blink, share one sequence field.
 */
using System;
using Assets.CodeBase.Infrastructure.Services;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Assets.CodeBase.Infrastructure.Services.Audio;
using System.Collections.Generic;

namespace CodeBase.Gameplay.Gibromedator
{
    public class SelectArea : MonoBehaviour
    {
        /// <summary>
        /// Init switches the area on only when the current day number is at least this value;
        /// before that the area stays inactive and ReplaceTo ignores every call.
        /// </summary>
        [SerializeField] private int _dayNumberToOpenMechanic;
        [SerializeField] private RectTransform _selfRectTransform;
        [SerializeField] private Image _areaFrameImage;
        [SerializeField] private Color _errorImageColor;

        /// <summary>
        /// Side length of the square in cells; ChangeSize only accepts 2, 3 or 4.
        /// </summary>
        private int _size;

        private Transform _leftTopPoint;
        private Transform _rightBottomPoint;
        private bool _isActive;
        private int _currentX;
        private int _currentY;
        /// <summary>
        /// Grid dimensions from Init, truncated to int; they are the upper bound for clamping.
        /// </summary>
        Vector2Int _cellsCount;
        Vector2 _cellSize;

        Vector2Int _startPoint;

        /// <summary>
        /// Recorded on every ReplaceTo of an active area, even while frozen, so unfreezing can jump
        /// to where the pointer last asked.
        /// </summary>
        private Vector2Int _lastSelectedPoint;

        private bool _isFreese;

        private string _lastSelectetGenotype;
        private Tween _selectAreaMoveTween;
        private Tween _resizeTween;
        private Sequence _noPaySeq;
        private Sequence _noFreezeSeq;
        private PennetTable _pennetTable;
        /// <summary>
        /// The parent's position is captured once, then restored before each shake, so an
        /// interrupted shake cannot leave the frame offset.
        /// </summary>
        private Vector3 _shakeRootDefaultPos;

        public bool IsActive => _isActive;

        public int CurrentSize => _size;

        public bool IsFreeze => _isFreese;

        public bool HasSelectedIcon => _lastSelectetGenotype != null;

        public PennetTable PennetTable => _pennetTable;

        private void Awake()
        {
            _shakeRootDefaultPos = _selfRectTransform.parent.position;
        }

        /// <summary>
        /// Resets the position to (0, 0). When the mechanic is unlocked, it starts at size 4, which
        /// moves the frame through ReplaceTo.
        /// </summary>
        public void Init(float width, float height, GridLayoutGroup parentGrid, PennetTable pennetTable)
        {
            _pennetTable = pennetTable;
            _cellsCount = new Vector2Int((int)width, (int)height);
            _cellSize = parentGrid.cellSize;
            _currentX = 0;
            _currentY = 0;

            if (AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.CurrentDayNum >= _dayNumberToOpenMechanic)
            {
                TurnOn();
                ChangeSize(4);
                AllServices.Container.Single<IRuntimeSceneProvider>().GameManager.ScreenHandler.HybrymiodatorScreenProvider.HybromidatorFasade.AreaController.SetStartState();
            }
        }

        /// <summary>
        /// Each call flips the state, so two calls cancel out. The unselected cells get FadeInDark
        /// with the new state: they dim on freeze and recover on unfreeze.
        /// </summary>
        public void ChangeFreezeState(bool isSound = false)
        {
            _isFreese = !_isFreese;
            Debug.Log($"Выборка заморожена: {_isFreese}");

            if (isSound) AllServices.Container.Single<IAudioManager>().PlaySelectAreaStateChange(_isFreese);

            List<PennetTableIcon> unselectedCells = _pennetTable.GetUnselectedCells();

            foreach (PennetTableIcon iconCell in unselectedCells)
            {
                iconCell.FadeInDark(_isFreese);
            }

            // Moves on unfreeze only to the point requested while frozen, since ReplaceTo skipped
            // the move during the freeze.
            if (!_isFreese) ReplaceTo(_lastSelectedPoint.x, _lastSelectedPoint.y);
        }

        private void TurnOn()
        {
            gameObject.SetActive(true);
            _isActive = true;
            _isFreese = false;
        }

        public void ChangeSize(int size, bool isSound = false)
        {
            if (size < 2 || size > 4)
            {
                Debug.LogError($"Выборка может быть только размеров 2,3 и 4! А ты пытаешься сделать ее [{size}х{size}]");
                return;
            }

            // A frozen area keeps its place and size, so it can't grow past the table's edge.
            if (_isFreese) return;

            // Set before ResizeArea and ReplaceTo because both read _size.
            _size = size;

            if (isSound) AllServices.Container.Single<IAudioManager>().PlaySelectAreaResize(size);

            ResizeArea();
            // Reapplies the current point so the clamp uses the new size. On a grid 6 cells tall
            // with x = 3, growing to 4 clamps the start row to 2.
            ReplaceTo(_currentX, _currentY);
            Debug.Log($"Размер выборки: [{size}x{size}]");
        }

        public void ResizeArea()
        {
            // Frame size is the side length times the cell size; 3 cells of 100×100 give 300×300.
            var size = new Vector2(_size * _cellSize.x, _size * _cellSize.y);
            _resizeTween?.Kill();
            _resizeTween = _selfRectTransform.DOSizeDelta(size, 0.08f)
                .SetEase(Ease.InOutSine)
                .SetLink(_selfRectTransform.gameObject);
        }

        public void ReplaceTo(int x, int y)
        {
            if (!_isActive) return;

            _lastSelectedPoint = new Vector2Int(x, y);

            if (_isFreese) return;
            
            _currentX = x;
            _currentY = y;
            // With 8 rows and size 4, the start row must be within 0–4, so a request for row 6
            // lands on row 4.
            _startPoint.x = Mathf.Clamp(x, 0, _cellsCount.x - _size);
            _startPoint.y = Mathf.Clamp(y, 0, _cellsCount.y - _size);
            // Rows run downward, giving a negative vertical offset, and columns run rightward;
            // with 100×100 cells, start (1, 2) gives (200, -100).
            Vector2 point = new Vector2(_cellSize.y * _startPoint.y, -(_cellSize.x * _startPoint.x));

            _selectAreaMoveTween?.Kill();
            _selectAreaMoveTween = _selfRectTransform.DOAnchorPos(point, 0.11f).SetEase(Ease.InOutSine)
                .SetLink(_selfRectTransform.gameObject)
                .OnComplete(() => Debug.Log($"Левый верхний угол выборки в позиции [{_startPoint.x};{_startPoint.y}]"));
        }

        /// <summary>
        /// Returns size × size pairs, row by row from the clamped start. Start (1, 2) at size 2
        /// gives (1,2), (1,3), (2,2), (2,3).
        /// </summary>
        public (int, int)[] GetIndexes()
        {
            List<(int, int)> result = new List<(int, int)>();

            for (int i = _startPoint.x; i < _startPoint.x + _size; i++)
            {
                for (int j = _startPoint.y; j < _startPoint.y + _size; j++)
                {
                    result.Add((i, j));
                    Debug.Log($"Select fish from index [{i};{j}]");
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// A null genotype makes HasSelectedIcon false.
        /// </summary>
        public void SetLastSelectedIcon(string genotype)
        {
            _lastSelectetGenotype = genotype;
        }

        public void ImpossiblePayEffect()
        {
            // Kill(true) completes the previous effect, so its colour and alpha tweens snap to
            // their end values before the new one begins.
            _noPaySeq?.Kill(true);
            _selfRectTransform.parent.position = _shakeRootDefaultPos;
            _noPaySeq = DOTween.Sequence()
                .SetLink(_selfRectTransform.gameObject);

            for(int i = 0; i < 3; i++)
            {
                _noPaySeq
                .Append(_areaFrameImage.DOColor(_errorImageColor, 0.1f).SetEase(Ease.InOutSine))
                .Append(_areaFrameImage.DOColor(Color.white, 0.2f).SetEase(Ease.InOutSine));
            }

            // Inserted at time 0 so the 1 s shake runs alongside the three red-white flashes,
            // which take 0.9 s.
            _noPaySeq.Insert(0, _selfRectTransform.parent.DOShakePosition(1,3, 10, 90, false, true));
        }

        /// <summary>
        /// Shares _noPaySeq with ImpossiblePayEffect, so each effect cuts off the other. It blinks
        /// the frame's alpha over 0.6 s and ends fully opaque.
        /// </summary>
        public void FrameNoFreezeEffect()
        {
            _noPaySeq?.Kill(true);
            _selfRectTransform.parent.position = _shakeRootDefaultPos;
            _noPaySeq = DOTween.Sequence()
                .SetLink(_selfRectTransform.gameObject);

            _noPaySeq
                .Append(_areaFrameImage.DOFade(0, 0.1f).SetEase(Ease.InOutSine))
                .Append(_areaFrameImage.DOFade(0.6f, 0.2f).SetEase(Ease.InOutSine))
                .Append(_areaFrameImage.DOFade(0, 0.1f).SetEase(Ease.InOutSine))
                .Append(_areaFrameImage.DOFade(1, 0.2f).SetEase(Ease.InOutSine));
        }
    }
}
