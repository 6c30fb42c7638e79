/*
 * Collects media heat-exchange conditions in a grid and converts them to and from text lines. The
 * add button appends a row only when IsValidated accepts the inputs: group, kind, medium
 * temperature, coefficient, start time and stop time. GetDataGridLines turns each row into a
 * prefixed line, and Set_DataGridLines parses such lines, given without the prefix, back into
 * rows. Node groups and 2D element groups are kept in two lists whose union fills the group combo
 * box; renaming a group updates matching rows and deleting one removes them. The list given to
 * SetFunctions decides whether a coefficient is written as a table reference or as a plain number.
 */
using Masters.Shared;
using UserControlsEx;

namespace Masters.Welding.SubControls
{
    /// <summary>
    /// Media conditions ("Среда") on node and 2D element groups: heat exchange with a medium of a
    /// given temperature, convective (FHEX) or convective and radiant (DHEX), over a time
    /// interval. The coefficient is a number or a table of the function database (by surface
    /// temperature). Lines: "Среда : temperature KIND,TEMPM=t,COEF=c * None group start stop".
    /// </summary>
    public class WeldingMediaControl : UserControl
    {
        /// <summary>
        /// Order of the grid columns.
        /// </summary>
        private enum Column
        {
            /// <summary>
            /// The values are the cell indexes used by GetDataGridLines, RenameGroup and
            /// DeleteGroup, so they must stay in the same order as the headers passed to AddColumns
            /// and the values passed to Rows.Add in AddButton_Click.
            /// </summary>
            group, kind, temperature, coefficient, startTime, stopTime
        }

