/*
 * Shared entry point for talking to the configuration device over USB HID. CheckDevice scans the
 * attached HID devices for the vid/pid pair and stores the result in IsDeviceInserted. Each send
 * method checks that flag, opens the device if it is not connected, and hands one or more command
 * messages to UsbHidDevice. Replies come back through UsbHidDevice's onDataReceived callback, are
 * parsed by DataResolver and are raised as OnReceiveDictData or OnReceiveAckData. CheckDevice must
 * run first, because the send methods return false while the flag is still false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UsbHid;
using WifiC4Config.Command.Data;
using WifiC4Config.Command.Model;

namespace WifiC4Config.Command
{
    public class DeviceManager
    {
        public delegate void OnReceiveDictDataHanlder(DictData data);
        public delegate void OnReceiveAckDataHandler(AckData data);

        /// <summary>
        /// These hex strings are matched as text inside device paths by CheckDevice and parsed as
        /// hexadecimal numbers when the device is opened.
        /// </summary>
        string vid = "0483";
        string pid = "0003";

        private static DeviceManager _instance;
        /// <summary>
        /// Created lazily without locking. The constructor subscribes to the HID data callback, so
        /// each DeviceManager created adds one subscription.
        /// </summary>
        public static DeviceManager Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new DeviceManager();

                return _instance;
            }
        }
    
        private DeviceManager()
        {
            UsbHidDevice.Instance.onDataReceived += Instance_onDataReceived;
        }
     
        public bool IsDeviceInserted { get; set; }

        /// <summary>
        /// 检查是否插入设备
        /// </summary>
        /// <returns></returns>
        public bool CheckDevice()
        {
            List<string> symbolicNameList = new List<string>();
            UsbHidDevice.GetHidDeviceList(ref symbolicNameList);
            // Looks for a substring such as vid_0483&pid_0003 in any listed path. string.Contains
            // is case-sensitive, so the path must contain this exact lower-case form.
            bool bFind = (symbolicNameList.Find(a => a.Contains("vid_" + vid + "&pid_" + pid)) != null);
            this.IsDeviceInserted = bFind;
            return bFind;
        }

        #region 事件处理
        private void Instance_onDataReceived(byte[] data)
        {
            var broadData = DataResolver.Resolver(data);
            if (broadData == null)
                return;
            // Dispatch goes by runtime type name. A StoreData reply, or any other type, falls to
            // default and is dropped.
            var typeName = broadData.GetType().Name;
            switch (typeName)
            {
                case "DictData"://读数据字典
                    if (OnReceiveDictData != null)
                        OnReceiveDictData(broadData as DictData);
                    break;

                case "AckData"://写数据字典
                    if (OnReceiveAckData != null)
                        OnReceiveAckData(broadData as AckData);
                    break;

                default:
                    break;
            }
        }

        public event OnReceiveDictDataHanlder OnReceiveDictData;
        public event OnReceiveAckDataHandler OnReceiveAckData; 
        #endregion
        /// <summary>
        /// 读取设备数据字典
        /// </summary>
        public bool ReadDeviceDict(params short[] dictIds)
        {
            // Returns true as soon as the message is passed to SendMessage. It does not wait for
            // the device's answer, which arrives later through OnReceiveDictData.
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                UsbHidDevice.Instance.SendMessage(new ReadDict(dictIds));
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 单次写入数据字典
        /// </summary>
        /// <param name="dictList"></param>
        /// <returns></returns>
        public bool WriteDeviceDict(List<DictItem> dictList)
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                // Sends one WriteDict message per item and pauses 200 ms after each, so a list of
                // 5 items blocks the caller for about one second. An empty list sends nothing and
                // still returns true.
                foreach (DictItem item in dictList)
                {
                    UsbHidDevice.Instance.SendMessage(new WriteDict(item));
                    System.Threading.Thread.Sleep(200);
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// 对时
        /// </summary>
        /// <returns></returns>
        public bool Timming()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));

                // The current local time goes to item 5006 as text in year-month-day
                // hours:minutes:seconds form on a 24-hour clock. It uses the ordinary write
                // command, and no reply is awaited here.
                var dict = DictItemManager.Instance.CreateDict(5006, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                UsbHidDevice.Instance.SendMessage(new WriteDict(dict));
                return true;
            }
            return false;
        }

        /// <summary>
        /// 重启设备
        /// </summary>
        /// <returns></returns>
        public bool Restart()
        {
            if (this.IsDeviceInserted)
            {
                if (!UsbHidDevice.Instance.IsDeviceConnected)
                    UsbHidDevice.Instance.OpenDevice(int.Parse(vid, System.Globalization.NumberStyles.HexNumber), int.Parse(pid, System.Globalization.NumberStyles.HexNumber));
                // Returns true once the command is sent. DataResolver parses any reply with
                // command 34 as DictData.
                UsbHidDevice.Instance.SendMessage(new RestartDevice());
                return true;
            }
            return false;
        }
    }
}
