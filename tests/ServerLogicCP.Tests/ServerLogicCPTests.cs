/*
 * Tests drive ServerLogicCP through reflection: Program.Main runs the -licInfo and -start command
 * lines, and the private ProcessClientAsync answers one request per loopback connection. Each test
 * writes the same three-key licence into a fresh temp directory. In these tests the -start path
 * stops at the licence check, so ServiceBehindTheCheck fills in the config, loaded licence and
 * client table directly. The Service instance then keeps its licence and client state across
 * successive Ask calls. The class sits in the "Console" collection because one test swaps the
 * process-wide Console.Out.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ClientLogic;
using LicenseController;
using Newtonsoft.Json;
using ServerLogicCP;
using Xunit;

[Collection("Console")]
public class ServerLogicCPTests
{
    private static string NewDir()
    {
        var dir = Path.Combine(Path.GetTempPath(), "lic_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    private static string WriteLicense(string dir)
    {
        var path = Path.Combine(dir, "license.json");
        // GUIAPS allows one client, while APSSolver (Evaluation) and KSSSolver (Commercial) allow
        // three each.
        File.WriteAllText(path, "{ \"Keys\": [ { \"Module\": \"GUIAPS\", \"Edition\": \"Commercial\", \"NumberOfClients\": 1 }, { \"Module\": \"APSSolver\", \"Edition\": \"Evaluation\", \"NumberOfClients\": 3 }, { \"Module\": \"KSSSolver\", \"Edition\": \"Commercial\", \"NumberOfClients\": 3 } ] }");
        return path;
    }

    private static void RunProgram(params string[] args)
    {
        // Program is found by its name in the service assembly, and the args array is wrapped in
        // an object[] so reflection passes it as Main's single parameter.
        typeof(Service).Assembly.GetType("ServerLogicCP.Program").GetMethod("Main").Invoke(null, new object[] { args });
    }

    [Fact]
    public void LicInfoPrintsEveryKey()
    {
        var license = WriteLicense(NewDir());
        var output = new StringWriter();
        var old = Console.Out;
        Console.SetOut(output);
        try
        {
            RunProgram("-licInfo", license);
        }
        finally
        {
            // Restoring in finally gives later tests the real console even if Main throws.
            Console.SetOut(old);
        }
        Assert.Contains("GUIAPS Commercial 1", output.ToString());
        Assert.Contains("APSSolver Evaluation 3", output.ToString());
    }

    [Fact]
    public void StartEndsAtTheLicenceCheck()
    {
        var dir = NewDir();
        var log = Path.Combine(dir, "server.log");
        var config = Path.Combine(dir, "serverConfig.json");
        File.WriteAllText(config, JsonConvert.SerializeObject(new ServiceConfig { Ip = "127.0.0.1", Port = 0, LicFile = WriteLicense(dir), LogFile = log }));
        RunProgram("-start", config);
        var text = File.ReadAllText(log);
        Assert.Contains("недействителен", text);
        Assert.Contains("Исправьте ошибки и перезапустите сервис", text);
        // The log must show the licence failure and must not contain the started message.
        Assert.DoesNotContain("Сервер запущен", text);
    }

    private static string Ask(Service service, string request)
    {
        // Port 0 lets the OS pick a free port, which is read back from LocalEndpoint for the
        // client.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var process = typeof(Service).GetMethod("ProcessClientAsync", BindingFlags.NonPublic | BindingFlags.Instance);
        // AcceptTcpClient blocks on the task's thread until RequestServer connects, and Wait
        // unwraps the returned Task so processing finishes inside serve.
        var serve = Task.Run(() => ((Task)process.Invoke(service, new object[] { listener.AcceptTcpClient() })).Wait());
        var client = new ClientController(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
        client.RequestServer(request);
        // Waiting before Stop and before reading Answer keeps the reply from being cut off.
        serve.Wait();
        listener.Stop();
        return client.Answer;
    }

    /// <summary>The state a passed licence check leaves; the real start never passes it here.</summary>
    private static Service ServiceBehindTheCheck(params string[] servedIps)
    {
        var dir = NewDir();
        var service = new Service
        {
            ServerConfig = new ServiceConfig { Ip = "127.0.0.1", LogFile = Path.Combine(dir, "server.log") },
            LicInfo = new LicenseManager().Load(WriteLicense(dir)),
            Clients = new ClientsInfo(),
        };
        foreach (var ip in servedIps)
        {
            service.Clients.Add(ip, new List<ClientToken>());
        }
        return service;
    }

    [Fact]
    public void GuiModuleIsTakenConfirmedAndGivenBack()
    {
        var service = ServiceBehindTheCheck("127.0.0.1");
        Assert.Equal(3, JsonConvert.DeserializeObject<License>(Ask(service, "CheckLicenseInfo")).Keys.Count);
        Assert.Equal("Модуль не занят клиентом", Ask(service, "GUIAPS Работа"));
        Assert.Equal("можно", Ask(service, "GUIAPS Взять"));
        // GUIAPS allows one client, so a second take by the same IP is refused.
        Assert.Equal("нельзя", Ask(service, "GUIAPS Взять"));
        Assert.Single(JsonConvert.DeserializeObject<Dictionary<string, List<ClientToken>>>(Ask(service, "GetLicenseUsage"))["127.0.0.1"]);
        Assert.Equal("Работай", Ask(service, "GUIAPS Работа"));
        Assert.Equal("Отдал", Ask(service, "GUIAPS Отдать"));
        // After the slot is given back, giving it back again is refused and a new take succeeds.
        Assert.Equal("Модуль не занят клиентом", Ask(service, "GUIAPS Отдать"));
        Assert.Equal("можно", Ask(service, "GUIAPS Взять"));
    }

    [Fact]
    public void SolverModuleAnswerDependsOnEdition()
    {
        var service = ServiceBehindTheCheck("127.0.0.1");
        // The Evaluation key answers with 20000000 and the Commercial key with 60000.
        Assert.Equal("можно 20000000", Ask(service, "APSSolver Взять"));
        Assert.Equal("можно 60000", Ask(service, "KSSSolver Взять"));
        // Taking APSSolver lowers its stored NumberOfClients from 3 to 2.
        Assert.Equal(2, service.LicInfo.Keys.Find(LicenseController.Module.APSSolver).NumberOfClients);
    }

    [Fact]
    public void BadRequestsAreRefused()
    {
        var service = ServiceBehindTheCheck("127.0.0.1");
        Assert.Equal("Не является командой", Ask(service, "Hello"));
        Assert.Equal("Не является командой", Ask(service, "GUIAPS Дать"));
        Assert.Equal("Отсутствует модуль", Ask(service, "OPESolver Взять"));
        // A three-word request is rejected even though the module and verb are valid.
        Assert.Equal("Ошибка запроса", Ask(service, "GUIAPS Взять сейчас"));
        Assert.Equal("Клиент не обслуживается", Ask(ServiceBehindTheCheck("10.0.0.1"), "GUIAPS Взять"));
    }
}
