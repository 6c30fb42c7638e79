namespace ServerGUICore
{
    /// <summary>
    /// Application start-up settings (written by hand: net48 has no generator for this class).
    /// </summary>
    internal static class ApplicationConfiguration
    {
        public static void Initialize()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }
    }
}
