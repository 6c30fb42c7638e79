/*
 * A WinForms panel that gathers additive-process settings, validates them and turns them into an
 * AdditiveConfig. It does no geometry or meshing itself. It asks the host through the public
 * delegates whether the model fits the plate, how many points touch it and whether meshing is
 * running. It reports centering, preview, saving and support renaming through events. Generation
 * checks the inputs, optionally centers the model, writes the config as JSON beside the project,
 * raises SaveProjectEvent and then awaits the host's mesh launcher. Configs can also be saved to
 * or loaded from a chosen JSON file.
 */
using Masters.Additive.Args;
using Masters.Interfaces;
using Masters.Properties;
using Masters.Shared;
using MasterInterface;
using MasterInterface.Interfaces;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Windows.Forms;
using UserControlsEx;

namespace Masters.Additive
{
    public class AdditiveMechanicalShrinkageMaster : BaseMaster, IMaterialsHandling, ILicenseMaster
    {
        /// <summary>
        /// Raised before meshing with the plate length, the plate width and a zero offset. An
        /// exception thrown by a handler is caught in CentralizeModel and reported there.
        /// </summary>
        public event EventHandler<CenterModelBeforeMeshEventArgs> CentralizeModelEvent;
        /// <summary>
        /// Called with "support_2D" or "support_3D" after a support file is appended, depending on
        /// the type picked in the support dialog.
        /// </summary>
        public event Action<string> RenameAppendedGroupEvent;
        /// <summary>
        /// Raised after the temporary generation config is written and before the mesh launcher is
        /// awaited.
        /// </summary>
        public event EventHandler<EventArgs> SaveProjectEvent;
        public event EventHandler<EventArgs> OnMaterialsRequested;
        public event EventHandler<EventArgs> OnGroupsRequested;
        /// <summary>
        /// Raised by Preview with plate width, length and thickness in that order, orange and black
        /// colours and a zero vector.
        /// </summary>
        public event EventHandler<PreviewAdditiveModelEventArgs> PreviewEvent;
        /// <summary>
        /// IsModelWithinPlate, GetModelTouchingPlatePointCount, TryAppendSupport and
        /// LaunchMeshAndGetResultAsync are invoked without a null check, so the host assigns them
        /// before the matching buttons are used. IsMeshGenerationRunning and CancelMeshGeneration
        /// are checked for null first.
        /// </summary>
        public Func<float, float, bool> IsModelWithinPlate;
        public Func<bool> IsFunctionDBLoaded;
        public Func<string, Task<bool>> TryAppendSupport;
        public Func<string, Task<bool>> LaunchMeshAndGetResultAsync;
        public Func<int> GetModelTouchingPlatePointCount;
        public Func<bool> IsMeshGenerationRunning;
        public Action CancelMeshGeneration;
        /// <summary>
        /// Model path remembered from the last generation whose project file did not end in
        /// out.bpf2. It is used in place of the model path when the project file does end in
        /// out.bpf2.
        /// </summary>
        string initProjAbsPath;
        public string ModelFilePath { get => modelFilePath; set => modelFilePath = value; }
        public override string MasterName => Resources.SLMПроцесс;
        public string LicenseModuleName => Resources.Additive_License;
        string modelFilePath;
        /// <summary>
        /// Controls whose IsValueValid must all pass before generation or config saving. The
        /// read-only configTextBox is not among them.
        /// </summary>
        IValidatorControl[] validatedControls;

        public AdditiveMechanicalShrinkageMaster()
        {
            InitializeComponent();
            // Starts on the build-plate tab, which leaves every control in the support panel
            // disabled until another tab is clicked.
            TabControl_Click(fromBuildPlate, EventArgs.Empty);
            validatedControls = [layerThicknessTextBox, accuracyTextBox,
                    buildPlateLengthTextBox, buildPlateWidthTextBox, buildPlateThicknessTextBox,
                    angleTextBox, materialsComboBox, sinteringTemperatureTextBox];
        }

