/*
 * Points back to its view; OnPropertyChanged lets callers raise change notifications for a
 * property given by name.
 */
using PilesModule.View;

namespace PilesModule.ViewModel
{
    /// <summary>
    /// 基本定位参数界面ViewModel接口定义
    /// </summary>
    public interface ILocalizationViewModel
    {
        ILocalizationView CurrentView { get; set; }

        void OnPropertyChanged(string propertyName);
    }
}
