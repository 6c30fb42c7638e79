/*
 * A button that shows a help image and text in a popup once the cursor has rested on it for half a
 * second. Entering starts the timer, and leaving or pressing stops it and closes the popup. Each
 * tick shows the popup only if the cursor is still over the button. SetHelpBitmap and SetHelpText
 * are read only when the popup opens, so changes take effect on the next show.
 */
using Masters.Properties;
using System.Windows.Forms;

namespace Masters.Shared
{
    public class ButtonInfoEx : Button
    {
        private ImageTooltipCastom _tooltipCastom;
        private System.Windows.Forms.Timer _tooltipTimer;
        private Control _current;
        private Bitmap _bitmap = null!;
        private string _help = string.Empty;

        public ButtonInfoEx()
        {
            base.MouseEnter += btnInfo_MouseEnter;
            base.MouseLeave += btnInfo_MouseLeave;
            MouseDown += btnInfo_MouseDown;

            _tooltipCastom = new ImageTooltipCastom();
            _tooltipTimer = new System.Windows.Forms.Timer();
            _tooltipTimer.Interval = 500;
            _tooltipTimer.Tick += TooltipTimer_Tick;
        }

        private void btnInfo_MouseDown(object? sender, MouseEventArgs e)
        {
            _tooltipTimer.Stop();
            _tooltipCastom.Hide();
            _current = null;
        }

        public void SetHelpBitmap(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public void SetHelpText(string helpText)
        {
            _help = helpText;
        }

        private void btnInfo_MouseLeave(object? sender, EventArgs e)
        {
            _tooltipTimer.Stop();
            _tooltipCastom.Hide();
        }

        private void btnInfo_MouseEnter(object? sender, EventArgs e)
        {
            // Remembered so the tick can test the cursor against this control's bounds. MouseDown
            // clears it, so no popup appears until the cursor enters again.
            _current = (Control)sender;
            _tooltipTimer.Start();
        }

        /// <summary>
        /// The timer stops and the tip closes with the button, so neither outlives its window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _tooltipTimer.Dispose();
                _tooltipCastom.Hide();
            }
            base.Dispose(disposing);
        }

        private void TooltipTimer_Tick(object? sender, EventArgs e)
        {
            _tooltipTimer.Stop();

            if (_current is not null)
            {
                // Bounds are in parent coordinates, so the cursor is converted to the parent's
                // client space before the test.
                if (_current.Bounds.Contains(_current.Parent.PointToClient(Cursor.Position)))
                {
                    _tooltipCastom.Show(this, _bitmap, _help);
                }
            }
        }
    }
}
