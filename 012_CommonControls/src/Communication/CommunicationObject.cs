/*
 * Holds one shared data object and a separate assembly-resolver object, and relays parameterless
 * notifications for save, assembly-resolve save, load, close, saved and loaded. Each Notify method
 * raises its matching event only when a handler is attached. The startup mode is stored once and
 * exposed both as the enum and as an integer.
 */
using System;

namespace CommonControls.Communication
{
    public partial class CommunicationObject
    {
        
        //Specify a data object to be shared
        private object m_DataObject;


        public event NotifyLSaveHandler NotifyLSaveEvent;
        
        public event NotifyLSaveHandler NotifyLAssemblyResolveSaveEvent;
        public event NotifyLLoadHandler NotifyLLoadEvent;

        public event NotifyLCloseHandler NotifyLCloseEvent;

        public event NotifyLSavedHandler NotifyLSavedEvent;

        public event NotifyLLoadedHandler NotifyLLoadedEvent;
        private object m_AssemblyResolverObject;

        public object DataObject
        {
            get { return m_DataObject; }
            set
            {
                // An AssemblyResolverRequest goes to AssemblyResolverObject and leaves
                // m_DataObject unchanged, so DataObject still returns the earlier object.
                if (value is AssemblyResolverRequest) AssemblyResolverObject = value;
                else
                m_DataObject = value;
            }
        }

        public object AssemblyResolverObject { get => m_AssemblyResolverObject; set => m_AssemblyResolverObject = value; }

        public void NotifyLAssemblyResolveSave()
        {
            // Without the null check, calling with no subscribers would throw
            // NullReferenceException.
            if (NotifyLAssemblyResolveSaveEvent != null) NotifyLAssemblyResolveSaveEvent();
        }

        public void NotifyLSave()
        {
            if (NotifyLSaveEvent != null) NotifyLSaveEvent();
        }

        public void NotifyLLoad()
        {
            if (NotifyLLoadEvent != null) NotifyLLoadEvent();
        }

        public void NotifyLClose()
        {
            if (NotifyLCloseEvent != null) NotifyLCloseEvent();
        }

        public void NotifyLSaved()
        {
            if (NotifyLSavedEvent != null) NotifyLSavedEvent();
        }

        public void NotifyLLoaded()
        {
            if (NotifyLLoadedEvent != null) NotifyLLoadedEvent();
        }

        /// <summary>
        /// Standalone until either startup setter runs.
        /// </summary>
        private StartupType m_StartupMode = StartupType.Standalone;
        public StartupType StartupMode { get => m_StartupMode; set => m_StartupMode = value; }
        /// <summary>
        /// Enum.ToObject does not check the integer, so an undefined value such as 99 is stored
        /// as-is.
        /// </summary>
        public int StartupModeInteger { get => (int)m_StartupMode; set => m_StartupMode = (StartupType)Enum.ToObject(typeof(StartupType), value); }
    }
}
