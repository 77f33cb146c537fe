/*
 * Engine connection states; Unknown is zero and every other member is a distinct single bit.
 */
namespace AnalyzerInterface
{
    public enum EngineConnectionStatus
    {
        Unknown = 0,
        NotConnected = 1,
        Connected = 2,
        Connecting = 4,
        Reset = 0x10,
        Aborted = 0x20,
        NoDiskSpace = 0x40,
        ExitForUpgrade = 0x80,
    }
}
