/*
 * A user control that builds a list of segment-heating conditions in a preview grid from the
 * geometry, script, timing and source fields of the form. The owner keeps the combo boxes filled
 * through the group methods, and supplies the CreateRow, UpdateRow and ChangeRows callbacks that
 * turn form values or condition strings into WSJEventArgs, which are then shown as grid rows. Each
 * grid row is one space-separated string from GetStringByWSJEventArgs split into eleven cells, and
 * a row-header click parses those cells back into the fields. Refresh works only on the row loaded
 * by that click, so every other change to the grid disables it. Deletions and the final submit are
 * reported through events.
 */
using MasterInterface;
using MasterInterface.Interfaces;
using Masters;
using Masters.Interfaces;
using Masters.Shared;
using System.Drawing;
using System.Windows.Forms;

namespace Masters.SegmentHeating
{
    public partial class WSJMaster : BaseMaster, IGroupHandling, IPreparedDataLoader, ILicenseMaster
    {
        /// <summary>
        /// Group names by type and number; the combo boxes hold only the names, so Rename and
        /// Delete look the old name up here. The four keys must stay present, since the other
        /// methods index into them without checking.
        /// </summary>
        private Dictionary<GroupType, Dictionary<int, string>> groups = new Dictionary<GroupType, Dictionary<int, string>> {
        {GroupType.Trajectory, new Dictionary<int, string>()},
        { GroupType.Line, new Dictionary<int, string> () },
        { GroupType.Source, new Dictionary<int, string>() },
        { GroupType.HeatingZone, new Dictionary<int, string>() }
        };
        /// <summary>
        /// Supplied by the owner; receives the args built from the form and returns the args the
        /// new row shows.
        /// </summary>
        public Func<WSJEventArgs, WSJEventArgs> CreateRow;
        /// <summary>
        /// The row loaded by the last row-header click, which Refresh replaces.
        /// </summary>
        private DataGridViewRow loadedRow;
        /// <summary>
        /// Supplied by the owner; receives the edited args, carrying the loaded row's index, and
        /// returns the args that replace that row.
        /// </summary>
        public Func<WSJEventArgs, WSJEventArgs> UpdateRow;
        /// <summary>
        /// Turns condition strings into args for the grid; without it SetDataFromConditionsStrings
        /// leaves the grid unchanged.
        /// </summary>
        public Func<IEnumerable<string>, IEnumerable<WSJEventArgs>> ChangeRows;
        public event Action? OnMasterSubmit;
        public event EventHandler<EventArgs>? OnGroupsRequested;
        public event EventHandler<EventArgs>? PreparedDataLoaded;
        public event Action<int>? OnRowDeleted;
        /// <summary>
        /// Receives grid indices in the order they were removed, which is descending for the button
        /// deletions.
        /// </summary>
        public event Action<int[]>? OnSelectedRowsDeleted;
        public string LicenseModuleName => Properties.Resources.WeldSH_License;

        public override string MasterName => Properties.Resources.WSJMaster_СегментныйНагрев;
        public WSJMaster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns an empty array, so this master exposes no prepared condition strings.
        /// </summary>
        public string[] GetPreparedConditionStrings()
        {
            return Array.Empty<string>();
        }

        /// <summary>
        /// Trajectory groups fill both the trajectory and reference-line combos; any group type
        /// other than Trajectory and HeatingZone is ignored.
        /// </summary>
        public void AddGroup(GroupType type, int number, string groupName)
        {
            switch (type)
            {
                case GroupType.Trajectory:
                    cmbTrajectory.Items.Add(groupName);
                    cmbRefLine.Items.Add(groupName);
                    groups[type][number] = groupName;
                    break;
                case GroupType.HeatingZone:
                    cmbHeatingZone.Items.Add(groupName);
                    groups[type][number] = groupName;
                    break;
            }
        }

        /// <summary>
        /// The number must already be stored for the type, or the lookup throws. The renamed item
        /// is appended, so it moves to the end of its combo list.
        /// </summary>
        public void RenameGroup(GroupType type, int number, string newName)
        {
            switch (type)
            {
                case GroupType.Trajectory:
                    cmbTrajectory.Items.Remove(groups[type][number]);
                    cmbTrajectory.Items.Add(newName);
                    cmbRefLine.Items.Remove(groups[type][number]);
                    cmbRefLine.Items.Add(newName);
                    groups[type][number] = newName;
                    break;
                case GroupType.HeatingZone:
                    cmbHeatingZone.Items.Remove(groups[type][number]);
                    cmbHeatingZone.Items.Add(newName);
                    groups[type][number] = newName;
                    break;
            }
        }

