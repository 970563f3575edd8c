/*
 * An Exception subclass that adds nothing beyond passing its message to the base exception.
 */
namespace CommonControls.Configuration
{
    using System;

    public class ConfigurationNotImplementedException : Exception
    {
        public ConfigurationNotImplementedException( string message )
            : base( message )
        {
        }
    }
}
