/*
 * Checks how Player2 finds the ship's heading index in three ways: from calibration shots over
 * several frames, from one shot by the nearest table angle (going round at 360°), and from a
 * traced shot path against a moving asteroid.
 */
namespace AsteroidsAutopilot.Tests
{
    using System.Collections.Generic;
    using Xunit;

    public class SchiffRichtungTests
    {
        [Theory]
        [InlineData(8)]
        [InlineData(7)]
        public void CalibratesHeadingFromShotsFlyingStraightUp(int lebensdauer)
        {
            Player2 spieler = new Player2(0, 0);
            // Bild.Schritt followed by SchiffRichtungKalibrierungCheck is the same order
            // SpielSchleife uses, and the loop stops as soon as calibration ends.
            for (int frame = 0; frame < 20 && spieler.SchiffRichtungKalibrieren; frame++)
            {
                // The still ship at (500, 400) fires every other frame, and each shot flies up
                // 8 units a frame for its lifetime: with 7 frames, 4 and 3 shots alternate.
                List<ushort[]> teile = new List<ushort[]> { Bild.Schiff(500, 400) };
                for (int alter = frame % 2; alter < lebensdauer && alter <= frame; alter += 2)
                {
                    teile.Add(Bild.Schuss(500, 420 + 8*alter));
                }
                if (frame % 2 == 0)
                {
                    spieler.KalibrierschussAnzahl++;
                }
                Bild.Schritt(spieler, teile.ToArray());
                spieler.SchiffRichtungKalibrierungCheck();
            }

            Assert.False(spieler.SchiffRichtungKalibrieren);
            Assert.True(spieler.Dauerfeuer);
            Assert.Equal(192, spieler.SchiffRichtungIndex);
            Assert.Equal((500, 452), (spieler.SchiffRichtungX, spieler.SchiffRichtungY));
        }

        [Fact]
        public void HeadingIndexGoesRoundAt360()
        {
            Player2 spieler = new Player2(0, 0);
            spieler.SchiffPositionX = 500;
            spieler.SchiffPositionY = 400;

            // -1.5°, that is 358.5°: the table's 358.1 (index 85) lies nearer than its 0.0.
            spieler.SchiffRichtungKalibrierung(1000, 387);

            // The angle is atan2(-13, 500), about -1.49°. Against 358.1 the gap is 359.59 % 360,
            // which is cut to 360 - 359.59 = 0.41, below the 1.49 it has against 0.0.
            Assert.Equal(85, spieler.SchiffRichtungIndex);
        }

        [Theory]
        [InlineData(400, 1)]
        [InlineData(650, 0x3e7)]
        public void ShotPathFromTheShipFindsAnAsteroidAhead(int asteroidY, int ziel)
        {
            Player2 spieler = new Player2(0, 0);
            for (int frame = 0; frame < 10; frame++)
            {
                // The asteroid moves 2 units left each frame, from x 678 down to 660.
                Bild.Schritt(spieler, Bild.Schiff(500, 400), Bild.Objekt(0x8f3, 678 - 2*frame, asteroidY, 0));
            }

            // Index 0 is the table's 0.0°, so the shots go along +x at y 400. An asteroid at that
            // y is expected as slot 1, while one at y 650 gives 0x3e7, which SpielSchleife treats
            // as no target and turns left.
            spieler.SchussZukunftBerechnen(500, 400, 0);

            Assert.Equal(ziel, spieler.TrefferMoeglich());
        }
    }
}
