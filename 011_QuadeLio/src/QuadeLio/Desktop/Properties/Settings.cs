namespace QuadeLio.Desktop.Properties
{
    /// <summary>The program's application settings (the shell reads them by name).</summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());
    }
}
