// Stand-in for the maker's user and group picker (ObjectPickerHelper). Only BrowseForUsers uses it
// and nothing calls that, so it only compiles: the picker returns no selection.
using System;
using System.Collections.Generic;

namespace ObjectPickerHelper
{
    public class ObjectData
    {
        public string AdsPath = "";
        public string ClassName = "";
        public string SAMName = "";
        public string Name = "";
        public string SID = "";
    }

    public class ObjectPicker
    {
        public List<ObjectData> Results { get; private set; }

        public void ShowObjectPicker(IntPtr parentHandle)
        {
        }
    }

    public class ExceptionObjectPicker : Exception
    {
        public int ExceptionCode { get; private set; }
    }
}
