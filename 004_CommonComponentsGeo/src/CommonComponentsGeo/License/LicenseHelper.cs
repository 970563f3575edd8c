/*
 * Gives the program one shared license helper built on the common license logic, fed with the
 * program's settings and the data layer's working folder. Instance() returns the object held in a
 * static field of the nested class. That object is created when the nested class is first touched.
 * The static dialog overloads pass their title, owner window and icon to that object's base dialog
 * routines and return the dialog result unchanged.
 */
using CommonComponentsGeo.Configuration;
using CommonComponentsGeo.Data;
using CommunicationComponents.Helpers;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;

namespace CommonComponentsGeo.License
{
    public class LicenseHelper : CommonLicenseHelper
    {
        public class Nested
        {
            /// <summary>
            /// Created by the nested type's static initialization, so Settings.Instance() is first
            /// read here when Instance() first reaches this field.
            /// </summary>
            internal static readonly LicenseHelper instance = new LicenseHelper();

            //explicit static constructor to tell C# compiler
            //not to mark type as before field init
            [MethodImpl(MethodImplOptions.NoInlining)]
            static Nested()
            {
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public Nested()
            {
            }
        }

        /// <summary>
        /// Hands the base logic the program's settings object, which holds the license folder and
        /// file names, the portal addresses and the license mode.
        /// </summary>
        public LicenseHelper() : base(Settings.Instance())
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LicenseHelper Instance()
        {
            LicenseHelper instance = Nested.instance;

            return instance;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowLicenseModeDialog(string title)
        {
            DialogResult dialogResult = Instance().ShowLicenseModeDialogBase(title);
            return dialogResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowLicenseModeDialog(string title, IWin32Window parent)
        {
            DialogResult dialogResult = Instance().ShowLicenseModeDialogBase(title, parent);
            return dialogResult;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static DialogResult ShowLicenseModeDialog(string title, IWin32Window parent, Icon ico)
        {
            DialogResult dialogResult = Instance().ShowLicenseModeDialogBase(title, parent, ico);
            return dialogResult;
        }

        public override string WorkingFolderPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Replaces the base folder path with the data layer's working folder, so license
                // handling uses that same folder.
                return DataHelper.WorkingFolderPath;
            }
        }
    }
}
