/*
 * Checks that Worker starts the service from a config file and a relative licence path, and that
 * the service stops at the licence check. It also checks that StopAsync appends a final stop line
 * to the log.
 */
using Microsoft.Extensions.Logging.Abstractions;
using WorkerServiceApp;
using Xunit;

public class WorkerTests
{
    [Fact]
    public async Task WorkerStartsFromItsConfigAndStops()
    {
        var dir = Path.Combine(Path.GetTempPath(), "worker_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Changing the current directory makes the relative "license.json" resolve inside dir.
        Directory.SetCurrentDirectory(dir);
        var log = Path.Combine(dir, "server.log");
        File.WriteAllText("license.json", "{ \"Keys\": [ { \"Module\": \"GUIAPS\", \"Edition\": \"Commercial\", \"NumberOfClients\": 1 } ] }");
        File.WriteAllText(@"\serverConfig.json", "{ \"Ip\": \"127.0.0.1\", \"Port\": 0, \"LicFile\": \"license.json\", \"LogFile\": \"" + log + "\" }");

        var worker = new Worker(NullLogger<Worker>.Instance);
        await worker.StartAsync(CancellationToken.None);
        // Polls up to 100 times at 50 ms (about 5 s) until the log holds the final licence-check
        // line.
        for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Contains("Исправьте")); i++)
        {
            Thread.Sleep(50);
        }
        Assert.Contains("недействителен", File.ReadAllText(log));
        Assert.Contains("Исправьте ошибки и перезапустите сервис", File.ReadAllText(log));

        await worker.StopAsync(CancellationToken.None);
        // The log must end with the stop line and its trailing space and newline.
        Assert.EndsWith("Сервер остановлен \n", File.ReadAllText(log));
    }
}
