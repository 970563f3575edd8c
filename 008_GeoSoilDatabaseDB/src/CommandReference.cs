/*
 * Forwards each ICommand call of a XAML resource to the command held in its Command dependency
 * property; while none is set, CanExecute returns false and Execute does nothing.
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace GeoSoilDatabase
{
    /// <summary>
    /// A command declared as a resource in XAML that hands every call on to the command bound to
    /// its Command property.
    /// </summary>
    public class CommandReference : Freezable, ICommand
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(CommandReference));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public bool CanExecute(object parameter)
        {
            return Command != null && Command.CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (Command != null)
            {
                Command.Execute(parameter);
            }
        }

        /// <summary>
        /// Handlers attach to CommandManager.RequerySuggested, not to the bound command's own
        /// event, so WPF re-asks CanExecute on its general requery signal.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Freezable requires this override to make new instances when it clones.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new CommandReference();
        }
    }
}
