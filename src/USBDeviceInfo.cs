/*
 * One USB device found by the polling loop, identified by its VID&PID key and its instance serial.
 */
namespace QuaviZo
{
    public class USBDeviceInfo

    {
        public USBDeviceInfo(string deviceID, string pnpDeviceID, string description, bool status, string sn, bool statusTemporario)
        {
            DeviceID = deviceID;
            PnpDeviceID = pnpDeviceID;
            Description = description;
            SerialNumber = sn;
            Status = status;
            StatusTemporario = statusTemporario;
        }
        public string DeviceID { get; private set; }
        public string PnpDeviceID { get; private set; }
        public string Description { get; private set; }
        public string SerialNumber { get; private set; }
        /// <summary>
        /// Status is the connection state shown on screen; the loop sets StatusTemporario on each
        /// pass that finds the device and compares the two to spot unplugging.
        /// </summary>
        public bool Status { get; set; }
        public bool StatusTemporario { get; set; }
    }


}
