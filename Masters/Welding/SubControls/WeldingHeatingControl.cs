/*
 * Lets the user define welding heat sources, arc (SPH) or laser/beam (CIL), and keeps them as rows
 * in a grid that is turned into text action lines and read back from them. The combo lists of node
 * groups, 3D element groups and functions are filled from outside and kept in step through the
 * Set/Add/Rename/Delete methods, which also fix or drop grid rows that use a changed group. Add
 * and Refresh validate the editors, build a row with CreateRowInfo and put it into the grid.
 * Clicking a row header loads that row back into the editors so it can be replaced.
 * GetDataGridLines and Set_DataGridLines convert between grid rows and the space-separated action
 * format, and lines of an unknown heating kind are carried through unchanged in
 * sideConditionsStrings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Masters.Properties;
using UserControlsEx;

namespace Masters.Welding.SubControls
{
    public partial class WeldingHeatingControl : UserControl
    {
        /// <summary>
        /// Lines given to Set_DataGridLines whose heating kind is neither SPH nor CIL; they are
        /// kept verbatim and emitted again after the grid rows by GetDataGridLines.
        /// </summary>
        private List<string> sideConditionsStrings = new List<string>();
        /// <summary>
        /// Prefix for every line this control emits, and for the line passed to
        /// CalculateHeatSourceMotionTime.
        /// </summary>
        public string DataName { get; }
        /// <summary>
        /// Grid column indexes, in the same order as the columns added in InitializeComponent. The
        /// heating column holds the power value, and movingReferenceFrame holds the whole source
        /// description ("SPH;width;MRF;..." or "CIL;length;bottom;upper;MRF;...").
        /// </summary>
        private enum Column
        {
            heating,
            calibration,
            movingReferenceFrame,
            weldingArea,
            startTime,
            stopTime
        }
        public WeldingHeatingControl()
        {
            InitializeComponent();

            DataName = "Нагрев";
        }

        /// <summary>
        /// Optional callback that receives a full action line and returns its stop time;
        /// CreateRowInfo treats a result of 0 or -1 as no answer and uses start time + 1 instead.
        /// </summary>
        public Func<string, float> CalculateHeatSourceMotionTime;

        #region Set, Add, Rename and Delete Groups
        /// <summary>
        /// Задает список групп узлов
        /// </summary>
        public void SetNodeGroups(IEnumerable<string> groups)
        {
            // Trajectory and reference combos always get the same list, so a group can be chosen
            // for either role.
            cmbTraj.Items.Clear(); cmbRef.Items.Clear();
            cmbTraj.Items.AddRange(groups.ToArray());
            cmbRef.Items.AddRange(groups.ToArray());
        }
        /// <summary>
        /// Задает список групп 3D-элементов
        /// </summary>
        public void SetElement3DGroups(IEnumerable<string> groups)
        {
            cmbWeldZone.Items.Clear();
            cmbWeldZone.Items.AddRange(groups.ToArray());
        }
        /// <summary>
        /// Задает список функций
        /// </summary>
        public void SetFunctions(IEnumerable<string> functions)
        {
            cmbEnergyCalibration.Items.Clear();
            cmbEnergyCalibration.Items.AddRange(functions.ToArray());
        }
        /// <summary>
        /// Добавляет группу узлов
        /// </summary>
        public void AddNodeGroup(string nodeGroup)
        {
            cmbTraj.Items.Add(nodeGroup);
            cmbRef.Items.Add(nodeGroup);
        }
        /// <summary>
        /// Добавляет группу 3D-элементов
        /// </summary>
        public void AddElement3DGroup(string element3DGroup)
        {
            cmbWeldZone.Items.Add(element3DGroup);
        }
        /// <summary>
        /// Переименовывает группу узлов
        /// </summary>
        /// <remarks>Если вдруг в списке есть переименовываемая группа, то переименовывает в DataGridView</remarks>
        public void RenameNodeGroup(string oldNodeGroup, string newNodeGroup)
        {
            // The renamed group is added at the end of the lists, not at its old position.
            cmbTraj.Items.Remove(oldNodeGroup);
            cmbRef.Items.Remove(oldNodeGroup);
            cmbTraj.Items.Add(newNodeGroup);
            cmbRef.Items.Add(newNodeGroup);

            for (int i = 0; i < dataGridView.Rows.Count; ++i)
            {
                bool isUpdated = false;
                // The MRF marker is searched for rather than using a fixed index, because the node
                // groups sit at index 3 for SPH rows and at index 5 for CIL rows.
                string[] sourceFields = dataGridView[(int)Column.movingReferenceFrame, i].Value.ToString().Split(";");
                int idx = Array.IndexOf(sourceFields, "MRF");
                // The field after MRF is "trajectory|reference"; either part may match the old
                // name, and both are checked.
                string[] references = sourceFields[idx + 1].Split('|');
                if (references[0] == oldNodeGroup)
                {
                    references[0] = newNodeGroup;
                    isUpdated = true;
                }

                if (references[1] == oldNodeGroup)
                {
                    references[1] = newNodeGroup;
                    isUpdated = true;
                }

                // The cell is rewritten only when a name changed; e.g. "SPH;5;MRF;A|B;10;..." with
                // A renamed to C becomes "SPH;5;MRF;C|B;10;...".
                if (isUpdated)
                {
                    sourceFields[idx + 1] = string.Join('|', references);
                    dataGridView[(int)Column.movingReferenceFrame, i].Value = string.Join(';', sourceFields);
                }
            }
        }
        /// <summary>
        /// Переименовывает группу 3D-элементов
        /// </summary>
        /// <remarks>Если вдруг в списке есть переименовываемая группа, то переименовывает в DataGridView</remarks>
        public void RenameElement3DGroup(string oldElement3DGroup, string newElement3DGroup)
        {
            cmbWeldZone.Items.Remove(oldElement3DGroup);
            cmbWeldZone.Items.Add(newElement3DGroup);

            // Only an exact match of the whole zone cell is replaced.
            for (int i = 0; i < dataGridView.Rows.Count; ++i)
                if (dataGridView[(int)Column.weldingArea, i].Value.ToString() == oldElement3DGroup)
                    dataGridView[(int)Column.weldingArea, i].Value = newElement3DGroup;
        }
        /// <summary>
        /// Удаляет группу узлов
        /// </summary>
        /// <remarks>Если вдруг в списке есть удаляемая группа, то удаляет из DataGridView</remarks>
        public void DeleteNodeGroup(string nodeGroup)
        {
            cmbTraj.Items.Remove(nodeGroup);
            cmbRef.Items.Remove(nodeGroup);

            // Rows are collected first and removed afterwards, since removing inside the index
            // loop would shift later rows down and skip some of them.
            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();
            for (int i = 0; i < dataGridView.Rows.Count; ++i)
            {
                string[] sourceFields = dataGridView[(int)Column.movingReferenceFrame, i].Value.ToString().Split(';');
                /* По определению в server-part:
                 * SPH = "SPH"         (Arc Weld Pool),                 SPH;Width=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                 * CIL = "CIL"         (Laser Weld, Electron Beam),     CIL;Length=Double;BottomDiam=Double;UpperDiam=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                 */
                string[] references;
                // With the stored layouts in CreateRowInfo, index 3 of an SPH row and index 5 of a
                // CIL row hold "trajectory|reference".
                if (sourceFields[0] == "SPH")
                    references = sourceFields[3].Split('|');
                else
                    references = sourceFields[5].Split('|');
                // A row is dropped when the deleted group is its trajectory or its reference.
                if (references[0] == nodeGroup || references[1] == nodeGroup)
                    rowsToRemove.Add(dataGridView.Rows[i]);
            }
            foreach (DataGridViewRow row in rowsToRemove)
                dataGridView.Rows.Remove(row);
        }
        /// <summary>
        /// Удаляет группу 3D-элементов
        /// </summary>
        /// <remarks>Если вдруг в списке есть удаляемая группа, то удаляет из DataGridView</remarks>
        public void DeleteElement3DGroup(string element3DGroup)
        {
            cmbWeldZone.Items.Remove(element3DGroup);

            // Same collect-then-remove pattern as DeleteNodeGroup, matching the zone cell exactly.
            List<DataGridViewRow> rowsToRemove = new List<DataGridViewRow>();
            for (int i = 0; i < dataGridView.Rows.Count; ++i)
                if (dataGridView[(int)Column.weldingArea, i].Value.ToString() == element3DGroup)
                    rowsToRemove.Add(dataGridView.Rows[i]);
            foreach (DataGridViewRow row in rowsToRemove)
                dataGridView.Rows.Remove(row);
        }
        /// <summary>
        /// Удаляет все группы и соответствующие строки из DataGridView
        /// </summary>
        public void DeleteAllGroups()
        {
            // The function list of cmbEnergyCalibration is left as it is; only the group lists and
            // all grid rows are cleared.
            cmbTraj.Items.Clear();
            cmbRef.Items.Clear();
            cmbWeldZone.Items.Clear();
            dataGridView.Rows.Clear();
        }
        #endregion

        /// <summary>
        /// Считывает данные о траектории
        /// </summary>
        /// <returns>Выдает данные, которые введены в ComboBox и TextBox.</returns>
        public string GetTrajectoryData()
        {
            // Also throws when both texts are empty. The exception is caught and shown by the Add
            // and Refresh handlers through CreateRowInfo.
            if (cmbTraj.Text.Equals(cmbRef.Text))
                throw new Exception(Resources.TrajectoryAndReferenceLineMustDiferExc);

            // Format: <TrajectoryNodeGroup>|<ReferenceNodeGroup>;<SPD>
            return cmbTraj.Text + "|" // set1
                + cmbRef.Text + ";" // set2
                + txbVelosity.Text; // set3
        }

        /// <summary>
        /// Валидация всех элементов панели
        /// </summary>
        /// <returns>Валидно ли введены значения в элементы панели</returns>
        public bool IsValidated()
        {
            // Every check is evaluated before the result is combined, so each editor's
            // IsValueValid runs even after one has failed.
            List<bool> checkerList = new List<bool>() {
                txbStartTime.IsValueValid(),
                txbVelosity.IsValueValid(),
                txbRotX.IsValueValid(),
                txbRotY.IsValueValid(),
                txbRotZ.IsValueValid(),
                txbShiftX.IsValueValid(),
                txbShiftY.IsValueValid(),
                txbShiftZ.IsValueValid(),
                cmbEnergyCalibration.IsValueValid(),
                cmbTraj.IsValueValid(),
                cmbRef.IsValueValid(),
                cmbWeldZone.IsValueValid(),
                chbEnergyCalibration.Checked ? cmbEnergyCalibration.IsValueValid() : true
            };
            // Only the editors of the selected welding kind are checked; the current and voltage
            // boxes are not part of the ARC checks.
            if (rdbARC.Checked)
            {
                checkerList.Add(txbARCWeldPool.IsValueValid());
                checkerList.Add(txbARCEnergy.IsValueValid());
            }
            else
            {
                checkerList.Add(txbLWPower.IsValueValid());
                checkerList.Add(txbLWBeamUpperDiam.IsValueValid());
                checkerList.Add(txbLWBeamBottomDiam.IsValueValid());
                checkerList.Add(txbLWBeamLenght.IsValueValid());
            }

            // True only when every collected check passed.
            return checkerList.All(x => x);
        }

        #region interface members
        /// <summary>
        /// Возвращает формулу для каждой строки dataGridView и необработанные в этом контроле строки.
        /// </summary>
        public IEnumerable<string> GetDataGridLines()
        {
            // Each row gives one line; e.g. power 3000 with "SPH;5;MRF;A|B;10;0|0|0|0|0|0", zone
            // Z, times 0 and 12 gives "Нагрев : 3000 SPH,X=VAR,Y=VAR,Z=VAR,Width=5
            // MRF(A|B,10,0|0|0|0|0|0) None Z 0 12".
            for (int i = 0; i < dataGridView.Rows.Count; i++)
            {
                // The line starts with the power from the heating column; the calibration column
                // is not written out.
                List<string> actionStrings = new List<string>() { dataGridView[(int)Column.heating, i].Value.ToString() };
                string[] sourceFields = dataGridView[(int)Column.movingReferenceFrame, i].Value.ToString().Split(';');

                /* По определению в server-part:
                 * SPH = "SPH"         (Arc Weld Pool),                 SPH;Width=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                 * CIL = "CIL"         (Laser Weld, Electron Beam),     CIL;Length=Double;BottomDiam=Double;UpperDiam=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                 */
                if (sourceFields[0] == "SPH")            // Arc Weld Pool
                {
                    actionStrings.Add("SPH,X=VAR,Y=VAR,Z=VAR,Width=" + sourceFields[1]);
                    actionStrings.Add($"MRF({sourceFields[3]},{sourceFields[4]},{sourceFields[5]})");
                }
                else if (sourceFields[0] == "CIL")    // Laser Weld, Electron Beam
                {
                    // Stored order is length;bottom;upper, while the emitted order is Length,
                    // UpperDiam, BottomDiam, which is the order Set_DataGridLines reads back.
                    actionStrings.Add($"CIL,X=VAR,Y=VAR,Z=VAR,Length={sourceFields[1]},UpperDiam={sourceFields[3]},BottomDiam={sourceFields[2]}");
                    actionStrings.Add($"MRF({sourceFields[5]},{sourceFields[6]},{sourceFields[7]})");
                }
                else
                    throw new Exception(Resources.UndefinedHeatKindForWeldingProcessExc);
                // Fixed placeholder in the fourth field; Set_DataGridLines skips this field when
                // reading.
                actionStrings.Add("None");
                actionStrings.Add(dataGridView[(int)Column.weldingArea, i].Value.ToString());
                actionStrings.Add(dataGridView[(int)Column.startTime, i].Value.ToString());
                actionStrings.Add(dataGridView[(int)Column.stopTime, i].Value.ToString());
                yield return DataName + " : " + string.Join<string>(' ', actionStrings);
            }

            // Side lines come after all grid rows and get the same prefix.
            foreach (var sideString in sideConditionsStrings)
                yield return DataName + " : " + sideString;
        }
        /// <summary>
        /// Each line must have exactly seven space-separated fields: power, heating, MRF, None,
        /// zone, start and stop; any other count throws ArgumentException. Rows are rebuilt in the
        /// stored layout used by CreateRowInfo.
        /// </summary>
        public void Set_DataGridLines(IEnumerable<string> lines)
        {
            // Update sideConditions 
            sideConditionsStrings.Clear();
            // Необрабатываемые в этом DataGridView actions (будут обрабатываться в других Control-ах) возвращаем в задачу

            List<string> rows = new List<string>();
            // Reused buffer for one row's cells; it is cleared after every line, including skipped
            // ones.
            List<string> cells = new List<string>(7);
            foreach (string line in lines)
            {
                // s_id heatingConditions movedFrame None weldingArea startTime stopTime
                string[] fields = line.Split(' ');
                if (fields.Length == 7)
                {
                    cells.Add(fields[0]);             // id: 1 
                    // Calibration is not part of the line format, so every loaded row gets "*",
                    // meaning no calibration.
                    cells.Add("*");                    // calibration: 2
                    // heatingConditions: [SPH|CIL] x0=0.0 y0=0.0 z0=0.0 v1=10.0 v2=20.0
                    string[] heatingConditions = fields[1].Split(',');
                    // movedFrame: MRF(<TrajectoryNodeGroup>|<ReferenceNodeGroup>,<SPD>,<ShiftX>|<ShiftY>|<ShiftZ>|<RotateX>|<RotateY>|<RotateZ>)
                    string movedFrame = fields[2].Replace("MRF(", "").Replace(")", "").Replace(',', ';');
                    // The heating tokens are kind,X,Y,Z, then parameters, so Width and Length are
                    // at index 4. For movedFrame, "MRF(A|B,10,0|0|0|0|0|0)" becomes
                    // "A|B;10;0|0|0|0|0|0", the layout CreateRowInfo stores after MRF.
                    if (heatingConditions[0] == "SPH")   // Arc Weld Pool
                        cells.Add("SPH" + ';' +
                            heatingConditions[4].Replace("Width=", "") + ';' +
                            "MRF" + ';' +
                            movedFrame); // Format: SPH;Width=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                    else if (heatingConditions[0] == "CIL") // Laser Weld, Electron Beam
                        cells.Add("CIL" + ';' +
                            heatingConditions[4].Replace("Length=", "") + ';' +
                            heatingConditions[6].Replace("BottomDiam=", "") + ';' +
                            heatingConditions[5].Replace("UpperDiam=", "") + ';' +
                            "MRF" + ';' + movedFrame); // Format: CIL;Length=Double;BottomDiam=Double;UpperDiam=Double;MRF(TrajectoryNodeGroup,ReferenceNodeGroup, ...)
                    else
                    {
                        // Unknown heating kinds are kept whole and the partly filled cells are
                        // thrown away.
                        sideConditionsStrings.Add(line);
                        cells.Clear();
                        continue;
                    }

                    // Field 3 ("None") is skipped, so the row gets six cells matching the six grid
                    // columns.
                    cells.Add(fields[4]);             // weldingArea: 4
                    cells.Add(fields[5]);             // startTime: 5
                    cells.Add(fields[6]);             // stopTime: 6
                    // Cells are joined with spaces, so no cell may contain a space.
                    rows.Add(string.Join<string>(' ', cells));
                    cells.Clear();
                }
                else throw new ArgumentException(string.Format("", line));
            }
            // The grid's own Set_DataGridLines receives one space-joined string per row.
            dataGridView.Set_DataGridLines(rows);
        }
        #endregion

        /// <summary>
        /// Формирует строку описания конкретного источника нагрева для вывода в DataGrisdView
        /// </summary>
        private string[] CreateRowInfo()
        {
            // Stored MRF part: "traj|ref;velocity;sx|sy|sz|rx|ry|rz". GetTrajectoryData throws
            // first if trajectory and reference are equal.
            string mrf = GetTrajectoryData() + ";" +
                $"{txbShiftX.Text}|{txbShiftY.Text}|{txbShiftZ.Text}|{txbRotX.Text}|{txbRotY.Text}|{txbRotZ.Text}";

            float power = 0;
            string specifyLine = "";
            string equationStr;
            if (rdbARC.Checked)
            {
                // float.Parse throws on text that is not a number; the Add and Refresh handlers
                // catch this and show its message.
                power = float.Parse(txbARCEnergy.Text);
                // The grid stores only the pool width; the equation built below for the callback
                // also carries Pulse=1.
                specifyLine = "SPH;" + txbARCWeldPool.Text;
                // SPH — источник тепла типа дуговая сварка, 
                // Width — ширина сварочной ванны
                equationStr = "SPH,X=VAR,Y=VAR,Z=VAR,Width=" + txbARCWeldPool.Text + ",Pulse=1"; // 0 – непрерывный нагрев, 1 – импульсный.
            }
            else
            {
                power = float.Parse(txbLWPower.Text);
                // Stored as length;bottom;upper, the order DataGridView_RowHeaderMouseClick and
                // GetDataGridLines read.
                specifyLine = $"CIL;{txbLWBeamLenght.Text};{txbLWBeamBottomDiam.Text};{txbLWBeamUpperDiam.Text}";
                // Length – длина пучка, 
                // UpperDiam – диаметр пучка в верхней части формы, BottomDiam – диаметр пучка в нижней части формы.
                equationStr = $"CIL,X=VAR,Y=VAR,Z=VAR,Length={txbLWBeamLenght.Text},UpperDiam={txbLWBeamUpperDiam.Text},BottomDiam={txbLWBeamBottomDiam.Text}";
            }
            // MRF — set поле задающее подвижную опорную систему координат, само поле опционально. 
            string movedFrame = $"MRF({cmbTraj.Text}|{cmbRef.Text},{txbVelosity.Text},{txbShiftX.Text}|{txbShiftY.Text}|{txbShiftZ.Text}|{txbRotX.Text}|{txbRotY.Text}|{txbRotZ.Text})";

            // An empty calibration is stored as "*", which DataGridView_RowHeaderMouseClick reads
            // as no calibration.
            string energyCalibration = cmbEnergyCalibration.Text.Length == 0 ? "*" : cmbEnergyCalibration.Text;

            float endTime;
            // Default end time is start + 1; e.g. start "2.5" gives 3.5, and an unparsable start
            // gives 1.
            endTime = (float.TryParse(txbStartTime.Text, out float f) ? f : 0) + 1;

            float stopTime = 0;
            if (CalculateHeatSourceMotionTime != null)
                stopTime = CalculateHeatSourceMotionTime($"{DataName} : {power} {equationStr} {movedFrame} None {cmbWeldZone.Text} {txbStartTime.Text} {endTime}");
            // E.g. with start 2.5 and the callback returning -1 or absent, the row gets stop time
            // 3.5.
            if (stopTime == 0 || stopTime == -1) stopTime = endTime;

            // Cell order must match the Column enum: power, calibration, source description, zone,
            // start, stop.
            return new string[] {
                power.ToString(), // мощность
                energyCalibration,
                specifyLine + ";" + "MRF" + ';' + mrf,
                cmbWeldZone.Text,
                txbStartTime.Text,
                stopTime.ToString()
            };
        }
        /// <summary>
        /// Shows only the editor table of the selected welding kind: both tables share one
        /// location, the other one is collapsed to zero height and the active one is brought to
        /// front.
        /// </summary>
        private void BringToFrontSizedWC()
        {
            if (rdbARC.Checked)
            {
                // изменяем размеры контрола
                grbWeldRegime.Size = new Size(Width, tlpARC.PreferredSize.Height + tlpWelding.PreferredSize.Height + 29);

                tlpARC.Size = grbWeldRegime.Size - new Size(0, tlpWelding.PreferredSize.Height);
                // Label column width follows the model area table so labels line up across group
                // boxes.
                tlpARC.ColumnStyles[0].Width = tlpModelArea.ColumnStyles[0].Width;

                tlpLW.Size = new Size(grbWeldRegime.Size.Width, 0);
                tlpLW.Location = tlpARC.Location;
                tlpARC.BringToFront();
            }
            else
            {
                // изменяем размеры контрола
                grbWeldRegime.Size = new Size(Width, tlpLW.PreferredSize.Height + tlpWelding.PreferredSize.Height + 29);

                tlpLW.Size = grbWeldRegime.Size - new Size(0, tlpWelding.PreferredSize.Height);
                tlpLW.ColumnStyles[0].Width = tlpModelArea.ColumnStyles[0].Width;
                tlpLW.Location = tlpARC.Location;

                tlpARC.Size = new Size(grbWeldRegime.Size.Width, 0);
                tlpLW.BringToFront();
            }
        }
        /// <summary>
        /// Works as a toggle: if the help window is already open it is closed and nothing new is
        /// shown, so a second click on an info button closes it.
        /// </summary>
        public void CreatePictureBox(Bitmap image, Point location)
        {
            var openForms = Application.OpenForms.Cast<Form>().Where(x => x.Name.Equals("frmWeldingRegime"));
            if (openForms.Count() > 0)
            {
                openForms.First().Close();
                return;
            }

            Form helpForm = new Form();
            helpForm.AutoSize = false;
            helpForm.ShowIcon = false;
            helpForm.Name = "frmWeldingRegime";
            helpForm.StartPosition = FormStartPosition.CenterScreen;

            PictureBox pictureBox = new PictureBox
            {
                Dock = DockStyle.Fill,
                Image = image,
                SizeMode = PictureBoxSizeMode.StretchImage,
                Size = image.Size
            };

            // The window is sized to the image's own pixel size.
            helpForm.ClientSize = pictureBox.Size;
            helpForm.Controls.Add(pictureBox);
            helpForm.TopMost = true;
            helpForm.Show();
        }
        /// <summary>
        /// Called for the owner-drawn combos; e.Index is negative when there is no item to draw,
        /// e.g. for an empty list.
        /// </summary>
        private void DrawItem(ComboBox cmb, System.Windows.Forms.DrawItemEventArgs e)
        {
            // Проверяем, что индекс в пределах списка items
            if (e.Index < 0) return;

            // Отрисуем фон элемента с учетом его выбора.
            e.DrawBackground();

            // Получим текст элемента
            string itemText = cmb.Items[e.Index]?.ToString() ?? string.Empty;

            // Отрисуем текст
            TextRenderer.DrawText(e.Graphics, itemText, cmb.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);

            // Отрисуем рамку вокруг элемента в случае выделения элемента
            e.DrawFocusRectangle();
        }

        #region Events Handlers
        private void AddButton_Click(object sender, EventArgs e)
        {
            // Invalid input adds nothing and shows no message here.
            if (!IsValidated()) return;
            try
            {
                dataGridView.Rows.Add(CreateRowInfo());
                // Any loaded row is no longer tied to the editors after an add, so Refresh is
                // turned off until a row header is clicked again.
                btnRefresh.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void RefreshButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!IsValidated())
                    return;
                // Throws when no row is selected, which lands in the message box. The new row is
                // built before the old one is removed, so a failure in CreateRowInfo leaves the
                // selected row in place. The replacement goes at the end of the grid.
                var selectedRow = dataGridView.SelectedRows[0];
                dataGridView.Rows.Add(CreateRowInfo());
                dataGridView.Rows.Remove(selectedRow);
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
                // Switching the kind first shows the right editor table; rows of any other kind
                // are ignored.
                if (dataGridView[(int)Column.movingReferenceFrame, e.RowIndex].Value.ToString().Split(';')[0] == "SPH")
                    rdbARC_Click(sender, e);
                else if (dataGridView[(int)Column.movingReferenceFrame, e.RowIndex].Value.ToString().Split(';')[0] == "CIL")
                    rdbLW_Click(sender, e);
                else return;

                // The power is copied into the energy box of the matching kind; switching to ARC
                // also clears current and voltage.
                var power = dataGridView[(int)Column.heating, e.RowIndex].Value.ToString();
                var torch = dataGridView[(int)Column.movingReferenceFrame, e.RowIndex].Value.ToString().Split(';');
                if (torch[0] == "SPH")
                {
                    txbARCEnergy.Text = power;
                    txbARCWeldPool.Text = torch[1];
                }
                else if (torch[0] == "CIL")
                {
                    txbLWPower.Text = power;
                    txbLWBeamLenght.Text = torch[1];
                    txbLWBeamBottomDiam.Text = torch[2];
                    txbLWBeamUpperDiam.Text = torch[3];
                }

                cmbWeldZone.Text = dataGridView[(int)Column.weldingArea, e.RowIndex].Value.ToString();

                string energyCalibration = dataGridView[(int)Column.calibration, e.RowIndex].Value.ToString();
                // "*" means no calibration, so the checkbox and combo are turned off and the text
                // cleared.
                chbEnergyCalibration.Checked = energyCalibration != "*";
                cmbEnergyCalibration.Enabled = energyCalibration != "*";
                cmbEnergyCalibration.Text = energyCalibration != "*" ? energyCalibration : "";

                txbStartTime.Text = dataGridView[(int)Column.startTime, e.RowIndex].Value.ToString();
                // These conversions throw on non-numeric cell text, which ends in the message box
                // after part of the editors is already filled.
                float rstopTime = Convert.ToSingle(dataGridView[(int)Column.stopTime, e.RowIndex].Value.ToString());
                float rstartTime = Convert.ToSingle(txbStartTime.Text);

                string[] local = dataGridView[(int)Column.movingReferenceFrame, e.RowIndex].Value.ToString().Split(';');
                // Fields after MRF are: "traj|ref", velocity, then six values in the order shift
                // X, Y, Z, rotation X, Y, Z.
                int i = Array.IndexOf(local, "MRF");
                string[] moveparams = local[i + 1].Split('|');
                cmbTraj.Text = moveparams[0];
                cmbRef.Text = moveparams[1];
                txbVelosity.Text = local[i + 2];

                string[] shiftparams = local[i + 3].Split('|');
                txbShiftX.Text = shiftparams[0];
                txbShiftY.Text = shiftparams[1];
                txbShiftZ.Text = shiftparams[2];
                txbRotX.Text = shiftparams[3];
                txbRotY.Text = shiftparams[4];
                txbRotZ.Text = shiftparams[5];

                // Refresh is only allowed after a row has been loaded into the editors.
                btnRefresh.Enabled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void dataGridView_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // New rows start with stop time "0", the same value the stop column shows for a null
            // cell.
            e.Row.Cells[(int)Column.stopTime].Value = "0";
        }
        private void ChbEnergyCalib_CheckedChanged(object sender, EventArgs e)
        {
            if (chbEnergyCalibration.Checked)
            {
                cmbEnergyCalibration.Enabled = true;
            }
            else
            {
                // Unchecking clears the function, so CreateRowInfo stores "*" for the next row.
                cmbEnergyCalibration.Text = "";
                cmbEnergyCalibration.Enabled = false;
            }
        }
        private void dataGridView_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // The menu opens at the grid's top-left corner on screen, not at the cursor.
                Point ps = dataGridView.PointToScreen(Point.Empty);
                contextMenuStrip.Show(ps);
            }
        }
        private void ClearSelectedRows(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
                dataGridView.Rows.RemoveAt(row.Index);
            // A loaded row may have been removed, so Refresh is turned off.
            btnRefresh.Enabled = false;
        }
        private void btnClearAll_Click(object sender, EventArgs e)
        {
            dataGridView.Rows.Clear();
            btnRefresh.Enabled = false;
        }
        private void OnUserDeletedRows(object sender, EventArgs e)
        {
            btnRefresh.Enabled = false;
        }
        /// <summary>
        /// Public so other code can switch the kind; current and voltage are cleared because they
        /// only feed the energy box.
        /// </summary>
        public void rdbARC_Click(object sender, EventArgs e)
        {
            rdbLW.Checked = false;
            rdbARC.Checked = true;
            tlpLW.Visible = false;
            tlpARC.Visible = true;
            txbARCI.Text = "";
            txbARCU.Text = "";

            BringToFrontSizedWC();
        }
        public void rdbLW_Click(object sender, EventArgs e)
        {
            rdbLW.Checked = true;
            rdbARC.Checked = false;
            tlpARC.Visible = false;
            tlpLW.Visible = true;

            BringToFrontSizedWC();
        }
        private void WeldingHeatingControl_Load(object sender, EventArgs e)
        {
            // Sizes are recomputed on load and on every resize because the group box width follows
            // the control's width.
            BringToFrontSizedWC();
        }
        private void WeldingHeatingControl_Resize(object sender, EventArgs e)
        {
            BringToFrontSizedWC();
        }
        private void btnARCInfo_Click(object sender, EventArgs e)
        {
            CreatePictureBox(Resources.Arc_new, new Point(Width / 2, btnARCInfo.Location.Y));
        }
        private void btnLWInfo_Click(object sender, EventArgs e)
        {
            CreatePictureBox(Resources.LW, new Point(Width / 2, btnLWInfo.Location.Y));
        }
        /// <summary>
        /// Value of the current, voltage or energy box when it got focus; the Leave handlers
        /// compare against it to act only on real edits.
        /// </summary>
        private string oldArcValue = "";
        private void txb_Enter_SaveOldValue(object sender, EventArgs e)
        {
            oldArcValue = ((TextBoxEx)sender).Text;
        }
        private void subParameter_Leave(object sender, EventArgs e)
        {
            // Energy is recomputed as current × voltage only when both are valid and filled and
            // the box being left was changed; e.g. 150 and 20 give 3000.
            if (txbARCI.IsValueValid() && txbARCU.IsValueValid()
                && !string.IsNullOrEmpty(txbARCI.Text) && !string.IsNullOrEmpty(txbARCU.Text)
                && ((TextBoxEx)sender).Text != oldArcValue)
            {
                txbARCEnergy.Text = (float.Parse(txbARCI.Text) * float.Parse(txbARCU.Text)).ToString();
            }
        }
        private void txbEnergy_Leave(object sender, EventArgs e)
        {
            // A changed energy clears current and voltage so they no longer disagree with it.
            if (txbARCEnergy.IsValueValid() && txbARCEnergy.Text != oldArcValue)
            {
                txbARCI.Text = "";
                txbARCU.Text = "";
            }
        }
        private void cmbWeldZone_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Each combo passes itself because DrawItem reads that combo's items and font.
            DrawItem(cmbWeldZone, e);
        }
        private void cmbTraj_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbTraj, e);
        }
        private void cmbRef_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbRef, e);
        }
        private void cmbEnergyCalibration_DrawItem(object sender, DrawItemEventArgs e)
        {
            DrawItem(cmbEnergyCalibration, e);
        }
        #endregion
    }
}
