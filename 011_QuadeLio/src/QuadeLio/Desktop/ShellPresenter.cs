/*
 * Keeps the shell view passed to the constructor, with no null check; View can be read publicly
 * but set only inside this class.
 */
#pragma warning disable 1591

namespace QuadeLio.Desktop
{
    using Microsoft.Practices.Unity;

    public class ShellPresenter
    {
        public ShellPresenter(IShellView view)
        {
            View = view;
        }

        public IShellView View { get; private set; }
    }
}
