/*
 * Links back to its IParametersView, which holds this model in turn.
 */
using PilesModule.View;

namespace PilesModule.ViewModel
{
    /// <summary>
    /// 基本参数界面ViewModel接口定义
    /// </summary>
    public interface IParametersViewModel
    {
        IParametersView CurrentView { get; set; }
    }
}
