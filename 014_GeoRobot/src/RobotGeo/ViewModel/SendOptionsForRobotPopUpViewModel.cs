/*
 * Holds the choices of an options dialog as eight flags: five selection flags (kx, kt, kp, kb,
 * kr), an X/Y direction swap, a set-all flag and a pull-pile flag. All flags start true except
 * IsSetAllPileData. The view binds to the flags and to three commands that are created on first
 * use. Accept and cancel set the owning window's DialogResult. IsPushPile changes the pull-pile
 * flag from a command argument. Results copies all eight flags into a new RobotPileK each time it
 * is read, so reading it after the dialog closes captures the final choices.
 */
namespace RobotGeo.ViewModel
{
#pragma warning disable SA1200 // Using directives should be placed correctly
    using System;
    using System.Threading;
#pragma warning restore SA1200 // Using directives should be placed correctly
    using System.Windows;
#pragma warning restore SA1200 // Using directives should be placed correctly
    using System.ComponentModel;
#pragma warning restore SA1200 // Using directives should be placed correctly
    using System.Windows.Input;

    using GeoSoilDatabase;
    using RobotGeo.ViewModel;

    public class SendOptionsForRobotPopUpViewModel : INotifyPropertyChanged
    {
        // as z WPF dialog okna
        private Window view;

        // kontajnery vyberu
        private bool kxValue;

        // moznosti zasielania
        private bool ktValue;

        private bool kpValue;

        private bool kbValue;

        private bool krValue;

        private bool replaceDirXonY;

        /// <summary>
        /// This is the only flag the constructor leaves false. Results reports it off unless a
        /// binding sets it.
        /// </summary>
        private bool isSetAllPileData;

        /// <summary>
        /// Changed both through its property and by IsPushPile. Its setter is the only one in this
        /// class that raises PropertyChanged.
        /// </summary>
        private bool isPullPileEnabled;

        private GetCommand<object> resultAcceptCommand;

        private GetCommand<object> resultCancelCommand;

        private GetCommand<object> isPushPileCommand;

        /// <summary>
        /// Every option except IsSetAllPileData defaults to on, so accepting without changes sends
        /// seven true flags and one false.
        /// </summary>
        public SendOptionsForRobotPopUpViewModel(Window view)
        {
            this.kxValue = true;
            this.ktValue = true;
            this.kpValue = true;
            this.kbValue = true;
            this.krValue = true;
            this.replaceDirXonY = true;
            this.isPullPileEnabled = true;
            this.view = view;
        }

        /// <summary>
        /// This setter and the setters for kt, kp, kb, kr, ReplaceDirXonY and IsSetAllPileData only
        /// store the field. Without a notification, a change made from code is not pushed back to
        /// bound controls.
        /// </summary>
        public bool kx
        {
            get
            {
                return this.kxValue;
            }

            set
            {
                this.kxValue = value;
            }
        }

        public bool kt
        {
            get
            {
                return this.ktValue;
            }

            set
            {
                this.ktValue = value;
            }
        }

        public bool kp
        {
            get
            {
                return this.kpValue;
            }

            set
            {
                this.kpValue = value;
            }
        }

        public bool kb
        {
            get
            {
                return this.kbValue;
            }

            set
            {
                this.kbValue = value;
            }
        }

        public bool kr
        {
            get
            {
                return this.krValue;
            }

            set
            {
                this.krValue = value;
            }
        }

        public bool ReplaceDirXonY
        {
            get
            {
                return this.replaceDirXonY;
            }

            set
            {
                this.replaceDirXonY = value;
            }
        }

        public bool IsSetAllPileData
        {
            get
            {
                return this.isSetAllPileData;
            }

            set
            {
                this.isSetAllPileData = value;
            }
        }

        public bool IsPullPileEnabled
        {
            get
            {
                return this.isPullPileEnabled;
            }

            set
            {
                this.isPullPileEnabled = value;
                // Raising the notification here lets controls bound to IsPullPileEnabled update
                // when IsPushPile changes it from a command.
                this.OnPropertyChanged(ProtectedStrings.Get(2394));
            }
        }

        public RobotPileK Results
        {
            get
            {
                // The flags are passed as kx, kt, kp, kb, kr, set-all, pull-pile, then direction
                // swap, which is not the field order. A reorder must match RobotPileK's
                // constructor parameters, because they are all bool and a wrong order still
                // compiles.
                return new RobotPileK(this.kxValue, this.ktValue, this.kpValue, this.kbValue, this.krValue, this.isSetAllPileData, this.isPullPileEnabled, this.replaceDirXonY);
            }
        }

        public ICommand ResultAcceptCommand
        {
            get
            {
                // Created once and cached, so bindings reuse one command object.
                if (this.resultAcceptCommand == null)
                {
                    this.resultAcceptCommand = new GetCommand<object>(this.ResultAccept);
                }

                return this.resultAcceptCommand;
            }
        }

        public ICommand ResultCancelCommand
        {
            get
            {
                if (this.resultCancelCommand == null)
                {
                    this.resultCancelCommand = new GetCommand<object>(this.ResultCancel);
                }

                return this.resultCancelCommand;
            }
        }

        public ICommand IsPushPileCommand
        {
            get
            {
                if (this.isPushPileCommand == null)
                {
                    // Wraps IsPushPile, whose command parameter decides the pull-pile state.
                    this.isPushPileCommand = new GetCommand<object>(this.IsPushPile);
                }

                return this.isPushPileCommand;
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
                // On a window opened with ShowDialog, this closes it and makes ShowDialog return
                // the value. On a window that is not modal, WPF throws InvalidOperationException.
                this.view.DialogResult = result;
            }
        }

        public void IsPushPile(object argument)
        {
            // The argument is cast to string and compared with a ProtectedStrings entry. A
            // parameter equal to that entry sets the flag true, and any other string sets it
            // false. A non-string argument throws InvalidCastException at the cast.
            bool flag = (string)argument == ProtectedStrings.Get(2432);
            // Assigning through the property rather than the field is what raises the change
            // notification.
            this.IsPullPileEnabled = flag;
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
                    // This retry loop updates the handler list without a lock. CompareExchange
                    // stores the combined delegate only if no other thread replaced the field
                    // since it was read; otherwise it retries with the returned current list.
                    propertyChangedEventHandler = Interlocked.CompareExchange(ref this.propertyChanged, (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value), propertyChangedEventHandler2);
                }
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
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
                while (propertyChangedEventHandler != propertyChangedEventHandler2);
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
