// Stand-in for the USB HID library: a message is the report that SendMessage writes to the device.
namespace UsbHid
{
    public interface IMesage
    {
        byte[] MessageData { get; }
    }
}