        /// <summary>
        /// Reads the name before removing the number, because the combos can only be cleared by
        /// name.
        /// </summary>
        public void DeleteGroup(GroupType type, int number)
        {
            switch (type)
            {
                case GroupType.Trajectory:
                    string name = groups[type][number];
                    cmbTrajectory.Items.Remove(name);
                    cmbRefLine.Items.Remove(name);
                    groups[type].Remove(number);
                    break;
                case GroupType.HeatingZone:
                    cmbHeatingZone.Items.Remove(groups[type][number]);
                    groups[type].Remove(number);
                    break;
            }
        }

        /// <summary>
        /// Empties each type's dictionary but keeps the four keys, so later lookups still find
        /// them.
        /// </summary>
        public void DeleteAllGroups()
        {
            foreach (var key in groups.Keys)
            {
                groups[key].Clear();
            }
            cmbTrajectory.Items.Clear();
            cmbRefLine.Items.Clear();
            cmbHeatingZone.Items.Clear();
        }

        /// <summary>
        /// The passed dictionary must contain the Trajectory and HeatingZone keys, and each of its
        /// keys must be one of this control's four types, or the lookups throw. Numbers cannot
        /// clash because everything is cleared first.
        /// </summary>
        public void InitialGroupFilling(Dictionary<GroupType, Dictionary<int, string>> groups)
        {
            DeleteAllGroups();
            foreach (var key in groups.Keys)
            {
                foreach(var item in  groups[key])
                {
                    this.groups[key].Add(item.Key , item.Value);
                }
            }
            
            cmbTrajectory.Items.Clear();
            cmbRefLine.Items.Clear();
            cmbHeatingZone.Items.Clear();

            // The parameter, not the field, is read here; both hold the same entries after the
            // copy above.
            cmbTrajectory.Items.AddRange(groups[GroupType.Trajectory].Values.ToArray());
            cmbRefLine.Items.AddRange(groups[GroupType.Trajectory].Values.ToArray());
            cmbHeatingZone.Items.AddRange(groups[GroupType.HeatingZone].Values.ToArray());
        }

        public void SetDataFromConditionsStrings(IEnumerable<string> conditions)
        {
            if (ChangeRows != null)
            {
                dgvPreview.Rows.Clear();
                // Each returned args object becomes one eleven-cell line for the grid.
                var lines = ChangeRows(conditions).Select(GetStringByWSJEventArgs);
                dgvPreview?.Set_DataGridLines(lines);
            }
        }

        /// <summary>
        /// Builds the whole array before All, so every check runs and each control can show its own
        /// validation state. The script path must also name an existing file.
        /// </summary>
        private bool IsFieldsValuesValid()
        {
            return new bool[]
            { 
                cmbTrajectory.IsValueValid(),
                cmbRefLine.IsValueValid(),
                cmbHeatingZone.IsValueValid(),
                txbHeatingScript.IsValueValid(),
                File.Exists(txbHeatingScript.Text),
                txbStartTime.IsValueValid(),
                txbHeatingTime.IsValueValid(),
                txbPower.IsValueValid(),
                txbSourceWidth.IsValueValid(),
                txbSourceDepth.IsValueValid(),
                txbShiftX.IsValueValid(),
                txbShiftY.IsValueValid(),
                txbShiftZ.IsValueValid(),
                txbRotX.IsValueValid(),
                txbRotY.IsValueValid(),
                txbRotZ.IsValueValid()
            }.All(x => x);
        }

