// Stand-in for the USB HID library and the device behind it. It lists one attached device
// (vid 0483, pid 0003), or none while USBHID_STUB_UNPLUGGED=1, keeps the dictionary values written
// to it in memory and answers each 65-byte report from a thread of its own, as a device's read loop
// does: byte 0 the report id, 1 the start byte, 2 the length of command and payload, 3 the command.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace UsbHid
{
    public delegate void DataReceivedHandler(byte[] data);

    public class UsbHidDevice
    {
        const string DevicePath = @"\\?\hid#vid_0483&pid_0003#stub";

        public static UsbHidDevice Instance { get; } = new UsbHidDevice();

        public event DataReceivedHandler onDataReceived;

        public bool IsDeviceConnected { get; private set; }

        readonly BlockingCollection<byte[]> frames = new BlockingCollection<byte[]>();
        readonly Dictionary<int, byte[]> dict = new Dictionary<int, byte[]>();

        UsbHidDevice()
        {
            new Thread(ReadLoop) { IsBackground = true }.Start();
        }

        static bool Plugged
        {
            get { return Environment.GetEnvironmentVariable("USBHID_STUB_UNPLUGGED") != "1"; }
        }

        public static void GetHidDeviceList(ref List<string> list)
        {
            if (Plugged)
                list.Add(DevicePath);
        }

        public void OpenDevice(int vid, int pid)
        {
            IsDeviceConnected = Plugged && vid == 0x0483 && pid == 0x0003;
        }

        public void SendMessage(IMesage message)
        {
            if (IsDeviceConnected && Plugged)
                frames.Add(message.MessageData);
        }

        void ReadLoop()
        {
            foreach (byte[] f in frames.GetConsumingEnumerable())
            {
                int pos = 5;
                switch (f[3])
                {
                    case 32: // read: one reply per id, carrying the bytes stored for it
                        for (int i = 0; i < f[4]; i++, pos += 2)
                        {
                            byte[] value;
                            if (!dict.TryGetValue(f[pos] << 8 | f[pos + 1], out value))
                                value = new byte[0];
                            var payload = new List<byte> { 1, f[pos], f[pos + 1], (byte)value.Length };
                            payload.AddRange(value);
                            Reply(f, 32, payload);
                        }
                        break;
                    case 33: // write: id, length, value per item; one ack per item
                        for (int i = 0; i < f[4]; i++, pos += 3 + f[pos + 2])
                        {
                            byte[] value = new byte[f[pos + 2]];
                            Array.Copy(f, pos + 3, value, 0, value.Length);
                            dict[f[pos] << 8 | f[pos + 1]] = value;
                            Reply(f, 33, new List<byte> { f[pos], f[pos + 1], 1 });
                        }
                        break;
                    case 34: // restart
                        Reply(f, 34, new List<byte>());
                        break;
                }
            }
        }

        void Reply(byte[] frame, byte cmd, List<byte> payload)
        {
            byte[] report = new byte[65];
            report[1] = frame[1];
            report[2] = (byte)(payload.Count + 1);
            report[3] = cmd;
            payload.CopyTo(report, 4);
            var handler = onDataReceived;
            if (handler != null)
                handler(report);
        }
    }
}
