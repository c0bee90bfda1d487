/*
 * Feeds hand-built frames to Player2.InterpretScreen and checks the decoded GameStatus, along with
 * the static radar and store 00 arrays it fills. The second test changes only the first word of
 * the same scene and expects nothing to be decoded.
 */
namespace AsteroidsAutopilot.Tests
{
    using Xunit;

    public class InterpretScreenTests
    {
        private static readonly ushort[][] Szene = new ushort[][]
        {
            Bild.Schiff(500, 400),
            Bild.Objekt(0x8ff, 100, 200, 0),
            Bild.Objekt(0x929, 300, 600, 15),
            Bild.Objekt(0x896, 700, 100, 0),
            Bild.Schuss(520, 450)
        };

        [Fact]
        public void DecodesShipAsteroidSaucerExplosionAndShot()
        {
            Player2 spieler = new Player2(0, 0);
            GameStatus status = Bild.Lesen(spieler, Bild.Paket(0xe001, InterpretScreenTests.Szene));

            Assert.True(status.SchiffVorhanden);
            // The expected heading (16, -12) is the ship's first vector (10, -4) minus its second
            // (-6, 8).
            Assert.Equal((500, 400, 16, -12), (status.SchiffX, status.SchiffY, status.SchiffRichtungX, status.SchiffRichtungY));
            Assert.True(status.UfoVorhanden);
            Assert.Equal((300, 600, 15), (status.UfoX, status.UfoY, status.UfoGroesse));
            Assert.Equal(1, status.AsteroidAnzahl);
            // Address 0x8ff is expected as type 2. SpeicherTests expects 0x8f3 as 1 and 0x91a as
            // 4, which follows the order of the asteroid addresses.
            Assert.Equal((100, 200, 2, 0), (status.Asteroiden[0].X, status.Asteroiden[0].Y, status.Asteroiden[0].Typ, status.Asteroiden[0].Skalierung));
            Assert.Equal(1, status.SchussAnzahl);
            Assert.Equal((520, 450), (status.Schuesse[0].X, status.Schuesse[0].Y));
            Assert.True(spieler.UFODiesesFrame);
            Assert.Equal((500, 400), (spieler.SchiffPositionX, spieler.SchiffPositionY));

            // Radar: ship, asteroid, saucer, explosion, shot, then the end of the frame.
            Assert.Equal(new[] { 0, 2, 5, 51, 6, 0x24 }, Player2.ObjektRadar[..6]);
            Assert.Equal(new[] { 1, 2, 1, 8, 1, 9 }, Player2.ObjektRadarTyp[..6]);
            // Radar y is expected to be measured from the other edge: 0x2ff - 200 = 567 for the
            // asteroid at y 200.
            Assert.Equal(0x2ff - 200, Player2.ObjektRadarY[1]);
            Assert.Equal(6, spieler.ObjektRadarElement);

            // Store 00: asteroid and saucer numbered from 1, the explosion as 0x63, then the end.
            Assert.Equal(new[] { 1, 2, 0x63, 0 }, Player2.Objektspeicher00[..4]);
            Assert.Equal(new[] { 2, 5, 51 }, Player2.Objektspeicher00_Typ[..3]);
            Assert.Equal(new[] { 100, 300, 700 }, Player2.Objektspeicher00_X[..3]);
            // The count is 2: the explosion holds a slot in store 00 but is not counted.
            Assert.Equal(2, spieler.Objektspeicher00Anzahl);
            Assert.Equal(new[] { 1, 0 }, Player2.SchussSpeicher00[..2]);
            Assert.Equal((520, 450), (Player2.SchussSpeicher00_X[0], Player2.SchussSpeicher00_Y[0]));
        }

        [Fact]
        public void RejectsFrameWithOtherSecondByte()
        {
            Player2 spieler = new Player2(0, 0);
            // Only the first word differs, 0xe101 instead of 0xe001, so its second byte is 0xe1
            // instead of 0xe0.
            GameStatus status = Bild.Lesen(spieler, Bild.Paket(0xe101, InterpretScreenTests.Szene));

            Assert.False(status.SchiffVorhanden);
            Assert.Equal(0, status.AsteroidAnzahl);
            Assert.Equal(0, Player2.Objektspeicher00[0]);
            Assert.Equal(0, spieler.ObjektRadarElement);
        }
    }
}
