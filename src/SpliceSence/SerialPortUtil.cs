/*
 * Talks to a device over a serial port. isAvailableCom finds the port by probing each registered
 * serial device; Run sends a start request and starts a background read loop; Close stops that
 * loop. The loop gathers bytes into 12848-byte packets, keeps 1602 bytes of each 1606-byte
 * sub-packet, and asks for the next packet after each one it takes. Once 60 packets make a
 * 768960-byte image, it raises OnePackDataReceived. The read loop, Run and SendKeyCom share the
 * port and the buffers under portLock, and the port name must be set before Run opens the port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using Microsoft.Win32;
using System.Threading;

namespace SpliceSence
{
    /// <summary>
    /// 串口工具类
    /// </summary>
    public class SerialPortUtil
    {
        /// <summary>
        /// Every member uses this one port; its name and speed come from SetPortName and
        /// SetPortBaudRate, or from isAvailableCom.
        /// </summary>
        private SerialPort sp = null;
        private Thread readThread = null;
        /// <summary>
        /// 处理数据的线程
        /// </summary>
        private Thread dealThread = null;

        

        /// <summary>
        /// Because this is static, one lock is shared by every instance of the class, not only by
        /// the threads of one instance.
        /// </summary>
        private static object portLock = new object();

        

        /// <summary>
        /// 整个图片所占用的字节数
        /// </summary>
        const int ImageBufferLength = 768960;
        /// <summary>
        /// 图像宽
        /// </summary>

        const int imageWidth = 800;

        /// <summary>
        /// One packet is 8 sub-packets of 1606 bytes: 8 × 1606 = 12848.
        /// </summary>
        const int packLength = 12848;


        int count = 0;
        /// <summary>
        /// 图片数据的缓冲区
        /// </summary>
        byte[] picBuffer = new byte[ImageBufferLength];
        /// <summary>
        /// 指纹模块最大数据存储
        /// </summary>
        public const int g_max_packLen = 76896000;
        /// <summary>
        /// Sized as a fixed upper bound for module storage; the read loop accumulates into
        /// packBuffer instead and never fills this array.
        /// </summary>
        byte[] readBuffer = new byte[g_max_packLen];
        /// <summary>
        /// These are the bytes kept from each sub-packet. 8 × 1602 = 12816 per packet, and 60 ×
        /// 12816 = 768960, so an image is exactly 60 packets. useBuffer takes its length from this
        /// value when the instance is built.
        /// </summary>
        public static int g_packLen = 1602;
        byte[] useBuffer = new byte[g_packLen];
        /// <summary>
        /// Collects the kept bytes of the current image until the count reaches ImageBufferLength.
        /// </summary>
        List<byte> picBufferList = new List<byte>();
        /// <summary>
        /// Collects raw bytes across reads until a whole packet is there, since one Read can return
        /// only part of a packet.
        /// </summary>
        List<byte> packBuffer = new List<byte>();
        public void SetPortName(string portname)
        {
            // SerialPort refuses a new name while it is open, so call this before Run or after
            // Close.
            sp.PortName = portname;
        }
        public void SetPortBaudRate(int baudrate)
        {
            sp.BaudRate = baudrate;
        }
        /// <summary>
        /// 控制读取数据线程状态,false表示结束读取，true表示要继续读取
        /// </summary>
        public bool KeepReading { get; set; }

        /// <summary>
        /// Stays true until a first packet whose sequence number is zero has been accepted; Run
        /// sets it back to true.
        /// </summary>
        bool bFirstRec = true;

        public SerialPortUtil()
        {
            sp = new SerialPort();
            // This thread is not started here; Run replaces it with a new one.
            readThread = new Thread(ReadPort);
            KeepReading = true;
        }

        /// <summary>
        /// Raised on the read thread while portLock is held, with the SerialPort as sender and only
        /// ReadData set. A slow handler delays Run, SendKeyCom and further reading.
        /// </summary>
        public event EventHandler<ReadDataEventArgs> OnePackDataReceived;

        /// <summary>
        /// 处理图片数据
        /// </summary>
        private void DealData()
        {
        }


        /// <summary>
        /// 不断从物理串口读取数据
        /// </summary>
        void ReadPort()
        {
            // Close clears KeepReading, and the loop ends at its next check.
            while (KeepReading)
            {
                // Reset on every pass, so the event fires only in the pass that completed the
                // image.
                bool bIsImageOk=false;
                if (sp.IsOpen)
                {
                    // TimeoutException and InvalidOperationException (as when the port is closed
                    // during a read) are swallowed and the loop goes on. Any other exception ends
                    // the thread.
                    try
                    {
                        lock (portLock)
                        {
                            //获取缓冲区数据字节数
                            int bytesToRead = sp.BytesToRead;
                            if (bytesToRead > 0)
                            {
                                byte[] buffer = new byte[bytesToRead];

                                //读取数据到指定大小的缓冲区
                                sp.Read(buffer, 0, bytesToRead);
                                packBuffer.AddRange(buffer);
                                // Takes a packet once the accumulated bytes reach its length; a
                                // read that overshoots 12848 (a stray byte) is taken too and the
                                // bytes past the packet are dropped.
                                if (packBuffer.Count >= packLength)
                                {
                                    if (bFirstRec)
                                    {
                                        byte[] packet = packBuffer.ToArray();
                                        // The first two bytes are read as the packet's sequence
                                        // number. Only a packet numbered 0 starts an image, so
                                        // reception joins at the first packet of an image.
                                        UInt16 packSeq = BitConverter.ToUInt16(packet, 0);

                                        packBuffer.Clear();

                                        if (packSeq == 0)
                                        {
                                            for (int i = 0; i < 8; i++)
                                            {
                                                // i * 1606 jumps to the start of sub-packet i, and
                                                // only its first 1602 bytes go on. For example, i =
                                                // 7 copies bytes 11242–12843, and the last 4 bytes
                                                // of each sub-packet are dropped.
                                                Buffer.BlockCopy(packet, i * 1606, useBuffer, 0, g_packLen);
                                                picBufferList.AddRange(useBuffer);
                                            }

                                            // Later packets skip the sequence check until Run sets
                                            // the flag again.
                                            bFirstRec = false;
                                        }
                                        else
                                        {
                                            // Drops the packet and anything still queued in the
                                            // driver. The SendNextPack below still runs, so the
                                            // device is asked again until a packet numbered 0
                                            // arrives.
                                            sp.DiscardInBuffer();
                                        }
                                    }
                                    else
                                    {
                                        byte[] packet = packBuffer.ToArray();
                                        packBuffer.Clear();

                                        for (int i = 0; i < 8; i++)
                                        {
                                            Buffer.BlockCopy(packet, i * 1606, useBuffer, 0, g_packLen);
                                            picBufferList.AddRange(useBuffer);
                                        }
                                    }
                                    
                                    // Acknowledges each packet taken, a discarded one included, so
                                    // the device sends the next.
                                    SendNextPack();
                                }

                                // Exact equality is reached because each packet adds 12816 bytes
                                // and 60 of them make 768960.
                                if (picBufferList.Count == ImageBufferLength)
                                {
                                    //将指纹图像暂存
                                    picBuffer = picBufferList.ToArray();
                                    // ToArray gave a fresh array, so an array handed to a handler
                                    // is not overwritten by the next image.
                                    picBufferList.Clear();
                                    // The image's first two bytes are the first packet's sequence
                                    // number, checked again before the event is raised.
                                    UInt16 packSeq = BitConverter.ToUInt16(picBuffer, 0);
                                    if (packSeq == 0)
                                    {
                                        bIsImageOk = true;
                                    }
                                    else
                                    {
                                        bIsImageOk = false;
                                    }
                                }
                                if (bIsImageOk)
                                {
                                    if (OnePackDataReceived != null)
                                    {
                                        //传入的是指纹原始图像
                                        OnePackDataReceived(sp, new ReadDataEventArgs(picBuffer));
                                    }
                                }
                                
                               
                            }
                        }
                        
                    }
                    catch (TimeoutException) { }
                    catch (InvalidOperationException) { }
                    
                }
            }
        }
        private void SendNextPack() 
        {
            // The same five bytes Run sends to start a transfer.
            byte[] sendBuffer = new byte[] { 0x09, 0x00, 0x00, 0xAA, 0xA3 };
            sp.Write(sendBuffer, 0, sendBuffer.Length);
        }

        /// <summary>
        /// 循环每个串口，设备特征验证串口
        /// </summary>
        /// <returns>返回是否可用</returns>
        public bool isAvailableCom()
        {
            // Limits the wait for each probed port's reply byte to 1000 ms.
            sp.ReadTimeout = 1000;
            bool result = false;
            byte[] sendData = new byte[] { 0x05, 0x00, 0x00, 0xAA, 0xAA };
            // XOR of bytes 0–3, stored in the last byte: 0x05 ^ 0x00 ^ 0x00 ^ 0xAA = 0xAF, which
            // replaces the trailing 0xAA.
            byte checksum = sendData[0];
            for (int i = 1; i < sendData.Length - 1; i++)
            {
                checksum ^= sendData[i];
            }
            //计算校验位
            sendData[sendData.Length - 1] = checksum;
            // Each value under this key holds the name of one serial port present on the machine.
            RegistryKey reg = Registry.LocalMachine.OpenSubKey(@"Hardware\DeviceMap\SerialComm");
            if (reg != null)
            {
                foreach (string com in reg.GetValueNames())
                {
                    try
                    {
                        string usePortName = (string)reg.GetValue(com);
                        //配置相关端口
                        sp.PortName = usePortName;

                        if (!sp.IsOpen)
                        {
                            sp.Open();
                        }
                        

                        //等待50ms,保证数据正确
                        Thread.Sleep(50);

                        //发送验证数据
                        sp.DiscardInBuffer();
                        // The input buffer was discarded just before this write, so the byte read
                        // next is the reply rather than stale data.
                        sp.Write(sendData, 0, sendData.Length);

                        //如果指定时间内收到数据则拿掉超时限制
                        if (sp.ReadByte() == 0xAA)
                        {
                            
                            // On success the port stays open, the timeout becomes infinite (-1)
                            // for later reads, and no further ports are tried.
                            result = true;
                            sp.ReadTimeout = -1;
                            break;
                        }
                        else
                        {
                            if (sp.IsOpen)
                            {
                                // A port that answers with any other byte, times out or throws is
                                // closed, and the next one is tried.
                                sp.Close();
                            }
                        }
                    }
                    //如果超时则关闭串口
                    catch (TimeoutException)
                    {
                        if (sp.IsOpen)
                        {
                            sp.Close();
                        }
                    }
                    catch (Exception)
                    {
                        if (sp.IsOpen)
                        {
                            sp.Close();
                        }
                    }
                }
                reg.Close();
            }
            // False when the key is missing, has no values, or no port answered 0xAA.
            return result;
        }

        /// <summary>
        /// Opens the port, then, under the lock, resets the buffers and sends the start request
        /// before the read thread starts. Reception therefore begins from cleared buffers. An
        /// exception from Open reaches the caller.
        /// </summary>
        public void Run()
        {
            if (!sp.IsOpen)
            {
                sp.Open();
            }
            lock (portLock)
            {
                // A run after Close starts from a new image.
                bFirstRec = true;
                packBuffer.Clear();
                picBufferList.Clear();
                //发送usb命令将指纹数据逐条发过来
                byte[] sendBuffer = new byte[] { 0x09,0x00,0x00,0xAA,0xA3 };

                sp.Write(sendBuffer, 0, sendBuffer.Length);
            }


            //开启读取线程
            KeepReading = true;
            // A new Thread is created on each run because a finished Thread cannot be started
            // again.
            readThread = new Thread(ReadPort);
            readThread.Start();

        }
        public void Close()
        {
            //停止循环
            KeepReading = false;
            // Close does not wait for the read thread. A pass already under way may hit the closed
            // port, which the loop's InvalidOperationException catch absorbs.
            if (sp.IsOpen)
            {
                try
                {
                    sp.Close();
                }
                catch (Exception)
                { }
            }

        }

        /// <summary>
        /// 发送用户指令
        /// </summary>
        /// <param name="sendData">要发送的数据</param>
        /// <returns>false when the port could not be opened or the write failed</returns>
        public bool SendKeyCom(byte[] sendData)
        {
            // Open and Write each take portLock, so a command waits for the read loop's current
            // pass and never interleaves with a packet acknowledgment.
            if (!sp.IsOpen)
            {
                // An open failure is swallowed here; the write below then fails and returns false.
                lock (portLock)
                {
                    try
                    {
                        sp.Open();
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            try
            {
                lock (portLock)
                {
                    sp.Write(sendData, 0, sendData.Length);
                }
                return true;
            }
            catch (TimeoutException) {
                return false;
            }
            catch (Exception)
            {
                return false;
            }

        }

        

    }
}
