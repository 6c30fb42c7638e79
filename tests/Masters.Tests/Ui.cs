using System.Windows.Forms;

/// <summary>Drives controls as a person would: finds them by name, fills them in, clicks.</summary>
internal static class Ui
{
    public static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).First();

    public static void Pump()
    {
        for (int i = 0; i < 5; i++)
        {
            Application.DoEvents();
        }
    }

    /// <summary>Shows the control in a window of its own, as the host does.</summary>
    public static Form Show(Control control)
    {
        var form = new Form { Width = 1100, Height = 1000 };
        control.Dock = DockStyle.Fill;
        form.Controls.Add(control);
        form.Show();
        Pump();
        return form;
    }

    /// <summary>Brings the button's tab page forward, then clicks it.</summary>
    public static void Click(Control root, string name)
    {
        var button = Find<Button>(root, name);
        for (Control c = button; c != null; c = c.Parent)
        {
            if (c is TabPage page && page.Parent is TabControl tabs)
            {
                tabs.SelectedTab = page;
            }
        }
        Pump();
        button.PerformClick();
        Pump();
    }

    public static void Type(Control root, string name, string text) => Find<Control>(root, name).Text = text;

    public static void Choose(Control root, string name, string item)
    {
        var combo = Find<ComboBox>(root, name);
        combo.SelectedIndex = combo.Items.Cast<object>().ToList().FindIndex(x => x.ToString() == item);
        combo.Text = item;
        Pump();
    }

    /// <summary>Answers "Yes" (the first button) to the next message box the control shows.</summary>
    public static void AnswerYes()
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.EndsWith("MessageBoxForm"));
            if (box != null)
            {
                timer.Stop();
                box.Controls.OfType<Button>().First().PerformClick();
            }
        };
        timer.Start();
    }

    public static string[] Rows(Control root, string grid) =>
        Find<DataGridView>(root, grid).Rows.Cast<DataGridViewRow>().Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
}
