namespace Masters.SegmentHeating
{
    using Masters.Shared;

    partial class WSJMaster
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WSJMaster));
            tlpSegmentHeating = new TableLayoutPanel();
            grbParametrs = new GroupBox();
            tlpParametrs = new TableLayoutPanel();
            lblHeatingScript = new Label();
            lblSegments = new Label();
            tableLayoutPanel4 = new TableLayoutPanel();
            txbHeatingScript = new UserControlsEx.TextBoxEx(components);
            btnLoadScript = new Button();
            imgLButtons = new ImageList(components);
            nudSegments = new NumericUpDown();
            lblStartTime = new Label();
            lblHeatingTime = new Label();
            txbHeatingTime = new UserControlsEx.TextBoxEx(components);
            txbStartTime = new UserControlsEx.TextBoxEx(components);
            grbGeom = new GroupBox();
            tlpGeom = new TableLayoutPanel();
            cmbHeatingZone = new UserControlsEx.ComboBoxEx(components);
            cmbRefLine = new UserControlsEx.ComboBoxEx(components);
            lblTrajectory = new Label();
            cmbTrajectory = new UserControlsEx.ComboBoxEx(components);
            lblRefLine = new Label();
            lblHeatingZone = new Label();
            grbSource = new GroupBox();
            tlpSource = new TableLayoutPanel();
            nudEfficiency = new NumericUpDown();
            txbSourceDepth = new UserControlsEx.TextBoxEx(components);
            label1 = new Label();
            tlpShiftRotation = new TableLayoutPanel();
            txbRotZ = new UserControlsEx.TextBoxEx(components);
            lblRotZ = new Label();
            txbRotY = new UserControlsEx.TextBoxEx(components);
            lblRotY = new Label();
            txbRotX = new UserControlsEx.TextBoxEx(components);
            lblShiftX = new Label();
            txbShiftX = new UserControlsEx.TextBoxEx(components);
            lblRotX = new Label();
            lblShiftY = new Label();
            lblShiftZ = new Label();
            txbShiftY = new UserControlsEx.TextBoxEx(components);
            txbShiftZ = new UserControlsEx.TextBoxEx(components);
            lblWidth = new Label();
            lblDepth = new Label();
            txbSourceWidth = new UserControlsEx.TextBoxEx(components);
            lblPower = new Label();
            label3 = new Label();
            txbPower = new UserControlsEx.TextBoxEx(components);
            dgvPreview = new UserControlsEx.DataGridViewEx(components);
            InputPower = new DataGridViewTextBoxColumn();
            CalculatedPower = new DataGridViewTextBoxColumn();
            Efficiency = new DataGridViewTextBoxColumn();
            Script = new DataGridViewTextBoxColumn();
            Segments = new DataGridViewTextBoxColumn();
            Trajectory = new DataGridViewTextBoxColumn();
            Group = new DataGridViewTextBoxColumn();
            Source = new DataGridViewTextBoxColumn();
            GlobalShift = new DataGridViewTextBoxColumn();
            Start = new DataGridViewTextBoxColumn();
            Stop = new DataGridViewTextBoxColumn();
            btnGenerate = new Button();
            panel1 = new Panel();
            btnClearAll = new ButtonInfoEx();
            btnDeleteSelected = new ButtonInfoEx();
            addRowButton = new ButtonInfoEx();
            btnRefresh = new ButtonInfoEx();
            tlpSegmentHeating.SuspendLayout();
            grbParametrs.SuspendLayout();
            tlpParametrs.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudSegments).BeginInit();
            grbGeom.SuspendLayout();
            tlpGeom.SuspendLayout();
            grbSource.SuspendLayout();
            tlpSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)nudEfficiency).BeginInit();
            tlpShiftRotation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPreview).BeginInit();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // tlpSegmentHeating
            // 
            resources.ApplyResources(tlpSegmentHeating, "tlpSegmentHeating");
            tlpSegmentHeating.Controls.Add(grbParametrs, 0, 1);
            tlpSegmentHeating.Controls.Add(grbGeom, 0, 0);
            tlpSegmentHeating.Controls.Add(grbSource, 0, 2);
            tlpSegmentHeating.Controls.Add(dgvPreview, 0, 4);
            tlpSegmentHeating.Controls.Add(btnGenerate, 0, 5);
            tlpSegmentHeating.Controls.Add(panel1, 0, 3);
            tlpSegmentHeating.Name = "tlpSegmentHeating";
            // 
            // grbParametrs
            // 
            grbParametrs.Controls.Add(tlpParametrs);
            resources.ApplyResources(grbParametrs, "grbParametrs");
            grbParametrs.Name = "grbParametrs";
            grbParametrs.TabStop = false;
            // 
            // tlpParametrs
            // 
            resources.ApplyResources(tlpParametrs, "tlpParametrs");
            tlpParametrs.Controls.Add(lblHeatingScript, 0, 0);
            tlpParametrs.Controls.Add(lblSegments, 0, 1);
            tlpParametrs.Controls.Add(tableLayoutPanel4, 1, 0);
            tlpParametrs.Controls.Add(nudSegments, 1, 1);
            tlpParametrs.Controls.Add(lblStartTime, 0, 4);
            tlpParametrs.Controls.Add(lblHeatingTime, 0, 5);
            tlpParametrs.Controls.Add(txbHeatingTime, 1, 5);
            tlpParametrs.Controls.Add(txbStartTime, 1, 4);
            tlpParametrs.Name = "tlpParametrs";
            // 
            // lblHeatingScript
            // 
            resources.ApplyResources(lblHeatingScript, "lblHeatingScript");
            lblHeatingScript.Name = "lblHeatingScript";
            // 
            // lblSegments
            // 
            resources.ApplyResources(lblSegments, "lblSegments");
            lblSegments.Name = "lblSegments";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(txbHeatingScript, 0, 0);
            tableLayoutPanel4.Controls.Add(btnLoadScript, 1, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // txbHeatingScript
            // 
            resources.ApplyResources(txbHeatingScript, "txbHeatingScript");
            txbHeatingScript.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbHeatingScript.IsValidating = true;
            txbHeatingScript.Name = "txbHeatingScript";
            txbHeatingScript.UserRegExCheck = null;
            txbHeatingScript.UserRegExCheckErrorMessage = null;
            // 
            // btnLoadScript
            // 
            resources.ApplyResources(btnLoadScript, "btnLoadScript");
            btnLoadScript.ImageList = imgLButtons;
            btnLoadScript.Name = "btnLoadScript";
            btnLoadScript.UseVisualStyleBackColor = true;
            btnLoadScript.Click += btnLoadScript_Click;
            // 
            // imgLButtons
            // 
            imgLButtons.ColorDepth = ColorDepth.Depth32Bit;
            imgLButtons.ImageStream = (ImageListStreamer)resources.GetObject("imgLButtons.ImageStream");
            imgLButtons.TransparentColor = Color.Transparent;
            imgLButtons.Images.SetKeyName(0, "Загрузить.png");
            imgLButtons.Images.SetKeyName(1, "Добавить раздел.png");
            imgLButtons.Images.SetKeyName(2, "Обновить.png");
            imgLButtons.Images.SetKeyName(3, "Удалить все ряды.png");
            imgLButtons.Images.SetKeyName(4, "Удалить раздел.png");
            // 
            // nudSegments
            // 
            resources.ApplyResources(nudSegments, "nudSegments");
            nudSegments.Maximum = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
            nudSegments.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudSegments.Name = "nudSegments";
            nudSegments.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // lblStartTime
            // 
            resources.ApplyResources(lblStartTime, "lblStartTime");
            lblStartTime.Name = "lblStartTime";
            // 
            // lblHeatingTime
            // 
            resources.ApplyResources(lblHeatingTime, "lblHeatingTime");
            lblHeatingTime.Name = "lblHeatingTime";
            // 
            // txbHeatingTime
            // 
            resources.ApplyResources(txbHeatingTime, "txbHeatingTime");
            txbHeatingTime.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbHeatingTime.IsValidating = true;
            txbHeatingTime.Name = "txbHeatingTime";
            txbHeatingTime.UserRegExCheck = null;
            txbHeatingTime.UserRegExCheckErrorMessage = null;
            // 
            // txbStartTime
            // 
            resources.ApplyResources(txbStartTime, "txbStartTime");
            txbStartTime.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbStartTime.IsValidating = true;
            txbStartTime.Name = "txbStartTime";
            txbStartTime.UserRegExCheck = null;
            txbStartTime.UserRegExCheckErrorMessage = null;
            // 
            // grbGeom
            // 
            grbGeom.Controls.Add(tlpGeom);
            resources.ApplyResources(grbGeom, "grbGeom");
            grbGeom.Name = "grbGeom";
            grbGeom.TabStop = false;
            // 
            // tlpGeom
            // 
            resources.ApplyResources(tlpGeom, "tlpGeom");
            tlpGeom.Controls.Add(cmbHeatingZone, 1, 2);
            tlpGeom.Controls.Add(cmbRefLine, 1, 1);
            tlpGeom.Controls.Add(lblTrajectory, 0, 0);
            tlpGeom.Controls.Add(cmbTrajectory, 1, 0);
            tlpGeom.Controls.Add(lblRefLine, 0, 1);
            tlpGeom.Controls.Add(lblHeatingZone, 0, 2);
            tlpGeom.Name = "tlpGeom";
            // 
            // cmbHeatingZone
            // 
            resources.ApplyResources(cmbHeatingZone, "cmbHeatingZone");
            cmbHeatingZone.DrawMode = DrawMode.OwnerDrawFixed;
            cmbHeatingZone.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHeatingZone.FormattingEnabled = true;
            cmbHeatingZone.InputType = UserControlsEx.CMBInputType.Default;
            cmbHeatingZone.IsValidating = true;
            cmbHeatingZone.Name = "cmbHeatingZone";
            cmbHeatingZone.UserRegExCheck = null;
            cmbHeatingZone.UserRegExCheckErrorMessage = null;
            cmbHeatingZone.DrawItem += cmbHeatingZone_DrawItem;
            // 
            // cmbRefLine
            // 
            resources.ApplyResources(cmbRefLine, "cmbRefLine");
            cmbRefLine.DrawMode = DrawMode.OwnerDrawFixed;
            cmbRefLine.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbRefLine.FormattingEnabled = true;
            cmbRefLine.InputType = UserControlsEx.CMBInputType.Default;
            cmbRefLine.IsValidating = true;
            cmbRefLine.Name = "cmbRefLine";
            cmbRefLine.UserRegExCheck = null;
            cmbRefLine.UserRegExCheckErrorMessage = null;
            cmbRefLine.DrawItem += cmbRefLine_DrawItem;
            // 
            // lblTrajectory
            // 
            resources.ApplyResources(lblTrajectory, "lblTrajectory");
            lblTrajectory.Name = "lblTrajectory";
            // 
            // cmbTrajectory
            // 
            resources.ApplyResources(cmbTrajectory, "cmbTrajectory");
            cmbTrajectory.DrawMode = DrawMode.OwnerDrawFixed;
            cmbTrajectory.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbTrajectory.FormattingEnabled = true;
            cmbTrajectory.InputType = UserControlsEx.CMBInputType.Default;
            cmbTrajectory.IsValidating = true;
            cmbTrajectory.Name = "cmbTrajectory";
            cmbTrajectory.UserRegExCheck = null;
            cmbTrajectory.UserRegExCheckErrorMessage = null;
            cmbTrajectory.DrawItem += cmbTrajectory_DrawItem;
            // 
            // lblRefLine
            // 
            resources.ApplyResources(lblRefLine, "lblRefLine");
            lblRefLine.Name = "lblRefLine";
            // 
            // lblHeatingZone
            // 
            resources.ApplyResources(lblHeatingZone, "lblHeatingZone");
            lblHeatingZone.Name = "lblHeatingZone";
            // 
            // grbSource
            // 
            grbSource.Controls.Add(tlpSource);
            resources.ApplyResources(grbSource, "grbSource");
            grbSource.Name = "grbSource";
            grbSource.TabStop = false;
            // 
            // tlpSource
            // 
            resources.ApplyResources(tlpSource, "tlpSource");
            tlpSource.Controls.Add(nudEfficiency, 1, 1);
            tlpSource.Controls.Add(txbSourceDepth, 1, 3);
            tlpSource.Controls.Add(label1, 0, 4);
            tlpSource.Controls.Add(tlpShiftRotation, 1, 4);
            tlpSource.Controls.Add(lblWidth, 0, 2);
            tlpSource.Controls.Add(lblDepth, 0, 3);
            tlpSource.Controls.Add(txbSourceWidth, 1, 2);
            tlpSource.Controls.Add(lblPower, 0, 0);
            tlpSource.Controls.Add(label3, 0, 1);
            tlpSource.Controls.Add(txbPower, 1, 0);
            tlpSource.Name = "tlpSource";
            // 
            // nudEfficiency
            // 
            resources.ApplyResources(nudEfficiency, "nudEfficiency");
            nudEfficiency.DecimalPlaces = 2;
            nudEfficiency.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            nudEfficiency.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            nudEfficiency.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            nudEfficiency.Name = "nudEfficiency";
            nudEfficiency.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // txbSourceDepth
            // 
            resources.ApplyResources(txbSourceDepth, "txbSourceDepth");
            txbSourceDepth.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbSourceDepth.IsValidating = true;
            txbSourceDepth.Name = "txbSourceDepth";
            txbSourceDepth.UserRegExCheck = null;
            txbSourceDepth.UserRegExCheckErrorMessage = null;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tlpShiftRotation
            // 
            resources.ApplyResources(tlpShiftRotation, "tlpShiftRotation");
            tlpShiftRotation.Controls.Add(txbRotZ, 5, 1);
            tlpShiftRotation.Controls.Add(lblRotZ, 4, 1);
            tlpShiftRotation.Controls.Add(txbRotY, 3, 1);
            tlpShiftRotation.Controls.Add(lblRotY, 2, 1);
            tlpShiftRotation.Controls.Add(txbRotX, 1, 1);
            tlpShiftRotation.Controls.Add(lblShiftX, 0, 0);
            tlpShiftRotation.Controls.Add(txbShiftX, 1, 0);
            tlpShiftRotation.Controls.Add(lblRotX, 0, 1);
            tlpShiftRotation.Controls.Add(lblShiftY, 2, 0);
            tlpShiftRotation.Controls.Add(lblShiftZ, 4, 0);
            tlpShiftRotation.Controls.Add(txbShiftY, 3, 0);
            tlpShiftRotation.Controls.Add(txbShiftZ, 5, 0);
            tlpShiftRotation.Name = "tlpShiftRotation";
            // 
            // txbRotZ
            // 
            resources.ApplyResources(txbRotZ, "txbRotZ");
            txbRotZ.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbRotZ.IsValidating = true;
            txbRotZ.Name = "txbRotZ";
            txbRotZ.UserRegExCheck = null;
            txbRotZ.UserRegExCheckErrorMessage = null;
            // 
            // lblRotZ
            // 
            resources.ApplyResources(lblRotZ, "lblRotZ");
            lblRotZ.Name = "lblRotZ";
            // 
            // txbRotY
            // 
            resources.ApplyResources(txbRotY, "txbRotY");
            txbRotY.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbRotY.IsValidating = true;
            txbRotY.Name = "txbRotY";
            txbRotY.UserRegExCheck = null;
            txbRotY.UserRegExCheckErrorMessage = null;
            // 
            // lblRotY
            // 
            resources.ApplyResources(lblRotY, "lblRotY");
            lblRotY.Name = "lblRotY";
            // 
            // txbRotX
            // 
            resources.ApplyResources(txbRotX, "txbRotX");
            txbRotX.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbRotX.IsValidating = true;
            txbRotX.Name = "txbRotX";
            txbRotX.UserRegExCheck = null;
            txbRotX.UserRegExCheckErrorMessage = null;
            // 
            // lblShiftX
            // 
            resources.ApplyResources(lblShiftX, "lblShiftX");
            lblShiftX.Name = "lblShiftX";
            // 
            // txbShiftX
            // 
            resources.ApplyResources(txbShiftX, "txbShiftX");
            txbShiftX.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbShiftX.IsValidating = true;
            txbShiftX.Name = "txbShiftX";
            txbShiftX.UserRegExCheck = null;
            txbShiftX.UserRegExCheckErrorMessage = null;
            // 
            // lblRotX
            // 
            resources.ApplyResources(lblRotX, "lblRotX");
            lblRotX.Name = "lblRotX";
            // 
            // lblShiftY
            // 
            resources.ApplyResources(lblShiftY, "lblShiftY");
            lblShiftY.Name = "lblShiftY";
            // 
            // lblShiftZ
            // 
            resources.ApplyResources(lblShiftZ, "lblShiftZ");
            lblShiftZ.Name = "lblShiftZ";
            // 
            // txbShiftY
            // 
            resources.ApplyResources(txbShiftY, "txbShiftY");
            txbShiftY.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbShiftY.IsValidating = true;
            txbShiftY.Name = "txbShiftY";
            txbShiftY.UserRegExCheck = null;
            txbShiftY.UserRegExCheckErrorMessage = null;
            // 
            // txbShiftZ
            // 
            resources.ApplyResources(txbShiftZ, "txbShiftZ");
            txbShiftZ.InputType = UserControlsEx.TXTBoxInputType.Decimal;
            txbShiftZ.IsValidating = true;
            txbShiftZ.Name = "txbShiftZ";
            txbShiftZ.UserRegExCheck = null;
            txbShiftZ.UserRegExCheckErrorMessage = null;
            // 
            // lblWidth
            // 
            resources.ApplyResources(lblWidth, "lblWidth");
            lblWidth.Name = "lblWidth";
            // 
            // lblDepth
            // 
            resources.ApplyResources(lblDepth, "lblDepth");
            lblDepth.Name = "lblDepth";
            // 
            // txbSourceWidth
            // 
            resources.ApplyResources(txbSourceWidth, "txbSourceWidth");
            txbSourceWidth.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbSourceWidth.IsValidating = true;
            txbSourceWidth.Name = "txbSourceWidth";
            txbSourceWidth.UserRegExCheck = null;
            txbSourceWidth.UserRegExCheckErrorMessage = null;
            // 
            // lblPower
            // 
            resources.ApplyResources(lblPower, "lblPower");
            lblPower.Name = "lblPower";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // txbPower
            // 
            resources.ApplyResources(txbPower, "txbPower");
            txbPower.InputType = UserControlsEx.TXTBoxInputType.Default;
            txbPower.IsValidating = true;
            txbPower.Name = "txbPower";
            txbPower.UserRegExCheck = null;
            txbPower.UserRegExCheckErrorMessage = null;
            // 
            // dgvPreview
            // 
            dgvPreview.AllowUserToAddRows = false;
            dgvPreview.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvPreview.Columns.AddRange(new DataGridViewColumn[] { InputPower, CalculatedPower, Efficiency, Script, Segments, Trajectory, Group, Source, GlobalShift, Start, Stop });
            resources.ApplyResources(dgvPreview, "dgvPreview");
            dgvPreview.Name = "dgvPreview";
            dgvPreview.RowHeaderMouseClick += dgvPreview_RowHeaderMouseClick;
            dgvPreview.UserDeletingRow += dgvPreview_UserDeletingRow;
            // 
            // InputPower
            // 
            InputPower.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            InputPower.FillWeight = 75F;
            resources.ApplyResources(InputPower, "InputPower");
            InputPower.Name = "InputPower";
            InputPower.ReadOnly = true;
            // 
            // CalculatedPower
            // 
            CalculatedPower.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(CalculatedPower, "CalculatedPower");
            CalculatedPower.Name = "CalculatedPower";
            CalculatedPower.ReadOnly = true;
            // 
            // Efficiency
            // 
            Efficiency.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Efficiency.FillWeight = 80F;
            resources.ApplyResources(Efficiency, "Efficiency");
            Efficiency.Name = "Efficiency";
            Efficiency.ReadOnly = true;
            // 
            // Script
            // 
            Script.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Script.FillWeight = 75F;
            resources.ApplyResources(Script, "Script");
            Script.Name = "Script";
            Script.ReadOnly = true;
            // 
            // Segments
            // 
            Segments.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Segments.FillWeight = 75F;
            resources.ApplyResources(Segments, "Segments");
            Segments.Name = "Segments";
            Segments.ReadOnly = true;
            // 
            // Trajectory
            // 
            Trajectory.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(Trajectory, "Trajectory");
            Trajectory.Name = "Trajectory";
            Trajectory.ReadOnly = true;
            // 
            // Group
            // 
            Group.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            Group.FillWeight = 75F;
            resources.ApplyResources(Group, "Group");
            Group.Name = "Group";
            Group.ReadOnly = true;
            // 
            // Source
            // 
            Source.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(Source, "Source");
            Source.Name = "Source";
            Source.ReadOnly = true;
            // 
            // GlobalShift
            // 
            GlobalShift.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(GlobalShift, "GlobalShift");
            GlobalShift.Name = "GlobalShift";
            GlobalShift.ReadOnly = true;
            // 
            // Start
            // 
            Start.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(Start, "Start");
            Start.Name = "Start";
            Start.ReadOnly = true;
            // 
            // Stop
            // 
            Stop.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(Stop, "Stop");
            Stop.Name = "Stop";
            Stop.ReadOnly = true;
            // 
            // btnGenerate
            // 
            resources.ApplyResources(btnGenerate, "btnGenerate");
            btnGenerate.Name = "btnGenerate";
            btnGenerate.UseVisualStyleBackColor = true;
            btnGenerate.Click += btnGenerate_Click;
            // 
            // panel1
            // 
            panel1.Controls.Add(btnClearAll);
            panel1.Controls.Add(btnDeleteSelected);
            panel1.Controls.Add(addRowButton);
            panel1.Controls.Add(btnRefresh);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // btnClearAll
            // 
            resources.ApplyResources(btnClearAll, "btnClearAll");
            btnClearAll.ImageList = imgLButtons;
            btnClearAll.Name = "btnClearAll";
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += btnClearAll_Click;
            // 
            // btnDeleteSelected
            // 
            resources.ApplyResources(btnDeleteSelected, "btnDeleteSelected");
            btnDeleteSelected.ImageList = imgLButtons;
            btnDeleteSelected.Name = "btnDeleteSelected";
            btnDeleteSelected.UseVisualStyleBackColor = true;
            btnDeleteSelected.Click += btnDeleteSelected_Click;
            // 
            // addRowButton
            // 
            resources.ApplyResources(addRowButton, "addRowButton");
            addRowButton.ImageList = imgLButtons;
            addRowButton.Name = "addRowButton";
            addRowButton.UseVisualStyleBackColor = true;
            addRowButton.Click += addRowButton_Click;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.ImageList = imgLButtons;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += btnRefresh_Click;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(tlpSegmentHeating);
            Name = "WSJMaster";
            tlpSegmentHeating.ResumeLayout(false);
            grbParametrs.ResumeLayout(false);
            tlpParametrs.ResumeLayout(false);
            tlpParametrs.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudSegments).EndInit();
            grbGeom.ResumeLayout(false);
            tlpGeom.ResumeLayout(false);
            tlpGeom.PerformLayout();
            grbSource.ResumeLayout(false);
            tlpSource.ResumeLayout(false);
            tlpSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)nudEfficiency).EndInit();
            tlpShiftRotation.ResumeLayout(false);
            tlpShiftRotation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvPreview).EndInit();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        private TableLayoutPanel tlpSegmentHeating;
        private GroupBox grbParametrs;
        private GroupBox grbGeom;
        private TableLayoutPanel tlpGeom;
        private TableLayoutPanel tlpParametrs;
        private Label lblHeatingScript;
        private Label lblTrajectory;
        private UserControlsEx.ComboBoxEx cmbTrajectory;
        private Label lblSegments;
        private Label lblHeatingTime;
        private Label lblRefLine;
        private Label lblHeatingZone;
        private Label lblIntervals;
        private TableLayoutPanel tableLayoutPanel4;
        private UserControlsEx.TextBoxEx txbHeatingScript;
        private Button btnLoadScript;
        private ImageList imgLButtons;
        private UserControlsEx.ComboBoxEx cmbHeatingZone;
        private UserControlsEx.ComboBoxEx cmbRefLine;
        private NumericUpDown nudSegments;
        private UserControlsEx.TextBoxEx txbHeatingTime;
        private Button btnGenerate;
        private GroupBox grbSource;
        private TableLayoutPanel tlpSource;
        private TableLayoutPanel tlpShiftRotation;
        private UserControlsEx.TextBoxEx txbRotZ;
        private Label lblRotZ;
        private UserControlsEx.TextBoxEx txbRotY;
        private Label lblRotY;
        private UserControlsEx.TextBoxEx txbRotX;
        private Label lblShiftX;
        private UserControlsEx.TextBoxEx txbShiftX;
        private Label lblRotX;
        private Label lblShiftY;
        private Label lblShiftZ;
        private UserControlsEx.TextBoxEx txbShiftY;
        private UserControlsEx.TextBoxEx txbShiftZ;
        private Label label1;
        private Label lblWidth;
        private Label lblDepth;
        private UserControlsEx.TextBoxEx txbSourceDepth;
        private UserControlsEx.TextBoxEx txbSourceWidth;
        private Label lblPower;
        private Label label3;
        private UserControlsEx.TextBoxEx txbPower;
        private UserControlsEx.TextBoxEx txbStartTime;
        private Label lblStartTime;
        private UserControlsEx.DataGridViewEx dgvPreview;
        private ButtonInfoEx btnClearAll;
        private ButtonInfoEx btnDeleteSelected;
        private ButtonInfoEx btnRefresh;
        private ButtonInfoEx addRowButton;
        private Panel panel1;
        private NumericUpDown nudEfficiency;
        private DataGridViewTextBoxColumn InputPower;
        private DataGridViewTextBoxColumn CalculatedPower;
        private DataGridViewTextBoxColumn Efficiency;
        private DataGridViewTextBoxColumn Script;
        private DataGridViewTextBoxColumn Segments;
        private DataGridViewTextBoxColumn Trajectory;
        private DataGridViewTextBoxColumn Group;
        private DataGridViewTextBoxColumn Source;
        private DataGridViewTextBoxColumn GlobalShift;
        private DataGridViewTextBoxColumn Start;
        private DataGridViewTextBoxColumn Stop;
    }
}
