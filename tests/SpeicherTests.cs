/*
 * Drives Player2 frame by frame through Bild.Schritt and checks the object and shot stores, the
 * displacements taken from them, shot ownership, and the wrapping and fire-interval helpers.
 */
namespace AsteroidsAutopilot.Tests
{
    using Xunit;

    public class SpeicherTests
    {
        [Fact]
        public void MovingObjectsKeepTheirSlotsAndGetTheirDisplacement()
        {
            Player2 spieler = new Player2(0, 0);
            for (int frame = 0; frame <= 10; frame++)
            {
                Bild.Schritt(spieler, Bild.Objekt(0x8f3, 100 + 3*frame, 200, 0), Bild.Objekt(0x91a, 800 - 2*frame, 500 + frame, 14), Bild.Schuss(400 + 5*frame, 300));
            }

            Assert.Equal(new[] { 1, 2, 0 }, Player2.Objektspeicher01[..3]);
            Assert.Equal(new[] { 1, 4 }, Player2.Objektspeicher01_Typ[..2]);
            Assert.Equal((130, 200), (Player2.Objektspeicher01_X[0], Player2.Objektspeicher01_Y[0]));
            Assert.Equal((780, 510), (Player2.Objektspeicher01_X[1], Player2.Objektspeicher01_Y[1]));
            // Nine pushes lie between store 01 and store 10.
            Assert.Equal((27f, 0f), (Player2.ObjektPPF_X[0], Player2.ObjektPPF_Y[0]));
            Assert.Equal((-18f, 9f), (Player2.ObjektPPF_X[1], Player2.ObjektPPF_Y[1]));
            Assert.Equal(new[] { 1, 0 }, Player2.SchussSpeicher01[..2]);
            Assert.Equal((45f, 0f), (Player2.SchussPPF_X[0], Player2.SchussPPF_Y[0]));
        }

        [Fact]
        public void ObjectKeepsItsSlotWhenTheExplosionBeforeItFades()
        {
            Player2 spieler = new Player2(0, 0);
            Bild.Schritt(spieler, Bild.Objekt(0x8f3, 100, 200, 0), Bild.Objekt(0x880, 300, 300, 0), Bild.Objekt(0x8ff, 500, 400, 0));
            Bild.Schritt(spieler, Bild.Objekt(0x8f3, 103, 200, 0), Bild.Objekt(0x8ff, 497, 400, 0));

            // The faded explosion's slot is expected to stay 0 instead of the next asteroid moving
            // into it, so that asteroid keeps number 2 in slot 3.
            Assert.Equal(new[] { 1, 0, 2 }, Player2.Objektspeicher01[..3]);
            Assert.Equal(497, Player2.Objektspeicher01_X[2]);
        }

        [Fact]
        public void ShotNearerTheSaucerIsNotTheShips()
        {
            Player2 spieler = new Player2(0, 0);
            Bild.Schritt(spieler, Bild.Schiff(200, 400), Bild.Objekt(0x929, 600, 400, 15));
            Bild.Schritt(spieler, Bild.Schiff(200, 400), Bild.Objekt(0x929, 600, 400, 15), Bild.Schuss(240, 400));
            // The shot 40 units from the ship counts as the ship's own, so the value 0x3d0900 is
            // expected, as when no saucer shot exists.
            Assert.Equal(0x3d0900, spieler.min_dist_UfoSchuss());

            Bild.Schritt(spieler, Bild.Schiff(200, 400), Bild.Objekt(0x929, 600, 400, 15), Bild.Schuss(248, 400), Bild.Schuss(560, 400));

            Assert.Equal(new[] { true, false }, Player2.SchussSpeicher01_VonSchiff[..2]);
            // The shot at 248 is the earlier one moved on by 8, and the new one at 560 lies 40
            // from the saucer. The distance comes back squared: 560 - 200 = 360, giving 360², just
            // as SpielSchleife's limit 0x2710 is 100².
            Assert.Equal(360*360, spieler.min_dist_UfoSchuss());
        }

        [Fact]
        public void PositionsAndHeadingIndexWrap()
        {
            Player2 spieler = new Player2(0, 0);
            Assert.Equal((-424, 424), (spieler.NormalisierenX(600), spieler.NormalisierenX(-600)));
            Assert.Equal((368, -368), (spieler.NormalisierenY(-400), spieler.NormalisierenY(400)));
            // Differences wrap into half the screen (600 - 1024 = -424, -400 + 768 = 368), and
            // indices go round at 256 (250 + 10 = 260 gives 4, 3 - 5 = -2 gives 254).
            Assert.Equal((4, 254), (spieler.SchiffRichtungIndexDrehung(10, 250), spieler.SchiffRichtungIndexDrehung(-5, 3)));
        }

        [Fact]
        public void FireIsRefusedInTheFrameAfterAShot()
        {
            Player2 spieler = new Player2(0, 0);
            Assert.True(spieler.FeuerFreigabe());
            // These lines repeat the loop's end-of-frame shift. The first call is expected to mark
            // a shot, so the next call refuses; that refused call marks none, so the following
            // shift frees fire again.
            spieler.SchussLetztesFrame = spieler.SchussDiesesFrame;
            spieler.SchussDiesesFrame = false;
            Assert.False(spieler.FeuerFreigabe());
            spieler.SchussLetztesFrame = spieler.SchussDiesesFrame;
            Assert.True(spieler.FeuerFreigabe());
        }
    }
}
