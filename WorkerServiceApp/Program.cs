/*
 * Runs a server from ServerLogicCP as a Windows service. The generic host registers Worker, which
 * creates a Service on start and runs its StartServer on a separate thread. On stop, Worker calls
 * StopServer and waits one second. The service field links the two calls, so StopAsync relies on
 * StartAsync having run first.
 */
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ServerLogicCP;

namespace WorkerServiceApp
{
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = Host.CreateApplicationBuilder(args);
            builder.Services.AddHostedService<Worker>();

            builder.Services.AddWindowsService(options =>
            {
                // This is the name the service has when installed under the Windows Service
                // Control Manager.
                options.ServiceName = "DramedorLicBackGround";
            });


            var host = builder.Build();
            host.Run();
        }
    }
    public class Worker : IHostedService
    {
        private readonly ILogger<Worker> _logger;
        private Service service;
        public Worker(ILogger<Worker> logger)
        {
            _logger = logger;
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            service = new Service();
            // StartServer receives true as the thread's object argument. Thread.Start returns at
            // once, so host startup does not wait for the server loop.
            new Thread(service.StartServer).Start(true);
            await Task.CompletedTask;
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            service.StopServer();
            // This blocks the calling thread for one second after StopServer returns, before
            // StopAsync completes.
            Thread.Sleep(1000);
            await Task.CompletedTask;
        }
    }
}
