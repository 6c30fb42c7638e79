namespace ClientLogic
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    /// <summary>
    /// Controller for the client socket behaviour.
    /// </summary>
    public class ClientController
    {
        private TcpClient tcpClient;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientController" /> class.
        /// </summary>
        /// <param name="iPAddress">The ip <see cref="IPAddress" /> of the server.</param>
        /// <param name="port">The port of the server.</param>
        public ClientController(IPAddress iPAddress, int port)
        {
            this.IPAddress = iPAddress;
            this.Port = port;
        }

        /// <summary>
        /// Gets the <see cref="IPAddress" /> of the server.
        /// </summary>
        /// <value>
        /// The IP <see cref="IPAddress" /> of the server.
        /// </value>
        public IPAddress IPAddress { get; internal set; }

        /// <summary>
        /// Gets the port of the server.
        /// </summary>
        /// <value>The port.</value>
        public int Port { get; internal set; }

        /// <summary>
        /// Gets or sets the answer from the server.
        /// </summary>
        /// <value>
        /// The answer from the server.
        /// </value>
        public string Answer { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the client is connected to the server.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected => this.tcpClient != null && this.tcpClient.Connected;

        /// <summary>
        /// Sends a request to the server and stores its answer.
        /// </summary>
        /// <param name="request">The request to send to the server.</param>
        public void RequestServer(string request)
        {
            try
            {
                // A new TcpClient is made on each request and closed when the request ends.
                this.tcpClient = new TcpClient();

                this.tcpClient.Connect(this.IPAddress, this.Port);

                NetworkStream serverHandle = this.tcpClient.GetStream();

                List<byte> answerToRead = new List<byte>();

                int answerByte;

                byte[] dataToSend = Encoding.UTF8.GetBytes(request + "\n");

                serverHandle.Write(dataToSend, 0, dataToSend.Length);

                // ReadByte returns 10 for the '\n' that ends the reply, so the newline is consumed
                // but never stored; it returns -1 when the server closes the stream before sending
                // it.
                while ((answerByte = serverHandle.ReadByte()) != 10)
                {
                    if (answerByte == -1)
                    {
                        throw new AccidentServerDisconnectionException();
                    }

                    // Bytes are gathered raw and decoded only once the line is complete, so a
                    // multi-byte UTF-8 character split across reads still decodes correctly.
                    answerToRead.Add((byte)answerByte);
                }

                string retData = Encoding.UTF8.GetString(answerToRead.ToArray());

                answerToRead.Clear();

                // The END line is sent only after a full reply was read, telling the server this
                // client is done.
                byte[] serverEndAnswer = Encoding.UTF8.GetBytes("END\n");
                serverHandle.Write(serverEndAnswer, 0, serverEndAnswer.Length);

                this.Answer = retData;
            }
            catch (Exception)
            {
                // Any failure, including a lost connection, clears Answer and reaches the caller,
                // so no error text is taken for a reply.
                this.Answer = null;
                throw;
            }
            finally
            {
                this.tcpClient.Close();
            }
        }
    }
}
