/*
 * Holds its view model, which points back through ISolveModelViewModel.CurrentView.
 */
using PilesModule.ViewModel;

namespace PilesModule.View
{
    /// <summary>
    /// Pile组件求解界面接口定义
    /// </summary>
    public interface ISolveModelView
    {
        ISolveModelViewModel CurrentViewModel { get; set; }
    }
}
