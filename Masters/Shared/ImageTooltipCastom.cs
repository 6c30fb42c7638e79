/*
 * A popup that shows an optional image above optional text in a borderless, always-on-top window
 * just below an anchor control. Only one window exists at a time: Show does nothing while one is
 * open. Hide closes it and clears the field, so the next Show builds a fresh one.
 */
namespace Masters.Shared
{

    internal class ImageTooltipCastom
    {
        private Form tooltipForm;

        public void Show(Control anchorControl, Image image, string? text = null)
        {
            if (tooltipForm != null) return;

            tooltipForm = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.Manual,
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = Color.White,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            var panel = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 1,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink
            };

            // A row is added only for each part that is present. With no image and text that is
            // null or whitespace, the window opens empty.
            if (image != null)
            {
                panel.RowCount++;
                var pictureBox = new PictureBox
                {
                    Image = image,
                    SizeMode = PictureBoxSizeMode.StretchImage,
                    Height = 120,
                    Dock = DockStyle.Fill
                };
                panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                panel.Controls.Add(pictureBox);
            }

            if (!string.IsNullOrWhiteSpace(text))
            {
                panel.RowCount++;
                // Width is capped at 220 pixels, and a height of 0 means no height limit, so long
                // text wraps onto more lines instead of widening the popup.
                var label = new Label
                {
                    Text = text,
                    AutoSize = true,
                    MaximumSize = new Size(220, 0),
                    TextAlign = ContentAlignment.MiddleCenter,
                    Padding = new Padding(5),
                    Dock = DockStyle.Fill
                };
                panel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                panel.Controls.Add(label);
            }

            tooltipForm.Controls.Add(panel);

            // This is the anchor's bottom-left corner in screen coordinates, so the popup sits
            // directly under the control.
            var screenPoint = anchorControl.PointToScreen(new Point(0, anchorControl.Height));

            tooltipForm.Location = screenPoint;
            tooltipForm.Show();
        }

        public void Hide()
        {
            tooltipForm?.Close();
            tooltipForm = null;
        }
    }
}
