namespace AsteroidsAutopilot.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using Xunit;

    public class SpielSchleifeTests
    {
        [Fact]
        public void LoopSendsKeysPerFrameUntilStopped()
        {
            using Socket peer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            peer.Bind(new IPEndPoint(IPAddress.Loopback, 1979));
            peer.ReceiveTimeout = 5000;
            using Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            Player2 spieler = new Player2((uint) socket.Handle, BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0));
            Thread thread = new Thread(spieler.SpielSchleife);
            thread.Start();
            byte[] bild = Bild.Paket(0xe001, Bild.Schiff(500, 400));
            List<byte[]> pakete = new List<byte[]>();
            EndPoint absender = new IPEndPoint(IPAddress.Any, 0);
            for (int frame = 0; frame < 12; frame++)
            {
                byte[] paket = new byte[8];
                Assert.Equal(8, peer.ReceiveFrom(paket, ref absender));
                pakete.Add(paket);
                if (frame == 8)
                {
                    // The loop waits for this frame, so the keys it sends next are these.
                    spieler.SteuerungAutomatik = false;
                    spieler.SendeFeuer = false;
                    spieler.SendeRechts = true;
                    spieler.SendeBeschleunigung = true;
                }
                peer.SendTo(bild, absender);
            }
            spieler.StopThread = true;

            Assert.True(thread.Join(5000));
            for (int frame = 0; frame < 12; frame++)
            {
                Assert.Equal("ctmame", Encoding.ASCII.GetString(pakete[frame], 0, 6));
                Assert.Equal((byte) (pakete[0][7] + frame), pakete[frame][7]);
                // Calibrating: FIRE every other frame and never LEFT; then the keys the test set.
                int tasten = (frame > 8) ? 0x0C : ((frame % 2 == 1) ? 0x02 : 0x00);
                Assert.Equal(tasten, pakete[frame][6]);
            }
        }
    }
}
