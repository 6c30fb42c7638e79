/*
 * A window that runs a licence server from a configuration file and shows its log. StartServer
 * builds a Service and runs it on a background thread, and StopServer stops it and releases it. A
 * one-second timer re-reads the log file whose path was taken from the configuration at start. The
 * fields service and logFile are the state these handlers share: service is non-null only while a
 * server runs, and logFile stays set after a stop.
 */
using ServerLogicCP;

namespace ServerGUICore
{
    /// <summary>
    /// Окно сервера лицензий: путь к файлу конфигурации, запуск, остановка и журнал сервера.
    /// </summary>
    public class ServerForm : Form
    {
        private readonly TextBox pathBox = new TextBox { Name = "pathBox", Dock = DockStyle.Fill };
        private readonly Button startButton = new Button { Name = "startButton", Text = "Запустить", AutoSize = true };
        private readonly Button stopButton = new Button { Name = "stopButton", Text = "Остановить", AutoSize = true, Enabled = false };
        private readonly Label statusLabel = new Label { Name = "statusLabel", Dock = DockStyle.Top, AutoSize = true };
        private readonly TextBox logBox = new TextBox { Name = "logBox", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
        /// <summary>
        /// Started in the constructor and never stopped. Before any start it does nothing, because
        /// RefreshLog returns while logFile is null.
        /// </summary>
        private readonly System.Windows.Forms.Timer refreshTimer = new System.Windows.Forms.Timer { Interval = 1000 };
        private Service service;
        private string logFile;

        public ServerForm()
        {
            Text = "Сервер лицензий";
            Size = new Size(640, 480);
            var top = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 4 };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            top.Controls.Add(new Label { Text = "Файл конфигурации:", AutoSize = true, Anchor = AnchorStyles.Left });
            top.Controls.Add(pathBox);
            top.Controls.Add(startButton);
            top.Controls.Add(stopButton);
            // Docking is laid out from the last-added control backwards, so the log box is added
            // first. The top panel and then the status label take their strips, and the log box
            // fills what is left.
            Controls.Add(logBox);
            Controls.Add(statusLabel);
            Controls.Add(top);

            startButton.Click += (s, e) => StartServer();
            stopButton.Click += (s, e) => StopServer();
            refreshTimer.Tick += (s, e) => RefreshLog();
            // Closing the window also stops a running server. This is harmless when none runs,
            // because StopServer returns at once for a null service.
            FormClosing += (s, e) => StopServer();
            refreshTimer.Start();
        }

        private void StartServer()
        {
            var path = pathBox.Text.Trim();
            // An empty or missing path only changes the status text; the buttons and the service
            // stay as they were.
            if (path.Length == 0 || !File.Exists(path))
            {
                statusLabel.Text = path.Length == 0 ? "Укажите файл конфигурации сервера" : $"Файл {path} не найден";
                return;
            }
            service = new Service(path);
            // The log path is read from the configuration before the thread starts, and it is kept
            // after a stop so the final log stays visible.
            logFile = service.ServerConfig.LogFile;
            // A background thread keeps the window responsive and does not hold the process open
            // once the window has closed.
            new Thread(() => service.StartServer(false)) { IsBackground = true }.Start();
            statusLabel.Text = "Запуск сервера: см. журнал";
            startButton.Enabled = false;
            stopButton.Enabled = true;
        }

        private void StopServer()
        {
            if (service == null)
            {
                return;
            }
            service.StopServer();
            // Clearing the field makes any later stop, such as the one on closing, do nothing.
            service = null;
            statusLabel.Text = "Сервер остановлен";
            startButton.Enabled = true;
            stopButton.Enabled = false;
            // Reading the log at once shows what the server wrote while stopping, without waiting
            // for the next tick.
            RefreshLog();
        }

        private void RefreshLog()
        {
            if (logFile == null || !File.Exists(logFile))
            {
                return;
            }
            // FileShare.ReadWrite lets the file be read while the server still holds it open for
            // writing.
            using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                var text = reader.ReadToEnd();
                // Assigning only on change avoids rewriting the box every second, which would
                // reset its scroll position.
                if (text != logBox.Text)
                {
                    logBox.Text = text;
                }
            }
        }
    }
}
