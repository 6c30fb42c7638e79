/*
 * Builds the common layout of a condition control: a three-row table holding a two-column input
 * table, a row of buttons and the condition grid, with the grid taking the remaining height.
 * Callers then add labelled inputs one per row and add the grid's text columns.
 */
using UserControlsEx;

namespace Masters.Shared
{
    /// <summary>
    /// Layout shared by the condition controls written in code: a column of labelled inputs with
    /// their buttons above the grid of condition rows.
    /// </summary>
    internal static class ConditionControlLayout
    {
        /// <summary>
        /// Returns the input table for AddInput. With AllowUserToAddRows off, Rows.Count counts
        /// only real rows, and full-row selection is what deleting by SelectedRows relies on.
        /// </summary>
        public static TableLayoutPanel CreateInputs(Control owner, DataGridViewEx grid, params Control[] buttons)
        {
            var root = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            root.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            root.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            root.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            var inputs = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2 };
            inputs.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            inputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            var buttonRow = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buttonRow.Controls.AddRange(buttons);
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            root.Controls.Add(inputs, 0, 0);
            root.Controls.Add(buttonRow, 0, 1);
            root.Controls.Add(grid, 0, 2);
            owner.Controls.Add(root);
            return inputs;
        }

        public static void AddInput(TableLayoutPanel inputs, string label, Control input)
        {
            input.Dock = DockStyle.Fill;
            inputs.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, inputs.RowCount);
            // Both cells go into the current RowCount before it is incremented, so inputs appear
            // top to bottom in call order.
            inputs.Controls.Add(input, 1, inputs.RowCount);
            inputs.RowCount++;
        }

        public static void AddColumns(DataGridView grid, params string[] headers)
        {
            foreach (var header in headers)
            {
                // Column indexes follow call order, so headers must be given in the order in which
                // callers index cells.
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = header, ReadOnly = true });
            }
        }
    }
}
