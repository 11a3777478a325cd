using System.Collections.Generic;

namespace std
{
    //-----------------------------------------------------------------------
    // The type assignments that the converter found, in file order; an entry's key is its index.

    public class io : List<io.item>
    {
        public class item
        {
            public string mModule;
            public string mName;
            public bool   mComplex;
            public int    mKey;
        }
    }
}
