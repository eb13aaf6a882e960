/*
 * Reads the object picker's selection list from a data object and turns each entry into an
 * ADObject holding name, path and lower-cased class. The list is fetched as an HGLOBAL in the
 * CFSTR_DSOP_DS_SELECTION_LIST format, locked, walked entry by entry, and then unlocked and
 * released.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace AlreLix.Net.DsObjectPickerWrapper
{
    public class ObjectPickerWrapper 
    {
        private ADObject[] ProcessSelections(IDataObject dataObj)
        {
            // A null data object gives null, and so does a list with zero entries, because aObject
            // is only allocated when count is positive.
            if (dataObj == null)
                return null;

            ADObject[] aObject = null;

            STGMEDIUM stm = new STGMEDIUM();

            stm.tymed = (uint)TYMED.TYMED_HGLOBAL;
            stm.hGlobal = IntPtr.Zero;
            stm.pUnkForRelease = null;

            FORMATETC fmt = new FORMATETC();

            fmt.cfFormat = DataFormats.GetFormat("CFSTR_DSOP_DS_SELECTION_LIST").Id;
            fmt.ptd = IntPtr.Zero;
            fmt.dwAspect = (uint)DVASPECT.DVASPECT_CONTENT;
            fmt.lindex = -1;
            fmt.tymed = (uint)TYMED.TYMED_HGLOBAL;


            dataObj.GetData(ref fmt, ref stm);

            IntPtr pDsSL = PInvoke.GlobalLock(stm.hGlobal);

            try
            {
                IntPtr elem = pDsSL;

                int count = Marshal.ReadInt32(elem);

                if (count > 0)
                {
                    aObject = new ADObject[count];

                    // Skips the list header, which is the item count just read plus a second uint,
                    // so that elem points at the first DS_SELECTION.
                    elem += Marshal.SizeOf(typeof(uint)) * 2;

                    for (int i = 0; i < count; i++)
                    {

                        // The strings lie in the same global block and go with the medium.
                        DS_SELECTION selection = (DS_SELECTION)Marshal.PtrToStructure(elem, typeof(DS_SELECTION));
                        elem += Marshal.SizeOf(typeof(DS_SELECTION));
                        aObject[i] = new ADObject();
                        aObject[i].Name = selection.pwzName;
                        aObject[i].UPN = selection.pwzADsPath;
                        aObject[i].ClassName = selection.pwzClass.ToLower();
                    }
                }
            }
            finally
            {
                // Runs even if a read throws, so the block is unlocked and the medium freed on
                // both paths.
                PInvoke.GlobalUnlock(pDsSL);
                PInvoke.ReleaseStgMedium(ref stm);
            }

            return aObject;
        }
    }

}
