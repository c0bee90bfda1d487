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
            byte[] bild = Bild.Paket(0xe001, Bild.Schiff(500, 400));
            List<byte[]> pakete = SpielSchleifeTests.Spielen(12, (spieler, frame) =>
            {
                if (frame == 8)
                {
                    spieler.SteuerungAutomatik = false;
                    spieler.SendeFeuer = false;
                    spieler.SendeRechts = true;
                    spieler.SendeBeschleunigung = true;
                }
                return bild;
            });

            for (int paket = 0; paket < 12; paket++)
            {
                Assert.Equal("ctmame", Encoding.ASCII.GetString(pakete[paket], 0, 6));
                Assert.Equal((byte) (pakete[0][7] + paket), pakete[paket][7]);
                // Calibrating: FIRE every other frame and never LEFT; then the keys the test set.
                int tasten = (paket > 8) ? 0x0C : ((paket % 2 == 1) ? 0x02 : 0x00);
                Assert.Equal(tasten, pakete[paket][6]);
            }
        }

        [Fact]
        public void CalibratedLoopTurnsLeftJumpsFromSaucerShotAndRecalibratesAfterShipLoss()
        {
            byte[] schiff = Bild.Paket(0xe001, Bild.Schiff(500, 400));
            byte[][] bilder = new byte[][]
            {
                schiff,
                Bild.Paket(0xe001, Bild.Schiff(500, 400), Bild.Objekt(0x929, 600, 400, 15)),
                Bild.Paket(0xe001, Bild.Schiff(500, 400), Bild.Objekt(0x929, 600, 400, 15), Bild.Schuss(560, 400)),
                Bild.Paket(0xe001),
                schiff,
                schiff,
                schiff
            };
            int richtung = -1;
            List<byte[]> pakete = SpielSchleifeTests.Spielen(bilder.Length, (spieler, frame) =>
            {
                if (frame == 0)
                {
                    spieler.SchiffRichtungKalibrieren = false;
                    spieler.KalibrierungAngefordert = false;
                }
                richtung = spieler.SchiffRichtungIndex;
                return bilder[frame];
            });

            // No target: LEFT. A saucer shot 60 units away: HYPERSPACE. No ship: nothing. The ship
            // back: calibration again, and its fire.
            Assert.Equal(new byte[] { 0x00, 0x10, 0x10, 0x11, 0x00, 0x00, 0x02 }, pakete.ConvertAll(paket => paket[6]));
            Assert.Equal(3, richtung);
        }

        /// <summary>
        /// Runs Player2's loop against a UDP peer on loopback that answers each keys packet with
        /// the frame that bild returns; bild may change the player before its frame goes out.
        /// Returns the keys packets.
        /// </summary>
        private static List<byte[]> Spielen(int frames, Func<Player2, int, byte[]> bild)
        {
            using Socket peer = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            peer.Bind(new IPEndPoint(IPAddress.Loopback, 1979));
            peer.ReceiveTimeout = 5000;
            using Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            Player2 spieler = new Player2((uint) socket.Handle, BitConverter.ToUInt32(IPAddress.Loopback.GetAddressBytes(), 0));
            Thread thread = new Thread(spieler.SpielSchleife);
            thread.Start();
            List<byte[]> pakete = new List<byte[]>();
            EndPoint absender = new IPEndPoint(IPAddress.Any, 0);
            for (int frame = 0; frame < frames; frame++)
            {
                byte[] paket = new byte[8];
                Assert.Equal(8, peer.ReceiveFrom(paket, ref absender));
                pakete.Add(paket);
                // The loop waits for this frame, so what is set now counts for it.
                byte[] antwort = bild(spieler, frame);
                spieler.StopThread = frame == (frames - 1);
                peer.SendTo(antwort, absender);
            }
            Assert.True(thread.Join(5000));
            return pakete;
        }
    }
}
