using System;
using System.Diagnostics;
using System.Windows.Input;

namespace GeoSoilDatabase
{
    /// <summary>
    /// Basic implementation of ICommand that exposes delegates
    /// for the Execute and CanExecute methods.
    /// </summary>
    /// <typeparam name="T">The type of argument that will be passed
    /// to the Execute and CanExecute methods.</typeparam>
    public class GetCommand<T> : ICommand
    {
        #region Private Fields

        readonly Action<T> _execute = null;

        readonly Predicate<T> _canExecute = null;

        #endregion // Private Fields

        #region Constructors

        /// <summary>
        /// Creates a new command that can always execute.
        /// </summary>
        /// <param name="execute">The action to execute.
        /// Contains a parameter of type T</param>
        public GetCommand(Action<T> execute)
            : this(null, execute)
        {

        }

        /// <summary>
        /// Creates a new command.
        /// </summary>
        /// <param name="canExecute">Determines if the command can execute.
        /// Contains a parameter of type T</param>
        /// <param name="execute">The action to execute.
        /// Contains a parameter of type T</param>
        public GetCommand(Predicate<T> canExecute, Action<T> execute)
        {
            // Only execute is required; a null canExecute means the command is always enabled.
            if (execute == null)
                throw new ArgumentNullException("execute");

            _execute = execute;
            _canExecute = canExecute;
        }

        #endregion // Constructors

        #region ICommand Members

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The cast throws if the parameter is not a T, and a null parameter throws when T is a
            // value type.
            return _canExecute == null ? true : _canExecute((T)parameter);
        }

        //CommandManager.RequerySuggested注意，WPF CommandManager 每次获得按钮点击的 UI 输入事件后，如果有为这个命令注册 RequerySuggested 事件处理函数，就会自动触发这个事件
        public event EventHandler CanExecuteChanged
        {
            // Handlers are forwarded to CommandManager, which holds them weakly, so subscribers
            // must keep their own reference to stay attached.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }
        [DebuggerStepThrough]
        public void Execute(object parameter)
        {
            // The same cast rule as CanExecute applies here.
            _execute((T)parameter);
        }
        #endregion // ICommand Members
    }
}
