// Stand-in for the maker's decoder of the licence expiry. It holds no key and cannot decode, so it
// always refuses; the licence check stays in force.
using System;

namespace Test
{
    public static class TestEn
    {
        public static string doDeTest(string value)
        {
            throw new NotSupportedException("The licence decoder is not available.");
        }
    }
}
