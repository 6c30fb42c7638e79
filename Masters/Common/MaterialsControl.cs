/*
 * A user control that pairs element groups with a material and a start/stop time, keeping each
 * pairing as a row of a read-only grid. The group combo holds "Type,Name" strings, and picking one
 * records the type in lastSelectedGroupObjType, which decides whether radius (Circle), thickness
 * (Plate) or neither is checked by IsValidated and written by CreateRowInfo. Add and Refresh
 * validate the editors and append a built row. Clicking a row header loads that row back into the
 * editors and enables Refresh, which then replaces the first selected row. Set_DataGridLines and
 * GetDataGridLines convert between space-separated text lines and grid rows.
 */
using System.Globalization;
using System.Windows.Forms;
using Masters.Common;
using MasterInterface;
using Masters.Shared;

namespace Masters.Common
{
    public partial class MaterialsControl : UserControl
    {
        /// <summary>
        /// Member order matches the grid's column order (group, type, parameter, material, start,
        /// stop), so casting a member to int gives the column index.
        /// </summary>
        private enum Column
        {
            group,
            type,
            parametr,
            material,
            startTime,
            stopTime,
        }
        /// <summary>
        /// Starts as None, so until a group is chosen neither radius nor thickness is validated,
        /// and a built row gets "*" as its parameter.
        /// </summary>
        private GroupType lastSelectedGroupObjType = GroupType.None;
        public MaterialsControl()
        {
            InitializeComponent();
            DataName = "Материал";
        }

        /// <summary>
        /// Passes only when both times, the material, and the group text are valid, plus the radius
        /// for Circle groups or the thickness for Plate groups.
        /// </summary>
        public bool IsValidated()
        {
            var elementValidate = false;
            foreach (var groupName in cmbEl.Items)
            {
                // EndsWith lets the check pass for both the full "Type,Name" text and the bare
                // name that the selection handler leaves in the box.
                if (!groupName.ToString()!.EndsWith(cmbEl.Text))
                    continue;
                elementValidate = true;
                break;
            }

            // The list is filled before All runs, so every IsValueValid call is made even after an
            // earlier check has failed.
            return (new List<bool>
            {
                txbStartTime.IsValueValid(),
                txbStopTime.IsValueValid(),
                elementValidate,
                lastSelectedGroupObjType == GroupType.Circle ? txbRadius.IsValueValid() : true,
                lastSelectedGroupObjType == GroupType.Plate ? txbThickness.IsValueValid() :true,
                cmbMat.IsValueValid()
            }).All(x => x == true);
        }

        public string DataName { get; }

        /// <summary>
        /// Each tuple becomes one "Type,Name" item; for example (Circle, "Pipe") becomes
        /// "Circle,Pipe", which is the form the draw and selection handlers split on the comma.
        /// </summary>
        public void SetGroups(IEnumerable<Tuple<GroupType, string>> groups)
        {
            cmbEl.Items.Clear();
            cmbEl.Items.AddRange(groups.Select(x => $"{x.Item1},{x.Item2}").ToArray());
        }

        /// <summary>
        /// Grid rows are cleared along with the material list, so existing pairings are lost
        /// whenever a new material list is set.
        /// </summary>
        public void SetMaterials(IEnumerable<string> materials)
        {

            cmbMat.Items.Clear();
            dataGridView.Rows.Clear();
            cmbMat.Items.AddRange(materials.ToArray());
        }

        public void AddGroup(GroupType type, string groupName) => cmbEl.Items.Add($"{type},{groupName}");

        /// <summary>
        /// The renamed item is appended at the end of the list. Grid rows are matched on the group
        /// name alone, so rows of the same name under another type are renamed too.
        /// </summary>
        public void RenameGroup(GroupType type, string oldName, string newName)
        {
            cmbEl.Items.Remove($"{type},{oldName}");
            cmbEl.Items.Add($"{type},{newName}");
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if (dataGridView[(int)Column.group, i].Value.ToString() == oldName)
                    dataGridView[(int)Column.group, i].Value = newName;
            }
        }

        /// <summary>
        /// Rows are gathered first and removed afterwards, because removing while indexing would
        /// shift later rows down and skip some. Enum.Parse throws if a type cell is not a GroupType
        /// name.
        /// </summary>
        public void DeleteGroup(GroupType type, string groupName)
        {
            cmbEl.Items.Remove($"{type},{groupName}");
            var rowsForDelete = new List<DataGridViewRow>();
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                if ((string)dataGridView[(int)Column.group, i].Value == groupName &&
                    Enum.Parse<GroupType>((string)dataGridView[(int)Column.type, i].Value) == type)
                {
                    rowsForDelete.Add(dataGridView.Rows[i]);
                }
            }

