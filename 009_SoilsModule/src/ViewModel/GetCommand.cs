/*
 * A generic ICommand that forwards Execute and CanExecute to delegates given at construction,
 * after casting the untyped parameter to T. The optional predicate decides whether the command is
 * available, and without it the command always is. Change notification is handed to
 * CommandManager.RequerySuggested, so WPF re-queries CanExecute on its own schedule.
 */
#region References

using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;

#endregion

namespace SoilsModule.ViewModel
{
    public class GetCommand<T> : ICommand
    {
        private readonly Action<T> execute;
        private readonly Predicate<T> canExecute;

        #region Events

        /// <summary>
        /// Calls the appropriate action.
        /// </summary>
        /// <param name="execute">Indicated the action to call</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetCommand(Action<T> execute)
            : this(null, execute)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public GetCommand(Predicate<T> canExecute, Action<T> execute)
        {
            // Only execute is required; canExecute may be null, and the one-argument constructor
            // relies on that.
            if (execute == null)
            {
                throw new ArgumentNullException("execute is a null reference.");
            }

            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                CommandManager.RequerySuggested += value;
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is enabled. The cast throws if parameter is not a
            // T, and a null parameter fails the cast when T is a value type.
            return this.canExecute == null || this.canExecute((T)parameter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute(object parameter)
        {
            this.execute((T)parameter);
        }
    }
}
