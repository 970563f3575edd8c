// Stand-in for the maker's shared library GeoCommonUtils (command helper), written from its callers.
using System;
using System.Windows.Input;

namespace GeoCommonUtils
{
    public interface IRelayCommand : ICommand
    {
        void RaiseCanExecuteChanged();
    }

    /// <summary>Runs an action; the predicate, when given, decides whether it can run.</summary>
    public class RelayCommand : IRelayCommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        private EventHandler canExecuteChanged;

        /// <summary>Raised by RaiseCanExecuteChanged, and whenever WPF requeries its commands.</summary>
        public event EventHandler CanExecuteChanged
        {
            add { canExecuteChanged += value; CommandManager.RequerySuggested += value; }
            remove { canExecuteChanged -= value; CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter) => execute();

        public void RaiseCanExecuteChanged() => canExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
