/*
 * Runs ClientController against a loopback TcpListener whose task plays the server. The first test
 * checks that the request line and a closing "END" line arrive, that the reply becomes Answer, and
 * that the client ends up disconnected. The second test checks that a server closing without
 * replying raises AccidentServerDisconnectionException and leaves Answer null.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using ClientLogic;
using Xunit;

public class ClientControllerTests
{
    [Fact]
    public void RequestSendsLineReadsReplyAndSaysEnd()
    {
        // Port 0 lets the system choose a free port, which is read back from the bound endpoint.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var server = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            using var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
            var request = reader.ReadLine();
            var reply = Encoding.UTF8.GetBytes("Ответ сервера\n");
            client.GetStream().Write(reply, 0, reply.Length);
            // The second line the client sends, after it gets the reply, is returned so the test
            // can check it is "END".
            return (request, reader.ReadLine());
        });

        var controller = new ClientController(IPAddress.Loopback, port);
        controller.RequestServer("GUIAPS Взять");
        // Result blocks until the server task ends, so both lines it read are available to the
        // assertions.
        var (request, end) = server.Result;
        listener.Stop();

        Assert.Equal("GUIAPS Взять", request);
        Assert.Equal("END", end);
        Assert.Equal("Ответ сервера", controller.Answer);
        Assert.False(controller.IsConnected);
    }

    [Fact]
    public void ServerClosingBeforeReplyThrowsDisconnection()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        var server = Task.Run(() =>
        {
            using var client = listener.AcceptTcpClient();
            // The server reads the request and then disposes the connection without writing
            // anything back.
            new StreamReader(client.GetStream()).ReadLine();
        });

        var controller = new ClientController(IPAddress.Loopback, port);
        Assert.Throws<AccidentServerDisconnectionException>(() => controller.RequestServer("Работа"));
        // Waiting on the task lets any server-side failure surface before the listener stops.
        server.Wait();
        listener.Stop();

        Assert.Null(controller.Answer);
        Assert.False(controller.IsConnected);
    }
}
