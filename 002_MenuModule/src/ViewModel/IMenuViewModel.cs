/*
 * View-model contract that refers back to IMenuView through a settable property.
 */
using MenuModule.View;

namespace MenuModule.ViewModel
{
    public interface IMenuViewModel
    {
        IMenuView CurrentView { get; set; }
    }
}
