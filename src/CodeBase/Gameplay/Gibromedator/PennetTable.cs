/*
 * Builds a Punnett-style grid of UI cells from two parent genotype strings, then drives selection
 * and a slot-machine style highlight over it. FillTable splits each parent into every gamete with
 * GenerateCaseCombinations, crosses each pair with CrossResult, and colours each spawned icon from
 * the fish config. Pointer events on icons flow back through OnSelectedIconChanged to move the
 * SelectArea and update the info panel. The selection getters and the animation methods all read
 * _icons and _iconsList, so FillTable must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.CodeBase.Data.ConfigScripts;
using Assets.CodeBase.Infrastructure.Services;
using Assets.CodeBase.Logic.PennetTable;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

namespace CodeBase.Gameplay.Gibromedator
{
    public class PennetTable : MonoBehaviour
    {
        [SerializeField] private SelectArea _selectArea;
        [SerializeField] private RectTransform _selfRectTransform;
        [SerializeField] private GridLayoutGroup _grid;
        [SerializeField] private Transform _container;
        [SerializeField] private PennetTableIcon _iconCellPrefab;
        [SerializeField] private FishInfoPanel _infoPanel;
        [SerializeField] private GlobalFishConfig _globalFishConfig;

        /// <summary>
        /// Total cell count set by FillTable, returned by GetTableSize while the select area is
        /// inactive.
        /// </summary>
        private int _pennetSize;
        /// <summary>
        /// Icons indexed by row (first parent's gamete) and column (second parent's gamete); null
        /// until FillTable runs and again after ClearTable.
        /// </summary>
        private PennetTableIcon[,] _icons;
        /// <summary>
        /// Row-major copy of _icons, used by GetUnselectedCells as the full set of cells.
        /// </summary>
        private List<PennetTableIcon> _iconsList;

        private GameManager _gameManager;

        public PennetTableIcon[,] Icons => _icons;

        public void FillTable(string parentGen1, string parentGen2)
        {
            // The game manager is fetched from the service container once and cached for later
            // calls.
            if (_gameManager == null)
                _gameManager = AllServices.Container.Single<IRuntimeSceneProvider>().GameManager;

            // Each gene takes two characters and yields two gametes, so a string of length L gives
            // 2^(L/2) gametes; for "AaBb" that is 2^2 = 4.
            var firstRowSize = Mathf.Pow(2f, parentGen1.Length * 0.5f);
            var secondRowSize = Mathf.Pow(2f, parentGen2.Length * 0.5f);
            _pennetSize = (int) (firstRowSize * secondRowSize);
            // Old icons must be destroyed and unsubscribed before _icons is replaced, or their
            // pointer events would still reach this table.
            ClearTable();
            _icons = new PennetTableIcon[(int) secondRowSize, (int) firstRowSize];

            float panelSize = _selfRectTransform.rect.width;
            float panelHeightSize = _selfRectTransform.rect.height;
            // Cells are sized so the grid exactly fills the panel: a 400-wide panel with 4 columns
            // gets 100-wide cells.
            Vector2 cellSizeVector =
                new Vector2(panelSize / firstRowSize, panelHeightSize / secondRowSize);
            _grid.cellSize = cellSizeVector;

            _selectArea.Init(firstRowSize, secondRowSize, _grid, this);

            var childCaseVariationsGen1 = GenerateCaseCombinations(parentGen1);
            var childCaseVariationsGen2 = GenerateCaseCombinations(parentGen2);

            for (int rowIndex = 0; rowIndex < childCaseVariationsGen1.Count; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < childCaseVariationsGen2.Count; columnIndex++)
                {
                    // Crossing gamete "AB" with "ab" gives "AaBb"; the sorted form is matched
                    // against config genotypes, and an unmatched genotype gets a white cell.
                    string resultGen = CrossResult(childCaseVariationsGen1[rowIndex], childCaseVariationsGen2[columnIndex]);
                    var resultGenotypeConfig = _globalFishConfig.FishGenotypes.Find(x =>
                        x.ResultGenotype.Equals(resultGen.SortGenotype()));
                    var icon = Instantiate(_iconCellPrefab, _container);
                    if (resultGenotypeConfig != null)
                        icon.Init(resultGenotypeConfig.PhenotypeColor, resultGen, rowIndex, columnIndex);
                    else
                        icon.Init(Color.white, resultGen, rowIndex, columnIndex);
                    _icons[rowIndex, columnIndex] = icon;
                    icon.OnPointerOnCell += OnSelectedIconChanged;
                }
            }

            _iconsList = new List<PennetTableIcon>(_pennetSize);
            // Flattens the grid row by row so _iconsList order matches the scan order used
            // elsewhere.
            for (int rowIndex = 0; rowIndex < (int) secondRowSize; rowIndex++)
            {
                for (int columnIndex = 0; columnIndex < (int) firstRowSize; columnIndex++)
                {
                    _iconsList.Add(_icons[rowIndex, columnIndex]);
                }
            }
        }

        private void ClearTable()
        {
            if (_icons == null)
                return;
            // Walks the grid as a square whose side is the first dimension's length, detaching the
            // handler before destroying each icon.
            int boardSize = _icons.GetUpperBound(0) + 1;
            for (int i = 0; i < boardSize; i++)
            {
                for (int j = 0; j < boardSize; j++)
                {
                    _icons[i, j].OnPointerOnCell -= OnSelectedIconChanged;
                    Destroy(_icons[i, j].gameObject);
                }
            }
            // The array is cleared and set to null so the early return above skips a second call,
            // as from OnDestroy after a manual clear.
            Array.Clear(_icons, 0, _icons.Length);
            _icons = null;
        }

        private void OnSelectedIconChanged(string genotype)
        {
            // A null genotype is still forwarded so the select area and info panel can reset
            // before the early return.
            _selectArea.SetLastSelectedIcon(genotype);
            _infoPanel.ShowInfoAbout(genotype);
            if (genotype == null)
                return;
            if (TryFindIndexOf(genotype, out var indexes))
            {
                // Shifts the selection up and left from the hovered cell so the cell sits inside
                // the area; a hit at (3,3) with size 4 moves the area to (1,1), and with size 2 or
                // 3 to (2,2).
                int adder = 2;
                if (_selectArea.CurrentSize < 4)
                {
                    adder = 1;
                }
                _selectArea.ReplaceTo(indexes.Item1 - adder, indexes.Item2 - adder);
            }
            else
            {
                // Every hovered icon comes from this grid, so a miss means the table and its icons
                // are out of step.
                throw new Exception($"Can't find genotype [{genotype}] in table");
            }
        }

        /// <summary>
        /// Returns the first cell in row-major order with this genotype; the same genotype often
        /// appears in several cells, so later matches are never found.
        /// </summary>
        private bool TryFindIndexOf(string genotype, out (int, int) result)
        {
            int boardSize = _icons.GetUpperBound(0) + 1;
            for (int i = 0; i < boardSize; i++)
            {
                for (int j = 0; j < boardSize; j++)
                {
                    if (_icons[i, j].IconGen.Equals(genotype))
                    {
                        result.Item1 = i;
                        result.Item2 = j;
                        return true;
                    }
                }
            }
            result = default;
            return false;
        }
        
        /// <summary>
        /// Interleaves two gametes letter by letter so each gene's two alleles sit together, e.g.
        /// "Ab" with "aB" gives "AaBb".
        /// </summary>
        private string CrossResult(string parent1, string parent2)
        {
            if (parent1.Length != parent2.Length)
                throw new Exception("Parents are not compatible");
            var result = new System.Text.StringBuilder(string.Empty);
            for (int i = 0; i < parent1.Length; i++)
            {
                result.Append(string.Format("{0}{1}", parent1[i], parent2[i]));
            }
            return result.ToString();
        }

        /// <summary>
        /// While the select area is active only its CurrentSize by CurrentSize square counts, e.g.
        /// 3 gives 9.
        /// </summary>
        public int GetTableSize()
        {
            if (!_selectArea.IsActive)
                return _pennetSize;
            return _selectArea.CurrentSize * _selectArea.CurrentSize;
        }

        /// <summary>
        /// For "AaBb" this yields AB, Ab, aB, ab in that order; an empty string yields one empty
        /// combination, matching 2^0 = 1.
        /// </summary>
        public List<string> GenerateCaseCombinations(string gen)
        {
            var result = new List<string>();
            GenerateCombinations(gen, 0, "", result);
            return result;
        }

        /// <summary>
        /// Recursive depth-first choice: each call fixes one gene by stepping two characters, so
        /// the string length is expected to be even.
        /// </summary>
        private void GenerateCombinations(string gen, int index, string currentCombination, List<string> result)
        {
            if (index == gen.Length)
            {
                // Reaching the end means one allele was chosen for every gene, completing one
                // gamete.
                result.Add(currentCombination);
                return;
            }

            // Each gene's two alleles stand side by side, and a gamete takes one of them.
            GenerateCombinations(gen, index + 2, currentCombination + gen[index], result);
            GenerateCombinations(gen, index + 2, currentCombination + gen[index + 1], result);
        }

        /// <summary>
        /// Returns colours for the selected square when the area is active, otherwise for every
        /// cell in row-major order.
        /// </summary>
        public List<Color> GetSelectedPhenotypes()
        {
            List<Color> selectedPhenotypes = new List<Color>();
            if (_selectArea.IsActive)
            {
                foreach (var selectedIndex in _selectArea.GetIndexes())
                    selectedPhenotypes.Add(_icons[selectedIndex.Item1, selectedIndex.Item2].PhenotypeColor);
            }
            else
            {
                var boardSize = _icons.GetUpperBound(0) + 1;
                for (int i = 0; i < boardSize; i++)
                {
                    for (int j = 0; j < boardSize; j++)
                    {
                        selectedPhenotypes.Add(_icons[i, j].PhenotypeColor);
                    }
                }
            }
            return selectedPhenotypes;
        }
        
        /// <summary>
        /// Same traversal as GetSelectedPhenotypes but returns the icons themselves.
        /// </summary>
        public List<PennetTableIcon> GetSelectedCells()
        {
            List<PennetTableIcon> selectedCells = new List<PennetTableIcon>();
            if (_selectArea.IsActive)
            {
                foreach (var selectedIndex in _selectArea.GetIndexes())
                    selectedCells.Add(_icons[selectedIndex.Item1, selectedIndex.Item2]);
            }
            else
            {
                var boardSize = _icons.GetUpperBound(0) + 1;
                for (int i = 0; i < boardSize; i++)
                {
                    for (int j = 0; j < boardSize; j++)
                    {
                        selectedCells.Add(_icons[i, j]);
                    }
                }
            }
            return selectedCells;
        }
        
        /// <summary>
        /// When the select area is inactive nothing is removed, so every cell is returned.
        /// </summary>
        public List<PennetTableIcon> GetUnselectedCells()
        {
            List<PennetTableIcon> selectedCells = new List<PennetTableIcon>(_iconsList);
            if (_selectArea.IsActive)
            {
                foreach (var cell in GetSelectedCells())
                {
                    selectedCells.Remove(cell);
                }
            }
            return selectedCells;
        }

        /// <summary>
        /// Expects one colour per winning cell; each colour can be claimed by at most one selected
        /// cell of that phenotype.
        /// </summary>
        public async UniTask StartCasinoRandomAnimation(List<Color> cellColors)
        {
            
            foreach (var cell in GetUnselectedCells())
                cell.FadeInDeepDark();
            List<Color> currentCellColors = new List<Color>(cellColors);
            // Shuffles by sorting on a fresh random key per element.
            currentCellColors = currentCellColors.OrderBy(x => Random.value).ToList();
            List<PennetTableIcon> finalSelectedCells = new List<PennetTableIcon>(cellColors.Count);
            List<PennetTableIcon> selectedCells = GetSelectedCells();
            selectedCells = selectedCells.OrderBy(x => Random.value).ToList();
            selectedCells.Reverse();
            foreach (var cell in selectedCells)
            {
                cell.FadeInDark(true);
                // The first remaining colour equal to this cell's phenotype is consumed, so two
                // cells of the same colour need that colour listed twice to both win.
                for (int j = 0; j < currentCellColors.Count; j++)
                {
                    if (cell.PhenotypeColor == currentCellColors[j])
                    {
                        finalSelectedCells.Add(cell);
                        currentCellColors.Remove(currentCellColors[j]);
                        break;
                    }
                }
            }
            await UniTask.Delay(TimeSpan.FromSeconds(0.2f));
            Debug.Log($"currentCellColors = {currentCellColors.Count}");
            Debug.Log($"finalSelectedCells = {finalSelectedCells.Count}");
            // Losers are the selected cells that claimed no colour; they are darkened once the
            // flicker ends.
            List<PennetTableIcon> exselectedCells = new List<PennetTableIcon>(selectedCells);
            foreach (var selCell in finalSelectedCells)
            {
                exselectedCells.Remove(selCell);
            }

            int casinoEffectLoopsCount = 20;
            // Indices are drawn without repeat until all are used, then refilled, so each cell
            // flashes before any flashes twice.
            List<int> possibleIndexList = new List<int>(selectedCells.Count);
            for (int i = 0; i < selectedCells.Count; i++)
            {
                possibleIndexList.Add(i);
            }
            List<int> currentPossibleIndexList = new List<int>(possibleIndexList);
            for (int i = 0; i < casinoEffectLoopsCount; i++)
            {
                if (currentPossibleIndexList.Count == 0)
                    currentPossibleIndexList.AddRange(possibleIndexList);
                int currIndex = Random.Range(0, currentPossibleIndexList.Count);
                int indexOfCell = currentPossibleIndexList[currIndex];
                currentPossibleIndexList.Remove(indexOfCell);
                selectedCells[indexOfCell].ShortShine();
                // The pause shrinks from 0.21 s at i = 0 to 0.02 s at i = 19, so the flicker
                // speeds up and lasts about 2.3 s in total.
                await UniTask.Delay(TimeSpan.FromSeconds(((casinoEffectLoopsCount+1-i) * 0.01f)));
            }

            await UniTask.Delay(TimeSpan.FromSeconds(0.6f));
            foreach (var cell in exselectedCells)
                cell.FadeInDeepDark();
            foreach (var finCell in finalSelectedCells)
            {
                finCell.ConstantShine();
            }
            await UniTask.Delay(TimeSpan.FromSeconds(1.6f));
        }

        /// <summary>
        /// Plays the dark-and-back fade on the selected cells, then on the unselected ones; with no
        /// active select area both lists hold every cell.
        /// </summary>
        public void TotalDarkBlink()
        {

            var selectedCells = GetSelectedCells();
            var unselectedCells = GetUnselectedCells();
            foreach (var cell in selectedCells)
                cell.FadeInDarkAndBack();
            foreach (var cell in unselectedCells)
                cell.FadeInDarkAndBack();
        }

        /// <summary>
        /// Destroys the spawned icons and detaches their handlers along with the table.
        /// </summary>
        private void OnDestroy()
        {
            ClearTable();
        }
        
    }
}
