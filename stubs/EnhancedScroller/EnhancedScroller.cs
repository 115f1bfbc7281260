// Stand-in for EnhancedScroller (EnhancedUI.EnhancedScroller), a working replacement: ReloadData
// asks the delegate for the cell count and sizes and builds every cell through its GetCellView,
// so the cells exist as active child GameObjects of the scroller, laid out top to bottom in data
// order. Nothing scrolls or is culled; cells from the last reload are recycled by prefab.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
    public interface IEnhancedScrollerDelegate
    {
        int GetNumberOfCells(EnhancedScroller scroller);
        float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
        EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
    }

    public class EnhancedScroller : MonoBehaviour
    {
        public float cellPreConfigSize;

        // The cell lists, held with their owner (not a list field, which Instantiate would share
        // or remap): a copy of the scroller starts with its own empty lists.
        class Cells
        {
            public EnhancedScroller owner;
            public readonly List<EnhancedScrollerCellView> active = new List<EnhancedScrollerCellView>();
            public readonly List<EnhancedScrollerCellView> recycled = new List<EnhancedScrollerCellView>();
        }

        Cells cells;

        public IEnhancedScrollerDelegate Delegate { get; set; }

        Cells Own()
        {
            if (cells == null || !ReferenceEquals(cells.owner, this)) cells = new Cells { owner = this };
            return cells;
        }

        public void ReloadData()
        {
            List<EnhancedScrollerCellView> activeCells = Own().active, recycledCells = cells.recycled;
            foreach (EnhancedScrollerCellView cell in activeCells)
                if (cell)
                {
                    cell.gameObject.SetActive(false);
                    recycledCells.Add(cell);
                }
            activeCells.Clear();
            if (Delegate == null) return;

            int count = Delegate.GetNumberOfCells(this);
            float offset = 0f;
            for (int i = 0; i < count; i++)
            {
                float size = Delegate.GetCellViewSize(this, i);
                EnhancedScrollerCellView cell = Delegate.GetCellView(this, i, i);
                if (cell)
                {
                    if (cell.transform.parent != transform) cell.transform.SetParent(transform, false);
                    cell.transform.SetAsLastSibling();
                    cell.transform.localPosition = new Vector3(0f, -offset, 0f);
                    cell.gameObject.SetActive(true);
                    recycledCells.Remove(cell);
                    if (!activeCells.Contains(cell)) activeCells.Add(cell);
                }
                offset += size;
            }
        }

        /// <summary>A cell made from this prefab: one recycled by the last reload, else a new copy under the scroller.</summary>
        public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
        {
            List<EnhancedScrollerCellView> recycledCells = Own().recycled;
            recycledCells.RemoveAll(c => !c);
            EnhancedScrollerCellView cell = recycledCells.Find(c => c.prefab == cellPrefab);
            if (cell != null) recycledCells.Remove(cell);
            else
            {
                cell = Instantiate(cellPrefab, transform);
                cell.prefab = cellPrefab;
            }
            cell.gameObject.SetActive(true);
            return cell;
        }
    }

    public class EnhancedScrollerCellView : MonoBehaviour
    {
        internal EnhancedScrollerCellView prefab;

        /// <summary>The height of the cell's RectTransform (0 for a plain Transform).</summary>
        public float CellSize => transform is RectTransform rect ? rect.rect.height : 0f;
    }
}
