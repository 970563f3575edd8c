using System.Text;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System;

using System.Security;
namespace CommonControls.SpecialFolders
{
    /// <summary> 
    /// This class can be used to retrieve the path to system's special folder on Windows 
    /// 32 operating systems. 
    /// </summary> 
    public static class SpecialFoldersHandler
    {
        [DllImport("shfolder.dll", CharSet = CharSet.Auto)]
        private static extern int SHGetFolderPath(IntPtr p0, int p1, IntPtr p2, int p3, StringBuilder p4);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string GetFolderPath(SpecialFolderEx folder)
		{
			// This invokes a Win32 call to retrieve the special folder path. 
			// We throw an exception internally from this method if an invalid folder 
			// is passed. 
			StringBuilder result;
			string strResult;
		
			// Enum.IsDefined accepts only values declared in SpecialFolderEx, so undeclared or
			// combined numbers go to the ArgumentException branch.
			if (Enum.IsDefined(typeof(SpecialFolderEx), folder))
			{
				// 260 characters matches the Win32 MAX_PATH buffer size the API writes into.
				result = new StringBuilder(260);
				SHGetFolderPath(IntPtr.Zero, ((Int32)folder), IntPtr.Zero, 0, result);
				strResult = result.ToString();
				// Path discovery is demanded on the resolved path before returning it, so callers
				// lacking that permission get a SecurityException instead of the path.
				new FileIOPermission(FileIOPermissionAccess.PathDiscovery, strResult).Demand();
				return strResult;
			}
			else 
			{
				throw new ArgumentException("The specified folder is not valid. Supply a SpecialFolder value to this method.", folder.ToString());
			}
		}
    }
}
