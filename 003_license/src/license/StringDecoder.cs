using System;

namespace license
{
    /// <summary>
    /// license.cs hides every string it uses behind StringDecoder.bz(number). Those strings are not
    /// part of this source, and no decoder is written for them: bz throws, so every License call
    /// stops here and no licence or trial state can pass.
    /// </summary>
    internal static class StringDecoder
    {
        public static string bz(int number)
        {
            throw new NotSupportedException("The licence strings (" + number + ") are not part of this source.");
        }
    }
}
