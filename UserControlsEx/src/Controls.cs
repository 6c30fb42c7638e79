using System.ComponentModel;

namespace UserControlsEx
{
    /// <summary>
    /// A grid whose rows are read and written as lines of space-separated cell values.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        public DataGridViewEx()
        {
        }

        public DataGridViewEx(IContainer container) : this()
        {
            container?.Add(this);
        }

        /// <summary>
        /// Rows given more values than there are columns keep the first ones, as .NET Framework's
        /// grid does (Mono's refuses them).
        /// </summary>
        protected override DataGridViewRowCollection CreateRowsInstance() => new RowCollection(this);

        private class RowCollection : DataGridViewRowCollection
        {
            private readonly DataGridView grid;

            public RowCollection(DataGridView grid) : base(grid)
            {
                this.grid = grid;
            }

            public override int Add(params object[] values)
            {
                return base.Add(values.Length > grid.Columns.Count ? values.Take(grid.Columns.Count).ToArray() : values);
            }
        }

        /// <summary>
        /// Replaces the rows: each line gives one row, its space-separated values in column order.
        /// </summary>
        public void Set_DataGridLines(IEnumerable<string> lines)
        {
            Rows.Clear();
            foreach (var line in lines)
            {
                Rows.Add(line.Split(' '));
            }
        }

        /// <summary>
        /// The cell values of row ind, space-separated.
        /// </summary>
        public string Get_DataGridFillLine(int ind)
        {
            return string.Join(" ", Rows[ind].Cells.Cast<DataGridViewCell>().Select(c => c.Value?.ToString() ?? string.Empty));
        }
    }

    /// <summary>
    /// A group box whose contents can follow a check state (IsCheckable) and fold away
    /// (IsRollable, IsExpanded).
    /// </summary>
    public class GroupBoxEx : GroupBox
    {
        private bool checkState = true;
        private bool isCheckable;
        private bool isExpanded = true;
        private bool isRollable;
        private int expandedHeight;

        public bool CheckState
        {
            get => checkState;
            set { checkState = value; UpdateState(); }
        }

        public bool IsCheckable
        {
            get => isCheckable;
            set { isCheckable = value; UpdateState(); }
        }

        public bool IsExpanded
        {
            get => isExpanded;
            set { isExpanded = value; UpdateState(); }
        }

        public bool IsRollable
        {
            get => isRollable;
            set { isRollable = value; UpdateState(); }
        }

        private void UpdateState()
        {
            foreach (Control control in Controls)
            {
                control.Enabled = !isCheckable || checkState;
            }
            if (isRollable && !isExpanded && Height > Font.Height * 2)
            {
                expandedHeight = Height;
                Height = Font.Height * 2;
            }
            else if ((!isRollable || isExpanded) && expandedHeight > 0)
            {
                Height = expandedHeight;
                expandedHeight = 0;
            }
        }
    }
}