        /// <summary>
        /// The two kinds of group are kept apart so that replacing one list leaves the other
        /// intact, while the combo box shows both.
        /// </summary>
        private readonly List<string> nodeGroups = new();
        private readonly List<string> element2DGroups = new();
        /// <summary>
        /// Names of function database tables; a coefficient cell equal to one of these is written
        /// as a Table reference instead of a number.
        /// </summary>
        private readonly List<string> functions = new();
        private readonly ComboBoxEx cmbGroup = new ComboBoxEx { Name = "cmbGroup", InputType = CMBInputType.Finite, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBoxEx cmbKind = new ComboBoxEx { Name = "cmbKind", InputType = CMBInputType.Finite, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBoxEx txbTemperature = new TextBoxEx { Name = "txbTemperature", InputType = TXTBoxInputType.Double };
        /// <summary>
        /// StringTable input lets the coefficient be typed as a number or picked from the function
        /// names.
        /// </summary>
        private readonly ComboBoxEx cmbCoefficient = new ComboBoxEx { Name = "cmbCoefficient", InputType = CMBInputType.StringTable };
        private readonly TextBoxEx txbStartTime = new TextBoxEx { Name = "txbStartTime", InputType = TXTBoxInputType.PositiveDouble };
        private readonly TextBoxEx txbStopTime = new TextBoxEx { Name = "txbStopTime", InputType = TXTBoxInputType.PositiveDouble };
        private readonly DataGridViewEx dgvControl = new DataGridViewEx { Name = "dgvControl" };

        public WeldingMediaControl()
        {
            // Every line from GetDataGridLines starts with this prefix, and Set_DataGridLines
            // expects its lines with the prefix already removed.
            DataName = "Среда";
            var btnAdd = new Button { Name = "btnAdd", Text = "Добавить", AutoSize = true };
            var btnDelete = new Button { Name = "btnDelete", Text = "Удалить выбранные", AutoSize = true };
            var btnClear = new Button { Name = "btnClear", Text = "Очистить", AutoSize = true };
            var inputs = ConditionControlLayout.CreateInputs(this, dgvControl, btnAdd, btnDelete, btnClear);
            // Only these two kinds can be chosen, and CoefficientName maps each one to its
            // coefficient key.
            cmbKind.Items.AddRange(new object[] { "FHEX", "DHEX" });
            ConditionControlLayout.AddInput(inputs, "Группа узлов или 2D элементов", cmbGroup);
            ConditionControlLayout.AddInput(inputs, "Теплообмен (FHEX конвективный, DHEX с излучением)", cmbKind);
            ConditionControlLayout.AddInput(inputs, "Температура среды, °C", txbTemperature);
            ConditionControlLayout.AddInput(inputs, "Коэффициент теплообмена (число или таблица)", cmbCoefficient);
            ConditionControlLayout.AddInput(inputs, "Время начала, с", txbStartTime);
            ConditionControlLayout.AddInput(inputs, "Время окончания, с", txbStopTime);
            ConditionControlLayout.AddColumns(dgvControl, "Группа", "Теплообмен", "Температура", "Коэффициент", "Начало", "Окончание");
            btnAdd.Click += AddButton_Click;
            btnDelete.Click += (s, e) => { foreach (DataGridViewRow row in dgvControl.SelectedRows) dgvControl.Rows.Remove(row); };
            btnClear.Click += (s, e) => dgvControl.Rows.Clear();
        }

        public string DataName { get; }

        public void SetNodeGroups(IEnumerable<string> groups) => SetGroups(nodeGroups, groups);

        public void SetElement2DGroups(IEnumerable<string> groups) => SetGroups(element2DGroups, groups);

        /// <summary>
        /// The name is appended and the combo box is rebuilt; a name already in the other list
        /// still shows once because SetGroups applies Distinct.
        /// </summary>
        public void AddNodeGroup(string groupName) => SetGroups(nodeGroups, nodeGroups.Append(groupName).ToList());

        public void AddElement2DGroup(string groupName) => SetGroups(element2DGroups, element2DGroups.Append(groupName).ToList());

        public void RenameNodeGroup(string oldName, string newName) => RenameGroup(nodeGroups, oldName, newName);

        public void RenameElement2DGroup(string oldName, string newName) => RenameGroup(element2DGroups, oldName, newName);

        public void DeleteNodeGroup(string groupName) => DeleteGroup(nodeGroups, groupName);

        public void DeleteElement2DGroup(string groupName) => DeleteGroup(element2DGroups, groupName);

        /// <summary>
        /// Empties both lists and the combo box and drops every row, since no row can refer to a
        /// group any longer.
        /// </summary>
        public void DeleteAllGroups()
        {
            nodeGroups.Clear();
            element2DGroups.Clear();
            cmbGroup.Items.Clear();
            dgvControl.Rows.Clear();
        }

        /// <summary>
        /// Replaces the function list; rows already in the grid keep their coefficient text, and
        /// GetDataGridLines checks that text against the new list when it writes.
        /// </summary>
        public void SetFunctions(IEnumerable<string> functions)
        {
            this.functions.Clear();
            this.functions.AddRange(functions);
            cmbCoefficient.Items.Clear();
            cmbCoefficient.Items.AddRange(this.functions.ToArray());
        }

        public bool IsValidated()
        {
            // The whole list is built before All runs, so all six validations are performed even
            // when an earlier one fails.
            var flags = new List<bool> { cmbGroup.IsValueValid(), cmbKind.IsValueValid(), txbTemperature.IsValueValid(), cmbCoefficient.IsValueValid(), txbStartTime.IsValueValid(), txbStopTime.IsValueValid() };
            return flags.All(x => x);
        }

        public IEnumerable<string> GetDataGridLines()
        {
            for (int i = 0; i < dgvControl.Rows.Count; i++)
            {
                // Local helper that reads a cell of the current row i as text.
                string Cell(Column column) => dgvControl[(int)column, i].Value.ToString();
                var kind = Cell(Column.kind);
                // Example: with a function named hx1 in the list, a coefficient cell hx1 becomes
                // Table(hx1;TEMPS), while a cell 15 stays 15.
                var coefficient = functions.Contains(Cell(Column.coefficient)) ? $"Table({Cell(Column.coefficient)};TEMPS)" : Cell(Column.coefficient);
                var function = $"{kind},TEMPM={Cell(Column.temperature)},{CoefficientName(kind)}={coefficient}";
                // Example: group G1, DHEX, 20 °C, coefficient 15 and times 0 and 100 give "Среда :
                // 20 DHEX,TEMPM=20,CONV=15 * None G1 0 100".
                yield return DataName + " : " + string.Join(' ', Cell(Column.temperature), function, "*", "None", Cell(Column.group), Cell(Column.startTime), Cell(Column.stopTime));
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
                // Token positions: 0 temperature, 1 kind with its parameters, 2 "*", 3 "None", 4
                // group, 5 start time, 6 stop time.
                var values = line.Split(' ');
                var function = values[1].Split(',');
                // Each KEY=VALUE after the kind becomes a dictionary entry, for example TEMPM → 20
                // and CONV → 15.
                var parameters = function.Skip(1).Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
                // The key is chosen by kind with the same mapping GetDataGridLines used when
                // writing.
                var coefficient = parameters[CoefficientName(function[0])];
                if (coefficient.StartsWith("Table("))
                {
                    // Drops the 6 characters of "Table(" and everything from ';' onward:
                    // Table(hx1;TEMPS) gives hx1.
                    coefficient = coefficient.Substring(6, coefficient.IndexOf(';') - 6);
                }
                // Rebuilds the grid column order: group, kind, TEMPM, coefficient, start, stop.
                // The leading temperature token is not read; TEMPM supplies the value instead.
                rows.Add(string.Join(" ", values[4], function[0], parameters["TEMPM"], coefficient, values[5], values[6]));
            }
            dgvControl.Set_DataGridLines(rows);
        }

        /// <summary>
        /// DHEX stores its convective coefficient under CONV and FHEX under HEX; writing and
        /// reading both use this one mapping.
        /// </summary>
        private static string CoefficientName(string kind) => kind == "DHEX" ? "CONV" : "HEX";

        private void SetGroups(List<string> list, IEnumerable<string> groups)
        {
            // groups is copied before list is cleared, so a sequence built over that same list is
            // still read in full.
            var items = groups.ToList();
            list.Clear();
            list.AddRange(items);
            cmbGroup.Items.Clear();
            // The combo box is always rebuilt from both lists together, so a name present in both
            // appears once.
            cmbGroup.Items.AddRange(nodeGroups.Concat(element2DGroups).Distinct().ToArray());
        }

        private void RenameGroup(List<string> list, string oldName, string newName)
        {
            // Rows store only the group name, not which list it came from, so a row is renamed
            // whenever its name equals oldName.
            SetGroups(list, list.Select(x => x == oldName ? newName : x).ToList());
            foreach (DataGridViewRow row in dgvControl.Rows)
            {
                if ((string)row.Cells[(int)Column.group].Value == oldName)
                {
                    row.Cells[(int)Column.group].Value = newName;
                }
            }
        }

        private void DeleteGroup(List<string> list, string groupName)
        {
            SetGroups(list, list.Where(x => x != groupName).ToList());
            // ToList collects the matching rows before any is removed, so the row collection is
            // not changed while it is being enumerated.
            foreach (var row in dgvControl.Rows.Cast<DataGridViewRow>().Where(r => (string)r.Cells[(int)Column.group].Value == groupName).ToList())
            {
                dgvControl.Rows.Remove(row);
            }
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            // Invalid input adds nothing, and no message is shown here.
            if (!IsValidated())
            {
                return;
            }
            // Temperature and coefficient are trimmed; the two times are stored as typed.
            dgvControl.Rows.Add(cmbGroup.Text, cmbKind.Text, txbTemperature.Text.Trim(), cmbCoefficient.Text.Trim(), txbStartTime.Text, txbStopTime.Text);
        }
    }
}
