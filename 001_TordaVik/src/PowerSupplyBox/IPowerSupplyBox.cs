/*
 * Declares how a power supply box is named, configured, connected and queried. Initialize takes a
 * name and an IP address. The Get methods hand back their results through out parameters and
 * report success as a bool. SelectChannel takes a byte, so channel numbers range from 0 to 255.
 */
namespace TordaVik.PowerSupplyBox
{
    public interface IPowerSupplyBox
    {
        clPowerSupplyBoxConfiguration Configuration { get; set; }
        string Name { get; }
        bool Reachable { get; set;}
        bool CleanUp();
        bool Connect();
        bool Disconnect();
        bool GetBeep(out clPowerSupplyBoxBeep pBeep);
        bool GetCableInformation(out clCableIdentifier pCableInformation);
        bool GetCableRAMInformation(out clCableRAMIdentifier pCableInformation);
        bool GetPhysicalReadings(out clPhysicalReadings pPhysicalReadings);
        void Initialize(string pName, string pIPAddress);
        bool IsConnected();
        bool SelectChannel(byte pChannel);
        bool SetCableRAMInformation(clCableRAMIdentifier pCableInformation);
        string ToString();
    }
}
