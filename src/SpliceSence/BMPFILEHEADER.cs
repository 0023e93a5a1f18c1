/*
 * Mirrors the bitmap file header with Pack = 1, so its fields occupy exactly 14 bytes without
 * alignment padding.
 */
using System.Runtime.InteropServices;

namespace SpliceSence
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    struct BMPFILEHEADER
    {
        public short bfType;
        public int bfSize;
        public short bfReserved1;
        public short bfReserved2;
        public int bfOffBits;
    };
}
