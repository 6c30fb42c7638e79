/*
 * Runs a TCP license server that hands out module seats, counted on license keys, to listed client
 * IPs. StartServer loads config and license, seeds the token table and accepts connections, each
 * handled on its own thread as newline-terminated UTF-8 commands. Two background loops share
 * resourceLock with request handling: one re-validates the license file every 30 seconds and stops
 * the server on failure, the other frees tokens idle longer than TimeLimit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System.IO;
using System.Xml.Serialization;
using Newtonsoft.Json;

using LicenseController;

namespace ServerLogicCP
{
	public class Service
	{
		private TcpListener tcpListener;
		/// <summary>
		/// enable keeps the accept loop running, while checkLicense and checkAllUsers keep the two
		/// background loops running; StopServer and StartServer's finally block clear them.
		/// </summary>
		private bool enable;
		private bool checkLicense;
		private bool checkAllUsers;
		public ClientsInfo Clients { get; internal set; }

		public License LicInfo { get; internal set; }
		public ServiceConfig ServerConfig { get; internal set; }

		/// <summary>
		/// Guards Clients and the seat counts in LicInfo, and is taken by request handling, the
		/// expiry loop and the license reload.
		/// </summary>
		private readonly object resourceLock = new object();

		public Service()
		{
		}


		public Service(string serverConfigPath) : this()
		{

			ServerConfig = (ServiceConfig)JsonConvert.DeserializeObject(File.ReadAllText(serverConfigPath), typeof(ServiceConfig));
		}

		public void StopServer()
		{
			tcpListener.Stop();
			enable = false;
			checkAllUsers = false;
			checkLicense = false;
			WriteToLog("Сервер остановлен");
		}
		/// <summary>
		/// Blocks until the accept loop ends. The argument must be a boxed bool; true reads the
		/// config from the directory in a machine environment variable instead of the constructor's
		/// file.
		/// </summary>
		public void StartServer(object configFromEnvVar)
		{
			try
			{

				if ((bool)configFromEnvVar)
				{
					LoadConfigFromEnvVar();
				}

				tcpListener = new TcpListener(IPAddress.Parse(ServerConfig.Ip), ServerConfig.Port);
				LicenseManager LM = new LicenseManager();

				LicInfo = LM.Load(ServerConfig.LicFile);

				// The server's own IP and each configured client IP start with empty lists, and
				// any other address is answered as not served.
				Clients = new ClientsInfo()
				{
					{ ServerConfig.Ip.ToString(), new List<ClientToken>() }
				};
				foreach (var clientIp in ServerConfig.ClientsIp)
				{
					Clients.Add(clientIp, new List<ClientToken>());
				}

				foreach (var key in LicInfo.Keys)
				{
					LM.ValidKey(key);
				}

				enable = true;
				if (LicInfo.Keys.Count() > 0)
				{
					tcpListener.Start();
					checkAllUsers = ServerConfig.CheckAllUsers;
					checkLicense = true;
					if (checkAllUsers)
						(new Task(CheckAllUsers)).Start();
					(new Task(CheckLicense)).Start();
					WriteToLog($"Сервер запущен. IP : {ServerConfig.Ip} {DateTime.Now}");
					WriteToLog($"Ожидание подключений... ");
					while (enable)
					{
						TcpClient tcpClient = tcpListener.AcceptTcpClient();
						Thread thread = new Thread(async () => await ProcessClientAsync(tcpClient));
						thread.Start();
					}
				}
				else
				{
					throw new Exception("Файл лицензии не содержит ключей!");
				}
			}
			catch (OutOfMemoryException ex)
			{
				WriteToLog($"Out of Memory : {ex.Message} {DateTime.Now}");
				return;
			}
			catch (SocketException)
			{
				// StopServer stops the listener, which makes AcceptTcpClient throw, so this path
				// ends the loop without logging.
				return;
			}
			catch (Exception ex)
			{
				WriteToLog($"Ошибка : {ex.Message} {DateTime.Now}");
				return;
			}
			finally
			{
				// Runs on every exit, so both background loops stop after their current sleep.
				checkAllUsers = false;
				checkLicense = false;
				WriteToLog("Исправьте ошибки и перезапустите сервис");
			}
		}

		private void LoadConfigFromEnvVar()
		{
			ServerConfig = (ServiceConfig)JsonConvert.DeserializeObject(File.ReadAllText(
					Environment.GetEnvironmentVariable("DramedorServerConfig", EnvironmentVariableTarget.Machine) + @"\serverConfig.json"),
				typeof(ServiceConfig));
		}

		private async Task ProcessClientAsync(TcpClient tcpClient)
		{
			try
			{
				// Dropping the port makes all connections from one host share a token list.
				string clientIp = tcpClient.Client.RemoteEndPoint.ToString().Split(':')[0];
				NetworkStream streamClient = tcpClient.GetStream();
				List<byte> request = new List<byte>();
				int requestByte;
				while (true)
				{
					// Bytes up to a newline (10) form one request, and -1 means the peer closed,
					// which ends the session without a reply.
					while ((requestByte = streamClient.ReadByte()) != 10)
					{
						if (requestByte == -1)
						{
							tcpClient.Close();
							return;
						}
						request.Add((byte)requestByte);
					}
					string stringRequest = Encoding.UTF8.GetString(request.ToArray());
					if (stringRequest == "END") break;
					string response = string.Empty;
					// All lookups and token or count changes happen under the lock, but the socket
					// write happens after it is released.
					lock (resourceLock)
					{
						if (Clients.ContainsKey(clientIp))
						{
							response = GetResponse(stringRequest, clientIp);
						}
						else
						{
							response = "Клиент не обслуживается";
						}
					}
					response += "\n";
					byte[] responseBytes = Encoding.UTF8.GetBytes(response);
					await streamClient.WriteAsync(responseBytes, 0, responseBytes.Length);
					request.Clear();
				}
				tcpClient.Close();
			}
			catch (Exception ex)
			{
				tcpClient.Close();
				WriteToLog($"Ошибка : {ex.Message} {DateTime.Now}");
			}
		}

		/// <summary>
		/// One word is a query answered as JSON, and two words are a module name and an action:
		/// Взять takes a seat, Работа renews it and Отдать returns it. Called only with
		/// resourceLock held.
		/// </summary>
		private string GetResponse(string request, string clientIp)
		{
			string[] requestArr = request.Split(' ');
			string response = string.Empty;
			if (requestArr.Length == 0)
			{
				response = "Пустой запрос";

			}
			else if (requestArr.Length == 1)
			{
				if (requestArr[0] == "CheckLicenseInfo")
				{
					response = JsonConvert.SerializeObject(LicInfo);
				}
				else if (requestArr[0] == "GetLicenseUsage")
				{
					response = JsonConvert.SerializeObject(this.Clients);
				}
				else
				{
					response = "Не является командой";
				}
			}
			else if (requestArr.Length == 2)
			{
				LicenseManager manager = new LicenseManager();
				LicenseController.Module module = manager.ParseModule(requestArr[0]);
				Key requestKeyInfo = LicInfo.Keys.Find(module);
				if (requestKeyInfo != null)
				{
					if (requestArr[1] == "Взять")
					{
						// Only these GUI and solver modules can be taken; for another module in
						// the license the response stays empty, so the client gets just a newline.
						if(module == LicenseController.Module.GUIAPS || module == LicenseController.Module.GUIKSS ||
							module == LicenseController.Module.GUIOPE || module == LicenseController.Module.GUISPDS)
						{
							response = this.CheckGUILicense(request, clientIp, requestArr, requestKeyInfo);
						}
						else if(module == LicenseController.Module.APSSolver || module == LicenseController.Module.KSSSolver || 
							module == LicenseController.Module.OPESolver)
						{
							response = this.CheckSolverLicense(request, clientIp, requestArr, requestKeyInfo);
						}
					}
					else if (requestArr[1] == "Работа")
					{
						// Resetting the time to now keeps the expiry loop from releasing the
						// token, and only the first token for that module is touched.
						if (Clients[clientIp].Find(x => x.Module == requestKeyInfo.Module) != null)
						{
							Clients[clientIp].Find(x => x.Module == requestKeyInfo.Module).DateTime = DateTime.Now;
							response = "Работай";
						}
						else
						{
							response = "Модуль не занят клиентом";
						}
					}
					else if (requestArr[1] == "Отдать")
					{
						var client = Clients[clientIp].Find(x => x.Module == requestKeyInfo.Module);
						if (client != null)
						{
							Clients[clientIp].Remove(client);
							LicInfo.Keys.Find(requestKeyInfo.Module).NumberOfClients++;
							response = "Отдал";
						}
						else
						{
							response = "Модуль не занят клиентом";
						}
					}
					else
					{
						response = "Не является командой";
					}
				}
				else
				{
					response = "Отсутствует модуль";
				}
			}
			else
			{
				response = "Ошибка запроса";
			}
			return response;
		}

		/// <summary>
		/// With a free seat it answers можно plus an edition-dependent number and takes the seat;
		/// at zero or fewer seats it answers нельзя.
		/// </summary>
		private string CheckSolverLicense(string request, string clientIp, string[] requestArr, Key key)
		{
			var response = string.Empty;
			WriteToLog($"Входящее подключение. IP : {clientIp}  {DateTime.Now}");
			if (key.NumberOfClients > 0)
			{
				if (key.Edition == Edition.Evaluation)
				{
					response = "можно 20000000";
				}
				else
				{
					response = "можно 60000";
				}
			}
			else
			{
				response = "нельзя";
			}

			if (response.Contains("можно"))
			{
				this.CreateNewClientToken(clientIp, key);
			}

			return response;
		}

		private string CheckGUILicense(string request, string clientIp, string[] requestArr, Key key)
		{
			var response = string.Empty;
			WriteToLog($"Входящее подключение. IP : {clientIp}  {DateTime.Now}");

			response = key.NumberOfClients > 0 ? "можно" : "нельзя";

			if (response == "можно")
			{
				this.CreateNewClientToken(clientIp, key);
			}
			return response;
		}

		/// <summary>
		/// Adds a token stamped now under the IP, creating the list if needed, then decrements the
		/// key's seat count; for example, a key at 3 drops to 2 and the log reports 2 remaining.
		/// </summary>
		private void CreateNewClientToken(string clientIp, Key key)
		{
			ClientToken client = new ClientToken()
			{
				Module = key.Module,
				DateTime = DateTime.Now
			};

			if (Clients.ContainsKey(clientIp))
			{
				Clients[clientIp].Add(client);
			}
			else
			{
				Clients.Add(clientIp, new List<ClientToken>()
				{
					client
				});
			}

			key.NumberOfClients--;
			WriteToLog($"Использован модуль {key.Module}. Осталось : {key.NumberOfClients} {DateTime.Now}");
			WriteToLog("|------------------------|");
		}

		/// <summary>
		/// Only validates the reloaded file and never replaces LicInfo, so the seat counts carry
		/// on; any failure, including an empty key list, reaches finally and stops the server.
		/// </summary>
		private void CheckLicense()
		{
			try
			{
				while (checkLicense)
				{
					Thread.Sleep(30000);
					lock (resourceLock)
					{
						LicenseManager LM = new LicenseManager();
						License licFile = LM.Load(ServerConfig.LicFile);
						foreach (var key in licFile.Keys)
						{
							LM.ValidKey(key);
						}
						if (licFile.Keys.Count() == 0)
						{
							throw new Exception("Файл лицензии не содержит ключей!");
						}
					}
				}
			}
			catch (Exception ex)
			{
				WriteToLog($"Ошибка : {ex.Message} {DateTime.Now}");
				return;
			}
			finally
			{
				WriteToLog($"Исправьте ошибки и перезапустите сервис");
				StopServer();
			}
		}

		private void WriteToLog(string msg)
		{
			File.AppendAllText(ServerConfig.LogFile, msg + " \n");
		}

		/// <summary>
		/// Every TimeLimit it frees tokens not renewed within TimeLimit and returns their seats;
		/// with the one-hour default, a token taken at 10:00 and never renewed goes at the first
		/// pass after 11:00. ToList copies the matches so removing them does not disturb the query.
		/// </summary>
		private void CheckAllUsers()
		{
			while (checkAllUsers)
			{
				Thread.Sleep(ServerConfig.TimeLimit);
				lock (resourceLock)
				{
					foreach (var user in Clients)
					{
						foreach (var token in user.Value.Where(x => DateTime.Now - x.DateTime > ServerConfig.TimeLimit).ToList())
						{
							LicInfo.Keys.Find(token.Module).NumberOfClients++;
							user.Value.Remove(token);
						}
					}
				}
			}
		}
	}
}
