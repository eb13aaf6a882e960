// Stand-in for the Windows directory object picker (objsel.h) and its interop declarations
// (AlreLix.Net.DsObjectPickerWrapper). There is no directory here: DSObjectPicker is a plain
// dialog where the user types computer names, and it returns them as a DS selection list in
// unmanaged memory, laid out as the Windows picker does.
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlreLix.Net.DsObjectPickerWrapper
{
    public interface IDsObjectPicker
    {
        uint Initialize(ref DSOP_INIT_INFO pInitInfo);
        uint InvokeDialog(IntPtr hwndParent, out IDataObject lpDataObject);
    }

    public interface IDataObject
    {
        uint GetData(ref FORMATETC pFormatEtc, ref STGMEDIUM pMedium);
    }

    public static class Constants
    {
        public static class DsoPicker
        {
            public const string CFSTR_DSOP_DS_SELECTION_LIST = "CFSTR_DSOP_DS_SELECTION_LIST";
        }
    }

    public enum TYMED : uint
    {
        TYMED_HGLOBAL = 1
    }

    public enum DVASPECT : uint
    {
        DVASPECT_CONTENT = 1
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct FORMATETC
    {
        public int cfFormat;
        public IntPtr ptd;
        public uint dwAspect;
        public int lindex;
        public uint tymed;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct STGMEDIUM
    {
        public uint tymed;
        public IntPtr hGlobal;
        [MarshalAs(UnmanagedType.IUnknown)]
        public object pUnkForRelease;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DS_SELECTION
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzClass;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzUPN;
        public IntPtr pvarFetchedAttributes;
        public uint flScopeType;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DSOP_UPLEVEL_FILTERS
    {
        public uint flBothModes;
        public uint flMixedModeOnly;
        public uint flNativeModeOnly;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct DSOP_FILTER_FLAGS
    {
        public DSOP_UPLEVEL_FILTERS Uplevel;
        public uint flDownlevel;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DSOP_SCOPE_INIT_INFO
    {
        public uint cbSize;
        public uint flType;
        public uint flScope;
        public DSOP_FILTER_FLAGS FilterFlags;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzDcName;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzADsPath;
        public uint hr;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DSOP_INIT_INFO
    {
        public uint cbSize;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwzTargetComputer;
        public uint cDsScopeInfos;
        public IntPtr aDsScopeInfos;
        public uint flOptions;
        public uint cAttributesToFetch;
        public IntPtr apwzAttributeNames;
    }

    public enum DSOP_UPLEVEL_FILTER_FLAGS : uint
    {
        DSOP_FILTER_USERS = 0x2,
        DSOP_FILTER_BUILTIN_GROUPS = 0x4,
        DSOP_FILTER_WELL_KNOWN_PRINCIPALS = 0x8,
        DSOP_FILTER_UNIVERSAL_GROUPS_DL = 0x10,
        DSOP_FILTER_UNIVERSAL_GROUPS_SE = 0x20,
        DSOP_FILTER_GLOBAL_GROUPS_DL = 0x40,
        DSOP_FILTER_GLOBAL_GROUPS_SE = 0x80,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL = 0x100,
        DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE = 0x200,
        DSOP_FILTER_COMPUTERS = 0x800
    }

    public enum DSOP_DOWNLEVEL_FILTER_FLAGS : uint
    {
        DSOP_DOWNLEVEL_FILTER_USERS = 0x80000001,
        DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS = 0x80000002,
        DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS = 0x80000004,
        DSOP_DOWNLEVEL_FILTER_COMPUTERS = 0x80000008,
        DSOP_DOWNLEVEL_FILTER_WORLD = 0x80000010,
        DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER = 0x80000020,
        DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS = 0x80020000
    }

    public enum DSOP_SCOPE_INIT_INFO_FLAGS : uint
    {
        DSOP_SCOPE_FLAG_STARTING_SCOPE = 0x1,
        DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS = 0x80,
        DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS = 0x100,
        DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS = 0x200
    }

    public enum DSOP_FLAGS : uint
    {
        DSOP_FLAG_MULTISELECT = 0x1,
        DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK = 0x2
    }

    public class ADObject
    {
        public string Name;
        public string UPN;
        public string ClassName;
    }

    /// <summary>
    /// Memory from Marshal.AllocHGlobal is already addressable, so locking returns the handle.
    /// </summary>
    public static class PInvoke
    {
        public static IntPtr GlobalLock(IntPtr handle)
        {
            return handle;
        }

        /// <summary>
        /// Always true here, whereas Win32 GlobalUnlock returns nonzero only while the block stays
        /// locked and zero once its lock count drops to zero.
        /// </summary>
        public static bool GlobalUnlock(IntPtr handle)
        {
            return true;
        }

        /// <summary>
        /// Stands in for ole32's ReleaseStgMedium: a global block with no release object is freed.
        /// </summary>
        public static void ReleaseStgMedium(ref STGMEDIUM pmedium)
        {
            if (pmedium.tymed == (uint)TYMED.TYMED_HGLOBAL && pmedium.pUnkForRelease == null)
                Marshal.FreeHGlobal(pmedium.hGlobal);
        }
    }

    /// <summary>
    /// The picker: a dialog where the user types computer names, one a line or separated by ';'
    /// or ','. OK with names returns them as a DS selection list; otherwise no data object.
    /// </summary>
    public class DSObjectPicker : IDsObjectPicker
    {
        /// <summary>
        /// pInitInfo is ignored and 0 (S_OK) is returned, unlike the Windows picker, which takes
        /// its scopes, filters and options such as multiselect from it.
        /// </summary>
        public uint Initialize(ref DSOP_INIT_INFO pInitInfo)
        {
            return 0;
        }

        public uint InvokeDialog(IntPtr hwndParent, out IDataObject lpDataObject)
        {
            lpDataObject = null;
            using (Form dialog = new Form())
            {
                TextBox names = new TextBox();
                Button ok = new Button();
                Button cancel = new Button();
                dialog.Text = "Select computers";
                dialog.ClientSize = new Size(340, 220);
                dialog.StartPosition = FormStartPosition.CenterParent;
                Label label = new Label();
                label.Text = "Enter the computer names:";
                label.Bounds = new Rectangle(12, 9, 316, 18);
                names.Multiline = true;
                names.Bounds = new Rectangle(12, 30, 316, 140);
                ok.Text = "OK";
                ok.Bounds = new Rectangle(172, 182, 75, 25);
                ok.DialogResult = DialogResult.OK;
                cancel.Text = "Cancel";
                cancel.Bounds = new Rectangle(253, 182, 75, 25);
                cancel.DialogResult = DialogResult.Cancel;
                dialog.Controls.AddRange(new Control[] { label, names, ok, cancel });
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog(Control.FromHandle(hwndParent)) != DialogResult.OK)
                    return 1;
                string[] list = names.Text.Split(new char[] { '\r', '\n', ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
                if (list.Length > 0)
                    lpDataObject = new SelectionList(list);
            }
            return 0;
        }

        /// <summary>
        /// The DS selection list: the item count and the fetched-attribute count (two 32-bit
        /// values), then one DS_SELECTION per item, then the strings they point to, all in one
        /// global block that the receiver releases with the medium.
        /// </summary>
        private class SelectionList : IDataObject
        {
            private readonly string[] names;

            public SelectionList(string[] names)
            {
                this.names = names;
            }

            /// <summary>
            /// pFormatEtc is ignored, so any request gets the list, whereas a real data object
            /// refuses a format it does not offer.
            /// </summary>
            public uint GetData(ref FORMATETC pFormatEtc, ref STGMEDIUM pMedium)
            {
                int size = Marshal.SizeOf(typeof(DS_SELECTION));
                string[] pointers = { "pwzName", "pwzADsPath", "pwzClass", "pwzUPN" };
                string[][] texts = new string[names.Length][];
                int total = 8 + size * names.Length;
                for (int i = 0; i < names.Length; i++)
                {
                    // Every entry gets the class computer, a WinNT path built from the typed name
                    // and an empty UPN, unlike the Windows picker, which reports each chosen
                    // object's own class, path and UPN.
                    texts[i] = new string[] { names[i].Trim(), "WinNT://" + names[i].Trim(), "computer", "" };
                    foreach (string text in texts[i])
                        total += (text.Length + 1) * 2;
                }
                IntPtr list = Marshal.AllocHGlobal(total);
                Marshal.WriteInt32(list, names.Length);
                // The attribute count is written as 0 and each pvarFetchedAttributes stays null
                // whatever attributes were requested, since Initialize keeps nothing.
                Marshal.WriteInt32(list, 4, 0);
                IntPtr next = list + 8 + size * names.Length;
                for (int i = 0; i < names.Length; i++)
                {
                    IntPtr selection = list + 8 + i * size;
                    Marshal.StructureToPtr(new DS_SELECTION(), selection, false);
                    for (int f = 0; f < pointers.Length; f++)
                    {
                        char[] chars = (texts[i][f] + "\0").ToCharArray();
                        Marshal.Copy(chars, 0, next, chars.Length);
                        Marshal.WriteIntPtr(selection, (int)Marshal.OffsetOf(typeof(DS_SELECTION), pointers[f]), next);
                        next += chars.Length * 2;
                    }
                }
                pMedium.tymed = (uint)TYMED.TYMED_HGLOBAL;
                pMedium.hGlobal = list;
                return 0;
            }
        }
    }
}
