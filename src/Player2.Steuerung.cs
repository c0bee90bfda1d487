namespace AsteroidsAutopilot
{
    using System;
    using System.Net;
    using System.Net.Sockets;

    public partial class Player2
    {
        /// <summary>
        /// Sets SchiffRichtungIndex to the index whose angle in SchiffRichtungWinkelListe lies
        /// nearest, going round at 360°, to the direction from the ship to a calibration shot
        /// that it fired along its heading, then moves the heading point to the new index.
        /// </summary>
        public void SchiffRichtungKalibrierung(int KalibrierX, int KalibrierY)
        {
            double winkel = (Math.Atan2(KalibrierY - this.SchiffPositionY, KalibrierX - this.SchiffPositionX)*180.0)/this.Pi;
            double kleinsteAbweichung = 360.0;
            for (int richtung = 0; richtung <= 0xff; richtung++)
            {
                double abweichung = Math.Abs(winkel - Player2.SchiffRichtungWinkelListe[richtung]) % 360.0;
                abweichung = Math.Min(abweichung, 360.0 - abweichung);
                if (abweichung < kleinsteAbweichung)
                {
                    kleinsteAbweichung = abweichung;
                    this.SchiffRichtungIndex = richtung;
                }
            }
            this.SchiffRichtungSetzen(this.SchiffPositionX, this.SchiffPositionY, this.SchiffRichtungIndex);
        }

        /// <summary>
        /// Plays over the game server, one frame a pass, until StopThread is set: sends the keys
        /// packet, decodes the frame that comes back, updates the stores and, while
        /// SteuerungAutomatik is on, decides the keys for the next packet.
        /// </summary>
        public unsafe void SpielSchleife()
        {
            Socket socket = new Socket(new SafeSocketHandle((IntPtr) this.sd, false));
            IPEndPoint server = new IPEndPoint(new IPAddress(this.server_ip), 1979);
            byte[] tasten = new byte[] { (byte) 'c', (byte) 't', (byte) 'm', (byte) 'a', (byte) 'm', (byte) 'e', 0, 0 };
            FramePacket paket;
            GameStatus status;
            while (!this.StopThread)
            {
                tasten[6] = (byte) ((this.SendeHyperspace ? 0x01 : 0) | (this.SendeFeuer ? 0x02 : 0) | (this.SendeBeschleunigung ? 0x04 : 0) | (this.SendeRechts ? 0x08 : 0) | (this.SendeLinks ? 0x10 : 0));
                tasten[7]++;
                socket.SendTo(tasten, server);
                // A frame that does not come within a second is given up, and the keys are sent
                // again, so that StopThread is seen even when the server is silent.
                if (!socket.Poll(1000000, SelectMode.SelectRead))
                {
                    continue;
                }
                socket.Receive(new Span<byte>(&paket, sizeof(FramePacket)));
                this.InterpretScreen(&paket, &status);
                this.PushObjektspeicher();
                this.PushSchussSpeicher();
                this.Objektgeschwindigkeiten();
                this.Schussgeschwindigkeiten();
                this.SchiffRichtungKalibrierungCheck();
                this.SchussLetztesFrame = this.SchussDiesesFrame;
                this.SchussDiesesFrame = false;
                if (!this.SteuerungAutomatik)
                {
                    continue;
                }
                this.SendeLinks = false;
                this.SendeRechts = false;
                this.SendeBeschleunigung = false;
                this.SendeFeuer = false;
                this.SendeHyperspace = false;
                if (!status.SchiffVorhanden)
                {
                    this.KalibrierungAngefordert = true;
                    continue;
                }
                if (this.KalibrierungAngefordert)
                {
                    this.KalibrierungAngefordert = false;
                    this.SchiffRichtungKalibrieren = true;
                    this.KalibrierschussAnzahl = 0;
                }
                // Calibration fire: no turning, a shot whenever one is allowed.
                if (this.SchiffRichtungBraucheKalibrierfeuer && this.FeuerFreigabe())
                {
                    this.SendeFeuer = true;
                    this.KalibrierschussAnzahl++;
                }
                if (!this.SchiffRichtungKalibrieren)
                {
                    this.SchussZukunftBerechnen(this.SchiffPositionX, this.SchiffPositionY, this.SchiffRichtungIndex);
                    this.ZielObjektID = this.TrefferMoeglich();
                    if (this.ZielObjektID == 0x3e7)
                    {
                        this.SendeLinks = true;
                        this.SchiffRichtungIndex = this.SchiffRichtungIndexDrehung(1, this.SchiffRichtungIndex);
                    }
                    this.SendeFeuer = (this.Dauerfeuer || (this.ZielObjektID != 0x3e7)) && this.FeuerFreigabe();
                }
                // A saucer shot within 100 units.
                this.SendeHyperspace = this.min_dist_UfoSchuss() < 0x2710;
            }
        }
    }
}
