/*
 * Declares five parameterless notification delegates for save, load and close, and a startup-type
 * enum whose only value is Standalone.
 */
namespace CommonControls.Communication
{
    public delegate void NotifyLSaveHandler();
    public delegate void NotifyLLoadHandler();
    public delegate void NotifyLCloseHandler();
    public delegate void NotifyLSavedHandler();
    public delegate void NotifyLLoadedHandler();

    public enum StartupType
    {
        Standalone
    }
}
