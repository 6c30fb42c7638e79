using System.ComponentModel;
using System.Windows.Forms;
using Masters.Welding.SubControls;
using Masters.Common;
using Masters.Properties;

namespace Masters.Welding
{
    partial class WeldingMaster
    {
        /// <summary> 
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer components = null;

        private TabControl TabControlButtons;
        private TabPage tbpMaterial;
        private TabPage tbpMedia;
        private MaterialsControl materialsControl1;
        private WeldingMediaControl weldingMediaControl1;
        private TabPage tbpHeat;
        private TabPage tbpClamp;
        private TabPage tbpLoad;
        private TabPage tbpPlanner;
        private ClampControl clampControl1;
        private LoadControl loadControl1;
        private WeldingHeatingControl weldingHeatingControl1;
        private PlannerControl plannerControl1;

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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(WeldingMaster));
            this.TabControlButtons = new System.Windows.Forms.TabControl();
            this.tbpMaterial = new System.Windows.Forms.TabPage();
            this.materialsControl1 = new Masters.Common.MaterialsControl();
            this.tbpMedia = new System.Windows.Forms.TabPage();
            this.weldingMediaControl1 = new Welding.SubControls.WeldingMediaControl();
            this.tbpHeat = new System.Windows.Forms.TabPage();
            this.weldingHeatingControl1 = new Welding.SubControls.WeldingHeatingControl();
            this.tbpClamp = new System.Windows.Forms.TabPage();
            this.clampControl1 = new Masters.Common.ClampControl();
            this.tbpLoad = new System.Windows.Forms.TabPage();
            this.loadControl1 = new Masters.Common.LoadControl();
            this.tbpPlanner = new System.Windows.Forms.TabPage();
            this.plannerControl1 = new PlannerControl();
            TabControlButtons.SuspendLayout();
            tbpMaterial.SuspendLayout();
            tbpMedia.SuspendLayout();
            tbpHeat.SuspendLayout();
            tbpClamp.SuspendLayout();
            tbpLoad.SuspendLayout();
            tbpPlanner.SuspendLayout();
            SuspendLayout();
            // 
            // TabControlButtons
            // 
            this.TabControlButtons.Controls.Add(this.tbpMaterial);
            this.TabControlButtons.Controls.Add(this.tbpMedia);
            this.TabControlButtons.Controls.Add(this.tbpHeat);
            this.TabControlButtons.Controls.Add(this.tbpClamp);
            this.TabControlButtons.Controls.Add(this.tbpLoad);
            this.TabControlButtons.Controls.Add(this.tbpPlanner);
            resources.ApplyResources(this.TabControlButtons, "TabControlButtons");
            this.TabControlButtons.Name = "TabControlButtons";
            this.TabControlButtons.SelectedIndex = 0;
            // 
            // tbpMaterial
            // 
            this.tbpMaterial.Controls.Add(materialsControl1);
            resources.ApplyResources(this.tbpMaterial, "tbpMaterial");
            this.tbpMaterial.Name = "tbpMaterial";
            this.tbpMaterial.UseVisualStyleBackColor = true;
            // 
            // materialsControl1
            // 
            resources.ApplyResources(this.materialsControl1, "materialsControl1");
            this.materialsControl1.BackColor = System.Drawing.Color.Transparent;
            this.materialsControl1.Name = "materialsControl1";
            // 
            // tbpMedia
            // 
            this.tbpMedia.Controls.Add(weldingMediaControl1);
            resources.ApplyResources(this.tbpMedia, "tbpMedia");
            this.tbpMedia.Name = "tbpMedia";
            this.tbpMedia.UseVisualStyleBackColor = true;
            // 
            // weldingMediaControl1
            // 
            resources.ApplyResources(weldingMediaControl1, "weldingMediaControl1");
            this.weldingMediaControl1.BackColor = System.Drawing.Color.Transparent;
            this.weldingMediaControl1.Name = "weldingMediaControl1";
            // 
            // tbpHeat
            // 
            this.tbpHeat.Controls.Add(weldingHeatingControl1);
            resources.ApplyResources(this.tbpHeat, "tbpHeat");
            this.tbpHeat.Name = "tbpHeat";
            this.tbpHeat.UseVisualStyleBackColor = true;
            // 
            // weldingHeatingControl1
            // 
            resources.ApplyResources(weldingHeatingControl1, "weldingHeatingControl1");
            this.weldingHeatingControl1.BackColor = System.Drawing.Color.Transparent;
            this.weldingHeatingControl1.Name = "weldingHeatingControl1";
            // 
            // tbpClamp
            // 
            this.tbpClamp.Controls.Add(this.clampControl1);
            resources.ApplyResources(this.tbpClamp, "tbpClamp");
            this.tbpClamp.Name = "tbpClamp";
            this.tbpClamp.UseVisualStyleBackColor = true;
            // 
            // clampControl1
            // 
            resources.ApplyResources(this.clampControl1, "clampControl1");
            this.clampControl1.BackColor = System.Drawing.Color.Transparent;
            this.clampControl1.Name = "clampControl1";
            // 
            // tbpLoad
            // 
            this.tbpLoad.Controls.Add(this.loadControl1);
            resources.ApplyResources(this.tbpLoad, "tbpLoad");
            this.tbpLoad.Name = "tbpLoad";
            this.tbpLoad.UseVisualStyleBackColor = true;
            // 
            // loadControl1
            // 
            resources.ApplyResources(this.loadControl1, "loadControl1");
            this.loadControl1.BackColor = System.Drawing.Color.Transparent;
            this.loadControl1.Name = "loadControl1";
            // 
            // tbpPlanner
            // 
            this.tbpPlanner.Controls.Add(plannerControl1);
            resources.ApplyResources(this.tbpPlanner, "tbpPlanner");
            this.tbpPlanner.Name = "tbpPlanner";
            this.tbpPlanner.UseVisualStyleBackColor = true;
            // 
            // plannerControl1
            // 
            resources.ApplyResources(this.plannerControl1, "plannerControl1");
            this.plannerControl1.Name = "plannerControl1";
            this.plannerControl1.GenerateBoundsEvent += GenerateBoundStrings;
            resources.ApplyResources(this, "$this");
            // 
            // WeldingMaster
            // 
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(TabControlButtons);
            Name = "WeldingMaster";
            TabControlButtons.ResumeLayout(false);
            tbpMaterial.ResumeLayout(false);
            tbpMaterial.PerformLayout();
            tbpMedia.ResumeLayout(false);
            tbpMedia.PerformLayout();
            tbpHeat.ResumeLayout(false);
            tbpHeat.PerformLayout();
            tbpClamp.ResumeLayout(false);
            tbpClamp.PerformLayout();
            tbpLoad.ResumeLayout(false);
            tbpLoad.PerformLayout();
            tbpPlanner.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }
}
