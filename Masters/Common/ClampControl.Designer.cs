namespace Masters.Common
{
    partial class ClampControl
    {
        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Выполняет задачи очистки всех используемых ресурсов.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClampControl));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            grbClampingParams = new System.Windows.Forms.GroupBox();
            tlpClamlParams = new System.Windows.Forms.TableLayoutPanel();
            label5 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            cmbKind = new UserControlsEx.ComboBoxEx(components);
            cmbNodeGr = new UserControlsEx.ComboBoxEx(components);
            label2 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            cmbStiffnessFunc = new UserControlsEx.ComboBoxEx(components);
            tlpDirection = new System.Windows.Forms.TableLayoutPanel();
            chbX = new System.Windows.Forms.CheckBox();
            lblX = new System.Windows.Forms.Label();
            chbY = new System.Windows.Forms.CheckBox();
            lblY = new System.Windows.Forms.Label();
            chbZ = new System.Windows.Forms.CheckBox();
            LblZ = new System.Windows.Forms.Label();
            chbLRF = new System.Windows.Forms.CheckBox();
            lblLRF = new System.Windows.Forms.Label();
            grbTimeParams = new System.Windows.Forms.GroupBox();
            tlpTimeParams = new System.Windows.Forms.TableLayoutPanel();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            txbStartTime = new UserControlsEx.TextBoxEx(components);
            txbStopTime = new UserControlsEx.TextBoxEx(components);
            button1 = new Shared.ButtonInfoEx();
            imglButtons = new System.Windows.Forms.ImageList(components);
            btnClearAll = new Shared.ButtonInfoEx();
            btnRefresh = new Shared.ButtonInfoEx();
            btnAddNewRow = new Shared.ButtonInfoEx();
            dgvControl = new UserControlsEx.DataGridViewEx(components);
            Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Value = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            startColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            stopColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            закрепленияTab_элComboBox = new System.Windows.Forms.ComboBox();
            label7 = new System.Windows.Forms.Label();
            tableLayoutPanel1.SuspendLayout();
            grbClampingParams.SuspendLayout();
            tlpClamlParams.SuspendLayout();
            tlpDirection.SuspendLayout();
            grbTimeParams.SuspendLayout();
            tlpTimeParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvControl).BeginInit();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(grbClampingParams, 0, 0);
            tableLayoutPanel1.Controls.Add(grbTimeParams, 0, 1);
            tableLayoutPanel1.Controls.Add(dgvControl, 0, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grbClampingParams
            // 
            resources.ApplyResources(grbClampingParams, "grbClampingParams");
            grbClampingParams.Controls.Add(tlpClamlParams);
            grbClampingParams.Name = "grbClampingParams";
            grbClampingParams.TabStop = false;
            // 
            // tlpClamlParams
            // 
            resources.ApplyResources(tlpClamlParams, "tlpClamlParams");
            tlpClamlParams.Controls.Add(label5, 0, 0);
            tlpClamlParams.Controls.Add(label1, 0, 1);
            tlpClamlParams.Controls.Add(cmbKind, 1, 0);
            tlpClamlParams.Controls.Add(cmbNodeGr, 1, 1);
            tlpClamlParams.Controls.Add(label2, 0, 3);
            tlpClamlParams.Controls.Add(label4, 0, 2);
            tlpClamlParams.Controls.Add(cmbStiffnessFunc, 1, 2);
            tlpClamlParams.Controls.Add(tlpDirection, 1, 3);
            tlpClamlParams.Name = "tlpClamlParams";
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // cmbKind
            // 
            resources.ApplyResources(cmbKind, "cmbKind");
            cmbKind.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbKind.FormattingEnabled = true;
            cmbKind.InputType = UserControlsEx.CMBInputType.Finite;
            cmbKind.IsValidating = true;
            cmbKind.Items.AddRange(new object[] { resources.GetString("cmbKind.Items") });
            cmbKind.Name = "cmbKind";
            cmbKind.UserRegExCheck = null;
            cmbKind.UserRegExCheckErrorMessage = null;
            cmbKind.DrawItem += cmbKind_DrawItem;
            cmbKind.SelectedIndexChanged += kindComboBox_SelectedIndexChanged;
            // 
            // cmbNodeGr
            // 
            resources.ApplyResources(cmbNodeGr, "cmbNodeGr");
            cmbNodeGr.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbNodeGr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbNodeGr.FormattingEnabled = true;
            cmbNodeGr.InputType = UserControlsEx.CMBInputType.Finite;
            cmbNodeGr.IsValidating = true;
            cmbNodeGr.Name = "cmbNodeGr";
            cmbNodeGr.UserRegExCheck = null;
            cmbNodeGr.UserRegExCheckErrorMessage = null;
            cmbNodeGr.DrawItem += cmbNodeGr_DrawItem;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // cmbStiffnessFunc
            // 
            resources.ApplyResources(cmbStiffnessFunc, "cmbStiffnessFunc");
            cmbStiffnessFunc.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbStiffnessFunc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbStiffnessFunc.FormattingEnabled = true;
            cmbStiffnessFunc.InputType = UserControlsEx.CMBInputType.StringTable;
            cmbStiffnessFunc.IsValidating = true;
            cmbStiffnessFunc.Name = "cmbStiffnessFunc";
            cmbStiffnessFunc.UserRegExCheck = null;
            cmbStiffnessFunc.UserRegExCheckErrorMessage = null;
            cmbStiffnessFunc.DrawItem += cmbStiffnessFunc_DrawItem;
            // 
            // tlpDirection
            // 
            resources.ApplyResources(tlpDirection, "tlpDirection");
            tlpDirection.Controls.Add(chbX, 1, 0);
            tlpDirection.Controls.Add(lblX, 0, 0);
            tlpDirection.Controls.Add(chbY, 3, 0);
            tlpDirection.Controls.Add(lblY, 2, 0);
            tlpDirection.Controls.Add(chbZ, 5, 0);
            tlpDirection.Controls.Add(LblZ, 4, 0);
            tlpDirection.Controls.Add(chbLRF, 7, 0);
            tlpDirection.Controls.Add(lblLRF, 6, 0);
            tlpDirection.Name = "tlpDirection";
            tlpDirection.TabStop = true;
            // 
            // chbX
            // 
            resources.ApplyResources(chbX, "chbX");
            chbX.Name = "chbX";
            chbX.Tag = "0";
            chbX.UseVisualStyleBackColor = true;
            chbX.Click += ChbDirection_Click;
            // 
            // lblX
            // 
            resources.ApplyResources(lblX, "lblX");
            lblX.Name = "lblX";
            // 
            // chbY
            // 
            resources.ApplyResources(chbY, "chbY");
            chbY.Name = "chbY";
            chbY.Tag = "1";
            chbY.UseVisualStyleBackColor = true;
            chbY.Click += ChbDirection_Click;
            // 
            // lblY
            // 
            resources.ApplyResources(lblY, "lblY");
            lblY.Name = "lblY";
            // 
            // chbZ
            // 
            resources.ApplyResources(chbZ, "chbZ");
            chbZ.Name = "chbZ";
            chbZ.Tag = "2";
            chbZ.UseVisualStyleBackColor = true;
            chbZ.Click += ChbDirection_Click;
            // 
            // LblZ
            // 
            resources.ApplyResources(LblZ, "LblZ");
            LblZ.Name = "LblZ";
            // 
            // chbLRF
            // 
            resources.ApplyResources(chbLRF, "chbLRF");
            chbLRF.Name = "chbLRF";
            chbLRF.Tag = "3";
            chbLRF.UseVisualStyleBackColor = true;
            chbLRF.EnabledChanged += chbLRF_EnabledChanged;
            chbLRF.Click += ChbDirection_Click;
            // 
            // lblLRF
            // 
            resources.ApplyResources(lblLRF, "lblLRF");
            lblLRF.Name = "lblLRF";
            // 
            // grbTimeParams
            // 
            resources.ApplyResources(grbTimeParams, "grbTimeParams");
            grbTimeParams.BackColor = System.Drawing.Color.Transparent;
            grbTimeParams.Controls.Add(tlpTimeParams);
            grbTimeParams.Controls.Add(button1);
            grbTimeParams.Controls.Add(btnClearAll);
            grbTimeParams.Controls.Add(btnRefresh);
            grbTimeParams.Controls.Add(btnAddNewRow);
            grbTimeParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            grbTimeParams.Name = "grbTimeParams";
            grbTimeParams.TabStop = false;
            // 
            // tlpTimeParams
            // 
            resources.ApplyResources(tlpTimeParams, "tlpTimeParams");
            tlpTimeParams.Controls.Add(label9, 0, 0);
            tlpTimeParams.Controls.Add(label8, 0, 1);
            tlpTimeParams.Controls.Add(txbStartTime, 1, 0);
            tlpTimeParams.Controls.Add(txbStopTime, 1, 1);
            tlpTimeParams.Name = "tlpTimeParams";
            // 
            // label9
            // 
            resources.ApplyResources(label9, "label9");
            label9.Name = "label9";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // txbStartTime
            // 
            resources.ApplyResources(txbStartTime, "txbStartTime");
            txbStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbStartTime.InputType = UserControlsEx.TXTBoxInputType.Double;
            txbStartTime.IsValidating = true;
            txbStartTime.Name = "txbStartTime";
            txbStartTime.UserRegExCheck = null;
            txbStartTime.UserRegExCheckErrorMessage = null;
            // 
            // txbStopTime
            // 
            resources.ApplyResources(txbStopTime, "txbStopTime");
            txbStopTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbStopTime.InputType = UserControlsEx.TXTBoxInputType.Double;
            txbStopTime.IsValidating = true;
            txbStopTime.Name = "txbStopTime";
            txbStopTime.UserRegExCheck = null;
            txbStopTime.UserRegExCheckErrorMessage = null;
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.ImageList = imglButtons;
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += ClearSelectedRows;
            // 
            // imglButtons
            // 
            imglButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imglButtons.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imglButtons.ImageStream");
            imglButtons.TransparentColor = System.Drawing.Color.Transparent;
            imglButtons.Images.SetKeyName(0, "Добавить раздел.png");
            imglButtons.Images.SetKeyName(1, "Обновить.png");
            imglButtons.Images.SetKeyName(2, "Удалить раздел.png");
            imglButtons.Images.SetKeyName(3, "Удалить все ряды.png");
            // 
            // btnClearAll
            // 
            resources.ApplyResources(btnClearAll, "btnClearAll");
            btnClearAll.ImageList = imglButtons;
            btnClearAll.Name = "btnClearAll";
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += ClearAllDataButton_Click;
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.ImageList = imglButtons;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += RefreshButton_Click;
            // 
            // btnAddNewRow
            // 
            resources.ApplyResources(btnAddNewRow, "btnAddNewRow");
            btnAddNewRow.ImageList = imglButtons;
            btnAddNewRow.Name = "btnAddNewRow";
            btnAddNewRow.UseVisualStyleBackColor = true;
            btnAddNewRow.Click += AddButton_Click;
            // 
            // dgvControl
            // 
            dgvControl.AllowUserToAddRows = false;
            dgvControl.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dgvControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvControl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Column9, Column10, Column12, Value, Column1, startColumn, stopColumn });
            resources.ApplyResources(dgvControl, "dgvControl");
            dgvControl.Name = "dgvControl";
            dgvControl.ReadOnly = true;
            dgvControl.RowHeaderMouseClick += DataGridView_RowHeaderMouseClick;
            dgvControl.UserDeletedRow += OnUserDeletedRows;
            // 
            // Column9
            // 
            resources.ApplyResources(Column9, "Column9");
            Column9.Name = "Column9";
            Column9.ReadOnly = true;
            // 
            // Column10
            // 
            resources.ApplyResources(Column10, "Column10");
            Column10.Name = "Column10";
            Column10.ReadOnly = true;
            // 
            // Column12
            // 
            resources.ApplyResources(Column12, "Column12");
            Column12.Name = "Column12";
            Column12.ReadOnly = true;
            // 
            // Value
            // 
            resources.ApplyResources(Value, "Value");
            Value.Name = "Value";
            Value.ReadOnly = true;
            // 
            // Column1
            // 
            resources.ApplyResources(Column1, "Column1");
            Column1.Name = "Column1";
            Column1.ReadOnly = true;
            // 
            // startColumn
            // 
            resources.ApplyResources(startColumn, "startColumn");
            startColumn.Name = "startColumn";
            startColumn.ReadOnly = true;
            // 
            // stopColumn
            // 
            resources.ApplyResources(stopColumn, "stopColumn");
            stopColumn.Name = "stopColumn";
            stopColumn.ReadOnly = true;
            // 
            // закрепленияTab_элComboBox
            // 
            закрепленияTab_элComboBox.FormattingEnabled = true;
            resources.ApplyResources(закрепленияTab_элComboBox, "закрепленияTab_элComboBox");
            закрепленияTab_элComboBox.Name = "закрепленияTab_элComboBox";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // ClampControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tableLayoutPanel1);
            Controls.Add(закрепленияTab_элComboBox);
            Controls.Add(label7);
            resources.ApplyResources(this, "$this");
            Name = "ClampControl";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            grbClampingParams.ResumeLayout(false);
            grbClampingParams.PerformLayout();
            tlpClamlParams.ResumeLayout(false);
            tlpClamlParams.PerformLayout();
            tlpDirection.ResumeLayout(false);
            tlpDirection.PerformLayout();
            grbTimeParams.ResumeLayout(false);
            grbTimeParams.PerformLayout();
            tlpTimeParams.ResumeLayout(false);
            tlpTimeParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvControl).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.ComboBox закрепленияTab_элComboBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grbTimeParams;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private UserControlsEx.TextBoxEx txbStopTime;
        private Masters.Shared.ButtonInfoEx btnAddNewRow;
        private UserControlsEx.TextBoxEx txbStartTime;
        private UserControlsEx.ComboBoxEx cmbNodeGr;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private UserControlsEx.ComboBoxEx cmbKind;
        private System.Windows.Forms.GroupBox grbClampingParams;
        private System.Windows.Forms.Label label2;
        private UserControlsEx.ComboBoxEx cmbStiffnessFunc;
        private System.Windows.Forms.Label label4;
        private Masters.Shared.ButtonInfoEx btnRefresh;
        private Masters.Shared.ButtonInfoEx btnClearAll;
        private System.Windows.Forms.CheckBox chbLRF;
        private System.Windows.Forms.CheckBox chbZ;
        private System.Windows.Forms.CheckBox chbY;
        private System.Windows.Forms.CheckBox chbX;
        private UserControlsEx.DataGridViewEx dgvControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column9;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column10;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn Value;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn startColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stopColumn;
        private System.Windows.Forms.TableLayoutPanel tlpDirection;
        private Masters.Shared.ButtonInfoEx button1;
        private System.Windows.Forms.ImageList imglButtons;
        private System.Windows.Forms.TableLayoutPanel tlpTimeParams;
        private System.Windows.Forms.TableLayoutPanel tlpClamlParams;
        private System.Windows.Forms.Label LblZ;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblLRF;
    }
}
