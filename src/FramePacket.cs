namespace AsteroidsAutopilot
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// One frame as the game server sends it, 1026 bytes: the vector RAM as 512 little-endian
    /// 16-bit words, then the frame number and the ping of the last keys packet the server got.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public unsafe struct FramePacket
    {
        public fixed byte Vektorram[0x400];
        public byte Framenummer;
        public byte Ping;
    }
}
