using System;
using System.Collections.Generic;

namespace ServerLogicCP
{
	/// <summary>
	/// Конфиг сервера
	/// </summary>
	[Serializable]
	public class ServiceConfig
	{
		/// <summary>
		/// Путь к файлу лицензии
		/// </summary>
		public string LicFile { get; set; }
		/// <summary>
		/// Порт сервера
		/// </summary>
		public int Port { get; set; }
		/// <summary>
		/// IP сервера
		/// </summary>
		public string Ip { get; set; }
		public ServiceType ServiceType { get; set; }
		/// <summary>
		/// Путь к log файлу
		/// </summary>
		public string LogFile { get; set; }

		/// <summary>
		/// Starts as an empty list, so code reading it gets an empty list, not null, when no client
		/// addresses are set.
		/// </summary>
		public List<string> ClientsIp = new List<string>();
		/// <summary>
		///	 Лимит времени работы
		/// </summary>
		public TimeSpan TimeLimit { get; set; } = new TimeSpan(1, 0, 0);
		/// <summary>
		///	 Освобождать ли модули клиентов, превысивших лимит времени
		/// </summary>
		public bool CheckAllUsers { get; set; } = true;
	}

	/// <summary>
	/// Declaration order sets the numeric values: local is 0, net is 1.
	/// </summary>
	public enum ServiceType
	{
		local,
		net
	}
}
