/*
 * Edits load conditions for node groups in a read-only grid, and converts them to and from the
 * task's text lines. The constructor builds the inputs through ConditionControlLayout and wires
 * the buttons. The Add button validates the inputs and writes one grid row per checked axis, in
 * the column order of Column. GetDataGridLines turns each row into a line, and Set_DataGridLines
 * reads such lines back and rebuilds the rows in grid order. The group methods keep the group
 * list, and the rows naming a group, in step with the host.
 */
using System.Globalization;
using Masters.Properties;
using Masters.Shared;
using UserControlsEx;

namespace Masters.Common
{
    /// <summary>
    /// Load conditions ("Нагрузка") on node groups: a force or a movement along the checked axes
    /// over a time interval. Lines: "Нагрузка : value * * direction group start stop kind".
    /// </summary>
    public class LoadControl : UserControl
    {
        /// <summary>
        /// Order of the grid columns.
        /// </summary>
        private enum Column
        {
            /// <summary>
            /// The values double as cell indexes, so this order must match the headers passed to
            /// AddColumns and the value order in AddButton_Click and Set_DataGridLines.
            /// </summary>
            node, kind, direction, value, function, startTime, stopTime
        }

        private enum Kind
        {
            /// <summary>
            /// The grid's kind cell holds these names as written by ToString, while the text lines
            /// use the resource texts; GetDataGridLines parses the name back.
            /// </summary>
            Force, Movement
        }

