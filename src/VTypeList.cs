using System.Collections.Generic;

namespace ASN1Import
{
    //-----------------------------------------------------------------------
    // The type assignments that the converter found, in file order; an entry's key is its index.

    public class VTypeList : List<VTypeList.Entry>
    {
        public class Entry
        {
            public string mModule;
            public string mName;
            public bool   mComplex;
            public int    mKey;
        }
    }
}
