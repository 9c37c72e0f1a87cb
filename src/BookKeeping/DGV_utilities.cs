using System.Windows.Forms;

namespace BookKeeping
{
    class DGV_utilities
    {
        public int getCurrentCellColumnIndex(DataGridView DGV)
        {
            return DGV.CurrentCell.ColumnIndex;
        }

        public int getCurrentCellRowIndex(DataGridView DGV)
        {
            return DGV.CurrentCell.RowIndex;
        }

        /// <summary>
        /// The cell's text, or null for an empty cell.
        /// </summary>
        public string getDVGFieldToString(DataGridViewCell cell)
        {
            return cell.Value == null ? null : cell.Value.ToString();
        }
    }
}
