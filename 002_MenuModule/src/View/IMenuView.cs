/*
 * Contract for a menu view. It holds its view model and accepts language names.
 */
using MenuModule.ViewModel;

namespace MenuModule.View
{
    public interface IMenuView
    {
        IMenuViewModel CurrentViewModel { get; set; }


        void CheckNoteLanguage(string languageName);


        void CheckWorkingLanguage(string languageName);

    }
}
