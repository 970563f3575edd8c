/*
 * Presenter that exposes the shell only through IShellView.
 */
using QuadeLio.Desktop;

namespace QuadeLio.Desktop
{
  public class ShellPresenter
  {
    public IShellView View { get; private set; }
  }
}
