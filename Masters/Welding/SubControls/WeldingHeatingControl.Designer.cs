namespace Masters.Welding.SubControls
{
    partial class WeldingHeatingControl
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
        #region Component Designer generated code

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldingHeatingControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tlpHeating = new System.Windows.Forms.TableLayoutPanel();
            this.grbTimeParams = new System.Windows.Forms.GroupBox();
            this.btnClearAll = new Masters.Shared.ButtonInfoEx();
            this.imglButtons = new System.Windows.Forms.ImageList(this.components);
            this.button1 = new Masters.Shared.ButtonInfoEx();
            this.tlpTimeParams = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txbRotZ = new UserControlsEx.TextBoxEx(this.components);
            this.lblRotZ = new System.Windows.Forms.Label();
            this.txbRotY = new UserControlsEx.TextBoxEx(this.components);
            this.lblRotY = new System.Windows.Forms.Label();
            this.txbRotX = new UserControlsEx.TextBoxEx(this.components);
            this.lblShiftX = new System.Windows.Forms.Label();
            this.txbShiftX = new UserControlsEx.TextBoxEx(this.components);
            this.lblRotX = new System.Windows.Forms.Label();
            this.lblShiftY = new System.Windows.Forms.Label();
            this.lblShiftZ = new System.Windows.Forms.Label();
            this.txbShiftY = new UserControlsEx.TextBoxEx(this.components);
            this.txbShiftZ = new UserControlsEx.TextBoxEx(this.components);
            this.txbStartTime = new UserControlsEx.TextBoxEx(this.components);
            this.cmbTraj = new UserControlsEx.ComboBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cmbRef = new UserControlsEx.ComboBoxEx(this.components);
            this.txbVelosity = new UserControlsEx.TextBoxEx(this.components);
            this.chbEnergyCalibration = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbEnergyCalibration = new UserControlsEx.ComboBoxEx(this.components);
            this.btnRefresh = new Masters.Shared.ButtonInfoEx();
            this.addRowButton = new Masters.Shared.ButtonInfoEx();
            this.dataGridView = new UserControlsEx.DataGridViewEx(this.components);
            this.видСварки = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.КорректировкаЭнергии = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ПараметрыДвижения = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ОбластьСварки = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.startColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stopColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grbModelArea = new System.Windows.Forms.GroupBox();
            this.tlpModelArea = new System.Windows.Forms.TableLayoutPanel();
            this.label9 = new System.Windows.Forms.Label();
            this.cmbWeldZone = new UserControlsEx.ComboBoxEx(this.components);
            this.grbWeldRegime = new UserControlsEx.GroupBoxEx();
            this.tlpLW = new System.Windows.Forms.TableLayoutPanel();
            this.txbLWBeamUpperDiam = new UserControlsEx.TextBoxEx(this.components);
            this.txbLWBeamBottomDiam = new UserControlsEx.TextBoxEx(this.components);
            this.lblLWHeaderEnergy = new System.Windows.Forms.Label();
            this.txbLWPower = new UserControlsEx.TextBoxEx(this.components);
            this.lblLBeamBottomDiam = new System.Windows.Forms.Label();
            this.txbLWBeamLenght = new UserControlsEx.TextBoxEx(this.components);
            this.lblBeamUpperDiam = new System.Windows.Forms.Label();
            this.btnLWInfo = new Masters.Shared.ButtonInfoEx();
            this.lblLWEnergy = new System.Windows.Forms.Label();
            this.lblLWGeom = new System.Windows.Forms.Label();
            this.lblLWBeamLength = new System.Windows.Forms.Label();
            this.tlpARC = new System.Windows.Forms.TableLayoutPanel();
            this.txbARCWeldPool = new UserControlsEx.TextBoxEx(this.components);
            this.lblARCEnergy = new System.Windows.Forms.Label();
            this.txbARCEnergy = new UserControlsEx.TextBoxEx(this.components);
            this.txbARCI = new UserControlsEx.TextBoxEx(this.components);
            this.txbARCU = new UserControlsEx.TextBoxEx(this.components);
            this.lblARCI = new System.Windows.Forms.Label();
            this.lblARCU = new System.Windows.Forms.Label();
            this.btnARCInfo = new Masters.Shared.ButtonInfoEx();
            this.lblARCWeldPool = new System.Windows.Forms.Label();
            this.lblARCHeaderEnergy = new System.Windows.Forms.Label();
            this.lblARCHeaderGeom = new System.Windows.Forms.Label();
            this.tlpWelding = new System.Windows.Forms.TableLayoutPanel();
            this.rdbARC = new System.Windows.Forms.RadioButton();
            this.rdbLW = new System.Windows.Forms.RadioButton();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSpecifyHeatingZone = new System.Windows.Forms.ToolStripMenuItem();
            this.tlpHeating.SuspendLayout();
            this.grbTimeParams.SuspendLayout();
            this.tlpTimeParams.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.grbModelArea.SuspendLayout();
            this.tlpModelArea.SuspendLayout();
            this.grbWeldRegime.SuspendLayout();
            this.tlpLW.SuspendLayout();
            this.tlpARC.SuspendLayout();
            this.tlpWelding.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpHeating
            // 
            resources.ApplyResources(this.tlpHeating, "tlpHeating");
            this.tlpHeating.BackColor = System.Drawing.Color.Transparent;
            this.tlpHeating.Controls.Add(this.grbTimeParams, 0, 2);
            this.tlpHeating.Controls.Add(this.dataGridView, 0, 3);
            this.tlpHeating.Controls.Add(this.grbModelArea, 0, 0);
            this.tlpHeating.Controls.Add(this.grbWeldRegime, 0, 1);
            this.tlpHeating.Name = "tlpHeating";
            // 
            // grbTimeParams
            // 
            resources.ApplyResources(this.grbTimeParams, "grbTimeParams");
            this.grbTimeParams.Controls.Add(this.btnClearAll);
            this.grbTimeParams.Controls.Add(this.button1);
            this.grbTimeParams.Controls.Add(this.tlpTimeParams);
            this.grbTimeParams.Controls.Add(this.btnRefresh);
            this.grbTimeParams.Controls.Add(this.addRowButton);
            this.grbTimeParams.Name = "grbTimeParams";
            this.grbTimeParams.TabStop = false;
            // 
            // btnClearAll
            // 
            resources.ApplyResources(this.btnClearAll, "btnClearAll");
            this.btnClearAll.ImageList = this.imglButtons;
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // imglButtons
            // 
            this.imglButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglButtons.ImageStream")));
            this.imglButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.imglButtons.Images.SetKeyName(0, "Добавить раздел.png");
            this.imglButtons.Images.SetKeyName(1, "Обновить.png");
            this.imglButtons.Images.SetKeyName(2, "Удалить раздел.png");
            this.imglButtons.Images.SetKeyName(3, "Удалить все ряды.png");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ImageList = this.imglButtons;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.ClearSelectedRows);
            // 
            // tlpTimeParams
            // 
            resources.ApplyResources(this.tlpTimeParams, "tlpTimeParams");
            this.tlpTimeParams.Controls.Add(this.label3, 0, 0);
            this.tlpTimeParams.Controls.Add(this.tableLayoutPanel3, 1, 3);
            this.tlpTimeParams.Controls.Add(this.txbStartTime, 1, 5);
            this.tlpTimeParams.Controls.Add(this.cmbTraj, 1, 0);
            this.tlpTimeParams.Controls.Add(this.label1, 0, 5);
            this.tlpTimeParams.Controls.Add(this.label12, 0, 3);
            this.tlpTimeParams.Controls.Add(this.label4, 0, 1);
            this.tlpTimeParams.Controls.Add(this.cmbRef, 1, 1);
            this.tlpTimeParams.Controls.Add(this.txbVelosity, 1, 4);
            this.tlpTimeParams.Controls.Add(this.chbEnergyCalibration, 0, 2);
            this.tlpTimeParams.Controls.Add(this.label2, 0, 4);
            this.tlpTimeParams.Controls.Add(this.cmbEnergyCalibration, 1, 2);
            this.tlpTimeParams.Name = "tlpTimeParams";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txbRotZ, 5, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblRotZ, 4, 1);
            this.tableLayoutPanel3.Controls.Add(this.txbRotY, 3, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblRotY, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.txbRotX, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblShiftX, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.txbShiftX, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblRotX, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblShiftY, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblShiftZ, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.txbShiftY, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.txbShiftZ, 5, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txbRotZ
            // 
            resources.ApplyResources(this.txbRotZ, "txbRotZ");
            this.txbRotZ.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbRotZ.IsValidating = true;
            this.txbRotZ.Name = "txbRotZ";
            this.txbRotZ.UserRegExCheck = null;
            this.txbRotZ.UserRegExCheckErrorMessage = null;
            // 
            // lblRotZ
            // 
            resources.ApplyResources(this.lblRotZ, "lblRotZ");
            this.lblRotZ.Name = "lblRotZ";
            // 
            // txbRotY
            // 
            resources.ApplyResources(this.txbRotY, "txbRotY");
            this.txbRotY.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbRotY.IsValidating = true;
            this.txbRotY.Name = "txbRotY";
            this.txbRotY.UserRegExCheck = null;
            this.txbRotY.UserRegExCheckErrorMessage = null;
            // 
            // lblRotY
            // 
            resources.ApplyResources(this.lblRotY, "lblRotY");
            this.lblRotY.Name = "lblRotY";
            // 
            // txbRotX
            // 
            resources.ApplyResources(this.txbRotX, "txbRotX");
            this.txbRotX.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbRotX.IsValidating = true;
            this.txbRotX.Name = "txbRotX";
            this.txbRotX.UserRegExCheck = null;
            this.txbRotX.UserRegExCheckErrorMessage = null;
            // 
            // lblShiftX
            // 
            resources.ApplyResources(this.lblShiftX, "lblShiftX");
            this.lblShiftX.Name = "lblShiftX";
            // 
            // txbShiftX
            // 
            resources.ApplyResources(this.txbShiftX, "txbShiftX");
            this.txbShiftX.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbShiftX.IsValidating = true;
            this.txbShiftX.Name = "txbShiftX";
            this.txbShiftX.UserRegExCheck = null;
            this.txbShiftX.UserRegExCheckErrorMessage = null;
            // 
            // lblRotX
            // 
            resources.ApplyResources(this.lblRotX, "lblRotX");
            this.lblRotX.Name = "lblRotX";
            // 
            // lblShiftY
            // 
            resources.ApplyResources(this.lblShiftY, "lblShiftY");
            this.lblShiftY.Name = "lblShiftY";
            // 
            // lblShiftZ
            // 
            resources.ApplyResources(this.lblShiftZ, "lblShiftZ");
            this.lblShiftZ.Name = "lblShiftZ";
            // 
            // txbShiftY
            // 
            resources.ApplyResources(this.txbShiftY, "txbShiftY");
            this.txbShiftY.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbShiftY.IsValidating = true;
            this.txbShiftY.Name = "txbShiftY";
            this.txbShiftY.UserRegExCheck = null;
            this.txbShiftY.UserRegExCheckErrorMessage = null;
            // 
            // txbShiftZ
            // 
            resources.ApplyResources(this.txbShiftZ, "txbShiftZ");
            this.txbShiftZ.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbShiftZ.IsValidating = true;
            this.txbShiftZ.Name = "txbShiftZ";
            this.txbShiftZ.UserRegExCheck = null;
            this.txbShiftZ.UserRegExCheckErrorMessage = null;
            // 
            // txbStartTime
            // 
            resources.ApplyResources(this.txbStartTime, "txbStartTime");
            this.txbStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbStartTime.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed;
            this.txbStartTime.IsValidating = true;
            this.txbStartTime.Name = "txbStartTime";
            this.txbStartTime.UserRegExCheck = null;
            this.txbStartTime.UserRegExCheckErrorMessage = null;
            // 
            // cmbTraj
            // 
            resources.ApplyResources(this.cmbTraj, "cmbTraj");
            this.cmbTraj.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbTraj.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTraj.FormattingEnabled = true;
            this.cmbTraj.InputType = UserControlsEx.CMBInputType.EquationNotAllowedReadOnly;
            this.cmbTraj.IsValidating = true;
            this.cmbTraj.Name = "cmbTraj";
            this.cmbTraj.UserRegExCheck = null;
            this.cmbTraj.UserRegExCheckErrorMessage = null;
            this.cmbTraj.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbTraj_DrawItem);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cmbRef
            // 
            resources.ApplyResources(this.cmbRef, "cmbRef");
            this.cmbRef.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbRef.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRef.FormattingEnabled = true;
            this.cmbRef.InputType = UserControlsEx.CMBInputType.EquationNotAllowedReadOnly;
            this.cmbRef.IsValidating = true;
            this.cmbRef.Name = "cmbRef";
            this.cmbRef.UserRegExCheck = null;
            this.cmbRef.UserRegExCheckErrorMessage = null;
            this.cmbRef.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbRef_DrawItem);
            // 
            // txbVelosity
            // 
            resources.ApplyResources(this.txbVelosity, "txbVelosity");
            this.txbVelosity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbVelosity.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed;
            this.txbVelosity.IsValidating = true;
            this.txbVelosity.Name = "txbVelosity";
            this.txbVelosity.UserRegExCheck = null;
            this.txbVelosity.UserRegExCheckErrorMessage = null;
            // 
            // chbEnergyCalibration
            // 
            resources.ApplyResources(this.chbEnergyCalibration, "chbEnergyCalibration");
            this.chbEnergyCalibration.Name = "chbEnergyCalibration";
            this.chbEnergyCalibration.UseVisualStyleBackColor = true;
            this.chbEnergyCalibration.CheckedChanged += new System.EventHandler(this.ChbEnergyCalib_CheckedChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbEnergyCalibration
            // 
            resources.ApplyResources(this.cmbEnergyCalibration, "cmbEnergyCalibration");
            this.cmbEnergyCalibration.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbEnergyCalibration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEnergyCalibration.FormattingEnabled = true;
            this.cmbEnergyCalibration.InputType = UserControlsEx.CMBInputType.EquationAllowedReadOnly;
            this.cmbEnergyCalibration.IsValidating = true;
            this.cmbEnergyCalibration.Name = "cmbEnergyCalibration";
            this.cmbEnergyCalibration.UserRegExCheck = null;
            this.cmbEnergyCalibration.UserRegExCheckErrorMessage = null;
            this.cmbEnergyCalibration.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbEnergyCalibration_DrawItem);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.ImageList = this.imglButtons;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.RefreshButton_Click);
            // 
            // addRowButton
            // 
            resources.ApplyResources(this.addRowButton, "addRowButton");
            this.addRowButton.ImageList = this.imglButtons;
            this.addRowButton.Name = "addRowButton";
            this.addRowButton.UseVisualStyleBackColor = true;
            this.addRowButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // dataGridView
            // 
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.NullValue = " ";
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.видСварки,
            this.КорректировкаЭнергии,
            this.ПараметрыДвижения,
            this.ОбластьСварки,
            this.startColumn,
            this.stopColumn});
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView.RowsDefaultCellStyle = dataGridViewCellStyle9;
            this.dataGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.dataGridView.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dataGridView.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView_DefaultValuesNeeded);
            this.dataGridView.RowHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.DataGridView_RowHeaderMouseClick);
            this.dataGridView.UserDeletedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.OnUserDeletedRows);
            this.dataGridView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseClick);
            // 
            // видСварки
            // 
            resources.ApplyResources(this.видСварки, "видСварки");
            this.видСварки.Name = "видСварки";
            this.видСварки.ReadOnly = true;
            this.видСварки.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // КорректировкаЭнергии
            // 
            resources.ApplyResources(this.КорректировкаЭнергии, "КорректировкаЭнергии");
            this.КорректировкаЭнергии.Name = "КорректировкаЭнергии";
            this.КорректировкаЭнергии.ReadOnly = true;
            // 
            // ПараметрыДвижения
            // 
            resources.ApplyResources(this.ПараметрыДвижения, "ПараметрыДвижения");
            this.ПараметрыДвижения.Name = "ПараметрыДвижения";
            this.ПараметрыДвижения.ReadOnly = true;
            this.ПараметрыДвижения.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // ОбластьСварки
            // 
            resources.ApplyResources(this.ОбластьСварки, "ОбластьСварки");
            this.ОбластьСварки.Name = "ОбластьСварки";
            this.ОбластьСварки.ReadOnly = true;
            // 
            // startColumn
            // 
            resources.ApplyResources(this.startColumn, "startColumn");
            this.startColumn.Name = "startColumn";
            this.startColumn.ReadOnly = true;
            // 
            // stopColumn
            // 
            this.stopColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle10.NullValue = "0";
            this.stopColumn.DefaultCellStyle = dataGridViewCellStyle10;
            resources.ApplyResources(this.stopColumn, "stopColumn");
            this.stopColumn.Name = "stopColumn";
            this.stopColumn.ReadOnly = true;
            // 
            // grbModelArea
            // 
            resources.ApplyResources(this.grbModelArea, "grbModelArea");
            this.grbModelArea.Controls.Add(this.tlpModelArea);
            this.grbModelArea.Name = "grbModelArea";
            this.grbModelArea.TabStop = false;
            // 
            // tlpModelArea
            // 
            resources.ApplyResources(this.tlpModelArea, "tlpModelArea");
            this.tlpModelArea.Controls.Add(this.label9, 0, 0);
            this.tlpModelArea.Controls.Add(this.cmbWeldZone, 1, 0);
            this.tlpModelArea.Name = "tlpModelArea";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // cmbWeldZone
            // 
            resources.ApplyResources(this.cmbWeldZone, "cmbWeldZone");
            this.cmbWeldZone.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbWeldZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWeldZone.FormattingEnabled = true;
            this.cmbWeldZone.InputType = UserControlsEx.CMBInputType.EquationNotAllowedReadOnly;
            this.cmbWeldZone.IsValidating = true;
            this.cmbWeldZone.Name = "cmbWeldZone";
            this.cmbWeldZone.UserRegExCheck = null;
            this.cmbWeldZone.UserRegExCheckErrorMessage = null;
            this.cmbWeldZone.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbWeldZone_DrawItem);
            // 
            // grbWeldRegime
            // 
            resources.ApplyResources(this.grbWeldRegime, "grbWeldRegime");
            this.grbWeldRegime.CheckState = true;
            this.grbWeldRegime.Controls.Add(this.tlpLW);
            this.grbWeldRegime.Controls.Add(this.tlpARC);
            this.grbWeldRegime.Controls.Add(this.tlpWelding);
            this.grbWeldRegime.ForeColor = System.Drawing.Color.Black;
            this.grbWeldRegime.IsCheckable = false;
            this.grbWeldRegime.IsExpanded = false;
            this.grbWeldRegime.IsRollable = false;
            this.grbWeldRegime.Name = "grbWeldRegime";
            this.grbWeldRegime.TabStop = false;
            // 
            // tlpLW
            // 
            resources.ApplyResources(this.tlpLW, "tlpLW");
            this.tlpLW.Controls.Add(this.txbLWBeamUpperDiam, 1, 5);
            this.tlpLW.Controls.Add(this.txbLWBeamBottomDiam, 1, 6);
            this.tlpLW.Controls.Add(this.lblLWHeaderEnergy, 0, 0);
            this.tlpLW.Controls.Add(this.txbLWPower, 1, 2);
            this.tlpLW.Controls.Add(this.lblLBeamBottomDiam, 0, 6);
            this.tlpLW.Controls.Add(this.txbLWBeamLenght, 1, 4);
            this.tlpLW.Controls.Add(this.lblBeamUpperDiam, 0, 5);
            this.tlpLW.Controls.Add(this.btnLWInfo, 0, 1);
            this.tlpLW.Controls.Add(this.lblLWEnergy, 0, 2);
            this.tlpLW.Controls.Add(this.lblLWGeom, 0, 3);
            this.tlpLW.Controls.Add(this.lblLWBeamLength, 0, 4);
            this.tlpLW.Name = "tlpLW";
            // 
            // txbLWBeamUpperDiam
            // 
            resources.ApplyResources(this.txbLWBeamUpperDiam, "txbLWBeamUpperDiam");
            this.txbLWBeamUpperDiam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbLWBeamUpperDiam.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbLWBeamUpperDiam.IsValidating = true;
            this.txbLWBeamUpperDiam.Name = "txbLWBeamUpperDiam";
            this.txbLWBeamUpperDiam.UserRegExCheck = null;
            this.txbLWBeamUpperDiam.UserRegExCheckErrorMessage = null;
            // 
            // txbLWBeamBottomDiam
            // 
            resources.ApplyResources(this.txbLWBeamBottomDiam, "txbLWBeamBottomDiam");
            this.txbLWBeamBottomDiam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbLWBeamBottomDiam.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbLWBeamBottomDiam.IsValidating = true;
            this.txbLWBeamBottomDiam.Name = "txbLWBeamBottomDiam";
            this.txbLWBeamBottomDiam.UserRegExCheck = null;
            this.txbLWBeamBottomDiam.UserRegExCheckErrorMessage = null;
            // 
            // lblLWHeaderEnergy
            // 
            resources.ApplyResources(this.lblLWHeaderEnergy, "lblLWHeaderEnergy");
            this.lblLWHeaderEnergy.Name = "lblLWHeaderEnergy";
            // 
            // txbLWPower
            // 
            resources.ApplyResources(this.txbLWPower, "txbLWPower");
            this.txbLWPower.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbLWPower.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbLWPower.IsValidating = true;
            this.txbLWPower.Name = "txbLWPower";
            this.txbLWPower.UserRegExCheck = null;
            this.txbLWPower.UserRegExCheckErrorMessage = null;
            // 
            // lblLBeamBottomDiam
            // 
            resources.ApplyResources(this.lblLBeamBottomDiam, "lblLBeamBottomDiam");
            this.lblLBeamBottomDiam.Name = "lblLBeamBottomDiam";
            // 
            // txbLWBeamLenght
            // 
            resources.ApplyResources(this.txbLWBeamLenght, "txbLWBeamLenght");
            this.txbLWBeamLenght.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbLWBeamLenght.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_Allowed;
            this.txbLWBeamLenght.IsValidating = true;
            this.txbLWBeamLenght.Name = "txbLWBeamLenght";
            this.txbLWBeamLenght.UserRegExCheck = null;
            this.txbLWBeamLenght.UserRegExCheckErrorMessage = null;
            // 
            // lblBeamUpperDiam
            // 
            resources.ApplyResources(this.lblBeamUpperDiam, "lblBeamUpperDiam");
            this.lblBeamUpperDiam.Name = "lblBeamUpperDiam";
            // 
            // btnLWInfo
            // 
            resources.ApplyResources(this.btnLWInfo, "btnLWInfo");
            this.btnLWInfo.Image = global::Masters.Properties.Resources.btnInfo_Image;
            this.btnLWInfo.Name = "btnLWInfo";
            this.btnLWInfo.UseVisualStyleBackColor = true;
            this.btnLWInfo.Click += new System.EventHandler(this.btnLWInfo_Click);
            // 
            // lblLWEnergy
            // 
            resources.ApplyResources(this.lblLWEnergy, "lblLWEnergy");
            this.lblLWEnergy.Name = "lblLWEnergy";
            // 
            // lblLWGeom
            // 
            resources.ApplyResources(this.lblLWGeom, "lblLWGeom");
            this.lblLWGeom.Name = "lblLWGeom";
            // 
            // lblLWBeamLength
            // 
            resources.ApplyResources(this.lblLWBeamLength, "lblLWBeamLength");
            this.lblLWBeamLength.Name = "lblLWBeamLength";
            // 
            // tlpARC
            // 
            resources.ApplyResources(this.tlpARC, "tlpARC");
            this.tlpARC.Controls.Add(this.txbARCWeldPool, 1, 6);
            this.tlpARC.Controls.Add(this.lblARCEnergy, 0, 4);
            this.tlpARC.Controls.Add(this.txbARCEnergy, 1, 4);
            this.tlpARC.Controls.Add(this.txbARCI, 1, 3);
            this.tlpARC.Controls.Add(this.txbARCU, 1, 2);
            this.tlpARC.Controls.Add(this.lblARCI, 0, 3);
            this.tlpARC.Controls.Add(this.lblARCU, 0, 2);
            this.tlpARC.Controls.Add(this.btnARCInfo, 0, 1);
            this.tlpARC.Controls.Add(this.lblARCWeldPool, 0, 6);
            this.tlpARC.Controls.Add(this.lblARCHeaderEnergy, 0, 0);
            this.tlpARC.Controls.Add(this.lblARCHeaderGeom, 0, 5);
            this.tlpARC.Name = "tlpARC";
            // 
            // txbARCWeldPool
            // 
            resources.ApplyResources(this.txbARCWeldPool, "txbARCWeldPool");
            this.txbARCWeldPool.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbARCWeldPool.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed;
            this.txbARCWeldPool.IsValidating = true;
            this.txbARCWeldPool.Name = "txbARCWeldPool";
            this.txbARCWeldPool.UserRegExCheck = null;
            this.txbARCWeldPool.UserRegExCheckErrorMessage = null;
            // 
            // lblARCEnergy
            // 
            resources.ApplyResources(this.lblARCEnergy, "lblARCEnergy");
            this.lblARCEnergy.Name = "lblARCEnergy";
            // 
            // txbARCEnergy
            // 
            resources.ApplyResources(this.txbARCEnergy, "txbARCEnergy");
            this.txbARCEnergy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbARCEnergy.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed;
            this.txbARCEnergy.IsValidating = true;
            this.txbARCEnergy.Name = "txbARCEnergy";
            this.txbARCEnergy.UserRegExCheck = null;
            this.txbARCEnergy.UserRegExCheckErrorMessage = null;
            this.txbARCEnergy.Enter += new System.EventHandler(this.txb_Enter_SaveOldValue);
            this.txbARCEnergy.Leave += new System.EventHandler(this.txbEnergy_Leave);
            // 
            // txbARCI
            // 
            resources.ApplyResources(this.txbARCI, "txbARCI");
            this.txbARCI.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbARCI.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed_EMPTY_Allowed;
            this.txbARCI.IsValidating = true;
            this.txbARCI.Name = "txbARCI";
            this.txbARCI.UserRegExCheck = null;
            this.txbARCI.UserRegExCheckErrorMessage = null;
            this.txbARCI.Enter += new System.EventHandler(this.txb_Enter_SaveOldValue);
            this.txbARCI.Leave += new System.EventHandler(this.subParameter_Leave);
            // 
            // txbARCU
            // 
            resources.ApplyResources(this.txbARCU, "txbARCU");
            this.txbARCU.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txbARCU.InputType = UserControlsEx.TXTBoxInputType.FLOATNumber_ON_ZERO_DONT_Allowed_EMPTY_Allowed;
            this.txbARCU.IsValidating = true;
            this.txbARCU.Name = "txbARCU";
            this.txbARCU.UserRegExCheck = null;
            this.txbARCU.UserRegExCheckErrorMessage = null;
            this.txbARCU.Enter += new System.EventHandler(this.txb_Enter_SaveOldValue);
            this.txbARCU.Leave += new System.EventHandler(this.subParameter_Leave);
            // 
            // lblARCI
            // 
            resources.ApplyResources(this.lblARCI, "lblARCI");
            this.lblARCI.Name = "lblARCI";
            // 
            // lblARCU
            // 
            resources.ApplyResources(this.lblARCU, "lblARCU");
            this.lblARCU.Name = "lblARCU";
            // 
            // btnARCInfo
            // 
            resources.ApplyResources(this.btnARCInfo, "btnARCInfo");
            this.btnARCInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnARCInfo.Image = global::Masters.Properties.Resources.btnInfo_Image;
            this.btnARCInfo.Name = "btnARCInfo";
            this.btnARCInfo.UseVisualStyleBackColor = true;
            this.btnARCInfo.Click += new System.EventHandler(this.btnARCInfo_Click);
            // 
            // lblARCWeldPool
            // 
            resources.ApplyResources(this.lblARCWeldPool, "lblARCWeldPool");
            this.lblARCWeldPool.Name = "lblARCWeldPool";
            // 
            // lblARCHeaderEnergy
            // 
            resources.ApplyResources(this.lblARCHeaderEnergy, "lblARCHeaderEnergy");
            this.lblARCHeaderEnergy.Name = "lblARCHeaderEnergy";
            // 
            // lblARCHeaderGeom
            // 
            resources.ApplyResources(this.lblARCHeaderGeom, "lblARCHeaderGeom");
            this.lblARCHeaderGeom.Name = "lblARCHeaderGeom";
            // 
            // tlpWelding
            // 
            resources.ApplyResources(this.tlpWelding, "tlpWelding");
            this.tlpWelding.Controls.Add(this.rdbARC, 0, 0);
            this.tlpWelding.Controls.Add(this.rdbLW, 1, 0);
            this.tlpWelding.Name = "tlpWelding";
            // 
            // rdbARC
            // 
            resources.ApplyResources(this.rdbARC, "rdbARC");
            this.rdbARC.Checked = true;
            this.rdbARC.Name = "rdbARC";
            this.rdbARC.TabStop = true;
            this.rdbARC.UseVisualStyleBackColor = true;
            this.rdbARC.Click += new System.EventHandler(this.rdbARC_Click);
            // 
            // rdbLW
            // 
            resources.ApplyResources(this.rdbLW, "rdbLW");
            this.rdbLW.Name = "rdbLW";
            this.rdbLW.UseVisualStyleBackColor = true;
            this.rdbLW.Click += new System.EventHandler(this.rdbLW_Click);
            // 
            // contextMenuStrip
            // 
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            this.contextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiSpecifyHeatingZone});
            this.contextMenuStrip.Name = "contextMenuStrip";
            // 
            // tsmiSpecifyHeatingZone
            // 
            resources.ApplyResources(this.tsmiSpecifyHeatingZone, "tsmiSpecifyHeatingZone");
            this.tsmiSpecifyHeatingZone.Name = "tsmiSpecifyHeatingZone";
            // 
            // WeldingHeatingControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tlpHeating);
            this.Name = "WeldingHeatingControl";
            this.Load += new System.EventHandler(this.WeldingHeatingControl_Load);
            this.Resize += new System.EventHandler(this.WeldingHeatingControl_Resize);
            this.tlpHeating.ResumeLayout(false);
            this.tlpHeating.PerformLayout();
            this.grbTimeParams.ResumeLayout(false);
            this.grbTimeParams.PerformLayout();
            this.tlpTimeParams.ResumeLayout(false);
            this.tlpTimeParams.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.grbModelArea.ResumeLayout(false);
            this.grbModelArea.PerformLayout();
            this.tlpModelArea.ResumeLayout(false);
            this.tlpModelArea.PerformLayout();
            this.grbWeldRegime.ResumeLayout(false);
            this.grbWeldRegime.PerformLayout();
            this.tlpLW.ResumeLayout(false);
            this.tlpLW.PerformLayout();
            this.tlpARC.ResumeLayout(false);
            this.tlpARC.PerformLayout();
            this.tlpWelding.ResumeLayout(false);
            this.tlpWelding.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TableLayoutPanel tlpHeating;
        private System.Windows.Forms.GroupBox grbTimeParams;
        private UserControlsEx.TextBoxEx txbStartTime;
        private System.Windows.Forms.Label label1;
        private UserControlsEx.ComboBoxEx cmbWeldZone;
        private Shared.ButtonInfoEx addRowButton;
        private UserControlsEx.TextBoxEx txbVelosity;
        private System.Windows.Forms.Label label2;
        private UserControlsEx.ComboBoxEx cmbTraj;
        private System.Windows.Forms.GroupBox grbModelArea;
        private Shared.ButtonInfoEx btnRefresh;
        private UserControlsEx.ComboBoxEx cmbEnergyCalibration;
        private System.Windows.Forms.CheckBox chbEnergyCalibration;
        private UserControlsEx.ComboBoxEx cmbRef;
        private Shared.ButtonInfoEx btnClearAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRotX;
        private System.Windows.Forms.Label lblShiftY;
        private System.Windows.Forms.Label lblShiftZ;
        private System.Windows.Forms.Label lblShiftX;
        private UserControlsEx.TextBoxEx txbShiftX;
        private UserControlsEx.TextBoxEx txbShiftZ;
        private UserControlsEx.TextBoxEx txbShiftY;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsmiSpecifyHeatingZone;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label12;
        private UserControlsEx.DataGridViewEx dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn видСварки;
        private System.Windows.Forms.DataGridViewTextBoxColumn КорректировкаЭнергии;
        private System.Windows.Forms.DataGridViewTextBoxColumn ПараметрыДвижения;
        private System.Windows.Forms.DataGridViewTextBoxColumn ОбластьСварки;
        private System.Windows.Forms.DataGridViewTextBoxColumn startColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stopColumn;
        private System.Windows.Forms.TableLayoutPanel tlpTimeParams;
        private System.Windows.Forms.TableLayoutPanel tlpModelArea;
        private UserControlsEx.GroupBoxEx grbWeldRegime;
        private Shared.ButtonInfoEx button1;
        private System.Windows.Forms.ImageList imglButtons;
        private System.Windows.Forms.TableLayoutPanel tlpWelding;
        private System.Windows.Forms.RadioButton rdbARC;
        private System.Windows.Forms.RadioButton rdbLW;
        private System.Windows.Forms.TableLayoutPanel tlpLW;
        private UserControlsEx.TextBoxEx txbLWBeamUpperDiam;
        private UserControlsEx.TextBoxEx txbLWBeamBottomDiam;
        private System.Windows.Forms.Label lblLWHeaderEnergy;
        private UserControlsEx.TextBoxEx txbLWPower;
        private System.Windows.Forms.Label lblLBeamBottomDiam;
        private UserControlsEx.TextBoxEx txbLWBeamLenght;
        private System.Windows.Forms.Label lblBeamUpperDiam;
        private Shared.ButtonInfoEx btnLWInfo;
        private System.Windows.Forms.Label lblLWEnergy;
        private System.Windows.Forms.Label lblLWGeom;
        private System.Windows.Forms.Label lblLWBeamLength;
        private System.Windows.Forms.TableLayoutPanel tlpARC;
        private UserControlsEx.TextBoxEx txbARCWeldPool;
        private System.Windows.Forms.Label lblARCEnergy;
        private UserControlsEx.TextBoxEx txbARCEnergy;
        private UserControlsEx.TextBoxEx txbARCI;
        private UserControlsEx.TextBoxEx txbARCU;
        private System.Windows.Forms.Label lblARCI;
        private System.Windows.Forms.Label lblARCU;
        private Shared.ButtonInfoEx btnARCInfo;
        private System.Windows.Forms.Label lblARCWeldPool;
        private System.Windows.Forms.Label lblARCHeaderEnergy;
        private System.Windows.Forms.Label lblARCHeaderGeom;
        private UserControlsEx.TextBoxEx txbRotZ;
        private System.Windows.Forms.Label lblRotZ;
        private UserControlsEx.TextBoxEx txbRotY;
        private System.Windows.Forms.Label lblRotY;
        private UserControlsEx.TextBoxEx txbRotX;
        #endregion
    }
}
