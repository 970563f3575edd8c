/*
 * Holds its view model, which points back through ILocalizationViewModel.CurrentView.
 */
using PilesModule.ViewModel;

namespace PilesModule.View
{
    /// <summary>
    /// 基本定位参数界面接口定义
    /// </summary>
    public interface ILocalizationView
    {
        ILocalizationViewModel CurrentViewModel { get; set; }
    }
}