        /// <summary>
        /// Shows the loaded or absent resource text on the 2D status label. Change3DSupportsStatus
        /// does the same for the 3D label.
        /// </summary>
        public void Change2DSupportsStatus(bool status)
        {
            lbl2DSupportsStatus.Text = status
                ? Resources.Загружены : Resources.Отсутствуют;
        }
        public void Change3DSupportsStatus(bool status)
        {
            lbl3DSupportsStatus.Text = status
                ? Resources.Загружены : Resources.Отсутствуют;
        }
        void Preview_Click(object sender, EventArgs e)
        {
            // Only the three plate fields are checked here. If any of them is invalid, nothing
            // happens and no message is raised.
            if (buildPlateLengthTextBox.IsValueValid() &&
                buildPlateWidthTextBox.IsValueValid() &&
                buildPlateThicknessTextBox.IsValueValid())
            {
                var buildPlateWidth = float.Parse(buildPlateWidthTextBox.Text);
                var buildPlateLength = float.Parse(buildPlateLengthTextBox.Text);
                var buildPlateThickness = float.Parse(buildPlateThicknessTextBox.Text);

                // The host's check takes length first, then width, which is the reverse of the
                // order passed to PreviewAdditiveModelEventArgs.
                if (IsModelWithinPlate(buildPlateLength, buildPlateWidth))
                {

                    PreviewEvent?.Invoke(this, new PreviewAdditiveModelEventArgs(
                        buildPlateWidth, buildPlateLength, buildPlateThickness,
                        Color.Orange, Color.Black, new Vector3(0, 0, 0)));
                }
                else
                {
                    RaisePrintInfoEvent(Resources.ГабаритыМоделиБольшеГабаритовПлиты, Color.Red);
                }
            }
        }
        void GenerateButtonClick(object sender, EventArgs e)
        {
            var resources = new ComponentResourceManager(typeof(AdditiveMechanicalShrinkageMaster));
            // The button's label holds the state. The designer text means idle, so a click starts
            // generation. Any other text, such as the stop label set by StartGenerate, means a
            // click stops it.
            if (generateButton.Text == resources.GetString("generateButton.Text"))
            {
                StartGenerate();
            }
            else
            {
                StopGenerate();
            }
        }
        void StopGenerate()
        {
            // Does nothing unless the host reports a running generation.
            if (IsMeshGenerationRunning != null && IsMeshGenerationRunning())
            {
                var resources = new ComponentResourceManager(typeof(AdditiveMechanicalShrinkageMaster));
                CancelMeshGeneration?.Invoke();
                generateButton.Text = resources.GetString("generateButton.Text");
                // The button stays disabled until the awaited launcher in StartGenerate returns
                // and re-enables it, so no new start can be clicked in between.
                generateButton.Enabled = false;
            }
        }
        async void StartGenerate()
        {
            var resources = new ComponentResourceManager(typeof(AdditiveMechanicalShrinkageMaster));
            if (!IsValid())
                return;
            // Decimal remainder, so a true multiple such as 1 and 0.1 gives exactly 0. A layer
            // thickness of 0 also fails the check.
            var layerThickness = decimal.Parse(layerThicknessTextBox.Text);
            // Example: plate 10 and layer 0.05 give 10 % 0.05 = 0 and pass. Plate 10 and layer
            // 0.03 leave a remainder of 0.01 and are rejected with a warning.
            if (layerThickness == 0 || decimal.Parse(buildPlateThicknessTextBox.Text) % layerThickness != 0)
            {
                RaisePrintInfoEvent(Resources.ProperPlateThicknessExc, Color.Orange);
                return;
            }
            var config = GetAdditiveConfig();
            // A project ending in out.bpf2 reuses the model path stored by an earlier run, and any
            // other project becomes the new stored path. If no earlier run stored one, ModelPath
            // becomes null.
            if (ModelFilePath.EndsWith("out.bpf2"))
            {
                config.ModelPath = initProjAbsPath;
            }
            else
            {
                initProjAbsPath = config.ModelPath;
            }
            //2. расширение проекта должно быть bpf или bpf2
            if (!ModelFilePath.EndsWith(".bpf") && !ModelFilePath.EndsWith(".bpf2"))
            {

                RaisePrintInfoEvent(Resources.NeedProjectToSaveConfigurationExc, Color.Orange);
                return;
            }
            //3. центруем модель
            if (IsModelWithinPlate(config.PlateLength, config.PlateWidth) == true)
            {
                // Centering runs only when the model fits the plate and the box is checked. A
                // model that does not fit stops generation whatever the box says.
                if (isCenteringNeeded.Checked == true)
                {
                    CentralizeModel(config);
                    // Fewer than three touching points only raises a warning, and generation still
                    // continues.
                    if (GetModelTouchingPlatePointCount() < 3)
                    {
                        RaisePrintInfoEvent(Resources.LowNumberModelPlateNodesTouchExc, Color.Orange);
                    }
                }
            }
            else
            {
                RaisePrintInfoEvent(Resources.ГабаритыМоделиБольшеГабаритовПлиты, Color.Red);
                return;
            }
            //5. запускаем расчет
            RaisePrintInfoEvent(Resources.LaunchMeshGeneration, Color.Black);
            // With the stop label shown, the next click goes to StopGenerate while the launcher is
            // being awaited.
            generateButton.Text = Resources.StopGeneration;
            // The temporary config goes beside the project file and is overwritten on each run.
            // The launcher receives its path, not the config object.
            var tempConfigPath = Path.Combine(Path.GetDirectoryName(ModelFilePath), "tempWorkAdditiveConf.json");
            AdditiveConfigProvider.SerializeToJson(config, tempConfigPath);
            SaveProjectEvent?.Invoke(this, new EventArgs());
            var result = await LaunchMeshAndGetResultAsync(tempConfigPath);
            // Reached once the launcher's task completes. It restores the idle label that
            // GenerateButtonClick treats as start.
            generateButton.Enabled = true;
            generateButton.Text = resources.GetString("generateButton.Text");
            if (result)
            {
                RaisePrintInfoEvent(Resources.MeshBuilt, Color.Green);
            }
            else
            {
                RaisePrintInfoEvent(Resources.MeshBuildingFailed, Color.Red);
            }
        }
        void CentralizeModel(AdditiveConfig config)
        {
            // Event handlers run synchronously inside the try, so an exception from any of them is
            // reported instead of ending generation.
            try
            {
                RaisePrintInfoEvent(Resources.CenteringModel, Color.Black);
                CentralizeModelEvent?.Invoke(this, new CenterModelBeforeMeshEventArgs(
                    config.PlateLength, config.PlateWidth, new Vector3(0, 0, 0)));
            }
            catch
            {
                RaisePrintInfoEvent(Resources.CenteringModelFailed, Color.Red);
            }
        }
        bool IsValid()
        {
            // ToList forces IsValueValid on every control before All looks at the results, so all
            // controls are checked rather than stopping at the first failure.
            return validatedControls
                .Select(x => x.IsValueValid())
                .ToList()
                .All(x => x);
        }
        async void SearchSupports3dFileButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Title = Resources.SeletSTLFileTitle,
                Filter = "STL files (*.stl)|*.stl"
            };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                var pathFile = ofd.FileName;
                RaisePrintInfoEvent(string.Format(Resources.LaunchSupportFileLoading, pathFile), Color.Black);
                var form = new SupportTypesForm(ParentForm);
                // The type is read right after the form is constructed. The cancel resource text
                // aborts, "2D" marks a 2D support, and any other value is treated as 3D.
                string type = form.SelectedType;

