/*
 * Converts between dates and a packed 32-bit value, and between byte arrays and sequential-layout
 * structures such as those in WELSALOR, by copying through a temporary unmanaged buffer of
 * Marshal.SizeOf bytes. It also holds shared static settings: the template folder path and the two
 * temperature unit symbols.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WELSALOR;

namespace TALNEVO
{
    class BeltarixUtils
    {
        public static uint lastTime = 0;

        /// <summary>
        /// Packs the year into bits 20 to 31, the month into bits 16 to 19 and the day into bits 11
        /// to 15, and leaves the low 11 bits zero. The time of day is dropped, and a year above
        /// 4095 loses its high bits.
        /// </summary>
        public static uint DateTime2Uint(DateTime dt)
        {
            uint uintYear = (uint)dt.Year;
            uint uintMonth = (uint)dt.Month;
            uint uintDay = (uint)dt.Day;
            return (0 & 0x000007FF) | ((uintYear & 0x00000FFF) << 20) | ((uintMonth & 0x0000000F) << 16) | ((uintDay & 0x0000001F) << 11);
        }

        public static DateTime Uint2DateTime(uint intValue)
        {
            uint uintYear = (intValue >> 20) & 0x00000FFF;
            uint uintMonth = (intValue >> 16) & 0x0000000F;
            uint uintDay = (intValue >> 11) & 0x0000001F;

            // A zero field, as in an all-zero value, falls back to year 1970, month 1 or day 1. A
            // month field of 13 to 15, or a day past the end of the month, makes the DateTime
            // constructor throw.
            if (uintYear == 0) { uintYear = 1970; }
            if (uintMonth == 0) { uintMonth = 1; }
            if (uintDay == 0) { uintDay = 1; }

            return new DateTime((int)uintYear, (int)uintMonth, (int)uintDay);
        }

        public static string strPathTemplate = Application.StartupPath + "\\template\\";

        public static string[] str_TempUnit = { "℃", "℉"};

        public static Bitmap strTobmp(string strPath)
        {
            return new Bitmap(strPath);
        }

        /// <summary>
        /// Convert byte array to structure
        /// </summary>
        /// <param name="bytes">byte array</param>
        /// <param name="type">Structure type</param>
        /// <returns>Target in converted structure</returns>
        public static object BytesToStruct(byte[] bytes, Type type)
        {
            int size = Marshal.SizeOf(type);

            // An array that is too short yields null rather than a partial structure. Bytes past
            // the structure's size are ignored.
            if (size > bytes.Length)
            {
                return null;
            }

            IntPtr structPtr = Marshal.AllocHGlobal(size);
            Marshal.Copy(bytes, 0, structPtr, size);

            object obj = Marshal.PtrToStructure(structPtr, type);

            Marshal.FreeHGlobal(structPtr);
            return obj;
        }

        /// <summary>
        /// Convert structure to byte array
        /// </summary>
        /// <param name="structObj">structure object</param>
        /// <returns>Target in converted byte array</returns>
        public static byte[] StructToBytes(object structObj)
        {
            int size = Marshal.SizeOf(structObj);
            byte[] bytes = new byte[size];
            IntPtr structPtr = Marshal.AllocHGlobal(size);

            // Passes false because the newly allocated buffer holds no earlier structure whose
            // embedded references would need freeing.
            Marshal.StructureToPtr(structObj, structPtr, false);
            Marshal.Copy(structPtr, bytes, 0, size);
            Marshal.FreeHGlobal(structPtr);

            return bytes;
        }
    }
}
