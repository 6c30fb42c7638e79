namespace Masters.Common
{
    partial class MaterialsControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialsControl));
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            grbTimeParams = new System.Windows.Forms.GroupBox();
            tlpTimeParams = new System.Windows.Forms.TableLayoutPanel();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            txbStopTime = new UserControlsEx.TextBoxEx(components);
            txbStartTime = new UserControlsEx.TextBoxEx(components);
            button1 = new Masters.Shared.ButtonInfoEx();
            imglButtons = new System.Windows.Forms.ImageList(components);
            btnRefresh = new Masters.Shared.ButtonInfoEx();
            btnClearAll = new Masters.Shared.ButtonInfoEx();
            btnAddNewRow = new Masters.Shared.ButtonInfoEx();
            dataGridView = new UserControlsEx.DataGridViewEx(components);
            GroupColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ParameterColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            matColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            startColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            stopColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            grbMaterialParams = new System.Windows.Forms.GroupBox();
            tlpMaterialParams = new System.Windows.Forms.TableLayoutPanel();
            cmbEl = new UserControlsEx.ComboBoxEx(components);
            lblRadius = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            lblThickness = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            cmbMat = new UserControlsEx.ComboBoxEx(components);
            txbThickness = new UserControlsEx.TextBoxEx(components);
            txbRadius = new UserControlsEx.TextBoxEx(components);
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            tableLayoutPanel1.SuspendLayout();
            grbTimeParams.SuspendLayout();
            tlpTimeParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).BeginInit();
            grbMaterialParams.SuspendLayout();
            tlpMaterialParams.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(grbTimeParams, 0, 1);
            tableLayoutPanel1.Controls.Add(dataGridView, 0, 2);
            tableLayoutPanel1.Controls.Add(grbMaterialParams, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // grbTimeParams
            // 
            resources.ApplyResources(grbTimeParams, "grbTimeParams");
            grbTimeParams.BackColor = System.Drawing.Color.Transparent;
            grbTimeParams.Controls.Add(tlpTimeParams);
            grbTimeParams.Controls.Add(button1);
            grbTimeParams.Controls.Add(btnRefresh);
            grbTimeParams.Controls.Add(btnClearAll);
            grbTimeParams.Controls.Add(btnAddNewRow);
            grbTimeParams.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            grbTimeParams.Name = "grbTimeParams";
            grbTimeParams.TabStop = false;
            // 
            // tlpTimeParams
            // 
            resources.ApplyResources(tlpTimeParams, "tlpTimeParams");
            tlpTimeParams.Controls.Add(label3, 0, 0);
            tlpTimeParams.Controls.Add(label4, 0, 1);
            tlpTimeParams.Controls.Add(txbStopTime, 1, 1);
            tlpTimeParams.Controls.Add(txbStartTime, 1, 0);
            tlpTimeParams.Name = "tlpTimeParams";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // txbStopTime
            // 
            resources.ApplyResources(txbStopTime, "txbStopTime");
            txbStopTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbStopTime.InputType = UserControlsEx.TXTBoxInputType.PositiveDouble;
            txbStopTime.IsValidating = true;
            txbStopTime.Name = "txbStopTime";
            txbStopTime.UserRegExCheck = null;
            txbStopTime.UserRegExCheckErrorMessage = null;
            // 
            // txbStartTime
            // 
            resources.ApplyResources(txbStartTime, "txbStartTime");
            txbStartTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbStartTime.InputType = UserControlsEx.TXTBoxInputType.PositiveDouble;
            txbStartTime.IsValidating = true;
            txbStartTime.Name = "txbStartTime";
            txbStartTime.UserRegExCheck = null;
            txbStartTime.UserRegExCheckErrorMessage = null;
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
            imglButtons.Images.SetKeyName(2, "Удалить все ряды.png");
            imglButtons.Images.SetKeyName(3, "Удалить раздел.png");
            // 
            // btnRefresh
            // 
            resources.ApplyResources(btnRefresh, "btnRefresh");
            btnRefresh.ForeColor = System.Drawing.SystemColors.ControlText;
            btnRefresh.ImageList = imglButtons;
            btnRefresh.Name = "btnRefresh";
            btnRefresh.Tag = "Обновить материалы";
            btnRefresh.UseVisualStyleBackColor = true;
            btnRefresh.Click += RefreshButton_Click;
            // 
            // btnClearAll
            // 
            resources.ApplyResources(btnClearAll, "btnClearAll");
            btnClearAll.ImageList = imglButtons;
            btnClearAll.Name = "btnClearAll";
            btnClearAll.UseVisualStyleBackColor = true;
            btnClearAll.Click += ClearAllDataButton_Click;
            // 
            // btnAddNewRow
            // 
            resources.ApplyResources(btnAddNewRow, "btnAddNewRow");
            btnAddNewRow.ImageList = imglButtons;
            btnAddNewRow.Name = "btnAddNewRow";
            btnAddNewRow.UseVisualStyleBackColor = true;
            btnAddNewRow.Click += AddButton_Click;
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { GroupColumn, TypeColumn, ParameterColumn, matColumn, startColumn, stopColumn });
            resources.ApplyResources(dataGridView, "dataGridView");
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeaderMouseClick += DataGridView_RowHeaderMouseClick;
            dataGridView.UserDeletedRow += OnUserDeletedRows;
            // 
            // GroupColumn
            // 
            resources.ApplyResources(GroupColumn, "GroupColumn");
            GroupColumn.Name = "GroupColumn";
            GroupColumn.ReadOnly = true;
            // 
            // TypeColumn
            // 
            resources.ApplyResources(TypeColumn, "TypeColumn");
            TypeColumn.Name = "TypeColumn";
            TypeColumn.ReadOnly = true;
            // 
            // ParameterColumn
            // 
            resources.ApplyResources(ParameterColumn, "ParameterColumn");
            ParameterColumn.Name = "ParameterColumn";
            ParameterColumn.ReadOnly = true;
            // 
            // matColumn
            // 
            resources.ApplyResources(matColumn, "matColumn");
            matColumn.Name = "matColumn";
            matColumn.ReadOnly = true;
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
            // grbMaterialParams
            // 
            resources.ApplyResources(grbMaterialParams, "grbMaterialParams");
            grbMaterialParams.BackColor = System.Drawing.Color.Transparent;
            grbMaterialParams.Controls.Add(tlpMaterialParams);
            grbMaterialParams.Name = "grbMaterialParams";
            grbMaterialParams.TabStop = false;
            // 
            // tlpMaterialParams
            // 
            resources.ApplyResources(tlpMaterialParams, "tlpMaterialParams");
            tlpMaterialParams.Controls.Add(cmbEl, 1, 0);
            tlpMaterialParams.Controls.Add(lblRadius, 0, 3);
            tlpMaterialParams.Controls.Add(label1, 0, 1);
            tlpMaterialParams.Controls.Add(lblThickness, 0, 2);
            tlpMaterialParams.Controls.Add(label2, 0, 0);
            tlpMaterialParams.Controls.Add(cmbMat, 1, 1);
            tlpMaterialParams.Controls.Add(txbThickness, 1, 2);
            tlpMaterialParams.Controls.Add(txbRadius, 1, 3);
            tlpMaterialParams.Name = "tlpMaterialParams";
            // 
            // cmbEl
            // 
            resources.ApplyResources(cmbEl, "cmbEl");
            cmbEl.BackColor = System.Drawing.SystemColors.Window;
            cmbEl.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbEl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbEl.FormattingEnabled = true;
            cmbEl.InputType = UserControlsEx.CMBInputType.NotEmpty;
            cmbEl.IsValidating = true;
            cmbEl.Name = "cmbEl";
            cmbEl.Tag = "cmbEl";
            cmbEl.UserRegExCheck = null;
            cmbEl.UserRegExCheckErrorMessage = null;
            cmbEl.DrawItem += cmbEl_DrawItem;
            cmbEl.SelectedIndexChanged += cmbEl_SelectedIndexChanged;
            // 
            // lblRadius
            // 
            resources.ApplyResources(lblRadius, "lblRadius");
            lblRadius.Name = "lblRadius";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // lblThickness
            // 
            resources.ApplyResources(lblThickness, "lblThickness");
            lblThickness.Name = "lblThickness";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // cmbMat
            // 
            resources.ApplyResources(cmbMat, "cmbMat");
            cmbMat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            cmbMat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbMat.FormattingEnabled = true;
            cmbMat.InputType = UserControlsEx.CMBInputType.NotEmpty;
            cmbMat.IsValidating = true;
            cmbMat.Name = "cmbMat";
            cmbMat.UserRegExCheck = null;
            cmbMat.UserRegExCheckErrorMessage = null;
            cmbMat.DrawItem += cmbMat_DrawItem;
            // 
            // txbThickness
            // 
            resources.ApplyResources(txbThickness, "txbThickness");
            txbThickness.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbThickness.InputType = UserControlsEx.TXTBoxInputType.PositiveDouble;
            txbThickness.IsValidating = true;
            txbThickness.Name = "txbThickness";
            txbThickness.UserRegExCheck = null;
            txbThickness.UserRegExCheckErrorMessage = null;
            // 
            // txbRadius
            // 
            resources.ApplyResources(txbRadius, "txbRadius");
            txbRadius.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txbRadius.InputType = UserControlsEx.TXTBoxInputType.PositiveDouble;
            txbRadius.IsValidating = true;
            txbRadius.Name = "txbRadius";
            txbRadius.UserRegExCheck = null;
            txbRadius.UserRegExCheckErrorMessage = null;
            // 
            // openFileDialog
            // 
            openFileDialog.FileName = "openFileDialog";
            // 
            // MaterialsControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(tableLayoutPanel1);
            Name = "MaterialsControl";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            grbTimeParams.ResumeLayout(false);
            grbTimeParams.PerformLayout();
            tlpTimeParams.ResumeLayout(false);
            tlpTimeParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dataGridView).EndInit();
            grbMaterialParams.ResumeLayout(false);
            grbMaterialParams.PerformLayout();
            tlpMaterialParams.ResumeLayout(false);
            tlpMaterialParams.PerformLayout();
            ResumeLayout(false);
        }

        private UserControlsEx.DataGridViewEx dataGridView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox grbTimeParams;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.Label lblRadius;
        private UserControlsEx.TextBoxEx txbThickness;
        private UserControlsEx.TextBoxEx txbRadius;
        private UserControlsEx.TextBoxEx txbStopTime;
        private Masters.Shared.ButtonInfoEx btnAddNewRow;
        private UserControlsEx.TextBoxEx txbStartTime;
        private System.Windows.Forms.GroupBox grbMaterialParams;
        private System.Windows.Forms.Label label2;
        private UserControlsEx.ComboBoxEx cmbMat;
        private System.Windows.Forms.Label label1;
        private Masters.Shared.ButtonInfoEx btnRefresh;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private Masters.Shared.ButtonInfoEx btnClearAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn GroupColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn TypeColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ParameterColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn matColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn startColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn stopColumn;
        private UserControlsEx.ComboBoxEx cmbEl;
        private Masters.Shared.ButtonInfoEx button1;
        private System.Windows.Forms.ImageList imglButtons;
        private System.Windows.Forms.TableLayoutPanel tlpTimeParams;
        private System.Windows.Forms.TableLayoutPanel tlpMaterialParams;
    }
}
