/*
 * Edits clamping (support) conditions as rows in a read-only grid and converts them to and from
 * space-separated text lines. The editors at the top (kind, node group, stiffness function,
 * direction check boxes, start and stop times) are validated and turned into grid rows by
 * CreateRowInfo. The Add and Refresh buttons append or replace rows, and clicking a row header
 * loads that row back into the editors. Group and function lists are supplied from outside through
 * the IDataControl region methods. GetDataGridLines and Set_DataGridLines translate between the
 * grid's column order and the external line layout, where the kind is written as a Russian word.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Masters.Common
{
    public partial class ClampControl : UserControl
    {
        /// <summary>
        /// Column indices into dgvControl. The order matches the seven columns added in the
        /// designer (Column9 through stopColumn), so reordering either side breaks every indexed
        /// cell access.
        /// </summary>
        private enum Column
        {
            node, kind, direction, value, function, startTime, stopTime
        }

        /// <summary>
        /// The grid's kind column stores these enum names, because the constructor fills cmbKind
        /// from Enum.GetNames and rows copy cmbKind.Text.
        /// </summary>
        private enum Kind
        {
            Hard, Flexable, Symmetric, Contact
        }

        public ClampControl()
        {
            InitializeComponent();
            DataName = "Закрепление";
            // Discards the designer-loaded items so the combo box holds exactly the Kind names.
            cmbKind.Items.Clear();
            cmbKind.Items.AddRange(Enum.GetNames(typeof(Kind)));
        }

        /// <summary>
        /// Prefix written before each line by GetDataGridLines.
        /// </summary>
        public string DataName { get; }

        #region IDataControl interface
        public void SetGroups(IEnumerable<string> groups)
        {
            cmbNodeGr.Items.Clear();
            cmbNodeGr.Items.AddRange(groups.ToArray());
        }

        public void SetFunctions(IEnumerable<string> functions)
        {
            cmbStiffnessFunc.Items.Clear();
            cmbStiffnessFunc.Items.AddRange(functions.ToArray());
        }

        public void AddGroup(string groupName)
        {
            cmbNodeGr.Items.Add(groupName);
        }

        public void RenameGroup(string oldName, string newName)
        {
            // The new name is appended at the end of the list rather than taking the old name's
            // position. Grid cells are updated only on an exact string match.
            cmbNodeGr.Items.Remove(oldName);
            cmbNodeGr.Items.Add(newName);
            for (int i = 0; i < dgvControl.Rows.Count; i++)
            {
                if ((string)dgvControl[(int)Column.node, i].Value == oldName)
                {
                    dgvControl[(int)Column.node, i].Value = newName;
                }
            }
        }

        public void DeleteGroup(string groupName)
        {
            cmbNodeGr.Items.Remove(groupName);
            // Matching rows are collected first and removed afterwards, because removing inside
            // the index loop would shift later rows and skip some of them.
            var toDelete = new List<DataGridViewRow>();
            for (int i = 0; i < dgvControl.Rows.Count; i++)
            {
                if ((string)dgvControl[(int)Column.node, i].Value == groupName)
                {
                    toDelete.Add(dgvControl.Rows[i]);
                }
            }
            foreach (var r in toDelete)
            {
                dgvControl.Rows.Remove(r);
            }
        }

        public void DeleteAllGroups()
        {
            cmbNodeGr.Items.Clear();
            dgvControl.Rows.Clear();
        }

        public bool IsValidated()
        {
            // The list forces all five checks to run before the results are combined, whereas a
            // chained && would stop at the first failure.
            List<bool> flags = new()
            {
                txbStartTime.IsValueValid(),
                txbStopTime.IsValueValid(),
                cmbKind.IsValueValid(),
                cmbNodeGr.IsValueValid(),
                cmbStiffnessFunc.IsValueValid()
            };

            return flags.All(x => x);
        }

        public string Get_DataGridFillLine(int ind)
        {
            return dgvControl.Get_DataGridFillLine(ind);
        }

        public IEnumerable<string> GetDataGridLines()
        {
            for (int i = 0; i < dgvControl.Rows.Count; i++)
            {
                // Throws if the cell does not hold a Kind name. This is expected only for rows not
                // built from cmbKind.
                Kind kind = Enum.Parse<Kind>(dgvControl[(int)Column.kind, i].Value.ToString());
                string stringKind = GetStringClampKind(kind);
                // The output order differs from the grid order: value, two "*" placeholders,
                // direction, node, start, stop, kind word. For example, a Hard row on group G1 in
                // X from 0 to 10 becomes "Закрепление : 0 * * X G1 0 10 Жесткое".
                List<string> result = new()
                {
                    dgvControl[(int)Column.value, i].Value.ToString(),
                    "*","*",
                    dgvControl[(int)Column.direction, i].Value.ToString(),
                    dgvControl[(int)Column.node, i].Value.ToString(),
                    dgvControl[(int)Column.startTime, i].Value.ToString(),
                    dgvControl[(int)Column.stopTime, i].Value.ToString(),
                    stringKind
                };
                yield return DataName + " : " + string.Join(' ', result);
            }
        }

        public void Set_DataGridLines(IEnumerable<string> lines)
        {
            List<string> modifiedLines = new();
            foreach (string line in lines)
            {
                // Splitting on single spaces means a node name or any field containing a space
                // would shift every index. Indices 0 and 3–7 follow the layout GetDataGridLines
                // writes after its "DataName : " prefix, so incoming lines must not carry that
                // prefix.
                string[] values = line.Split(' ');
                Kind kind = GetKindFromString(values[7]);
                // Rebuilds the line in Column order. For example, "0 * * X G1 0 10 Жесткое"
                // becomes "G1 Hard X 0 * 0 10". The function column is always written as "*" here.
                modifiedLines.Add($"{values[4]} {kind} {values[3]} {values[0]} * {values[5]} {values[6]}");
            }
            dgvControl.Set_DataGridLines(modifiedLines);
        }

        private Kind GetKindFromString(string rawKind)
        {
            switch (rawKind)
            {
                case "Жесткое":
                    return Kind.Hard;
                case "Упругое":
                    return Kind.Flexable;
                case "Симметрия":
                    return Kind.Symmetric;
                case "Контакт":
                    return Kind.Contact;
                default:
                    // Any word other than the four kinds aborts the whole load with an
                    // ArgumentException.
                    throw new ArgumentException(Properties.Resources.Clamp_kind_UnsupportedKindExc);
            }
        }

        private string GetStringClampKind(Kind kind)
        {
            switch (kind)
            {
                case Kind.Hard:
                    return "Жесткое";
                case Kind.Flexable:
                    return "Упругое";
                case Kind.Symmetric:
                    return "Симметрия";
                case Kind.Contact:
                    return "Контакт";
                default:
                    throw new ArgumentException(string.Format(Properties.Resources.Clamp_kind_KindToStringUnrelatedExc, kind.ToString()));
            }
        }
        #endregion

        #region private methods
        private void kindComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // When the selected kind text matches this resource string, LRF and the stiffness
            // function are disabled. Disabling chbLRF also unchecks it through
            // chbLRF_EnabledChanged.
            if (cmbKind.Text == Properties.Resources.kindComboBox_SelectedIndexChanged_Жесткое)
            {
                chbLRF.Enabled = false;
                cmbStiffnessFunc.Enabled = false;
            }
            else
            {
                chbLRF.Enabled = true;
                cmbStiffnessFunc.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the axes and LRF mutually exclusive. Checking any of X/Y/Z (tags "0"–"2") clears
        /// LRF, and checking LRF (tag "3") clears all three axes. Unchecking a box changes nothing
        /// else.
        /// </summary>
        private void ChbDirection_Click(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;

            if (checkBox.Checked)
            {
                if (checkBox.Tag.ToString() == "0" || checkBox.Tag.ToString() == "1" || checkBox.Tag.ToString() == "2")
                {
                    chbLRF.Checked = false;
                }
                else
                {
                    chbX.Checked = false;
                    chbY.Checked = false;
                    chbZ.Checked = false;
                }
            }
        }

        public void AddButton_Click(object sender, EventArgs e)
        {
            if (!IsValidated()) { return; }

            // Rows are built before any is added, so an exception while building leaves the grid
            // unchanged. LRF yields one row. Otherwise, one row is added per checked axis, and
            // none checked adds nothing.
            List<string[]> rows = new();
            try
            {
                if (chbLRF.Checked)
                {
                    rows.Add(CreateRowInfo("LRF"));
                }
                else
                {
                    if (chbX.Checked)
                    {
                        rows.Add(CreateRowInfo("X"));
                    }
                    if (chbY.Checked)
                    {
                        rows.Add(CreateRowInfo("Y"));
                    }
                    if (chbZ.Checked)
                    {
                        rows.Add(CreateRowInfo("Z"));
                    }
                }

                foreach (var row in rows)
                {
                    dgvControl.Rows.Add(row);
                }

                // Refresh stays off until a row header click selects a row to replace.
                btnRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private string[] CreateRowInfo(string direction)
        {
            float value;
            string function;
            // Hard kind always stores value 0 and function "*".
            if (Enum.TryParse<Kind>(cmbKind.Text, out var kind) && kind == Kind.Hard)
            {
                value = 0;
                function = "*";
            }
            else
            {
                // NaN marks "nothing parsed". Empty text short-circuits TryParse, giving function
                // "*" and value 1. Text "2.5" parses in the current culture, giving value 2.5 and
                // function "*". Non-numeric text such as "f1" fails TryParse, which sets value to
                // 0, giving function "f1" and value 0.
                value = float.NaN;
                function = (cmbStiffnessFunc.Text != "" && !float.TryParse(cmbStiffnessFunc.Text, out value))
                    ? cmbStiffnessFunc.Text
                    : "*";
                if (float.IsNaN(value)) { value = 1; }
            }

            // The value is formatted with the invariant culture, so the grid always uses a dot
            // decimal separator. The time texts are passed through as format strings without
            // arguments.
            return new[]
            {
                cmbNodeGr.Text,
                cmbKind.Text,
                direction,
                string.Format(CultureInfo.InvariantCulture, "{0}", value),
                function,
                string.Format(CultureInfo.InvariantCulture,txbStartTime.Text),
                string.Format(CultureInfo.InvariantCulture,txbStopTime.Text),
                "*"
            };
        }

        private void DrawItem(ComboBox cmb, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw, for example on an empty list.
            if (e.Index < 0) return;

            e.DrawBackground();

            var value = cmb.Items[e.Index]?.ToString() ?? string.Empty;

            TextRenderer.DrawText(e.Graphics, value, cmb.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);

            e.DrawFocusRectangle();
        }

        private void RefreshButton_Click(object sender, EventArgs e)
        {
            if (!IsValidated()) { return; }

            try
            {
                var checkBoxDirection = string.Empty;
                if (chbX.Checked)
                {
                    checkBoxDirection += "X";
                }
                if (chbY.Checked)
                {
                    checkBoxDirection += "Y";
                }
                if (chbZ.Checked)
                {
                    checkBoxDirection += "Z";
                }
                // Refresh needs exactly one axis. For example, X and Z give "XZ" (length 2) and
                // are rejected with a message. LRF is not considered here.
                if (checkBoxDirection.Length == 0 | checkBoxDirection.Length > 1)
                {
                    throw new Exception(Properties.Resources.ShouldBeOneDirectionForRefresh);
                }

                // Only the first selected row is replaced. The new row is appended at the bottom,
                // so the edited row moves to the end of the grid.
                if (dgvControl.SelectedRows.Count > 0)
                {
                    dgvControl.Rows.Remove(dgvControl.SelectedRows[0]);
                }
                dgvControl.Rows.Add(CreateRowInfo(checkBoxDirection));
                btnRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void DataGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                cmbNodeGr.Text = dgvControl[(int)Column.node, e.RowIndex].Value.ToString();
                string direction = dgvControl[(int)Column.direction, e.RowIndex].Value.ToString();
                // Any direction other than X or Y, including LRF, is shown as Z.
                if (direction == "X") { chbX.Checked = true; chbY.Checked = false; chbZ.Checked = false; chbLRF.Checked = false; }
                else if (direction == "Y") { chbY.Checked = true; chbX.Checked = false; chbZ.Checked = false; chbLRF.Checked = false; }
                else { chbZ.Checked = true; chbX.Checked = false; chbY.Checked = false; chbLRF.Checked = false; }
                cmbKind.Text = dgvControl[(int)Column.kind, e.RowIndex].Value.ToString();
                txbStartTime.Text = dgvControl[(int)Column.startTime, e.RowIndex].Value.ToString();
                txbStopTime.Text = dgvControl[(int)Column.stopTime, e.RowIndex].Value.ToString();
                // For the kind matching this resource string, the stiffness box shows the function
                // name, or the numeric value when the function is "*", mirroring what
                // CreateRowInfo stored.
                if (cmbKind.Text == Properties.Resources.DataGridView_RowHeaderMouseClick_Упругое)
                {
                    cmbStiffnessFunc.Text = dgvControl[(int)Column.function, e.RowIndex].Value.ToString() == "*"
                    ? dgvControl[(int)Column.value, e.RowIndex].Value.ToString()
                    : dgvControl[(int)Column.function, e.RowIndex].Value.ToString();
                }
                // Enables Refresh so the loaded row can be replaced after editing.
                btnRefresh.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Ensures a disabled LRF box can never stay checked, so AddButton_Click will not emit an
        /// LRF row for a kind that disables it.
        /// </summary>
        private void chbLRF_EnabledChanged(object sender, EventArgs e)
        {
            if (!chbLRF.Enabled)
            {
                chbLRF.Checked = false;
            }
        }

        private void ClearAllDataButton_Click(object sender, EventArgs e)
        {
            dgvControl.Rows.Clear();
            btnRefresh.Enabled = false;
        }

        private void ClearSelectedRows(object sender, EventArgs e)
        {
            // Removes each selected row by its current index. Refresh is disabled afterwards
            // because the row it would replace may be gone.
            foreach (DataGridViewRow row in dgvControl.SelectedRows)
            {
                dgvControl.Rows.RemoveAt(row.Index);
            }
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// Fires after a user deletes a row from the grid. Refresh is disabled for the same reason
        /// as above.
        /// </summary>
        private void OnUserDeletedRows(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
        }

        #endregion

        /// <summary>
        /// The three DrawItem handlers route owner-drawn items to the shared DrawItem with their
        /// own combo box.
        /// </summary>
        private void cmbKind_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbKind, e);
        }

        private void cmbNodeGr_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbNodeGr, e);
        }

        private void cmbStiffnessFunc_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbStiffnessFunc, e);
        }
    }
}