                if (type == Resources.Отмена) //cancel selected
                {
                    RaisePrintInfoEvent(string.Format(Resources.ЗагрузкаФайла0Отменена, pathFile), Color.Black);
                    return;
                }
                RaisePrintInfoEvent(
                    string.Format(Resources.НачалоЗагрузкиФайла0СПоддержками, pathFile), Color.Black);
                // The status label changes only when the host reports a successful append. On
                // failure no further message is raised here.
                if (await TryAppendSupport(pathFile) == true)
                {
                    if (type == "2D")
                    {
                        RenameAppendedGroupEvent?.Invoke("support_2D");
                        lbl2DSupportsStatus.Text = Resources.Загружены;
                    }
                    else
                    {
                        RenameAppendedGroupEvent?.Invoke("support_3D");
                        lbl3DSupportsStatus.Text = Resources.Загружены;
                    }
                }
            }
        }
        private void saveConfigButton_Click(object sender, EventArgs e)
        {
            if (!IsValid())
                return;
            // Saving needs the same project-extension check as generation, and GetAdditiveConfig
            // below parses every validated field.
            if (!ModelFilePath.EndsWith(".bpf") && !ModelFilePath.EndsWith(".bpf2"))
            {
                RaisePrintInfoEvent(Resources.NeedProjectToSaveConfigurationExc, Color.Orange);
                return;
            }
            var additiveConfig = GetAdditiveConfig();
            SaveFileDialog sfd = new SaveFileDialog
            {
                Title = Resources.saveConfigurationTitle,
                Filter = "JSON files (*.json)|*.json"
            };
            string filePath;
            if (sfd.ShowDialog() == DialogResult.OK)
                filePath = sfd.FileName;
            else return;
            AdditiveConfigProvider.SerializeToJson(additiveConfig, filePath);

            RaisePrintInfoEvent(Resources.ConfigurationSaved, Color.Green);
        }
        private void loadConfigButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog
            {
                Title = Resources.loadConfigurationTitle,
                Filter = "JSON files (*.json)|*.json"
            };
            if (ofd.ShowDialog() == DialogResult.OK)
            {

                try
                {
                    // ApplyConfiguration catches its own errors. So a failure while filling the
                    // fields is reported there, and the success message below still follows.
                    var conf = AdditiveConfigProvider.DeserializeJsonConfig(ofd.FileName);
                    ApplyConfiguration(conf);
                    configTextBox.Text = Path.GetFileName(ofd.FileName);

                }
                catch
                {
                    // The failure is reported, and the success message below is not shown.
                    RaisePrintInfoEvent(Resources.LoadingConfigrationFailed, Color.Orange);
                    return;
                }
                RaisePrintInfoEvent(Resources.loadingConfigurationSucceed, Color.Green);
            }
        }
        /// <summary>
        /// Copies each config value into its field with the current culture's ToString.
        /// ShouldBuild1DSupports is not read, and an angle of 0 is written as "0", so a later
        /// GetAdditiveConfig sees a non-empty angle field.
        /// </summary>
        void ApplyConfiguration(AdditiveConfig config)
        {
            try
            {
                layerThicknessTextBox.Text = config.LayerThickness.ToString();
                accuracyTextBox.Text = config.EPS.ToString();
                buildPlateThicknessTextBox.Text = config.PlateThickness.ToString();
                buildPlateLengthTextBox.Text = config.PlateLength.ToString();
                buildPlateWidthTextBox.Text = config.PlateWidth.ToString();
                angleTextBox.Text = config.Support1DAngle.ToString();
                // The material is looked up among the items currently loaded by SetMaterials.
                materialsComboBox.SelectedItem = config.Material;
                sinteringTemperatureTextBox.Text = config.SinteringTemperature.ToString();
            }
            catch
            {
                RaisePrintInfoEvent(Resources.ApplyConfigurationFailed, Color.Red);
            }
        }
        void isCenteringNeeded_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Builds a config from the field texts. Callers validate first because float.Parse throws
        /// on text it cannot read. An empty angle field gives ShouldBuild1DSupports false and
        /// Support1DAngle 0, while "45" gives true and 45.
        /// </summary>
        AdditiveConfig GetAdditiveConfig()
        {
            return new AdditiveConfig()
            {
                ModelPath = ModelFilePath,
                ShouldBuild1DSupports = angleTextBox.Text.Length > 0,
                Support1DAngle = angleTextBox.Text.Length > 0 ? float.Parse(angleTextBox.Text) : 0,
                LayerThickness = float.Parse(layerThicknessTextBox.Text),
                EPS = float.Parse(accuracyTextBox.Text),
                PlateLength = float.Parse(buildPlateLengthTextBox.Text),
                PlateWidth = float.Parse(buildPlateWidthTextBox.Text),
                PlateThickness = float.Parse(buildPlateThicknessTextBox.Text),
                Material = materialsComboBox.Text,
                SinteringTemperature = float.Parse(sinteringTemperatureTextBox.Text)
            };
        }
        private void TabControl_Click(object sender, EventArgs e)
        {
            // The sender is cast to Button, so this handler is wired only to the three tab
            // buttons.
            Button tab = (Button)sender;

            // Resets every tab button to the light colour, then marks the clicked one with the
            // normal control colour and a dark border.
            foreach (Button t in tableLayoutPanel7.Controls.OfType<Button>())
            {
                t.BackColor = SystemColors.ControlLight;
            }

            tab.BackColor = SystemColors.Control;
            tab.FlatAppearance.BorderColor = SystemColors.ControlDark;

            ApplyTabSelection(tab);
        }
        void ApplyTabSelection(Button activeButton)
        {
            // Every control in the support panel is disabled first, so only the branch below
            // decides what is usable. The build-plate tab matches neither branch and leaves
            // everything disabled.
            foreach (Control control in tableLayoutPanel9.Controls)
            { control.Enabled = false; }

            if (activeButton == importedSupports)
            {
                lbl2DSupports.Enabled = true;
                lbl3DSupports.Enabled = true;
                lbl2DSupportsStatus.Enabled = true;
                lbl3DSupportsStatus.Enabled = true;
                searchSupports3DButton.Enabled = true;
                return;
            }
            else if (activeButton == generateSupports)
            {
                angleLabel.Enabled = true;
                angleTextBox.Enabled = true;
                btnInfo.Enabled = true;
            }
        }

        public void SetMaterials(IEnumerable<string> materials)
        {
            // Containment is tested before Items.Clear. The previous material is restored only if
            // the new list still contains it.
            var oldMaterialName = materialsComboBox.Text;
            var isOldMaterialContained = materials.Contains(oldMaterialName);
            materialsComboBox.Items.Clear();
            materialsComboBox.Items.AddRange(materials.ToArray());
            if (isOldMaterialContained)
            {
                materialsComboBox.Text = oldMaterialName;
            }
        }

        private void btnInfo_Click(object sender, EventArgs e)
        {
            // Opens the angle help picture, or closes it if it is already open.
            CreatePictureBox(Resources.angle, new Point(Width / 2, btnInfo.Location.Y));
        }

        public void CreatePictureBox(Bitmap image, Point location)
        {
            // The help window is found among the open forms by its Name. That makes the button a
            // toggle, so at most one such window is opened through this path.
            IEnumerable<Form> forms = Application.OpenForms.Cast<Form>().Where(x => x.Name.Equals("additiveAngleHelp"));
            if (forms.Count() > 0)
            {
                forms.First().Close();
                return;
            }
            Form sampleForm = new Form();
            sampleForm.AutoSize = false;
            sampleForm.ShowIcon = false;
            sampleForm.Name = "additiveAngleHelp";
            sampleForm.StartPosition = FormStartPosition.CenterScreen;
            // The picture is shown at a third of the bitmap's size. For example, a 900×600 image
            // gives a 300×200 client area.
            PictureBox pictureBox = new PictureBox()
            {
                Dock = DockStyle.Fill,
                Image = image,
                SizeMode = PictureBoxSizeMode.StretchImage,
                Size = image.Size / 3
            };
            sampleForm.ClientSize = pictureBox.Size;
            sampleForm.Controls.Add(pictureBox);
            sampleForm.TopMost = true;
            sampleForm.Show();

        }

        public string[] GetPreparedConditionStrings()
        {
            // Returns an empty array, so this panel prepares no condition strings.
            return [];
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the extended text and combo boxes
            // created with it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: rootTableLayout stacks four group boxes and a button row, and
        /// texts and sizes come from the resource file. The click handlers for tabs, preview,
        /// generate, support loading, help and config buttons are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AdditiveMechanicalShrinkageMaster));
            rootTableLayout = new TableLayoutPanel();
            groupBox2 = new GroupBox();
            tableLayoutPanel5 = new TableLayoutPanel();
            tableLayoutPanel7 = new TableLayoutPanel();
            fromBuildPlate = new Button();
            importedSupports = new Button();
            generateSupports = new Button();
            tableLayoutPanel9 = new TableLayoutPanel();
            searchSupports3DButton = new Button();
            btnInfo = new ButtonInfoEx();
            angleLabel = new Label();
            angleTextBox = new TextBoxEx(components);
            lbl3DSupports = new Label();
            lbl2DSupports = new Label();
            lbl2DSupportsStatus = new Label();
            lbl3DSupportsStatus = new Label();
            groupBox1 = new GroupBox();
            tableLayoutPanel6 = new TableLayoutPanel();
            label3 = new Label();
            accuracyTextBox = new TextBoxEx(components);
            label4 = new Label();
            isCenteringNeeded = new CheckBox();
            label6 = new Label();
            label7 = new Label();
            label8 = new Label();
            layerThicknessTextBox = new TextBoxEx(components);
            buildPlateLengthTextBox = new TextBoxEx(components);
            buildPlateWidthTextBox = new TextBoxEx(components);
            buildPlateThicknessTextBox = new TextBoxEx(components);
            groupBox3 = new GroupBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            materialsComboBox = new ComboBoxEx(components);
            materialsLabel = new Label();
            sinteringTemperatureLabel = new Label();
            sinteringTemperatureTextBox = new TextBoxEx(components);
            groupBox4 = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            configTextBox = new TextBoxEx(components);
            label1 = new Label();
            tableLayoutPanel4 = new TableLayoutPanel();
            saveConfigButton = new Button();
            loadConfigButton = new Button();
            tableLayoutPanel2 = new TableLayoutPanel();
            previewButton = new Button();
            generateButton = new Button();
            groupBox5 = new GroupBox();
            rootTableLayout.SuspendLayout();
            groupBox2.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            tableLayoutPanel9.SuspendLayout();
            groupBox1.SuspendLayout();
            tableLayoutPanel6.SuspendLayout();
            groupBox3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            groupBox4.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            // 
            // rootTableLayout
            // 
            resources.ApplyResources(rootTableLayout, "rootTableLayout");
            rootTableLayout.Controls.Add(groupBox2, 0, 0);
            rootTableLayout.Controls.Add(groupBox1, 0, 1);
            rootTableLayout.Controls.Add(groupBox3, 0, 2);
            rootTableLayout.Controls.Add(groupBox4, 0, 3);
            rootTableLayout.Controls.Add(tableLayoutPanel2, 0, 4);
            rootTableLayout.Name = "rootTableLayout";
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(tableLayoutPanel5);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(tableLayoutPanel5, "tableLayoutPanel5");
            tableLayoutPanel5.Controls.Add(tableLayoutPanel7, 0, 0);
            tableLayoutPanel5.Controls.Add(tableLayoutPanel9, 0, 1);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(tableLayoutPanel7, "tableLayoutPanel7");
            tableLayoutPanel7.Controls.Add(fromBuildPlate, 0, 0);
            tableLayoutPanel7.Controls.Add(importedSupports, 1, 0);
            tableLayoutPanel7.Controls.Add(generateSupports, 2, 0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // fromBuildPlate
            // 
            resources.ApplyResources(fromBuildPlate, "fromBuildPlate");
            fromBuildPlate.BackColor = SystemColors.ControlLight;
            fromBuildPlate.FlatAppearance.BorderColor = SystemColors.ControlDark;
            fromBuildPlate.Name = "fromBuildPlate";
            fromBuildPlate.UseVisualStyleBackColor = true;
            fromBuildPlate.Click += TabControl_Click;
            // 
            // importedSupports
            // 
            resources.ApplyResources(importedSupports, "importedSupports");
            importedSupports.BackColor = SystemColors.ControlLight;
            importedSupports.FlatAppearance.BorderColor = SystemColors.ControlDark;
            importedSupports.Name = "importedSupports";
            importedSupports.UseVisualStyleBackColor = true;
            importedSupports.Click += TabControl_Click;
            // 
            // generateSupports
            // 
            resources.ApplyResources(generateSupports, "generateSupports");
            generateSupports.BackColor = SystemColors.ControlLight;
            generateSupports.FlatAppearance.BorderColor = SystemColors.ControlDark;
            generateSupports.Name = "generateSupports";
            generateSupports.UseVisualStyleBackColor = true;
            generateSupports.Click += TabControl_Click;
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(tableLayoutPanel9, "tableLayoutPanel9");
            tableLayoutPanel9.Controls.Add(btnInfo, 0, 3);
            tableLayoutPanel9.Controls.Add(angleLabel, 0, 2);
            tableLayoutPanel9.Controls.Add(angleTextBox, 1, 2);
            tableLayoutPanel9.Controls.Add(lbl3DSupports, 0, 1);
            tableLayoutPanel9.Controls.Add(lbl2DSupports, 0, 0);
            tableLayoutPanel9.Controls.Add(lbl2DSupportsStatus, 1, 0);
            tableLayoutPanel9.Controls.Add(lbl3DSupportsStatus, 1, 1);
            tableLayoutPanel9.Controls.Add(searchSupports3DButton, 2, 0);
            tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // searchSupports3DButton
            // 
            resources.ApplyResources(searchSupports3DButton, "searchSupports3DButton");
            searchSupports3DButton.Name = "searchSupports3DButton";
            searchSupports3DButton.UseVisualStyleBackColor = false;
            searchSupports3DButton.Click += SearchSupports3dFileButton_Click;
            // 
            // btnInfo
            // 
            btnInfo.Image = Resources.btnInfo_Image;
            resources.ApplyResources(btnInfo, "btnInfo");
            btnInfo.Name = "btnInfo";
            btnInfo.UseVisualStyleBackColor = true;
            btnInfo.Click += btnInfo_Click;
            // 
            // angleLabel
            // 
            resources.ApplyResources(angleLabel, "angleLabel");
            angleLabel.Name = "angleLabel";
            // 
            // angleTextBox
            // 
            resources.ApplyResources(angleTextBox, "angleTextBox");
            angleTextBox.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanel9.SetColumnSpan(angleTextBox, 2);
            angleTextBox.InputType = TXTBoxInputType.Float;
            angleTextBox.IsValidating = true;
            angleTextBox.Name = "angleTextBox";
            angleTextBox.UserRegExCheck = null;
            angleTextBox.UserRegExCheckErrorMessage = null;
            // 
            // lbl3DSupports
            // 
            resources.ApplyResources(lbl3DSupports, "lbl3DSupports");
            lbl3DSupports.Name = "lbl3DSupports";
            // 
            // lbl2DSupports
            // 
            resources.ApplyResources(lbl2DSupports, "lbl2DSupports");
            lbl2DSupports.Name = "lbl2DSupports";
            // 
            // lbl2DSupportsStatus
            // 
            resources.ApplyResources(lbl2DSupportsStatus, "lbl2DSupportsStatus");
            lbl2DSupportsStatus.Name = "lbl2DSupportsStatus";
            // 
            // lbl3DSupportsStatus
            // 
            resources.ApplyResources(lbl3DSupportsStatus, "lbl3DSupportsStatus");
            lbl3DSupportsStatus.Name = "lbl3DSupportsStatus";
            // 
            // groupBox1
            // 
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Controls.Add(tableLayoutPanel6);
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(tableLayoutPanel6, "tableLayoutPanel6");
            tableLayoutPanel6.Controls.Add(label3, 0, 0);
            tableLayoutPanel6.Controls.Add(accuracyTextBox, 1, 1);
            tableLayoutPanel6.Controls.Add(label4, 0, 1);
            tableLayoutPanel6.Controls.Add(isCenteringNeeded, 0, 2);
            tableLayoutPanel6.Controls.Add(label6, 0, 3);
            tableLayoutPanel6.Controls.Add(label7, 0, 4);
            tableLayoutPanel6.Controls.Add(label8, 0, 5);
            tableLayoutPanel6.Controls.Add(layerThicknessTextBox, 1, 0);
            tableLayoutPanel6.Controls.Add(buildPlateLengthTextBox, 1, 3);
            tableLayoutPanel6.Controls.Add(buildPlateWidthTextBox, 1, 4);
            tableLayoutPanel6.Controls.Add(buildPlateThicknessTextBox, 1, 5);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // accuracyTextBox
            // 
            resources.ApplyResources(accuracyTextBox, "accuracyTextBox");
            accuracyTextBox.BorderStyle = BorderStyle.FixedSingle;
            accuracyTextBox.InputType = TXTBoxInputType.Float;
            accuracyTextBox.IsValidating = true;
            accuracyTextBox.Name = "accuracyTextBox";
            accuracyTextBox.UserRegExCheck = null;
            accuracyTextBox.UserRegExCheckErrorMessage = null;
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // isCenteringNeeded
            // 
            resources.ApplyResources(isCenteringNeeded, "isCenteringNeeded");
            isCenteringNeeded.Checked = true;
            isCenteringNeeded.CheckState = CheckState.Checked;
            tableLayoutPanel6.SetColumnSpan(isCenteringNeeded, 2);
            isCenteringNeeded.Name = "isCenteringNeeded";
            isCenteringNeeded.UseVisualStyleBackColor = true;
            isCenteringNeeded.CheckedChanged += isCenteringNeeded_CheckedChanged;
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // layerThicknessTextBox
            // 
            resources.ApplyResources(layerThicknessTextBox, "layerThicknessTextBox");
            layerThicknessTextBox.BorderStyle = BorderStyle.FixedSingle;
            layerThicknessTextBox.InputType = TXTBoxInputType.Float;
            layerThicknessTextBox.IsValidating = true;
            layerThicknessTextBox.Name = "layerThicknessTextBox";
            layerThicknessTextBox.UserRegExCheck = null;
            layerThicknessTextBox.UserRegExCheckErrorMessage = null;
            // 
            // buildPlateLengthTextBox
            // 
            resources.ApplyResources(buildPlateLengthTextBox, "buildPlateLengthTextBox");
            buildPlateLengthTextBox.BorderStyle = BorderStyle.FixedSingle;
            buildPlateLengthTextBox.InputType = TXTBoxInputType.Float;
            buildPlateLengthTextBox.IsValidating = true;
            buildPlateLengthTextBox.Name = "buildPlateLengthTextBox";
            buildPlateLengthTextBox.UserRegExCheck = null;
            buildPlateLengthTextBox.UserRegExCheckErrorMessage = null;
            // 
            // buildPlateWidthTextBox
            // 
            resources.ApplyResources(buildPlateWidthTextBox, "buildPlateWidthTextBox");
            buildPlateWidthTextBox.BorderStyle = BorderStyle.FixedSingle;
            buildPlateWidthTextBox.InputType = TXTBoxInputType.Float;
            buildPlateWidthTextBox.IsValidating = true;
            buildPlateWidthTextBox.Name = "buildPlateWidthTextBox";
            buildPlateWidthTextBox.UserRegExCheck = null;
            buildPlateWidthTextBox.UserRegExCheckErrorMessage = null;
            // 
            // buildPlateThicknessTextBox
            // 
            resources.ApplyResources(buildPlateThicknessTextBox, "buildPlateThicknessTextBox");
            buildPlateThicknessTextBox.BorderStyle = BorderStyle.FixedSingle;
            buildPlateThicknessTextBox.InputType = TXTBoxInputType.Float;
            buildPlateThicknessTextBox.IsValidating = true;
            buildPlateThicknessTextBox.Name = "buildPlateThicknessTextBox";
            buildPlateThicknessTextBox.UserRegExCheck = null;
            buildPlateThicknessTextBox.UserRegExCheckErrorMessage = null;
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(materialsComboBox, 1, 0);
            tableLayoutPanel1.Controls.Add(materialsLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(sinteringTemperatureLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(sinteringTemperatureTextBox, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // materialsComboBox
            // 
            resources.ApplyResources(materialsComboBox, "materialsComboBox");
            materialsComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            materialsComboBox.FormattingEnabled = true;
            materialsComboBox.InputType = CMBInputType.NotEmpty;
            materialsComboBox.IsValidating = true;
            materialsComboBox.Name = "materialsComboBox";
            materialsComboBox.UserRegExCheck = null;
            materialsComboBox.UserRegExCheckErrorMessage = null;
            // 
            // materialsLabel
            // 
            resources.ApplyResources(materialsLabel, "materialsLabel");
            materialsLabel.Name = "materialsLabel";
            // 
            // sinteringTemperatureLabel
            // 
            resources.ApplyResources(sinteringTemperatureLabel, "sinteringTemperatureLabel");
            sinteringTemperatureLabel.Name = "sinteringTemperatureLabel";
            // 
            // sinteringTemperatureTextBox
            // 
            resources.ApplyResources(sinteringTemperatureTextBox, "sinteringTemperatureTextBox");
            sinteringTemperatureTextBox.BorderStyle = BorderStyle.FixedSingle;
            sinteringTemperatureTextBox.InputType = TXTBoxInputType.PositiveFloat;
            sinteringTemperatureTextBox.IsValidating = true;
            sinteringTemperatureTextBox.Name = "sinteringTemperatureTextBox";
            sinteringTemperatureTextBox.UserRegExCheck = null;
            sinteringTemperatureTextBox.UserRegExCheckErrorMessage = null;
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(tableLayoutPanel3);
            resources.ApplyResources(groupBox4, "groupBox4");
            groupBox4.Name = "groupBox4";
            groupBox4.TabStop = false;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(configTextBox, 1, 0);
            tableLayoutPanel3.Controls.Add(label1, 0, 0);
            tableLayoutPanel3.Controls.Add(tableLayoutPanel4, 1, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // configTextBox
            // 
            resources.ApplyResources(configTextBox, "configTextBox");
            configTextBox.BorderStyle = BorderStyle.FixedSingle;
            configTextBox.InputType = TXTBoxInputType.Any;
            configTextBox.IsValidating = true;
            configTextBox.Name = "configTextBox";
            configTextBox.ReadOnly = true;
            configTextBox.UserRegExCheck = null;
            configTextBox.UserRegExCheckErrorMessage = null;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(saveConfigButton, 1, 0);
            tableLayoutPanel4.Controls.Add(loadConfigButton, 0, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // saveConfigButton
            // 
            resources.ApplyResources(saveConfigButton, "saveConfigButton");
            saveConfigButton.Name = "saveConfigButton";
            saveConfigButton.UseVisualStyleBackColor = true;
            saveConfigButton.Click += saveConfigButton_Click;
            // 
            // loadConfigButton
            // 
            resources.ApplyResources(loadConfigButton, "loadConfigButton");
            loadConfigButton.Name = "loadConfigButton";
            loadConfigButton.UseVisualStyleBackColor = true;
            loadConfigButton.Click += loadConfigButton_Click;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(previewButton, 0, 0);
            tableLayoutPanel2.Controls.Add(generateButton, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // previewButton
            // 
            resources.ApplyResources(previewButton, "previewButton");
            previewButton.Name = "previewButton";
            previewButton.UseVisualStyleBackColor = true;
            previewButton.Click += Preview_Click;
            // 
            // generateButton
            // 
            resources.ApplyResources(generateButton, "generateButton");
            generateButton.Name = "generateButton";
            generateButton.UseVisualStyleBackColor = true;
            generateButton.Click += GenerateButtonClick;
            // 
            // groupBox5
            // 
            resources.ApplyResources(groupBox5, "groupBox5");
            groupBox5.Name = "groupBox5";
            groupBox5.TabStop = false;
            // 
            // AdditiveMechanicalShrinkageMaster
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(rootTableLayout);
            Name = "AdditiveMechanicalShrinkageMaster";
            rootTableLayout.ResumeLayout(false);
            rootTableLayout.PerformLayout();
            groupBox2.ResumeLayout(false);
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            tableLayoutPanel9.ResumeLayout(false);
            tableLayoutPanel9.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            groupBox3.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            groupBox4.ResumeLayout(false);
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Container passed to the TextBoxEx and ComboBoxEx constructors and disposed in Dispose.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel rootTableLayout;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private GroupBox groupBox5;
        private TableLayoutPanel tableLayoutPanel6;
        private TextBoxEx accuracyTextBox;
        private Label label4;
        private Label label6;
        private Label label7;
        private Label label8;
        private TextBoxEx layerThicknessTextBox;
        private TextBoxEx buildPlateLengthTextBox;
        private TextBoxEx buildPlateWidthTextBox;
        private TextBoxEx buildPlateThicknessTextBox;
        private CheckBox isCenteringNeeded;
        private Label label3;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel4;
        private Button saveConfigButton;
        private Button loadConfigButton;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel1;
        private Label materialsLabel;
        private Label sinteringTemperatureLabel;
        private TableLayoutPanel tableLayoutPanel2;
        private Button generateButton;
        private Button previewButton;
        private TableLayoutPanel tableLayoutPanel7;
        private Button fromBuildPlate;
        private Button importedSupports;
        private Button generateSupports;
        private Label angleLabel;
        private TableLayoutPanel tableLayoutPanel9;
        private Button searchSupports3DButton;
        private Label lbl3DSupports;
        private TextBoxEx configTextBox;
        private ComboBoxEx materialsComboBox;
        private TextBoxEx sinteringTemperatureTextBox;
        private TextBoxEx angleTextBox;
        private ButtonInfoEx btnInfo;
        private Label lbl2DSupports;
        private Label lbl2DSupportsStatus;
        private Label lbl3DSupportsStatus;
    }
}
