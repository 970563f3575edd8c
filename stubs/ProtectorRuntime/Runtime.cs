// Stand-in for the protector runtime's start and its token resolver. The runtime start prepares
// the protector's own machinery, which this stand-in has none of: it does nothing.
using System;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace PDPHLLHNKJMIDMCAEKLBNDDOBDBNNAPHNCKH
{
    public static class OOLGACIPNHKMMHEGJDGFLKCBAHHMBKHANPGO
    {
        public static void SLV0fFIsptsZtjvFft17()
        {
        }
    }
}

namespace CGDPJFGPFALNEKJNPJPKNMCKLDHNCOCHCFNK
{
    public static class IGNBMHIPGKGPLIBHBLEBKMMFFPDNGOCGGEBM
    {
        /// <summary>Type of the given metadata token in the calling assembly.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RuntimeTypeHandle e53w34m968awCm9P85taUZe(int token)
        {
            return Assembly.GetCallingAssembly().ManifestModule.ModuleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
        }
    }
}
