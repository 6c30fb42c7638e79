using System;
using LicenseController;

namespace ServerLogicCP
{
	/// <summary>
	/// Токен подключенного пользователя.
	/// </summary>
	[Serializable]
	public class ClientToken
	{
		/// <summary>
		///	 Используемый модуль
		/// </summary>
		public LicenseController.Module Module { get; set; }
		/// <summary>
		///	 Время захвата или последнего подтверждения работы
		/// </summary>
		public DateTime DateTime { get; set; }

		public override string ToString()
		{
			// DateTime is formatted with the thread's current culture, which Main sets to
			// invariant only on its own thread.
			return $"{Module} {DateTime}";
		}

		public ClientToken()
		{
		}
	}
}
