/*
 * Holds its view model, which points back through IPositioningViewModel.CurrentView.
 */
using PilesModule.ViewModel;

namespace PilesModule.View
{
    /// <summary>
    /// 布置定位界面接口定义
    /// </summary>
    public interface IPositioningView
    {
        IPositioningViewModel CurrentViewModel { get; set; }
    }
}
