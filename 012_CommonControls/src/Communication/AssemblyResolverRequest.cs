using System;

namespace CommonControls.Communication
{
    /// <summary>
    /// Messages to the <see cref="AssemblyResolverService"/> in order to load assemblies
    /// from external sources.
    /// </summary>
    [Serializable]
    public class AssemblyResolverRequest
    {
        /// <summary>
        /// [Serializable] only applies to fields, so these two fields are what gets copied when the
        /// request is sent to the remote service; the properties themselves are not serialized.
        /// </summary>
        private string assemblyName;
        private string assemblyLocation;
        /// <summary>
        /// The constructor takes only the name; AssemblyLocation stays null until it is assigned
        /// separately.
        /// </summary>
        public AssemblyResolverRequest(string _name)
        {
            assemblyName = _name;
        }

        /// <summary>
        /// The name of the requested assembly, i.e. for a remote activation
        /// that uses CommonControls.CommonNumericUpDown the request would
        /// read 'CommonControls'.
        /// </summary>
        public string AssemblyName
        {
            get { return assemblyName; }
            set { assemblyName = value; }
        }

        /// <summary>
        /// The location of the requested assembly on disk.
        /// </summary>
        public string AssemblyLocation
        {
            get { return assemblyLocation; }
            set { assemblyLocation = value; }
        }
    }
}