            foreach (var deletedRow in rowsForDelete)
            {
                dataGridView.Rows.Remove(deletedRow);
            }
        }

        public void DeleteAllGroups()
        {
            cmbEl.Items.Clear();
            dataGridView.Rows.Clear();
        }

        /// <summary>
        /// Every item must contain a comma, or parts[1] is out of range. The name is drawn on the
        /// left in black and the type right-aligned in gray.
        /// </summary>
        private void cmbEl_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            var parts = cmbEl?.GetItemText(cmbEl.Items[e.Index])?.Split(',');
            var rightText = e.Graphics.MeasureString(parts[1].Trim(), e.Font);
            var leftText = e.Graphics.MeasureString(parts[0].Trim(), e.Font);
            // With a width of 200, a name 60 wide and a type 40 wide, offset is 100, so the type
            // starts at X+160 and ends at the right edge.
            var offset = e.Bounds.Width - rightText.Width - leftText.Width;
            var leftPoint = new PointF(e.Bounds.X, e.Bounds.Y + 2);
            var rightPoint = new PointF(e.Bounds.X + rightText.Width + offset, e.Bounds.Y + 2);

            e.Graphics.DrawString(parts[1].Trim(), e.Font, Brushes.Black, leftPoint);
            e.Graphics.DrawString(parts[0].Trim(), e.Font, Brushes.DarkGray, rightPoint);
            e.DrawFocusRectangle();
        }

        private void cmbMat_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            e.DrawBackground();
            var text = cmbMat.Items[e.Index]?.ToString() ?? string.Empty;
            TextRenderer.DrawText(e.Graphics, text, cmbMat.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Text without a comma (for example a bare name already set) is ignored, so the recorded
        /// type is kept.
        /// </summary>
        private void cmbEl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(cmbEl.Text.Split(',').Length < 2)
                return;
            var parts = cmbEl.Text.Split(',');
            // The change to the bare name is deferred with BeginInvoke so it runs after the
            // current selection event has finished.
            BeginInvoke(() =>
            {
                cmbEl.Text = parts[1].Trim();
            });

            // A type part that does not parse leaves lastSelectedGroupObjType and both text boxes
            // unchanged.
            if(Enum.TryParse<GroupType>(parts[0].Trim(), out GroupType type))
            {
                lastSelectedGroupObjType = type;
                if (type == GroupType.Circle)
                {
                    txbThickness.Text = "";
                    txbRadius.Visible = true;
                    txbRadius.Enabled = true;
                    txbThickness.Enabled = false;
                }
                else if (type == GroupType.Plate)
                {
                    txbRadius.Text = "";
                    txbThickness.Visible = true;
                    txbThickness.Enabled = true;
                    txbRadius.Enabled = false;
                }
                else
                {
                    txbRadius.Text = "";
                    txbThickness.Text = "";
                    txbRadius.Enabled = false;
                    txbThickness.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Refresh is disabled after a plain add, because no loaded row is being edited any more.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (!IsValidated()) return;
            try
            {
                dataGridView.Rows.Add(CreateRowInfo());
                btnRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The replaced row is removed and the new one appended, so an edited row moves to the
        /// bottom of the grid. With no row selected this acts as a plain add.
        /// </summary>
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            if (!IsValidated()) return;
            try
            {
                if (dataGridView.SelectedRows.Count > 0)
                    dataGridView.Rows.RemoveAt(dataGridView.SelectedRows[0].Index);
                dataGridView.Rows.Add(CreateRowInfo());
                btnRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The parameter is "*" for any group other than Circle or Plate; GetDataGridLines uses
        /// that marker to drop the type and parameter fields.
        /// </summary>
        private string[] CreateRowInfo()
        {
            string param;
            if (lastSelectedGroupObjType == GroupType.Circle)
                param = txbRadius.Text;
            else if (lastSelectedGroupObjType == GroupType.Plate)
                param = txbThickness.Text;
            else
                param = "*";
            return new string[]
            {
                cmbEl.Text.Split(",").Last(),
                lastSelectedGroupObjType.ToString(),
                param,
                cmbMat.Text,
                string.Format(CultureInfo.InvariantCulture,txbStartTime.Text),
                string.Format(CultureInfo.InvariantCulture,txbStopTime.Text),
                "*"
            };
        }

        /// <summary>
        /// Reverses CreateRowInfo: the row's cells are copied into the editors, and only the text
        /// box for the row's type is shown.
        /// </summary>
        private void DataGridView_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            cmbMat.Text = dataGridView[(int)Column.material, e.RowIndex].Value.ToString();
            string type = string.Empty;
            if (dataGridView[(int)Column.type, e.RowIndex].Value.ToString() == GroupType.Circle.ToString())
            {
                type = GroupType.Circle.ToString();
                txbThickness.Text = "";
                txbRadius.Visible = true;
                txbRadius.Enabled = true;
                txbThickness.Visible = false;
                txbThickness.Enabled = false;
                txbRadius.Text = dataGridView[(int)Column.parametr, e.RowIndex].Value.ToString();
            }
            else if (dataGridView[(int)Column.type, e.RowIndex].Value.ToString() == GroupType.Plate.ToString())
            {
                type = GroupType.Plate.ToString();
                txbRadius.Text = "";
                txbThickness.Visible = true;
                txbThickness.Enabled = true;
                txbRadius.Visible = false;
                txbRadius.Enabled = false;
                txbThickness.Text = dataGridView[(int)Column.parametr, e.RowIndex].Value.ToString();
            }
            else
            {
                type = GroupType.None.ToString();
                txbRadius.Text = "";
                txbRadius.Visible = false;
                txbRadius.Enabled = false;
                txbThickness.Text = "";
                txbThickness.Visible = false;
                txbThickness.Enabled = false;
            }

            // The group text is rebuilt in the same "Type,Name" form as the combo items.
            cmbEl.Text = type + "," + dataGridView[(int)Column.group, e.RowIndex].Value.ToString();

            txbStartTime.Text = dataGridView[(int)Column.startTime, e.RowIndex].Value.ToString();
            txbStopTime.Text = dataGridView[(int)Column.stopTime, e.RowIndex].Value.ToString();

            // Enabling Refresh here is what lets RefreshButton_Click replace the row just loaded.
            btnRefresh.Enabled = true;
        }

        /// <summary>
        /// Refresh is disabled because the row loaded for editing is gone.
        /// </summary>
        private void ClearAllDataButton_Click(object sender, EventArgs e)
        {
            dataGridView.Rows.Clear();
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// Refresh is disabled since the loaded row may have been one of those removed.
        /// </summary>
        private void ClearSelectedRows(object sender, EventArgs e)
        {
            foreach (var row in dataGridView.SelectedRows.Cast<DataGridViewRow>())
            {
                dataGridView.Rows.RemoveAt(row.Index);
            }
            btnRefresh.Enabled = false;
        }
        /// <summary>
        /// Same reason as ClearSelectedRows: a row deleted by the user may be the one loaded for
        /// editing.
        /// </summary>
        private void OnUserDeletedRows(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
        }

        public void Set_DataGridLines(IEnumerable<string> lines)
        {
            // Each accepted line is rewritten in grid-column order: group, type, parameter,
            // material, start, stop.
            var rows = new List<string>();
            foreach (var line in lines)
            {
                var fields = line.Split(' ');
                // Accepts lines of 8 space-separated fields, for example "1 * * None Pipe 0 10
                // Steel", where field 4 is the group, 5 and 6 are start and stop, and 7 is the
                // material, and the 10-field form of GetDataGridLines with the group type and
                // parameter after the group. Any other count throws.
                if(fields.Length == 8)
                    rows.Add($"{fields[4]} {GroupType.None} * {fields[7]} {fields[5]} {fields[6]}");
                else if (fields.Length == 10)
                    rows.Add($"{fields[4]} {fields[5]} {fields[6]} {fields[9]} {fields[7]} {fields[8]}");
                else throw new Exception(Masters.Properties.Resources.UnknownMaterialsString);
            }

            // The 8-field form becomes a None row with "*" as its parameter, matching what
            // CreateRowInfo produces for such groups.
            dataGridView.Set_DataGridLines(rows);
        }

        /// <summary>
        /// An iterator, so cells are read only when the result is enumerated. A Circle row Pipe, 5,
        /// 0, 10, Steel yields the prefix followed by "1 * * None Pipe Circle 5 0 10 Steel".
        /// </summary>
        public IEnumerable<string> GetDataGridLines()
        {
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {

                // The first four fields are the same for every row, so the group always lands at
                // index 4, as Set_DataGridLines expects.
                var rawParams = new List<string>()
                {
                    "1",
                    "*",
                    "*",
                    "None"
                };

                rawParams.Add(dataGridView[(int)Column.group, i].Value.ToString());

                // For a row without a parameter (a None or 3D element group) the type and
                // parameter fields are left out, which gives the 8-field form that
                // Set_DataGridLines reads.
                if (dataGridView[(int)Column.parametr,i].Value.ToString() != "*")
                {
                    rawParams.Add(dataGridView[(int)Column.type,i].Value.ToString());
                    rawParams.Add(dataGridView[(int)Column.parametr,i].Value.ToString());
                }

                rawParams.Add(dataGridView[(int)Column.startTime,i].Value.ToString());
                rawParams.Add(dataGridView[(int)Column.stopTime,i].Value.ToString());
                rawParams.Add(dataGridView[(int)Column.material,i].Value.ToString());
                yield return DataName + " : " + string.Join(' ', rawParams);
            }
        }

        /// <summary>
        /// Passes the index to the grid's own method unchanged.
        /// </summary>
        public string Get_DataGridFillLine(int ind)
        {
            return dataGridView.Get_DataGridFillLine(ind);
        }
    }
}
