/*
 * Asserts the unmanaged byte sizes Marshal.SizeOf reports for five interop types, so any field or
 * packing change that alters one of these sizes fails the test.
 */
using System.Runtime.InteropServices;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class StructTests
    {
        [Fact]
        public void ReceiveAndSendRestOnTheseSizes()
        {
            Assert.Equal(27776, Marshal.SizeOf(typeof(RecParameterModule)));
            Assert.Equal(30080, Marshal.SizeOf(typeof(RecordHeader)));
            Assert.Equal(128, Marshal.SizeOf(typeof(SPLICE)));
            Assert.Equal(128, Marshal.SizeOf(typeof(HEATER)));
            Assert.Equal(128, Marshal.SizeOf(typeof(StorageRecord)));
        }
    }
}
