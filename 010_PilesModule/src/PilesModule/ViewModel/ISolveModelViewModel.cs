/*
 * Links back to its ISolveModelView, which holds this model in return.
 */
using PilesModule.View;

namespace PilesModule.ViewModel
{
    /// <summary>
    /// Pile组件求解界面ViewModel接口定义
    /// </summary>
    public interface ISolveModelViewModel
    {
        ISolveModelView CurrentView { get; set; }
    }
}
