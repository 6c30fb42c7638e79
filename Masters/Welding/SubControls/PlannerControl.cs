namespace Masters.Welding.SubControls
{
    /// <summary>
    /// Last page of the welding master: hands the conditions of every page to the host.
    /// </summary>
    public class PlannerControl : UserControl
    {
        public PlannerControl()
        {
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(new Label
            {
                AutoSize = true,
                MaximumSize = new Size(600, 0),
                Text = "Условия, заданные на вкладках материалов, среды, нагрева, закреплений и нагрузок, передаются в задачу проекта.",
            });
            var generateButton = new Button { Name = "generateButton", Text = "Сформировать условия", AutoSize = true };
            generateButton.Click += (s, e) => GenerateBoundsEvent?.Invoke();
            panel.Controls.Add(generateButton);
            Controls.Add(panel);
        }

        /// <summary>
        /// Raised when the user asks for the conditions to be generated.
        /// </summary>
        public event Action GenerateBoundsEvent;
    }
}
