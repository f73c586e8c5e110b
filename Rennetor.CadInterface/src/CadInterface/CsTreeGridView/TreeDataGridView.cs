/*
 * Turns the WinForms DataGridView into a tree grid. Each node is a row, inserted directly after
 * the last row of its parent's subtree, so rows stay in tree order, and expanding or collapsing a
 * node only toggles the visibility of rows. The grid decorates the first column with tree lines,
 * an expand glyph and padding, and it can alternate column colors. Check box columns get a cell
 * type that can hide its box for individual nodes. Add on a node collection sets each new node's
 * grid, parent and child collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.CadInterface.CsTreeGridView
{
    /// <summary>
    /// A DataGridView whose rows form a tree: every node is a row, added below its parent's
    /// subtree, indented by its level in the first column. Collapsing a node hides the rows below
    /// it, so a node keeps its row index for as long as the grid is filled.
    /// </summary>
    public class TreeDataGridView : DataGridView
    {
        /// <summary>
        /// Pixels of left padding per tree level when IndentRow is set: a level-2 node gets 32.
        /// </summary>
        private const int IndentWidth = 16;

        public TreeDataGridView()
        {
            Nodes = new TreeDataGridViewNodeCollection(this, null);
        }

        public TreeDataGridViewNodeCollection Nodes { get; private set; }
        public Color AlternatingBackColor1 { get; set; } = Color.White;
        public Color AlternatingBackColor2 { get; set; } = Color.White;
        public bool AlternatingColumnBackColor { get; set; }
        public bool ExpandOnDoubleClick { get; set; }
        public bool IndentRow { get; set; }
        public bool ShowTreeLines { get; set; }

        /// <summary>
        /// Removes every node and row.
        /// </summary>
        public void ClearDataList()
        {
            // Nodes.Clear empties only the top-level list, which takes the child nodes with it;
            // Rows.Clear removes the rows themselves.
            Nodes.Clear();
            Rows.Clear();
        }

        public void ExpandAllNodes()
        {
            foreach (TreeDataGridViewNode node in Nodes)
                node.ExpandAll(true);
        }

        public void CollapseAllNodes()
        {
            foreach (TreeDataGridViewNode node in Nodes)
                node.ExpandAll(false);
        }

        /// <summary>
        /// Check box columns get check box cells that a node can hide.
        /// </summary>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // The template is replaced before the base handler runs, and an existing
            // TreeDataGridViewCheckBoxCell template is kept.
            if (e.Column is DataGridViewCheckBoxColumn && !(e.Column.CellTemplate is TreeDataGridViewCheckBoxCell))
                e.Column.CellTemplate = new TreeDataGridViewCheckBoxCell();
            base.OnColumnAdded(e);
        }

        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                TreeDataGridViewNode node = Rows[e.RowIndex] as TreeDataGridViewNode;
                if (node != null && e.ColumnIndex == 0)
                {
                    // Leaf nodes get no glyph. An expanded parent gets "- " and a collapsed parent
                    // gets "+ ".
                    string glyph = node.ChildNodes.Count == 0 ? "" : (node.IsExpanded ? "- " : "+ ");
                    // Example: a level-2 node with ShowTreeLines on gets 2*2-2 = 2 spaces plus
                    // "|-". If it is an expanded parent, it shows as "  |-- Name". Level 0 gets no
                    // tree line.
                    string indent = ShowTreeLines && node.Level > 0 ? new string(' ', 2 * node.Level - 2) + "|-" : "";
                    e.Value = indent + glyph + e.Value;
                    if (IndentRow)
                        e.CellStyle.Padding = new Padding(node.Level * IndentWidth, 0, 0, 0);
                    // FormattingApplied stays false, so the grid still runs its own formatting on
                    // the decorated value.
                    e.FormattingApplied = false;
                }
                // Even column indexes get AlternatingBackColor1 and odd ones get
                // AlternatingBackColor2. Nodes with ConstantRowColor keep their style, while rows
                // that are not nodes are colored too.
                if (AlternatingColumnBackColor && (node == null || !node.ConstantRowColor))
                    e.CellStyle.BackColor = e.ColumnIndex % 2 == 0 ? AlternatingBackColor1 : AlternatingBackColor2;
            }
            base.OnCellFormatting(e);
        }

        protected override void OnCellDoubleClick(DataGridViewCellEventArgs e)
        {
            if (ExpandOnDoubleClick && e.RowIndex >= 0)
            {
                TreeDataGridViewNode node = Rows[e.RowIndex] as TreeDataGridViewNode;
                // Double-clicking a leaf does nothing, because only nodes with children toggle.
                if (node != null && node.ChildNodes.Count != 0)
                    node.Expand(!node.IsExpanded);
            }
            base.OnCellDoubleClick(e);
        }
    }

    /// <summary>
    /// A row of the tree grid with its child nodes.
    /// </summary>
    public class TreeDataGridViewNode : DataGridViewRow
    {
        public TreeDataGridViewNode()
        {
            // New nodes start expanded, so their children are shown unless an ancestor is
            // collapsed or hidden.
            IsExpanded = true;
        }

        internal TreeDataGridView Grid;
        public TreeDataGridViewNodeCollection ChildNodes { get; internal set; }
        public TreeDataGridViewNode ParentNode { get; internal set; }
        /// <summary>
        /// Computed by walking up the parents: roots are 0 and their children are 1.
        /// </summary>
        public int Level { get { return ParentNode == null ? 0 : ParentNode.Level + 1; } }
        public bool IsExpanded { get; private set; }
        public bool ConstantRowColor { get; set; }

        /// <summary>
        /// Hides the check box of this row; its cell then holds no value.
        /// </summary>
        public bool HideCheckBox { get; set; }

        public void Expand(bool expand)
        {
            IsExpanded = expand;
            // Only the direct children are told; SetShown decides how far down the change reaches.
            foreach (TreeDataGridViewNode child in ChildNodes)
                child.SetShown(expand);
            if (Grid != null)
                Grid.InvalidateRow(Index);
        }

        internal void ExpandAll(bool expand)
        {
            // Children are set before the node itself. Their rows are then updated again by this
            // node's Expand, with the final state.
            foreach (TreeDataGridViewNode child in ChildNodes)
                child.ExpandAll(expand);
            Expand(expand);
        }

        private void SetShown(bool shown)
        {
            Visible = shown;
            // A child that is itself collapsed keeps its own children hidden even when it is
            // shown, because it passes on shown && IsExpanded.
            foreach (TreeDataGridViewNode child in ChildNodes)
                child.SetShown(shown && IsExpanded);
        }

        /// <summary>
        /// The last row of this node's subtree.
        /// </summary>
        internal TreeDataGridViewNode LastDescendant
        {
            // Follows the last child down until it reaches a leaf; a leaf is its own last
            // descendant.
            get { return ChildNodes.Count == 0 ? this : ChildNodes[ChildNodes.Count - 1].LastDescendant; }
        }
    }

    public class TreeDataGridViewNodeCollection : IEnumerable<TreeDataGridViewNode>
    {
        private readonly TreeDataGridView _grid;
        private readonly TreeDataGridViewNode _owner;
        private readonly List<TreeDataGridViewNode> _nodes = new List<TreeDataGridViewNode>();

        internal TreeDataGridViewNodeCollection(TreeDataGridView grid, TreeDataGridViewNode owner)
        {
            _grid = grid;
            _owner = owner;
        }

        public int Count { get { return _nodes.Count; } }
        public TreeDataGridViewNode this[int index] { get { return _nodes[index]; } }

        /// <summary>
        /// Adds a node with one value per column, as the row below the owner's subtree.
        /// </summary>
        public TreeDataGridViewNode Add(params object[] values)
        {
            // A new row goes after the last row of the previous sibling's subtree. A first child
            // goes right after its owner, and a first root node goes at the end of the grid.
            // Example: an owner at row 4, whose one child at row 5 has children at rows 6 and 7,
            // gets a second child at row 8.
            int rowIndex = _nodes.Count != 0 ? _nodes[_nodes.Count - 1].LastDescendant.Index + 1
                : (_owner == null ? _grid.Rows.Count : _owner.Index + 1);
            var node = new TreeDataGridViewNode { Grid = _grid, ParentNode = _owner };
            node.ChildNodes = new TreeDataGridViewNodeCollection(_grid, node);
            node.CreateCells(_grid, values);
            _grid.Rows.Insert(rowIndex, node);
            // The node that is stored and returned is the row the grid holds at rowIndex.
            TreeDataGridViewNode added = (TreeDataGridViewNode)_grid.Rows[rowIndex];
            _nodes.Add(added);
            // A new child is hidden when its parent is collapsed or is itself hidden, so rows
            // added under a closed branch do not appear.
            if (_owner != null && !(_owner.IsExpanded && _owner.Visible))
                added.Visible = false;
            return added;
        }

        internal void Clear()
        {
            // Removes only the list entries; the grid's rows are left in place.
            _nodes.Clear();
        }

        public IEnumerator<TreeDataGridViewNode> GetEnumerator() { return _nodes.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _nodes.GetEnumerator(); }
    }

    /// <summary>
    /// A check box cell that paints nothing and holds no value on rows whose node hides it.
    /// </summary>
    public class TreeDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
    {
        private bool Hidden
        {
            get
            {
                TreeDataGridViewNode node = OwningRow as TreeDataGridViewNode;
                // True only for rows that are tree nodes with HideCheckBox set; plain rows always
                // show the box.
                return node != null && node.HideCheckBox;
            }
        }

        protected override object GetValue(int rowIndex)
        {
            return Hidden ? null : base.GetValue(rowIndex);
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates elementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            if (Hidden)
                paintParts &= ~DataGridViewPaintParts.ContentForeground;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText,
                cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