        /// <summary>
        /// Relies on each Columns value, cast to int, matching the position of its grid column. A
        /// cell with a null value throws here.
        /// </summary>
        private Dictionary<Columns, string> GetRowValues(DataGridViewRow row)
        {
            //InputPower, CalculatedPower, Efficiency, Script, Segments, Trajectory, Group, Source, GlobalShift, Start, Stop
            return new Dictionary<Columns, string>
            {
                {Columns.InputPower, row.Cells[(int)Columns.InputPower].Value.ToString() },
                {Columns.CalculatedPower, row.Cells[(int)Columns.CalculatedPower].Value.ToString()},
                {Columns.Efficiency, row.Cells[(int)Columns.Efficiency].Value.ToString()},
                {Columns.Script, row.Cells[(int)Columns.Script].Value.ToString()},
                {Columns.Segments, row.Cells[(int)Columns.Segments].Value.ToString()},
                {Columns.Lines, row.Cells[(int)Columns.Lines].Value.ToString()},
                {Columns.Group, row.Cells[(int)Columns.Group].Value.ToString()},
                {Columns.Source, row.Cells[(int)Columns.Source].Value.ToString()},
                {Columns.LocalShifting, row.Cells[(int)Columns.LocalShifting].Value.ToString()},
                {Columns.Start, row.Cells[(int)Columns.Start].Value.ToString()},
                {Columns.Stop, row.Cells[(int)Columns.Stop].Value.ToString()}
            };
        }
        /// <summary>
        /// Indices must come in descending order so that each RemoveAt leaves the remaining indices
        /// pointing at the same rows.
        /// </summary>
        private void DeleteRows(int[] indices)
        {
            foreach (int index in indices)
            {
                dgvPreview.Rows.RemoveAt(index);
            }
            OnSelectedRowsDeleted?.Invoke(indices);
            // The loaded row may be gone, so Refresh waits for the next header click.
            btnRefresh.Enabled = false;
        }
        private void DrawItem(ComboBox cmb, DrawItemEventArgs e)
        {
            // Index is -1 when the combo has no item to draw, so nothing is drawn.
            if (e.Index < 0) return;
            e.DrawBackground();
            string text = cmb.Items[e.Index]?.ToString() ?? string.Empty;
            TextRenderer.DrawText(e.Graphics, text, cmb.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Produces the eleven space-separated fields in grid column order: lines joined by a bar,
        /// source sizes by semicolons, shifts and rotations by semicolons. Stop is start plus
        /// heating time, for example 2 and 5 give 7. Callers split on whitespace, so a field
        /// containing a space spreads across more than one cell.
        /// </summary>
        private string GetStringByWSJEventArgs(WSJEventArgs arg) => $"{arg.InputPower} {arg.CalculatedPower} {arg.efficiency} {arg.scriptPath} {arg.segmentCount} {arg.baseLine}|{arg.refLine} {arg.heatingZone} {arg.sourceLength};{arg.sourceWidth};{arg.sourceDepth} {arg.shiftX};{arg.shiftY};{arg.shiftZ};{arg.rotX};{arg.rotY};{arg.rotZ} {arg.startTime} {arg.startTime + arg.totalHeatingTime}";

        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Submitting goes ahead only after the user answers Yes.
            if (MessageBox.Show(Properties.Resources.RemoveOldConditionsToGenerateNewMessage, Properties.Resources.Внимание, MessageBoxButtons.YesNo) == DialogResult.No) return;

            OnMasterSubmit?.Invoke();
            // Clearing the path makes the next validation fail until a script is chosen again.
            txbHeatingScript.Text = string.Empty;
        }

        /// <summary>
        /// Cancelling leaves the current path unchanged; the dialog is disposed when the block
        /// ends.
        /// </summary>
        private void btnLoadScript_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "python scipt(*.py)|*.py" })
            {
                if (dialog.ShowDialog() == DialogResult.Cancel) return;
                txbHeatingScript.Text = dialog.FileName;
            }
        }

        private void cmbTrajectory_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbTrajectory,e);
        }

        private void cmbRefLine_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbRefLine, e);
        }

        private void cmbHeatingZone_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbHeatingZone, e); 
        }

        private void addRowButton_Click(object sender, EventArgs e)
        {
            // Source length is passed as 0 and the row id as -1. CreateRow returns
            // the args that are actually shown.
            if(IsFieldsValuesValid() && CreateRow != null)
            {
                WSJEventArgs newArgs = CreateRow(new WSJEventArgs(
                       baseLine: cmbTrajectory.Text,
                       refLine: cmbRefLine.Text,
                       heatingZone: cmbHeatingZone.Text,
                       functionPath: txbHeatingScript.Text,
                       sourceLength: 0,
                       sourceWidth: float.Parse(txbSourceWidth.Text),
                       sourceDepth: float.Parse(txbSourceDepth.Text),
                       inputPower: float.Parse(txbPower.Text),
                       efficiency: (float)nudEfficiency.Value,
                       segmentCount: (int)nudSegments.Value,
                       startTime: float.Parse(txbStartTime.Text),
                       totalHeatingTime: float.Parse(txbHeatingTime.Text),
                       shiftX: float.Parse(txbShiftX.Text),
                       shiftY: float.Parse(txbShiftY.Text),
                       shiftZ: float.Parse(txbShiftZ.Text),
                       rotX: float.Parse(txbRotX.Text),
                       rotY: float.Parse(txbRotY.Text),
                       rotZ: float.Parse(txbRotZ.Text),
                       rowIndex: -1));
                // Shows the path from the returned args, which CreateRow may have changed.
                txbHeatingScript.Text = newArgs.scriptPath;
                // The new row is appended at the end, and Refresh stays off until a row is loaded.
                dgvPreview.Rows.Add(GetStringByWSJEventArgs(newArgs).Split());
                btnRefresh.Enabled = false;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Refresh is enabled only after a row-header click, which loaded the row replaced here.
            if (IsFieldsValuesValid() && UpdateRow != null)
            {
                DataGridViewRow row = loadedRow;
                // Source length is not a form field, so the loaded row's stored length (the first
                // of its three sizes) is carried over.
                float[] sourceSizes = GetRowValues(row)[Columns.Source].Split(';').Select(float.Parse).ToArray();
                WSJEventArgs newArgs = UpdateRow(new WSJEventArgs(
                       baseLine: cmbTrajectory.Text,
                       refLine: cmbRefLine.Text,
                       heatingZone: cmbHeatingZone.Text,
                       functionPath: txbHeatingScript.Text,
                       sourceLength: sourceSizes[0],
                       sourceWidth: float.Parse(txbSourceWidth.Text),
                       sourceDepth: float.Parse(txbSourceDepth.Text),
                       inputPower: float.Parse(txbPower.Text),
                       efficiency: (float)nudEfficiency.Value,
                       segmentCount: (int)nudSegments.Value,
                       startTime: float.Parse(txbStartTime.Text),
                       totalHeatingTime: float.Parse(txbHeatingTime.Text),
                       shiftX: float.Parse(txbShiftX.Text),
                       shiftY: float.Parse(txbShiftY.Text),
                       shiftZ: float.Parse(txbShiftZ.Text),
                       rotX: float.Parse(txbRotX.Text),
                       rotY: float.Parse(txbRotY.Text),
                       rotZ: float.Parse(txbRotZ.Text),
                       rowIndex: row.Index));
                // The replacement is appended first; that leaves the old row's index unchanged, so
                // the RemoveAt below still removes the old row. The edited row therefore moves to
                // the end of the grid.
                dgvPreview.Rows.Add(GetStringByWSJEventArgs(newArgs).Split());
                dgvPreview.Rows.RemoveAt(row.Index);
                txbHeatingScript.Text = newArgs.scriptPath;
                btnRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// Indices go in descending order, as for Clear All, so each RemoveAt leaves the remaining
        /// indices valid.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            // SelectedRows does not follow grid order, so the indices are collected and sorted.
            List<int> indices = new();
            foreach (DataGridViewRow row in dgvPreview.SelectedRows)
            {
                indices.Add(row.Index);
            }
            DeleteRows(indices.OrderByDescending(i => i).ToArray());
            btnRefresh.Enabled = false;
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            // Builds 0..n-1 and reverses it, for example three rows give 2, 1, 0. An empty grid
            // still raises OnSelectedRowsDeleted with an empty array.
            int[] indices = new int[dgvPreview.Rows.Count];
            for (int i = 0; i < dgvPreview.Rows.Count; i++)
            {
                indices[i] = i;
            }
            DeleteRows(indices.Reverse().ToArray());
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// The grid removes the row itself after this event, which it raises once for each
        /// deleted row. Here subscribers are told that row.
        /// </summary>
        private void dgvPreview_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            OnSelectedRowsDeleted?.Invoke(new[] { e.Row.Index });
            btnRefresh.Enabled = false;
        }

        /// <summary>
        /// Fills every form field from the cells of the first selected row and remembers that row
        /// for Refresh.
        /// </summary>
        private void dgvPreview_RowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewRow row = loadedRow = dgvPreview.SelectedRows[0];
            var values = GetRowValues(row);
            var lines = values[Columns.Lines].Split('|');
            var sourceSizes = values[Columns.Source].Split(';');
            var shiftings = values[Columns.LocalShifting].Split(';');
            var startTime = values[Columns.Start];
            // Heating time is recovered as Stop minus Start, for example 7 - 2 gives 5.
            var heatingTime = (float.Parse(values[Columns.Stop]) - float.Parse(startTime)).ToString();
            cmbTrajectory.Text = lines[0];
            cmbRefLine.Text = lines[1];
            cmbHeatingZone.Text = values[Columns.Group];
            txbHeatingScript.Text = values[Columns.Script];
            // A segment count outside the control's range of 1 to int.MaxValue throws when
            // assigned.
            nudSegments.Value = int.Parse(values[Columns.Segments]);
            txbStartTime.Text = startTime;
            txbHeatingTime.Text = heatingTime;
            txbPower.Text = values[Columns.InputPower];
            // The control accepts 0.01 to 1 in steps of 0.01; a value outside that range throws.
            nudEfficiency.Value = decimal.Parse(values[Columns.Efficiency]);
            // The first source size, length, is not shown in the form; only width and depth are.
            txbSourceWidth.Text = sourceSizes[1];
            txbSourceDepth.Text = sourceSizes[2];
            txbShiftX.Text = shiftings[0];
            txbShiftY.Text = shiftings[1];
            txbShiftZ.Text = shiftings[2];
            txbRotX.Text = shiftings[3];
            txbRotY.Text = shiftings[4];
            txbRotZ.Text = shiftings[5];
            // Enables Refresh only now, once loadedRow points at a row of the grid.
            btnRefresh.Enabled = true;
        }
    }
}
