namespace CommonControls.SpecialFolders
{
    /// <summary>
    /// Shell special folders by their CSIDL number, as SHGetFolderPath takes them.
    /// </summary>
    public enum SpecialFolderEx
    {
        Desktop = 0x0000,
        Personal = 0x0005,
        ApplicationData = 0x001a,
        LocalApplicationData = 0x001c,
        CommonApplicationData = 0x0023,
        Windows = 0x0024,
        System = 0x0025,
        ProgramFiles = 0x0026,
        CommonDocuments = 0x002e
    }
}
