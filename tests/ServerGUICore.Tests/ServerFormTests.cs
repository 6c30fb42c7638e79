/*
 * Drives the server window through its buttons. Start with no config path shows a prompt in the
 * status label. With a config whose licence is refused, the log reports the refusal, and Stop then
 * logs the shutdown.
 */
using System.Windows.Forms;
using Newtonsoft.Json;
using ServerGUICore;
using ServerLogicCP;
using Xunit;

public class ServerFormTests
{
    /// <summary>
    /// Searches child controls recursively, and Single requires exactly one control with that name.
    /// </summary>
    private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

    /// <summary>
    /// Pumps the message loop for up to 100 rounds of 100 ms each, about 10 seconds, until the
    /// condition holds. A timeout is not reported here; the assertions that follow fail instead.
    /// </summary>
    private static void Pump(Func<bool> until)
    {
        for (int i = 0; i < 100 && !until(); i++)
        {
            Application.DoEvents();
            Thread.Sleep(100);
        }
    }

    [Fact]
    public void StartShowsTheLicenceRefusalFromTheLog()
    {
        var dir = Path.Combine(Path.GetTempPath(), "gui_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        var license = Path.Combine(dir, "license.json");
        File.WriteAllText(license, "{ \"Keys\": [ { \"Module\": \"GUIAPS\", \"Edition\": \"Commercial\", \"NumberOfClients\": 1 } ] }");
        var config = Path.Combine(dir, "serverConfig.json");
        // Port 0 is written into the config, and the log path is placed in the temporary folder.
        File.WriteAllText(config, JsonConvert.SerializeObject(new ServiceConfig { Ip = "127.0.0.1", Port = 0, LicFile = license, LogFile = Path.Combine(dir, "server.log") }));

        using (var form = new ServerForm())
        {
            form.Show();
            var start = Find<Button>(form, "startButton");
            var log = Find<TextBox>(form, "logBox");

            start.PerformClick();
            Assert.Contains("Укажите", Find<Label>(form, "statusLabel").Text);

            Find<TextBox>(form, "pathBox").Text = config;
            start.PerformClick();
            // Starting runs in the background, so the test waits for the final "Исправьте ошибки"
            // line before checking the log.
            Pump(() => log.Text.Contains("Исправьте ошибки"));

            Assert.Contains("недействителен", log.Text);
            Find<Button>(form, "stopButton").PerformClick();
            Assert.Contains("Сервер остановлен", log.Text);
            form.Close();
        }
    }
}
