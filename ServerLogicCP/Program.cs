/*
 * Command-line entry point: -start builds a Service from the config file path that follows and
 * runs the server loop with file-based config, and -licInfo loads the given license file and
 * prints it.
 */
using System.Globalization;
using System.Net.Sockets;
using System.Threading;
using Newtonsoft.Json;
using LicenseController;
using Module = LicenseController.Module;

namespace ServerLogicCP
{
	internal class Program
	{
		public static void Main(string[] args)
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			if (args.Length > 0)
			{
				if (args.Contains("-start"))
				{
					CheckCmdArgs(args, "-start", 1);
					var service = new Service(args[1]);
					service.StartServer(false);
				}
				else if (args.Contains("-licInfo"))
				{
					CheckCmdArgs(args, "-licInfo", 1);
					if (!File.Exists(args[1]))
					{
						throw new Exception("Не найден файл лицензии!");
					}

					var licInfo = new LicenseManager().Load(args[1]);
					Console.WriteLine($"\n {licInfo}");
				}
				else
				{
					Console.WriteLine("\n Hello,world!");
				}
			}
		}

		/// <summary>
		/// Throws unless at least cmdArgsCount arguments follow cmdName; for example,
		/// {"-start","cfg.json"} gives index 0 and 2-1-0=1, which passes.
		/// </summary>
		static void CheckCmdArgs(string[] args, string cmdName, int cmdArgsCount)
		{
			int index = Array.IndexOf(args, cmdName);
			if (args.Length - 1 - index < cmdArgsCount)
			{
				throw new Exception("Отсутствуют необходимые аргументы для " + cmdName + " path file");
			}
		}
	}
}
