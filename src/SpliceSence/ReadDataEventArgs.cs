/*
 * Holds the data passed with a serial-port event: a byte array, an optional callback taking bytes
 * and a flag, or both, depending on the constructor used. Whatever the chosen constructor leaves
 * out stays null.
 */
using System;

namespace SpliceSence
{
    /// <summary>
    /// 读取数据完成数据事件参数
    /// </summary>
    public class ReadDataEventArgs : EventArgs
    {
        /// <summary>
        /// 读到的数据
        /// </summary>
        public byte[] ReadData { get; set; }
        /// <summary>
        /// Only the first two constructors set this. SerialPortUtil raises its event through the
        /// byte-only constructor, so there it is null.
        /// </summary>
        public Action<byte[], bool> CallBack { get; set; }
        
        /// <param name="_ReadData">要读取的数据</param>
        /// <param name="_CallBack">是否要发送下一包</param>
        public ReadDataEventArgs(byte[] _ReadData, Action<byte[], bool> _CallBack)
        {
            this.ReadData = _ReadData;
            this.CallBack = _CallBack;
        }
        public ReadDataEventArgs(Action<byte[], bool> _CallBack)
        {
            this.CallBack = _CallBack;
        }
        /// <param name="_ReadData">要读取的数据</param>
        public ReadDataEventArgs(byte[] _ReadData)
        {
            this.ReadData = _ReadData;
        }
    }
}
