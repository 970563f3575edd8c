namespace CommonControls.SpecialFolders
{
    /// <summary>
    /// Shell special folders by their CSIDL number, as SHGetFolderPath takes them.
    /// </summary>
    public enum SpecialFolderEx
    {
        Personal = 0x0005,
        CommonApplicationData = 0x0023
    }
}
