/*
 * Holds its view model, which points back through IParametersViewModel.CurrentView.
 */
using PilesModule.ViewModel;

namespace PilesModule.View
{
    /// <summary>
    /// 基本参数界面接口定义
    /// </summary>
    public interface IParametersView
    {
        IParametersViewModel CurrentViewModel { get; set; }
    }
}
