/*
 * Dialog view model whose accept and cancel commands both send a control update and then ask the
 * view to close by raising RequestClose.
 */
using System;
using System.Windows.Input;
using GeoSoilDatabase;

namespace MenuModule.ViewModel
{
    public class LanguageDialogViewModel
    {

        public LanguageDialogViewModel()
        {
        }


        public ICommand AcceptCommand
        {
            get
            {
                // The command is built on first access and cached, so every get returns the same
                // instance.
                if (this._acceptCommand == null)
                {
                    this._acceptCommand = new GetCommand<object>(delegate (object e)
                    {
                        GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                        this.Cancel(e);
                    });
                }
                return this._acceptCommand;
            }
        }


        public ICommand CancelCommand
        {
            get
            {
                if (this._cancelCommand == null)
                {
                    this._cancelCommand = new GetCommand<object>(delegate (object e)
                    {
                        GeoCommonUtils.ControlUpdate.ControlUpdate.OnControlUpdate();
                        this.Cancel(e);
                    });
                }
                return this._cancelCommand;
            }
        }

        /// <summary>
        /// The argument is ignored, and with no RequestClose subscribers nothing happens.
        /// </summary>
        public void Cancel(object argument)
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a null call.
            var eventHandler = this.RequestClose;
            if (eventHandler != null)
            {
                eventHandler(this, new EventArgs());
            }
        }

        private GetCommand<object> _acceptCommand;
        private GetCommand<object> _cancelCommand;
        public event EventHandler RequestClose;
    }
}
