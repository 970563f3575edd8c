/*
 * Backs a progress pop-up window. It holds a status text that raises a change notification each
 * time it is set, and a cancel command that closes the window passed to the constructor with a
 * false dialog result. ResultCancel and ResultAccept both end in SetDialogResult. Listeners attach
 * through a PropertyChanged event whose add and remove accessors update the handler list without a
 * lock.
 */
namespace RobotGeo.ViewModel
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Threading;
    using global::System.Windows;
    using global::System.Windows.Input;
    using GeoSoilDatabase;
    using RobotGeo.ViewModel;

    public class RobotProgressPopUpViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The dialog that the commands close; SetDialogResult does nothing when it is null.
        /// </summary>
        private Window view;

        /// <summary>
        /// Only stores the window reference. The caller still shows the window and decides whether
        /// it is modal.
        /// </summary>
        public RobotProgressPopUpViewModel(Window view)
        {
            this.view = view;
        }

        private string actualRobotProcess;

        public string ActualRobotProcess
        {
            get
            {
                return this.actualRobotProcess;
            }

            set
            {
                this.actualRobotProcess = value;
                // Notifies on every assignment, even when the text is unchanged. A WPF binding
                // refreshes only when the name fetched from ProtectedStrings equals the bound
                // property's name.
                this.OnPropertyChanged(ProtectedStrings.Get(2354));
            }
        }

        private GetCommand<object> resultCancelCommand;

        public ICommand ResultCancelCommand
        {
            get
            {
                // Built on first read and then cached, so every binding gets the same command
                // instance.
                if (this.resultCancelCommand == null)
                {
                    this.resultCancelCommand = new GetCommand<object>(this.ResultCancel);
                }

                return this.resultCancelCommand;
            }
        }

        public void ResultCancel(object argument)
        {
            this.SetDialogResult(false);
        }

        public void ResultAccept(object argument)
        {
            this.SetDialogResult(true);
        }

        private void SetDialogResult(bool result)
        {
            if (this.view != null)
            {
                // Setting DialogResult on a window opened with ShowDialog closes it, and
                // ShowDialog then returns this value. On a window that was not shown modally, WPF
                // throws InvalidOperationException.
                this.view.DialogResult = result;
            }
        }

        private PropertyChangedEventHandler propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    // This loop swaps in the combined handler list only if the field still holds
                    // the list read at the start. If two adds race, one CompareExchange sees a
                    // changed field, returns the newer list and retries with it, so neither
                    // handler is lost.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value), propertyChangedEventHandler2);
                }
                while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
            }

            remove
            {
                PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
                {
                    propertyChangedEventHandler2 = propertyChangedEventHandler;
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value), propertyChangedEventHandler2);
                }
                while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
#pragma warning disable SA1010
            // Does nothing when no handler is attached.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
#pragma warning restore SA1010
    }
}
