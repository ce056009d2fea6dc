using System;

namespace Darklands.Common
{
    /// <summary>
    /// One entry of PicFile's LZW table: the pixel it adds and the entry it extends (0xffff for a
    /// single pixel).
    /// </summary>
    public struct TDecodeTable
    {
        public UInt16 Next;
        public byte PixelData;
    }
}
