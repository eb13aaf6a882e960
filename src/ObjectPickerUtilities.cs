/*
 * Lets the user pick users, groups and computers through the Windows object picker and turns each
 * pick into the program's own data types. BrowseForUsers shows a helper picker and hands its
 * result list to ProcessUserSelections, which parses each ADsPath into a domain-qualified account
 * name, a description that includes the OU path, and a SID kept only for domain accounts.
 * BrowseForComputers asks InitializeObjectPickerForComputers for a COM picker set up with six
 * computer-only scopes, shows it, reads the selection list from the returned data object, and then
 * frees the scope block through UninitializeObjectPicker. The refScopeInitInfo field carries that
 * block between the initialize and release calls. Caught failures are logged and returned as null
 * arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AlreLix.Net;
using DsObjectPickerWrapper = AlreLix.Net.DsObjectPickerWrapper;
using System.Text;
using System.Collections.Generic;
using GfiLogging;
using ObjectPickerHelper;

namespace Computers
{
    /// <summary>
    /// Dialogs (OpenDialog etc.) can not be used for domain groups --> ObjectPicker
    /// </summary>
    class ObjectPickerUtilities
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr LocalFree(IntPtr hMem);

        /// <summary>
        /// cbSid and cchReferencedDomainName are in/out: they pass the buffer sizes in and come
        /// back with the sizes used or needed.
        /// </summary>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool LookupAccountName(
            string lpSystemName,
            string lpAccountName,
            [MarshalAs(UnmanagedType.LPArray)] byte[] Sid,
            ref uint cbSid,
            StringBuilder ReferencedDomainName,
            ref uint cchReferencedDomainName,
            out SID_NAME_USE peUse);

        /// <summary>
        /// The values count up from 1 in declaration order, so the members must keep this order to
        /// match the platform's numbering.
        /// </summary>
        private enum SID_NAME_USE
        {
            SidTypeUser = 1,
            SidTypeGroup,
            SidTypeDomain,
            SidTypeAlias,
            SidTypeWellKnownGroup,
            SidTypeDeletedAccount,
            SidTypeInvalid,
            SidTypeUnknown,
            SidTypeComputer
        }

        const int NO_ERROR = 0;
        const int ERROR_INSUFFICIENT_BUFFER = 122;
        /// <summary>
        /// These HRESULTs are held as uint, so comparing them with a signed int code needs an
        /// unchecked cast, as in BrowseForUsers.
        /// </summary>
        const uint E_INVALIDARG = 0x80070057;
        const uint E_OUTOFMEMORY = 0x8007000E;

        /// <summary>
        /// Builds one UserGroupData per selected object, in the same order as the list.
        /// selection.Count is read before the try, so a null list throws to the caller; any
        /// exception inside the loop discards every entry built so far and returns null.
        /// </summary>
        private UserGroupData[] ProcessUserSelections(List<ObjectData> selection)
        {
            GFILog.LogInfo("ObjectPickerUtilities.ProcessSelections>>");

            UserGroupData[] usersAndGroups = new UserGroupData[selection.Count];
            
            // Compared later with the host part of the path, to spot accounts that belong to this
            // machine.
            string pcName = System.Environment.MachineName;

            try
            {
                for (int i = 0; i < selection.Count; i++)
                {
                    usersAndGroups[i] = new UserGroupData();
                    ObjectData o = selection[i];

                    string fullPath = o.AdsPath;

                    GFILog.LogInfo("pwzADsPath: {0}", fullPath);

                    bool isAd = fullPath.IndexOf("LDAP://") == 0;
                    bool builtin = false;
                    if (isAd)
                    {
                        // Any "CN=Builtin" in an LDAP path marks a built-in account, which later
                        // gets no prefix and an empty SID.
                        builtin = (fullPath.IndexOf("CN=Builtin") != -1);
                    }

                    List<string> OUs = new List<string>();
                    //e.g. OU=unit1,OU=unit2,OU=unit3,DC=mydomain,DC=local
                    int i1 = fullPath.IndexOf("OU=");
                    int i2;
                    while (i1 != -1)
                    {
                        i2 = fullPath.IndexOf(',', i1);
                        if (i2 != -1)
                        {
                            string s = fullPath.Substring(i1, i2 - i1);
                            // A segment of exactly "OU=" is kept as it is rather than being cut to
                            // an empty string.
                            if (s.Length > 3)
                                s = s.Substring(3);
                            OUs.Add(s);
                            i1 = fullPath.IndexOf("OU=", i2 + 1);
                        }
                        else
                        {
                            // With no comma after the last OU the rest of the path is taken as is,
                            // and the loop ends.
                            OUs.Add(fullPath.Substring(i1));
                            break;
                        }
                    }

                    //add all OUs to one string
                    string usernameAndOus = "";
                    if (OUs.Count > 0)
                    {
                        // Walks the list backwards so the outermost unit comes first: ["Sales",
                        // "Emea"] gives "Emea\Sales\".
                        for (int j = OUs.Count - 1; j >= 0; j--)
                        {
                            usernameAndOus += OUs[j] + "\\";
                        }
                    }

                    string domainName = "";
                    if (isAd)
                    {
                        //get domain name
                        string parts;
                        // Joins every DC= value with dots: "DC=corp,DC=local" yields "corp" and
                        // then "local", giving "corp.local". The loop breaks after a DC= part that
                        // has no comma after it.
                        i1 = fullPath.IndexOf("DC=");
                        while (i1 != -1)
                        {
                            i2 = fullPath.IndexOf(',', i1);
                            if (i2 != -1)
                            {
                                parts = fullPath.Substring(i1 + 3, i2 - i1 - 3);
                            }
                            else
                            {
                                parts = fullPath.Substring(i1 + 3);
                            }
                            if (domainName != "")
                                domainName += ".";
                            domainName += parts;

                            if (i2 == -1)
                                break;
                            i1 = fullPath.IndexOf("DC=", i2 + 1);
                        }
                    }
                    GFILog.LogInfo("domain name: {0}", domainName);

                    //path is e.g. GC://DomainNameOrCN/User
                    if (fullPath.LastIndexOf('/') != -1)
                        fullPath = fullPath.Substring(0, fullPath.LastIndexOf('/'));
                    if (fullPath.StartsWith("GC:", StringComparison.OrdinalIgnoreCase))
                    {
                        // A colon past the scheme's starts a port, e.g. GC://dc1.corp.local:3268.
                        if (fullPath.LastIndexOf(':') > 2)
                            fullPath = fullPath.Substring(0, fullPath.LastIndexOf(':'));
                    }
                    else if (fullPath.LastIndexOf(':') != -1)
                    {
                        fullPath = fullPath.Substring(fullPath.LastIndexOf(':'));
                    }
                    if (fullPath.LastIndexOf('/') != -1)
                        fullPath = fullPath.Substring(fullPath.LastIndexOf('/') + 1);

                    // if the domain DN is the machine name, assume this is a machine account and ignore the machine name
                    if (fullPath.Equals(pcName))
                        {
                        // string.Equals here compares ordinally, so the host only matches the
                        // machine name when the letter case is the same.
                        fullPath = "";
                    }

                    // Built-in accounts get no prefix even when a domain name was found, because
                    // this check runs before the domain case.
                    if(builtin)
                    {
                        fullPath = "";
                    }
                    else if(domainName != "")
                    {
                        fullPath = domainName;
                    }

                    // The backslash is added only to a non-empty prefix, so local and built-in
                    // accounts keep bare names.
                    if (!fullPath.Equals(""))
                        fullPath += '\\';

                    // A class name of "group" in any letter case marks a group. A null ClassName,
                    // SAMName or Name throws, and the catch then returns null for the whole
                    // selection.
                    usersAndGroups[i].IsGroup = o.ClassName.ToLower().Equals("group");
                    // The SAM account name is preferred, and the display name is used when the SAM
                    // name is blank or only whitespace.
                    if (o.SAMName.Trim() != "")
                        usersAndGroups[i].UserName = fullPath + o.SAMName;
                    else
                        usersAndGroups[i].UserName = fullPath + o.Name;
                    // Groups are described as prefix plus name. Users also get the OU path, for
                    // example "corp.local\Emea\Sales\Ann Smith".
                    if(usersAndGroups[i].IsGroup)
                        usersAndGroups[i].UserDescription = fullPath + o.Name;
                    else
                        usersAndGroups[i].UserDescription = fullPath + usernameAndOus + o.Name;

                    GFILog.LogInfo("Full user name: {0}", usersAndGroups[i].UserName);

                    // An empty prefix means a local or built-in account, and only accounts with a
                    // prefix keep the SID from the picker.
                    if (fullPath == "")
                    {
                        GFILog.LogInfo("Local user/group, SID = ''");
                        usersAndGroups[i].Sid = "";
                    }
                    else
                    {
                        GFILog.LogInfo("Domain user/group, SID = '{0}'",(o.SID));
                        usersAndGroups[i].Sid = o.SID;
                    }
                }
            }
            catch (Exception ex)
            {
                GFILog.LogError("Exception caught: {0}", ex.Message);
                usersAndGroups = null;
            }

            GFILog.LogInfo("ObjectPickerUtilities.ProcessSelections<<");

            return usersAndGroups;
        }

        /// <summary>
        /// Converts an array of strings to IntPtr
        /// </summary>
        /// <typeparam name="GenChar">This can be char or byte, depending on the UNICODE support of different system calls</typeparam>
        public static IntPtr StringArrayToIntPtr<GenChar>(String[] InputStrArray)
            where GenChar : struct
        {
            // Allocates one block of arrayCount pointers and a separate block for each string, all
            // from the COM task allocator, so the caller must free each string and then the
            // pointer block with Marshal.FreeCoTaskMem. For three strings on a 64-bit process the
            // pointer block is 24 bytes. A GenChar other than char or byte leaves every pointer
            // zero.
            int arrayCount = InputStrArray.Length;
            IntPtr[] ptrArray = new IntPtr[arrayCount];

            int structSz = IntPtr.Size * arrayCount;
            IntPtr AllocMemOffset = Marshal.AllocCoTaskMem(structSz);

            for (int i = 0; i < arrayCount; i++)
            {
                if (typeof(GenChar) == typeof(System.Char))
                    ptrArray[i] = Marshal.StringToCoTaskMemUni(InputStrArray[i]);
                else if (typeof(GenChar) == typeof(System.Byte))
                    ptrArray[i] = Marshal.StringToCoTaskMemAnsi(InputStrArray[i]);

            }

            Marshal.Copy(ptrArray, 0, AllocMemOffset, arrayCount);
            return AllocMemOffset;
        }

        /// <summary>
        /// Set by InitializeObjectPickerForComputers to the block that initInfo.aDsScopeInfos
        /// points to, and released by UninitializeObjectPicker.
        /// </summary>
        IntPtr refScopeInitInfo = IntPtr.Zero;

        private void UninitializeObjectPicker()
        {
            // FreeHGlobal matches the AllocHGlobal used for the block, and clearing the field
            // keeps it from holding a freed address.
            Marshal.FreeHGlobal(refScopeInitInfo);
            refScopeInitInfo = IntPtr.Zero;
        }

        /// <summary>
        /// Returns null when the picker gives no results, a selection cannot be read, or the
        /// picker throws ExceptionObjectPicker.
        /// E_INVALIDARG is returned without logging; other exception types propagate to the caller.
        /// </summary>
        public UserGroupData[] BrowseForUsers(IntPtr parentHandle)
        {
            try
            {
                List<ObjectData> list = null;
                ObjectPicker op = new ObjectPicker();
                op.ShowObjectPicker(parentHandle);
                list = op.Results;
                // A null result list returns here, without calling ProcessUserSelections.
                if(list == null)
			        return null;
                return ProcessUserSelections(list);
            }
            catch (ExceptionObjectPicker opEx)
            {
                // ExceptionCode is an int, so 0x80070057 is cast unchecked to its negative int
                // value for the comparison.
                if (opEx.ExceptionCode != unchecked((int)E_INVALIDARG))
                {
                    GFILog.LogError("Exception caught: {0}", opEx.Message);
                }
                return null;
            }
        }
        #region computers

        /// <summary>
        /// Fills one scope entry that shows users, built-in and well-known principals and every
        /// uplevel group kind, plus the matching downlevel account kinds. Users and groups are in
        /// the default filter, and bDefault also makes this the starting scope.
        /// </summary>
        private void SetUsersScope(ref DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO scope, uint nScope, bool bDefault)
        {
            // The size is taken from the marshalled layout of the struct, which is what the picker
            // reads.
            scope.cbSize = (uint)Marshal.SizeOf(scope);
            scope.flType = nScope;
            //Uplevel Flags
            scope.FilterFlags.Uplevel.flBothModes = (uint)( // Uplevel Both Modes
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_USERS |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_BUILTIN_GROUPS |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_WELL_KNOWN_PRINCIPALS |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_UNIVERSAL_GROUPS_DL |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_UNIVERSAL_GROUPS_SE |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_GLOBAL_GROUPS_DL |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_GLOBAL_GROUPS_SE |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_DL |
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_DOMAIN_LOCAL_GROUPS_SE);

            // Downlevel Flags
            scope.FilterFlags.flDownlevel = (uint)(
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_USERS |
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_LOCAL_GROUPS |
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_GLOBAL_GROUPS |
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_WORLD |
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_AUTHENTICATED_USER |
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_ALL_WELLKNOWN_SIDS);

            //------------------------------------------------------------------------------------------
            scope.flScope = (uint)(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_USERS |
                DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_GROUPS);

            if (bDefault)
                scope.flScope |= (uint)DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_STARTING_SCOPE;
        }

        /// <summary>
        /// Same layout as SetUsersScope, but both the uplevel and downlevel filters and the default
        /// filter allow computers only.
        /// </summary>
        private void SetComputersScope(ref DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO scope, uint nScope, bool bDefault)
        {
            scope.cbSize = (uint)Marshal.SizeOf(scope);
            scope.flType = nScope;
            //Uplevel Both Modes
            scope.FilterFlags.Uplevel.flBothModes = (uint)
                DsObjectPickerWrapper.DSOP_UPLEVEL_FILTER_FLAGS.DSOP_FILTER_COMPUTERS;
            //Downlevel Flags
            scope.FilterFlags.flDownlevel = (uint)
                DsObjectPickerWrapper.DSOP_DOWNLEVEL_FILTER_FLAGS.DSOP_DOWNLEVEL_FILTER_COMPUTERS;

            scope.flScope = (uint)DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_DEFAULT_FILTER_COMPUTERS; //computers are shown by default

            if (bDefault)
                scope.flScope |= (uint)DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO_FLAGS.DSOP_SCOPE_FLAG_STARTING_SCOPE;
        }




        /// <summary>
        /// Always returns the picker, even when Initialize fails or throws, so callers must check
        /// initialized. The scope block is allocated on every path, so UninitializeObjectPicker
        /// must follow in either case.
        /// </summary>
        public DsObjectPickerWrapper.IDsObjectPicker InitializeObjectPickerForComputers(out bool initialized)
        {
            GFILog.LogInfo("ObjectPickerUtilities.InitializeObjectPickerForComputers>>");
            DsObjectPickerWrapper.DSObjectPicker objclass = new DsObjectPickerWrapper.DSObjectPicker();
            DsObjectPickerWrapper.IDsObjectPicker iObjectpicker = (DsObjectPickerWrapper.IDsObjectPicker)objclass;

            //OBJECT PICKER INITIALIZATION
            DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO[] scopeInitInfo = new DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO[6];//init scopeinitinfo array
            // Six entries. Each nScope value goes unchanged into flType, and entries 1 and 2 carry
            // the starting-scope flag.
            SetComputersScope(ref scopeInitInfo[0], 0x10, false);
            SetComputersScope(ref scopeInitInfo[1], 0x2, true);
            SetComputersScope(ref scopeInitInfo[2], 0x4, true);
            SetComputersScope(ref scopeInitInfo[3], 0x20, false);
            SetComputersScope(ref scopeInitInfo[4], 0x8, false);
            SetComputersScope(ref scopeInitInfo[5], 0x80, false);

            // One contiguous block holds the six structures: with struct size S, entry k is
            // written at base + k*S. fDeleteOld is false because the memory is new and holds
            // nothing to free.
            refScopeInitInfo = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)) * 6);

            Marshal.StructureToPtr(scopeInitInfo[0], refScopeInitInfo, false);
            Marshal.StructureToPtr(scopeInitInfo[1], refScopeInitInfo + Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)), false);
            Marshal.StructureToPtr(scopeInitInfo[2], refScopeInitInfo + 2 * Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)), false);
            Marshal.StructureToPtr(scopeInitInfo[3], refScopeInitInfo + 3 * Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)), false);
            Marshal.StructureToPtr(scopeInitInfo[4], refScopeInitInfo + 4 * Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)), false);
            Marshal.StructureToPtr(scopeInitInfo[5], refScopeInitInfo + 5 * Marshal.SizeOf(typeof(DsObjectPickerWrapper.DSOP_SCOPE_INIT_INFO)), false);
            //INIT INFO
            DsObjectPickerWrapper.DSOP_INIT_INFO initInfo = new DsObjectPickerWrapper.DSOP_INIT_INFO();
            initInfo.cbSize = (uint)Marshal.SizeOf(initInfo);
            initInfo.pwzTargetComputer = null; //Pointer to name of selected computer
            // This count must match the six structures written above, so changing the scope list
            // means changing the array, the allocation, the writes and this value together.
            initInfo.cDsScopeInfos = 6;
            initInfo.aDsScopeInfos = refScopeInitInfo;
            // Lets the user select several computers. With cAttributesToFetch at 0, only the
            // selection names are read back.
            initInfo.flOptions = (uint)(DsObjectPickerWrapper.DSOP_FLAGS.DSOP_FLAG_MULTISELECT | DsObjectPickerWrapper.DSOP_FLAGS.DSOP_FLAG_SKIP_TARGET_COMPUTER_DC_CHECK);
            initInfo.cAttributesToFetch = 0;
            initInfo.apwzAttributeNames = IntPtr.Zero;

            
            initialized = false;
            try
            {
                // The HRESULT counts as success only when it is 0. Any other code leaves
                // initialized false, and only out-of-memory is logged.
                uint hr = iObjectpicker.Initialize(ref initInfo); //Set initial filters
                if (hr == NO_ERROR)
                {
                    GFILog.LogInfo("object picker is initialized");
                    initialized = true;
                }
                else if (hr == E_OUTOFMEMORY)
                {
                    GFILog.LogError("object picker returned out of memory");
                }
            }
            catch (Exception ex)
            {
                GFILog.LogError("initialized crashed with message: {0}", ex.Message);
            }

            GFILog.LogInfo("ObjectPickerUtilities.InitializeObjectPickerForComputers<<");
            return iObjectpicker;
        }

        /// <summary>
        /// Returns null when initialization fails, when the dialog returns no data object, or when
        /// the selection holds no items. The scope block is released on each of these returns.
        /// </summary>
        public ComputerData[] BrowseForComputers(IntPtr parentHandle)
        {
            DsObjectPickerWrapper.IDataObject dataObj = null;
            bool initialized = false;
            ComputerData[] computers = null;

            DsObjectPickerWrapper.IDsObjectPicker iObjPicker = InitializeObjectPickerForComputers(out initialized); //Initialize the object picker with initial values

            if (initialized == true)
            {
                iObjPicker.InvokeDialog(parentHandle, out dataObj); //dataObj containts selections

                if (dataObj == null)
                {
                    GFILog.LogInfo(" dataObj is null");
                    UninitializeObjectPicker();
                    return null;
                }
                computers = ProcessComputerSelections(dataObj);
            }

            UninitializeObjectPicker();
            return computers;
        }

        /// <summary>
        /// Reads the DS_SELECTION_LIST that the picker places in an HGLOBAL: a uint item count, a
        /// uint fetched-attribute count, then the DS_SELECTION array.
        /// </summary>
        private ComputerData[] ProcessComputerSelections(DsObjectPickerWrapper.IDataObject dataObj)
        {
            GFILog.LogInfo("ObjectPickerUtilities.ProcessSelections>>");

            if (dataObj == null)
                return null;

            ComputerData[] computers = null;

            DsObjectPickerWrapper.STGMEDIUM stgMedium = new DsObjectPickerWrapper.STGMEDIUM();
            stgMedium.tymed = (uint)(DsObjectPickerWrapper.TYMED.TYMED_HGLOBAL);
            stgMedium.hGlobal = System.IntPtr.Zero;
            stgMedium.pUnkForRelease = null;

            DsObjectPickerWrapper.FORMATETC formatetc = new DsObjectPickerWrapper.FORMATETC();

            // The selection-list format is looked up by name to get the numeric clipboard format
            // id that GetData expects.
            formatetc.cfFormat = System.Windows.Forms.DataFormats.GetFormat(
                        DsObjectPickerWrapper.Constants.DsoPicker.CFSTR_DSOP_DS_SELECTION_LIST).Id;
            formatetc.ptd = System.IntPtr.Zero;
            formatetc.dwAspect = (uint)(DsObjectPickerWrapper.DVASPECT.DVASPECT_CONTENT);
            // A value of -1 asks for all of the content, and tymed must match the HGLOBAL medium
            // prepared above.
            formatetc.lindex = -1;
            formatetc.tymed = (uint)DsObjectPickerWrapper.TYMED.TYMED_HGLOBAL;

            // GetData fills stgMedium.hGlobal, and GlobalLock turns that handle into a readable
            // pointer.
            dataObj.GetData(ref formatetc, ref stgMedium);
            IntPtr globalMem = DsObjectPickerWrapper.PInvoke.GlobalLock(stgMedium.hGlobal);
            try
            {
                IntPtr start = globalMem;
                int count = Marshal.ReadInt32(start);

                // A count of 0 leaves computers null, so an empty selection returns null rather
                // than an empty array.
                if (count > 0)
                {
                    computers = new ComputerData[count];

                    // Skips the two uint header fields. With a count of 2, the first DS_SELECTION
                    // starts 8 bytes in and the second follows one struct size after it.
                    start += Marshal.SizeOf(typeof(uint)) * 2;
                    GFILog.LogInfo("ObjectPickerUtilities.ProcessSelections - total selected users & groups : {0}", count);

                    for (int i = 0; i < count; i++)
                    {
                        // The strings lie in the same global block and go with the medium.
                        DsObjectPickerWrapper.DS_SELECTION selection = (DsObjectPickerWrapper.DS_SELECTION)Marshal.PtrToStructure(start, typeof(DsObjectPickerWrapper.DS_SELECTION));
                        start += Marshal.SizeOf(typeof(DsObjectPickerWrapper.DS_SELECTION));

                        computers[i] = new ComputerData();
                        computers[i].ComputerName = selection.pwzName;
                    }
                }
            }
            finally
            {
                // The finally unlocks and releases the block even when reading an entry throws.
                DsObjectPickerWrapper.PInvoke.GlobalUnlock(globalMem);
                // The caller of GetData owns the medium and releases it, which frees the block.
                DsObjectPickerWrapper.PInvoke.ReleaseStgMedium(ref stgMedium);
            }

            GFILog.LogInfo("ObjectPickerUtilities.ProcessSelections<<");
            return computers;
        }


        #endregion computers
    }
}
