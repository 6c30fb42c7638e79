using Masters.Properties;

namespace Masters.Additive
{
    /// <summary>
    /// Asks which kind of supports a file holds: "2D", "3D", or the cancel text. Shown as soon as
    /// it is created, over its owner.
    /// </summary>
    public class SupportTypesForm : Form
    {
        public SupportTypesForm(Form owner)
        {
            Text = "Тип поддержек";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            MinimizeBox = false;
            MaximizeBox = false;
            SelectedType = Resources.Отмена;
            var panel = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Fill };
            panel.Controls.Add(new Label { Text = "Поддержки в файле:", AutoSize = true, Anchor = AnchorStyles.Left });
            foreach (var type in new[] { "2D", "3D", Resources.Отмена })
            {
                var button = new Button { Text = type, AutoSize = true };
                button.Click += (s, e) => { SelectedType = type; Close(); };
                panel.Controls.Add(button);
            }
            Controls.Add(panel);
            ShowDialog(owner);
        }

        public string SelectedType { get; private set; }
    }
}