        private readonly ComboBoxEx cmbNodeGr = new ComboBoxEx { InputType = CMBInputType.Finite, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBoxEx cmbKind = new ComboBoxEx { InputType = CMBInputType.Finite, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox chbX = new CheckBox { Name = "chbX", Text = "X", AutoSize = true };
        private readonly CheckBox chbY = new CheckBox { Name = "chbY", Text = "Y", AutoSize = true };
        private readonly CheckBox chbZ = new CheckBox { Name = "chbZ", Text = "Z", AutoSize = true };
        private readonly TextBoxEx txbValue = new TextBoxEx { InputType = TXTBoxInputType.Double };
        private readonly ComboBoxEx cmbFunction = new ComboBoxEx { Name = "cmbFunction", InputType = CMBInputType.Default };
        private readonly TextBoxEx txbStartTime = new TextBoxEx { InputType = TXTBoxInputType.PositiveDouble };
        private readonly TextBoxEx txbStopTime = new TextBoxEx { InputType = TXTBoxInputType.PositiveDouble };
        /// <summary>
        /// The label beside txbValue, kept so its text can switch between the force and movement
        /// units.
        /// </summary>
        private readonly Label lblValue;
        private readonly DataGridViewEx dgvControl = new DataGridViewEx { Name = "dgvControl" };

        public LoadControl()
        {
            DataName = "Нагрузка";
            var btnAdd = new Button { Name = "btnAdd", Text = "Добавить", AutoSize = true };
            var btnDelete = new Button { Name = "btnDelete", Text = "Удалить выбранные", AutoSize = true };
            var btnClear = new Button { Name = "btnClear", Text = "Очистить", AutoSize = true };
            var inputs = ConditionControlLayout.CreateInputs(this, dgvControl, btnAdd, btnDelete, btnClear);
            var directions = new FlowLayoutPanel { AutoSize = true };
            directions.Controls.AddRange(new Control[] { chbX, chbY, chbZ });
            cmbKind.Items.AddRange(new object[] { Resources.Load_Kind_Force, Resources.Load_Kind_Movement });
            ConditionControlLayout.AddInput(inputs, "Группа узлов", cmbNodeGr);
            ConditionControlLayout.AddInput(inputs, "Вид нагрузки", cmbKind);
            ConditionControlLayout.AddInput(inputs, "Направление", directions);
            ConditionControlLayout.AddInput(inputs, Resources.CmbKind_SelectedValueChanged_ВеличинаН, txbValue);
            // Read right after the value input is added. AddInput places each label in column 0 of
            // row RowCount and then increments RowCount, so RowCount - 1 is the value's row: the
            // fourth input, row 3.
            lblValue = (Label)inputs.GetControlFromPosition(0, inputs.RowCount - 1);
            ConditionControlLayout.AddInput(inputs, "Функция", cmbFunction);
            ConditionControlLayout.AddInput(inputs, "Время начала, с", txbStartTime);
            ConditionControlLayout.AddInput(inputs, "Время окончания, с", txbStopTime);
            ConditionControlLayout.AddColumns(dgvControl, "Группа", "Вид", "Направление", "Величина", "Функция", "Начало", "Окончание");
            cmbNodeGr.Name = "cmbNodeGr";
            cmbKind.Name = "cmbKind";
            txbValue.Name = "txbValue";
            txbStartTime.Name = "txbStartTime";
            txbStopTime.Name = "txbStopTime";
            cmbKind.SelectedValueChanged += CmbKind_SelectedValueChanged;
            btnAdd.Click += AddButton_Click;
            btnDelete.Click += (s, e) => { foreach (DataGridViewRow row in dgvControl.SelectedRows) dgvControl.Rows.Remove(row); };
            btnClear.Click += (s, e) => dgvControl.Rows.Clear();
        }

        public string DataName { get; }

        public void SetGroups(IEnumerable<string> groups)
        {
            cmbNodeGr.Items.Clear();
            cmbNodeGr.Items.AddRange(groups.ToArray());
        }

        public void SetFunctions(IEnumerable<string> functions)
        {
            cmbFunction.Items.Clear();
            cmbFunction.Items.AddRange(functions.ToArray());
        }

        public void AddGroup(string groupName) => cmbNodeGr.Items.Add(groupName);

        /// <summary>
        /// The new name is appended, so it moves to the end of the list, and every row naming the
        /// old group is relabelled. newName is added even when oldName is not in the list.
        /// </summary>
        public void RenameGroup(string oldName, string newName)
        {
            cmbNodeGr.Items.Remove(oldName);
            cmbNodeGr.Items.Add(newName);
            foreach (DataGridViewRow row in dgvControl.Rows)
            {
                if ((string)row.Cells[(int)Column.node].Value == oldName)
                {
                    row.Cells[(int)Column.node].Value = newName;
                }
            }
        }

        public void DeleteGroup(string groupName)
        {
            cmbNodeGr.Items.Remove(groupName);
            // ToList collects the matching rows first, so removing them does not change the
            // collection being enumerated.
            foreach (var row in dgvControl.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[(int)Column.node].Value == groupName).ToList())
            {
                dgvControl.Rows.Remove(row);
            }
        }

        public void DeleteAllGroups()
        {
            cmbNodeGr.Items.Clear();
            // The rows are dropped too, since every row names a group.
            dgvControl.Rows.Clear();
        }

        public bool IsValidated()
        {
            // The function box is not checked, because an empty function is stored as *; at least
            // one axis must also be checked.
            var flags = new List<bool> { cmbNodeGr.IsValueValid(), cmbKind.IsValueValid(), txbValue.IsValueValid(), txbStartTime.IsValueValid(), txbStopTime.IsValueValid() };
            return flags.All(x => x) && (chbX.Checked || chbY.Checked || chbZ.Checked);
        }

        /// <summary>
        /// "Нагрузка : value * * direction group start stop kind", one line per row, as the task
        /// parser reads it.
        /// </summary>
        public IEnumerable<string> GetDataGridLines()
        {
            for (int i = 0; i < dgvControl.Rows.Count; i++)
            {
                // Every cell is read through ToString, so no cell may be null; AddButton_Click and
                // Set_DataGridLines fill all seven.
                string Cell(Column column) => dgvControl[(int)column, i].Value.ToString();
                var kind = Enum.Parse<Kind>(Cell(Column.kind));
                // Example: the row grp1, Force, X, 100, *, 0, 5 becomes "Нагрузка : 100 * * X grp1
                // 0 5" followed by the force resource text. The function cell is not written.
                yield return DataName + " : " + string.Join(' ', Cell(Column.value), "*", "*", Cell(Column.direction), Cell(Column.node),
                    Cell(Column.startTime), Cell(Column.stopTime), GetStringLoadKind(kind));
            }
        }

        /// <summary>
        /// Lines without the DataName prefix, in the form GetDataGridLines writes.
        /// </summary>
        public void Set_DataGridLines(IEnumerable<string> lines)
        {
            var rows = new List<string>();
            foreach (var line in lines)
            {
                // Fields are found by position after splitting on single spaces, so a group name
                // containing a space shifts them, and a line with fewer than eight fields throws.
                var values = line.Split(' ');
                // Example: "100 * * X grp1 0 5 K", with K the force text, gives the row "grp1
                // Force X 100 * 0 5"; the function column gets * because the lines carry none.
                rows.Add($"{values[4]} {GetKindFromString(values[7])} {values[3]} {values[0]} * {values[5]} {values[6]}");
            }
            dgvControl.Set_DataGridLines(rows);
        }

        private Kind GetKindFromString(string rawKind)
        {
            // The comparison with the resource texts is exact and case-sensitive, and any other
            // text throws ArgumentException.
            if (rawKind == Resources.Load_Kind_Force)
                return Kind.Force;
            if (rawKind == Resources.Load_Kind_Movement)
                return Kind.Movement;
            throw new ArgumentException(Resources.Load_Kind_UnsupportedKindExc);
        }

        private string GetStringLoadKind(Kind kind)
        {
            switch (kind)
            {
                case Kind.Force:
                    return Resources.Load_Kind_Force;
                case Kind.Movement:
                    return Resources.Load_Kind_Movement;
                default:
                    throw new ArgumentException(string.Format(Resources.Load_Kind_KindToStringUnrelatedExc, kind));
            }
        }

        private void CmbKind_SelectedValueChanged(object sender, EventArgs e)
        {
            // Any kind text other than the movement text, including an empty one, shows the force
            // unit.
            lblValue.Text = cmbKind.Text == Resources.Load_Kind_Movement
                ? Resources.CmbKind_SelectedValueChanged_ВеличинаМм
                : Resources.CmbKind_SelectedValueChanged_ВеличинаН;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!IsValidated())
            {
                return;
            }
            // The same rule as for the label: anything but the movement text counts as force.
            var kind = cmbKind.Text == Resources.Load_Kind_Movement ? Kind.Movement : Kind.Force;
            // Parsing and reprinting with the invariant culture normalises the number, so 1.50 is
            // stored as 1.5 and 1e3 as 1000.
            var value = double.Parse(txbValue.Text, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            var function = cmbFunction.Text.Length == 0 ? "*" : cmbFunction.Text;
            // One row per checked axis: with X and Z checked, two rows are added that differ only
            // in direction.
            foreach (var axis in new[] { (chbX, "X"), (chbY, "Y"), (chbZ, "Z") }.Where(a => a.Item1.Checked))
            {
                // Start and stop times are stored exactly as typed, unlike the value.
                dgvControl.Rows.Add(cmbNodeGr.Text, kind.ToString(), axis.Item2, value, function, txbStartTime.Text, txbStopTime.Text);
            }
        }
    }
}
