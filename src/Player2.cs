/*
 * Decodes one frame's vector-instruction packet into asteroids, a UFO, explosions, shots and the
 * ship, and keeps a ten-frame history of them. InterpretScreen fills the GameStatus slots, the
 * radar arrays and the frame stores numbered 00. PushObjektspeicher and PushSchussSpeicher then
 * align those entries with the previous frame's slots in store 01, shift older frames toward store
 * 10 and clear store 00. Motion is the position difference between stores 01 and 10 and feeds
 * TrefferMoeglich, which also needs the shot path from SchussZukunftBerechnen. Store arrays are
 * static and shared by every instance, while their counts belong to each instance.
 */
namespace AsteroidsAutopilot
{
    using System;

    public partial class Player2
    {
        /// <summary>
        /// Ship position from the last frame in which InterpretScreen matched the ship's two
        /// vectors; in frames without a ship it keeps its old value.
        /// </summary>
        public int SchiffPositionX;
        public int SchiffPositionY;
        /// <summary>
        /// Point 52 units ahead of the ship along the table heading for SchiffRichtungIndex, set by
        /// SchiffRichtungSetzen; with index 0 and the ship at (500, 400) it is (552, 400).
        /// </summary>
        public int SchiffRichtungX;
        public int SchiffRichtungY;
        /// <summary>
        /// Difference of the two consecutive ship vectors that InterpretScreen matched, in raw
        /// vector units; it is measured from the packet, unlike SchiffRichtungX/Y, which come from
        /// the heading table.
        /// </summary>
        public int SchiffRichtungWeitX;
        public int SchiffRichtungWeitY;
        /// <summary>
        /// Heading index into the 256-entry angle tables, kept in 0 to 255 by
        /// SchiffRichtungIndexDrehung; a value outside that range would index past the tables.
        /// </summary>
        public int SchiffRichtungIndex;
        public bool KalibrierungAngefordert;
        /// <summary>
        /// SchiffRichtungKalibrieren gates SchiffRichtungKalibrierungCheck, and while
        /// SchiffRichtungBraucheKalibrierfeuer is set InterpretScreen records the next shot it sees
        /// into SchiffRichtungKalibrierfeuerX/Y and clears the flag.
        /// </summary>
        public bool SchiffRichtungKalibrieren;
        public bool SchiffRichtungBraucheKalibrierfeuer;
        public int KalibrierschussAnzahl;
        /// <summary>
        /// Only a value of zero lets SchiffRichtungKalibrierungCheck end calibration; any other
        /// value is incremented there instead.
        /// </summary>
        public int KalibrierEndeZaehler;
        public int SchiffRichtungKalibrierfeuerX;
        public int SchiffRichtungKalibrierfeuerY;
        /// <summary>
        /// Object position one motion step ahead, written by ObjektSchussSchnittpunkt.
        /// </summary>
        public int ObjektSchussSchnittpunktX;
        public int ObjektSchussSchnittpunktY;
        public int tmp_v1x;
        public int tmp_v1y;
        public int tmp_dx;
        public int tmp_dy;
        public double WinkelRadZuObjekt;
        public double WinkelRadZuObjekt1;
        public double WinkelRadZuObjekt2;
        public int FeuerStrategie;
        public bool StopThread;
        public bool SendeLinks;
        public bool SendeRechts;
        public bool SendeBeschleunigung;
        public bool SendeFeuer;
        public bool SendeHyperspace;
        public bool SteuerungAutomatik;
        public bool Dauerfeuer;
        /// <summary>
        /// Set to 4·atan(1) in the constructor; both the radian table and the quadrant tests in
        /// SchussZukunftBerechnen use it.
        /// </summary>
        public double Pi;
        public int ZielObjektID;
        /// <summary>
        /// UFODiesesFrame is cleared at the start of each InterpretScreen and set when the UFO
        /// address appears. Its old value moves to UFOLetztesFrame first, and SetzeSchussSpeicher
        /// reads that value to tell ship shots from UFO shots.
        /// </summary>
        public bool UFOLetztesFrame;
        public bool UFODiesesFrame;
        /// <summary>
        /// FeuerFreigabe refuses while SchussLetztesFrame is set and otherwise sets
        /// SchussDiesesFrame; no method in this class moves one value into the other.
        /// </summary>
        public bool SchussLetztesFrame;
        public bool SchussDiesesFrame;
        /// <summary>
        /// Heading angles in degrees and in radians, 256 entries each; the radian list is filled by
        /// the instance constructor, so it holds zeros until the first Player2 is built.
        /// </summary>
        public static double[] SchiffRichtungWinkelListe;
        public static double[] SchiffRichtungWinkelRadListe;
        public static int LATENZPAKETE;
        public static bool[] LatenzSyncLinksListe;
        public static int[] LatenzSyncPaketListe;
        /// <summary>
        /// Radar arrays of MAX_RADAROBJEKTE entries, indexed by ObjektRadarElement, which
        /// InterpretScreen resets to 0 each frame and advances once for each item it records.
        /// </summary>
        public static int MAX_RADAROBJEKTE;
        public static int[] ObjektRadar;
        public static int[] ObjektRadarX;
        public static int[] ObjektRadarY;
        public static int[] ObjektRadarTyp;
        public static int[] ObjektRadarSkalierung;
        public int ObjektRadarElement;
        /// <summary>
        /// Object stores, each MAX_OBJEKTE long: 00 collects the current frame, 01 holds it aligned
        /// to the previous frame's slots, and 02 to 10 hold older frames. An entry is the 1-based
        /// number under which InterpretScreen saw an asteroid or UFO, 0x63 for an explosion, or 0
        /// for an empty slot. Objektspeicher00Info is a copy of store 00 taken just before
        /// PushObjektspeicher clears it.
        /// </summary>
        public static int MAX_OBJEKTE;
        public static int[] Objektspeicher00;
        public static int[] Objektspeicher00Info;
        public static int[] Objektspeicher01;
        public static int[] Objektspeicher02;
        public static int[] Objektspeicher03;
        public static int[] Objektspeicher04;
        public static int[] Objektspeicher05;
        public static int[] Objektspeicher06;
        public static int[] Objektspeicher07;
        public static int[] Objektspeicher08;
        public static int[] Objektspeicher09;
        public static int[] Objektspeicher10;
        /// <summary>
        /// Objektspeicher00Zaehler is the next write index in store 00 and counts every entry,
        /// explosions included. The Anzahl fields are the counts that Push and Copy pass from store
        /// to store; for store 00, InterpretScreen raises the count only for asteroids and the UFO.
        /// </summary>
        public int Objektspeicher00Zaehler;
        public int Objektspeicher00Anzahl;
        public int Objektspeicher01Anzahl;
        public int Objektspeicher02Anzahl;
        public int Objektspeicher03Anzahl;
        public int Objektspeicher04Anzahl;
        public int Objektspeicher05Anzahl;
        public int Objektspeicher06Anzahl;
        public int Objektspeicher07Anzahl;
        public int Objektspeicher08Anzahl;
        public int Objektspeicher09Anzahl;
        public int Objektspeicher10Anzahl;
        /// <summary>
        /// Positions for each store. PushObjektspeicherPositionen shifts them separately from the
        /// entry arrays, so PushObjektspeicher has to shift them before it resets store 01.
        /// </summary>
        public static int[] Objektspeicher00_X;
        public static int[] Objektspeicher00_Y;
        public static int[] Objektspeicher01_X;
        public static int[] Objektspeicher01_Y;
        public static int[] Objektspeicher02_X;
        public static int[] Objektspeicher02_Y;
        public static int[] Objektspeicher03_X;
        public static int[] Objektspeicher03_Y;
        public static int[] Objektspeicher04_X;
        public static int[] Objektspeicher04_Y;
        public static int[] Objektspeicher05_X;
        public static int[] Objektspeicher05_Y;
        public static int[] Objektspeicher06_X;
        public static int[] Objektspeicher06_Y;
        public static int[] Objektspeicher07_X;
        public static int[] Objektspeicher07_Y;
        public static int[] Objektspeicher08_X;
        public static int[] Objektspeicher08_Y;
        public static int[] Objektspeicher09_X;
        public static int[] Objektspeicher09_Y;
        public static int[] Objektspeicher10_X;
        public static int[] Objektspeicher10_Y;
        /// <summary>
        /// Motion for each slot, from Objektgeschwindigkeiten as the store 01 position minus the
        /// store 10 position; TrefferMoeglich scales it by a frame count and
        /// ObjektSchussSchnittpunkt adds it once.
        /// </summary>
        public static float[] ObjektPPF_X;
        public static float[] ObjektPPF_Y;
        /// <summary>
        /// Size and type exist only for stores 00 and 01; the size is the scale that
        /// InterpretScreen read from the last position instruction.
        /// </summary>
        public static int[] Objektspeicher00_Groesse;
        public static int[] Objektspeicher00_Typ;
        public static int[] Objektspeicher01_Groesse;
        public static int[] Objektspeicher01_Typ;
        /// <summary>
        /// Shot stores follow the object stores' layout, with MAX_SCHUESSE (7) slots each.
        /// </summary>
        public static int MAX_SCHUESSE;
        public static int[] SchussSpeicher00;
        public static int[] SchussSpeicher00Info;
        public static int[] SchussSpeicher01;
        public static int[] SchussSpeicher02;
        public static int[] SchussSpeicher03;
        public static int[] SchussSpeicher04;
        public static int[] SchussSpeicher05;
        public static int[] SchussSpeicher06;
        public static int[] SchussSpeicher07;
        public static int[] SchussSpeicher08;
        public static int[] SchussSpeicher09;
        public static int[] SchussSpeicher10;
        /// <summary>
        /// SchussSpeicher00Zaehler is the next write index in shot store 00; the Anzahl counts move
        /// through the stores as in the object family.
        /// </summary>
        public int SchussSpeicher00Zaehler;
        public int SchussSpeicher00Anzahl;
        public int SchussSpeicher01Anzahl;
        public int SchussSpeicher02Anzahl;
        public int SchussSpeicher03Anzahl;
        public int SchussSpeicher04Anzahl;
        public int SchussSpeicher05Anzahl;
        public int SchussSpeicher06Anzahl;
        public int SchussSpeicher07Anzahl;
        public int SchussSpeicher08Anzahl;
        public int SchussSpeicher09Anzahl;
        public int SchussSpeicher10Anzahl;
        public static int[] SchussSpeicher00_X;
        public static int[] SchussSpeicher00_Y;
        public static int[] SchussSpeicher01_X;
        public static int[] SchussSpeicher01_Y;
        public static int[] SchussSpeicher02_X;
        public static int[] SchussSpeicher02_Y;
        public static int[] SchussSpeicher03_X;
        public static int[] SchussSpeicher03_Y;
        public static int[] SchussSpeicher04_X;
        public static int[] SchussSpeicher04_Y;
        public static int[] SchussSpeicher05_X;
        public static int[] SchussSpeicher05_Y;
        public static int[] SchussSpeicher06_X;
        public static int[] SchussSpeicher06_Y;
        public static int[] SchussSpeicher07_X;
        public static int[] SchussSpeicher07_Y;
        public static int[] SchussSpeicher08_X;
        public static int[] SchussSpeicher08_Y;
        public static int[] SchussSpeicher09_X;
        public static int[] SchussSpeicher09_Y;
        public static int[] SchussSpeicher10_X;
        public static int[] SchussSpeicher10_Y;
        /// <summary>
        /// True when a shot counts as the ship's own. ResetSchussSpeicher fills these with true,
        /// and only SetzeSchussSpeicher for store 00 writes false, for a shot closer to a UFO than
        /// to the ship.
        /// </summary>
        public static bool[] SchussSpeicher00_VonSchiff;
        public static bool[] SchussSpeicher01_VonSchiff;
        public static bool[] SchussSpeicher02_VonSchiff;
        public static bool[] SchussSpeicher03_VonSchiff;
        public static bool[] SchussSpeicher04_VonSchiff;
        public static bool[] SchussSpeicher05_VonSchiff;
        public static bool[] SchussSpeicher06_VonSchiff;
        public static bool[] SchussSpeicher07_VonSchiff;
        public static bool[] SchussSpeicher08_VonSchiff;
        public static bool[] SchussSpeicher09_VonSchiff;
        public static bool[] SchussSpeicher10_VonSchiff;
        /// <summary>
        /// Shot motion from Schussgeschwindigkeiten, filtered with a window of 75 instead of the 50
        /// used for objects.
        /// </summary>
        public static float[] SchussPPF_X;
        public static float[] SchussPPF_Y;
        /// <summary>
        /// Number of predicted shot steps; it sizes SchussZukunftX/Y and bounds both loops in
        /// TrefferMoeglich.
        /// </summary>
        public static int LEBENSDAUER_SCHUSS;
        /// <summary>
        /// Shot positions per step, filled by SchussZukunftBerechnen and read by TrefferMoeglich.
        /// </summary>
        public static int[] SchussZukunftX;
        public static int[] SchussZukunftY;
        /// <summary>
        /// Constructor arguments stored as given; no method here reads them.
        /// </summary>
        private uint sd;
        private uint server_ip;

        // Unterprogramm-Adressen der Asteroiden, Typ = Position + 1
        private static readonly int[] AsteroidAdressen = new int[] { 0x8f3, 0x8ff, 0x90d, 0x91a };

        // Unterprogramm-Adressen der Explosionen, Objekt = 50 + Position
        private static readonly int[] ExplosionAdressen = new int[] { 0x880, 0x896, 0x8b5, 0x8d0 };

        // Unterprogramm-Adressen der Zeichen, Objekt = 10 + Position
        private static readonly int[] ZeichenAdressen = new int[]
        {
            0xa78, 0xa80, 0xa8d, 0xa93, 0xa9b, 0xaa3, 0xaaa, 0xab3, 0xaba, 0xac1, 0xac7, 0xacd,
            0xad2, 0xad8, 0xadd, 0xae3, 0xaea, 0xaf3, 0xafb, 0xb02, 0xb08, 0xb0e, 0xb13, 0xb1a,
            0xb1f, 0xb26, 0xb2c, 0xb2e, 0xb32, 0xb3a, 0xb41, 0xb48, 0xb4f, 0xb56, 0xb5b, 0xb63
        };

        /// <summary>
        /// Starts in automatic control with heading calibration pending and continuous fire off.
        /// The static constructor has already allocated every store, so this can reset stores 0 to
        /// 10 and fill the radian table. Because the stores are static, building a second instance
        /// clears the data the first one shares.
        /// </summary>
        public Player2(uint sd, uint server_ip)
        {
            this.sd = sd;
            this.server_ip = server_ip;
            this.StopThread = false;
            this.SendeLinks = false;
            this.SendeRechts = false;
            this.SendeBeschleunigung = false;
            this.SendeFeuer = false;
            this.SendeHyperspace = false;
            this.SchussLetztesFrame = false;
            this.SchussDiesesFrame = false;
            this.SteuerungAutomatik = true;
            this.Dauerfeuer = false;
            this.SchiffRichtungIndex = 0;
            this.KalibrierungAngefordert = false;
            this.KalibrierEndeZaehler = 0;
            this.SchiffRichtungKalibrieren = true;
            this.SchiffRichtungBraucheKalibrierfeuer = false;
            this.KalibrierschussAnzahl = 0;
            // This overrides the false set a few lines above, so a new instance starts with
            // calibration requested.
            this.KalibrierungAngefordert = true;
            // Number 0 reaches the default branch of each reset switch and so clears store 00; 1
            // to 10 clear stores 01 to 10.
            for (int speicherNr = 0; speicherNr <= 10; speicherNr++)
            {
                this.ResetObjektspeicher(speicherNr);
                this.ResetSchussSpeicher(speicherNr);
            }
            this.Pi = 4.0*Math.Atan(1.0);
            // Converts each degree entry to radians; for example, 135.0 degrees at index 32
            // becomes about 2.356.
            for (int richtung = 0; richtung <= 0xff; richtung++)
            {
                Player2.SchiffRichtungWinkelRadListe[richtung] = (Player2.SchiffRichtungWinkelListe[richtung]*this.Pi)/180.0;
            }
        }

        /// <summary>
        /// Fills SchussZukunftX and SchussZukunftY with a shot's position after step + 1 frames
        /// from (SchussStartX, SchussStartY) along heading index SchusswinkelRadIndex (0 to 255).
        /// The offsets from the start are truncated toward zero. Example: start (500, 400) and
        /// index 0 give X 507, 515, 523 and Y 400.
        /// </summary>
        public void SchussZukunftBerechnen(int SchussStartX, int SchussStartY, int SchusswinkelRadIndex)
        {
            // The index must be in 0 to 255. Table angles stay below 360 degrees, so the radian
            // value lies in [0, 2π) and each step matches exactly one X branch and one Y branch
            // below.
            double winkel = Player2.SchiffRichtungWinkelRadListe[SchusswinkelRadIndex];
            double sinus = Math.Sin(winkel);
            double kosinus = Math.Cos(winkel);
            // Each step scales the same direction by step + 1, so the offsets grow linearly and
            // truncation happens once per step without carrying rounding forward.
            for (int schritt = 0; schritt < Player2.LEBENSDAUER_SCHUSS; schritt++)
            {
                // X uses a factor of 7.875 for angles in [0, π/2) or above π and 8.0 for [π/2, π].
                // Example: index 32 (135 degrees) has cos ≈ -0.707, so step 0 adds (int)(-5.66) =
                // -5.
                if ((winkel > this.Pi) || ((winkel >= 0.0) && (winkel < (this.Pi/2.0))))
                {
                    Player2.SchussZukunftX[schritt] = SchussStartX + (int) ((kosinus*7.875)*(schritt + 1));
                }
                if ((winkel >= (this.Pi/2.0)) && (winkel <= this.Pi))
                {
                    Player2.SchussZukunftX[schritt] = SchussStartX + (int) ((kosinus*8.0)*(schritt + 1));
                }
                // Y uses 7.875 for [0, π) and 8.0 for [π, 2π). Example: index 64 (270 degrees) has
                // sin = -1, so from Y 400 the steps read 392, 384, 376.
                if ((winkel >= 0.0) && (winkel < this.Pi))
                {
                    Player2.SchussZukunftY[schritt] = SchussStartY + (int) ((sinus*7.875)*(schritt + 1));
                }
                if ((winkel >= this.Pi) && (winkel < (2.0*this.Pi)))
                {
                    Player2.SchussZukunftY[schritt] = SchussStartY + (int) ((sinus*8.0)*(schritt + 1));
                }
            }
        }

        /// <summary>
        /// Returns the store 01 entry value of an object whose extrapolated path comes near any
        /// predicted shot position, or 0x3e7 (999) when none does. SchussZukunftBerechnen must have
        /// filled the shot path and Objektgeschwindigkeiten the motion; objects with zero motion on
        /// both axes are skipped. When several objects qualify, the highest slot wins, because each
        /// later match overwrites the result.
        /// </summary>
        public int TrefferMoeglich()
        {
            int zielObjekt = 0x3e7;
            for (int objekt = 0; objekt < Player2.MAX_OBJEKTE; objekt++)
            {
                if (Player2.Objektspeicher01[objekt] != 0)
                {
                    double geschwindigkeitX = Player2.ObjektPPF_X[objekt];
                    double geschwindigkeitY = Player2.ObjektPPF_Y[objekt];
                    if ((geschwindigkeitY == 0.0) && (geschwindigkeitX == 0.0))
                    {
                        continue;
                    }
                    // Every object frame is compared with every shot step, not only equal times,
                    // so this tests whether the two paths pass close at all: 70 × 70 distance
                    // checks for each moving object.
                    for (int frame = 0; frame < Player2.LEBENSDAUER_SCHUSS; frame++)
                    {
                        // Linear extrapolation from the store 01 position; frame 0 is the current
                        // position.
                        int objektX = (int) (Player2.Objektspeicher01_X[objekt] + (geschwindigkeitX*frame));
                        int objektY = (int) (Player2.Objektspeicher01_Y[objekt] + (geschwindigkeitY*frame));
                        for (int schritt = 0; schritt < Player2.LEBENSDAUER_SCHUSS; schritt++)
                        {
                            // Squared distance with no square root taken, so the thresholds below
                            // are in squared units.
                            int abstand = (int) ((Math.Pow(objektX - Player2.SchussZukunftX[schritt], 2) + Math.Pow(objektY - Player2.SchussZukunftY[schritt], 2)));
                            // Subtracting a threshold and then comparing with the same threshold
                            // accepts squared distances below twice that threshold. Scale 0
                            // accepts below 3200 (about 56.6 units), scale 14 below 164 (about
                            // 12.8) and scale 15 below 800 (about 28.3); any other scale never
                            // matches.
                            switch (Player2.Objektspeicher01_Groesse[objekt])
                            {
                                case 0:
                                {
                                    abstand -= 0x640;
                                    if (abstand < 0x640)
                                    {
                                        zielObjekt = Player2.Objektspeicher01[objekt];
                                    }
                                    break;
                                }
                                case 14:
                                {
                                    abstand -= 0x40;
                                    if (abstand < 100)
                                    {
                                        zielObjekt = Player2.Objektspeicher01[objekt];
                                    }
                                    break;
                                }
                                case 15:
                                {
                                    abstand -= 400;
                                    if (abstand < 400)
                                    {
                                        zielObjekt = Player2.Objektspeicher01[objekt];
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return zielObjekt;
        }

        /// <summary>
        /// Projects a point 52 units from the given position along the table heading and stores it
        /// in SchiffRichtungX/Y, truncated toward zero. Example: (500, 400) with index 32 (135
        /// degrees) gives offsets -36.77 and 36.77, so the point is (463, 436).
        /// </summary>
        public void SchiffRichtungSetzen(int SPositionX, int SPositionY, int SRichtungSchrittzaehler)
        {
            double versatzX = Math.Cos(Player2.SchiffRichtungWinkelRadListe[SRichtungSchrittzaehler])*52.0;
            double versatzY = Math.Sin(Player2.SchiffRichtungWinkelRadListe[SRichtungSchrittzaehler])*52.0;
            this.SchiffRichtungX = (int) ((SPositionX + versatzX));
            this.SchiffRichtungY = (int) ((SPositionY + versatzY));
        }

        /// <summary>
        /// Runs one frame of heading calibration and returns true only in a frame where it passes a
        /// shot position to SchiffRichtungKalibrierung. Nothing happens while calibration is off or
        /// a UFO is on screen. While store 01 has no shots, or calibration shots are being counted,
        /// it requests a calibration shot and stops continuous fire. Once store 05, four pushes
        /// behind store 01, holds at least four shots, it takes one of them and may end
        /// calibration.
        /// </summary>
        public bool SchiffRichtungKalibrierungCheck()
        {
            int kalibrierY = 0;
            int kalibrierX = 0;
            bool kalibriert = false;
            if (this.SchiffRichtungKalibrieren && !this.UFODiesesFrame)
            {
                // SchussSpeicher01Anzahl is the count that the last PushSchussSpeicher carried
                // into store 01.
                if ((this.SchussSpeicher01Anzahl == 0) || (this.KalibrierschussAnzahl > 0))
                {
                    this.SchiffRichtungBraucheKalibrierfeuer = true;
                    this.Dauerfeuer = false;
                    // With fewer than four entries in store 05 the request stays active and the
                    // result stays false.
                    if (this.SchussSpeicher05Anzahl >= 4)
                    {
                        // Counts down from slot 6 to slot 1, so the lowest occupied slot is
                        // assigned last and wins; slot 0 is never read. If slots 1 to 6 are all
                        // empty, (0, 0) is passed on and the recorded calibration position keeps
                        // its old value.
                        for (int schuss = 6; schuss > 0; schuss--)
                        {
                            if (Player2.SchussSpeicher05[schuss] != 0)
                            {
                                kalibrierX = Player2.SchussSpeicher05_X[schuss];
                                kalibrierY = Player2.SchussSpeicher05_Y[schuss];
                                this.SchiffRichtungKalibrierfeuerX = Player2.SchussSpeicher05_X[schuss];
                                this.SchiffRichtungKalibrierfeuerY = Player2.SchussSpeicher05_Y[schuss];
                            }
                        }
                        this.SchiffRichtungKalibrierung(kalibrierX, kalibrierY);
                        kalibriert = true;
                        // A counter of zero ends calibration at once and turns continuous fire on;
                        // any other value is incremented, and calibration runs again next frame.
                        if (this.KalibrierEndeZaehler == 0)
                        {
                            this.SchiffRichtungKalibrieren = false;
                            this.SchiffRichtungBraucheKalibrierfeuer = false;
                            this.Dauerfeuer = true;
                            this.KalibrierEndeZaehler = 0;
                        }
                        else
                        {
                            this.KalibrierEndeZaehler++;
                        }
                    }
                    else
                    {
                        this.SchiffRichtungKalibrieren = true;
                        this.SchiffRichtungBraucheKalibrierfeuer = true;
                    }
                }
            }
            return kalibriert;
        }

        /// <summary>
        /// Derives each slot's motion as the store 01 position minus the store 10 position. A value
        /// is kept only if it lies strictly within 50 of the previous value on that axis; otherwise
        /// that axis drops to 0. Example: stored 3, new difference 40 lies in (-47, 53) and is
        /// kept; a following 95 lies outside (-10, 90) and resets to 0, after which the window is
        /// (-50, 50). Slots are paired by index, as PushObjektspeicher left them.
        /// </summary>
        public void Objektgeschwindigkeiten()
        {
            for (int objekt = 0; objekt < Player2.MAX_OBJEKTE; objekt++)
            {
                float deltaX = Player2.Objektspeicher01_X[objekt] - Player2.Objektspeicher10_X[objekt];
                float deltaY = Player2.Objektspeicher01_Y[objekt] - Player2.Objektspeicher10_Y[objekt];
                if ((deltaX < (Player2.ObjektPPF_X[objekt] + 50.0)) && (deltaX > (Player2.ObjektPPF_X[objekt] - 50.0)))
                {
                    Player2.ObjektPPF_X[objekt] = deltaX;
                }
                else
                {
                    Player2.ObjektPPF_X[objekt] = 0f;
                }
                if ((deltaY < (Player2.ObjektPPF_Y[objekt] + 50.0)) && (deltaY > (Player2.ObjektPPF_Y[objekt] - 50.0)))
                {
                    Player2.ObjektPPF_Y[objekt] = deltaY;
                }
                else
                {
                    Player2.ObjektPPF_Y[objekt] = 0f;
                }
            }
        }

        /// <summary>
        /// Same filter as Objektgeschwindigkeiten for the shot slots, with a window of 75: a stored
        /// 10 accepts differences strictly between -65 and 85.
        /// </summary>
        public void Schussgeschwindigkeiten()
        {
            for (int schuss = 0; schuss < Player2.MAX_SCHUESSE; schuss++)
            {
                float deltaX = Player2.SchussSpeicher01_X[schuss] - Player2.SchussSpeicher10_X[schuss];
                float deltaY = Player2.SchussSpeicher01_Y[schuss] - Player2.SchussSpeicher10_Y[schuss];
                if ((deltaX < (Player2.SchussPPF_X[schuss] + 75.0)) && (deltaX > (Player2.SchussPPF_X[schuss] - 75.0)))
                {
                    Player2.SchussPPF_X[schuss] = deltaX;
                }
                else
                {
                    Player2.SchussPPF_X[schuss] = 0f;
                }
                if ((deltaY < (Player2.SchussPPF_Y[schuss] + 75.0)) && (deltaY > (Player2.SchussPPF_Y[schuss] - 75.0)))
                {
                    Player2.SchussPPF_Y[schuss] = deltaY;
                }
                else
                {
                    Player2.SchussPPF_Y[schuss] = 0f;
                }
            }
        }

        /// <summary>
        /// True when every slot of store 02 from Zeiger02 to the end is 0, and also when Zeiger02
        /// is at or past MAX_OBJEKTE, since then the loop does not run. PushObjektspeicher uses it
        /// to stop aligning once the previous frame has no further entries.
        /// </summary>
        public bool Objektspeicher02AbHierLeer(int Zeiger02)
        {
            for (int position = Zeiger02; position < Player2.MAX_OBJEKTE; position++)
            {
                if (Player2.Objektspeicher02[position] != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Shot-store counterpart, bounded by MAX_SCHUESSE.
        /// </summary>
        public bool SchussSpeicher02AbHierLeer(int Zeiger02)
        {
            for (int position = Zeiger02; position < Player2.MAX_SCHUESSE; position++)
            {
                if (Player2.SchussSpeicher02[position] != 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Zeroes one store by copying a fresh all-zero array over it and sets its count to 0. The
        /// switch works on number - 1, so 1 to 10 select stores 01 to 10 and any other number, 0
        /// included, clears store 00. Only stores 00 and 01 have size and type arrays to clear.
        /// </summary>
        public void ResetObjektspeicher(int ObjektspeicherNr)
        {
            int[] array = new int[Player2.MAX_OBJEKTE];
            switch ((ObjektspeicherNr - 1))
            {
                case 0:
                {
                    array.CopyTo(Player2.Objektspeicher01, 0);
                    array.CopyTo(Player2.Objektspeicher01_X, 0);
                    array.CopyTo(Player2.Objektspeicher01_Y, 0);
                    array.CopyTo(Player2.Objektspeicher01_Groesse, 0);
                    array.CopyTo(Player2.Objektspeicher01_Typ, 0);
                    this.Objektspeicher01Anzahl = 0;
                    break;
                }
                case 1:
                {
                    array.CopyTo(Player2.Objektspeicher02, 0);
                    array.CopyTo(Player2.Objektspeicher02_X, 0);
                    array.CopyTo(Player2.Objektspeicher02_Y, 0);
                    this.Objektspeicher02Anzahl = 0;
                    break;
                }
                case 2:
                {
                    array.CopyTo(Player2.Objektspeicher03, 0);
                    array.CopyTo(Player2.Objektspeicher03_X, 0);
                    array.CopyTo(Player2.Objektspeicher03_Y, 0);
                    this.Objektspeicher03Anzahl = 0;
                    break;
                }
                case 3:
                {
                    array.CopyTo(Player2.Objektspeicher04, 0);
                    array.CopyTo(Player2.Objektspeicher04_X, 0);
                    array.CopyTo(Player2.Objektspeicher04_Y, 0);
                    this.Objektspeicher04Anzahl = 0;
                    break;
                }
                case 4:
                {
                    array.CopyTo(Player2.Objektspeicher05, 0);
                    array.CopyTo(Player2.Objektspeicher05_X, 0);
                    array.CopyTo(Player2.Objektspeicher05_Y, 0);
                    this.Objektspeicher05Anzahl = 0;
                    break;
                }
                case 5:
                {
                    array.CopyTo(Player2.Objektspeicher06, 0);
                    array.CopyTo(Player2.Objektspeicher06_X, 0);
                    array.CopyTo(Player2.Objektspeicher06_Y, 0);
                    this.Objektspeicher06Anzahl = 0;
                    break;
                }
                case 6:
                {
                    array.CopyTo(Player2.Objektspeicher07, 0);
                    array.CopyTo(Player2.Objektspeicher07_X, 0);
                    array.CopyTo(Player2.Objektspeicher07_Y, 0);
                    this.Objektspeicher07Anzahl = 0;
                    break;
                }
                case 7:
                {
                    array.CopyTo(Player2.Objektspeicher08, 0);
                    array.CopyTo(Player2.Objektspeicher08_X, 0);
                    array.CopyTo(Player2.Objektspeicher08_Y, 0);
                    this.Objektspeicher08Anzahl = 0;
                    break;
                }
                case 8:
                {
                    array.CopyTo(Player2.Objektspeicher09, 0);
                    array.CopyTo(Player2.Objektspeicher09_X, 0);
                    array.CopyTo(Player2.Objektspeicher09_Y, 0);
                    this.Objektspeicher09Anzahl = 0;
                    break;
                }
                case 9:
                {
                    array.CopyTo(Player2.Objektspeicher10, 0);
                    array.CopyTo(Player2.Objektspeicher10_X, 0);
                    array.CopyTo(Player2.Objektspeicher10_Y, 0);
                    this.Objektspeicher10Anzahl = 0;
                    break;
                }
                default:
                {
                    array.CopyTo(Player2.Objektspeicher00, 0);
                    array.CopyTo(Player2.Objektspeicher00_X, 0);
                    array.CopyTo(Player2.Objektspeicher00_Y, 0);
                    array.CopyTo(Player2.Objektspeicher00_Groesse, 0);
                    array.CopyTo(Player2.Objektspeicher00_Typ, 0);
                    this.Objektspeicher00Anzahl = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Zeroes one shot store and sets all its VonSchiff flags to true, so an empty slot reads
        /// as a ship shot and min_dist_UfoSchuss skips it. Numbers map to stores as in
        /// ResetObjektspeicher.
        /// </summary>
        public void ResetSchussSpeicher(int SchussSpeicherNr)
        {
            int[] numArray = new int[Player2.MAX_SCHUESSE];
            bool[] flagArray = new bool[Player2.MAX_SCHUESSE];
            for (int index = 0; index < Player2.MAX_SCHUESSE; index++)
            {
                flagArray[index] = true;
            }
            switch ((SchussSpeicherNr - 1))
            {
                case 0:
                {
                    numArray.CopyTo(Player2.SchussSpeicher01, 0);
                    numArray.CopyTo(Player2.SchussSpeicher01_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher01_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher01_VonSchiff, 0);
                    this.SchussSpeicher01Anzahl = 0;
                    break;
                }
                case 1:
                {
                    numArray.CopyTo(Player2.SchussSpeicher02, 0);
                    numArray.CopyTo(Player2.SchussSpeicher02_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher02_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher02_VonSchiff, 0);
                    this.SchussSpeicher02Anzahl = 0;
                    break;
                }
                case 2:
                {
                    numArray.CopyTo(Player2.SchussSpeicher03, 0);
                    numArray.CopyTo(Player2.SchussSpeicher03_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher03_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher03_VonSchiff, 0);
                    this.SchussSpeicher03Anzahl = 0;
                    break;
                }
                case 3:
                {
                    numArray.CopyTo(Player2.SchussSpeicher04, 0);
                    numArray.CopyTo(Player2.SchussSpeicher04_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher04_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher04_VonSchiff, 0);
                    this.SchussSpeicher04Anzahl = 0;
                    break;
                }
                case 4:
                {
                    numArray.CopyTo(Player2.SchussSpeicher05, 0);
                    numArray.CopyTo(Player2.SchussSpeicher05_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher05_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher05_VonSchiff, 0);
                    this.SchussSpeicher05Anzahl = 0;
                    break;
                }
                case 5:
                {
                    numArray.CopyTo(Player2.SchussSpeicher06, 0);
                    numArray.CopyTo(Player2.SchussSpeicher06_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher06_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher06_VonSchiff, 0);
                    this.SchussSpeicher06Anzahl = 0;
                    break;
                }
                case 6:
                {
                    numArray.CopyTo(Player2.SchussSpeicher07, 0);
                    numArray.CopyTo(Player2.SchussSpeicher07_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher07_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher07_VonSchiff, 0);
                    this.SchussSpeicher07Anzahl = 0;
                    break;
                }
                case 7:
                {
                    numArray.CopyTo(Player2.SchussSpeicher08, 0);
                    numArray.CopyTo(Player2.SchussSpeicher08_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher08_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher08_VonSchiff, 0);
                    this.SchussSpeicher08Anzahl = 0;
                    break;
                }
                case 8:
                {
                    numArray.CopyTo(Player2.SchussSpeicher09, 0);
                    numArray.CopyTo(Player2.SchussSpeicher09_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher09_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher09_VonSchiff, 0);
                    this.SchussSpeicher09Anzahl = 0;
                    break;
                }
                case 9:
                {
                    numArray.CopyTo(Player2.SchussSpeicher10, 0);
                    numArray.CopyTo(Player2.SchussSpeicher10_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher10_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher10_VonSchiff, 0);
                    this.SchussSpeicher10Anzahl = 0;
                    break;
                }
                default:
                {
                    numArray.CopyTo(Player2.SchussSpeicher00, 0);
                    numArray.CopyTo(Player2.SchussSpeicher00_X, 0);
                    numArray.CopyTo(Player2.SchussSpeicher00_Y, 0);
                    flagArray.CopyTo(Player2.SchussSpeicher00_VonSchiff, 0);
                    this.SchussSpeicher00Anzahl = 0;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the entry array and the count from one store to another through a temporary
        /// array; positions, sizes and types are not copied. On either side, a number outside 1 to
        /// 10 means store 00.
        /// </summary>
        public void CopyObjektspeicher(int ObjektspeicherNrVon, int ObjektspeicherNrZu)
        {
            int[] array = new int[Player2.MAX_OBJEKTE];
            int anzahl;
            switch ((ObjektspeicherNrVon - 1))
            {
                case 0:
                {
                    Player2.Objektspeicher01.CopyTo(array, 0);
                    anzahl = this.Objektspeicher01Anzahl;
                    break;
                }
                case 1:
                {
                    Player2.Objektspeicher02.CopyTo(array, 0);
                    anzahl = this.Objektspeicher02Anzahl;
                    break;
                }
                case 2:
                {
                    Player2.Objektspeicher03.CopyTo(array, 0);
                    anzahl = this.Objektspeicher03Anzahl;
                    break;
                }
                case 3:
                {
                    Player2.Objektspeicher04.CopyTo(array, 0);
                    anzahl = this.Objektspeicher04Anzahl;
                    break;
                }
                case 4:
                {
                    Player2.Objektspeicher05.CopyTo(array, 0);
                    anzahl = this.Objektspeicher05Anzahl;
                    break;
                }
                case 5:
                {
                    Player2.Objektspeicher06.CopyTo(array, 0);
                    anzahl = this.Objektspeicher06Anzahl;
                    break;
                }
                case 6:
                {
                    Player2.Objektspeicher07.CopyTo(array, 0);
                    anzahl = this.Objektspeicher07Anzahl;
                    break;
                }
                case 7:
                {
                    Player2.Objektspeicher08.CopyTo(array, 0);
                    anzahl = this.Objektspeicher08Anzahl;
                    break;
                }
                case 8:
                {
                    Player2.Objektspeicher09.CopyTo(array, 0);
                    anzahl = this.Objektspeicher09Anzahl;
                    break;
                }
                case 9:
                {
                    Player2.Objektspeicher10.CopyTo(array, 0);
                    anzahl = this.Objektspeicher10Anzahl;
                    break;
                }
                default:
                {
                    Player2.Objektspeicher00.CopyTo(array, 0);
                    anzahl = this.Objektspeicher00Anzahl;
                    break;
                }
            }
            switch ((ObjektspeicherNrZu - 1))
            {
                case 0:
                {
                    array.CopyTo(Player2.Objektspeicher01, 0);
                    this.Objektspeicher01Anzahl = anzahl;
                    break;
                }
                case 1:
                {
                    array.CopyTo(Player2.Objektspeicher02, 0);
                    this.Objektspeicher02Anzahl = anzahl;
                    break;
                }
                case 2:
                {
                    array.CopyTo(Player2.Objektspeicher03, 0);
                    this.Objektspeicher03Anzahl = anzahl;
                    break;
                }
                case 3:
                {
                    array.CopyTo(Player2.Objektspeicher04, 0);
                    this.Objektspeicher04Anzahl = anzahl;
                    break;
                }
                case 4:
                {
                    array.CopyTo(Player2.Objektspeicher05, 0);
                    this.Objektspeicher05Anzahl = anzahl;
                    break;
                }
                case 5:
                {
                    array.CopyTo(Player2.Objektspeicher06, 0);
                    this.Objektspeicher06Anzahl = anzahl;
                    break;
                }
                case 6:
                {
                    array.CopyTo(Player2.Objektspeicher07, 0);
                    this.Objektspeicher07Anzahl = anzahl;
                    break;
                }
                case 7:
                {
                    array.CopyTo(Player2.Objektspeicher08, 0);
                    this.Objektspeicher08Anzahl = anzahl;
                    break;
                }
                case 8:
                {
                    array.CopyTo(Player2.Objektspeicher09, 0);
                    this.Objektspeicher09Anzahl = anzahl;
                    break;
                }
                case 9:
                {
                    array.CopyTo(Player2.Objektspeicher10, 0);
                    this.Objektspeicher10Anzahl = anzahl;
                    break;
                }
                default:
                {
                    array.CopyTo(Player2.Objektspeicher00, 0);
                    this.Objektspeicher00Anzahl = anzahl;
                    break;
                }
            }
        }

        /// <summary>
        /// Copies the entry array and the count between shot stores; positions are not copied.
        /// VonSchiff flags are read only when the source is store 00 and written only when the
        /// target is store 01. With any other source the temporary flags stay false, so a copy into
        /// store 01 then marks all its slots false.
        /// </summary>
        public void CopySchussSpeicher(int SchussSpeicherNrVon, int SchussSpeicherNrZu)
        {
            int[] numArray = new int[Player2.MAX_SCHUESSE];
            int anzahl;
            bool[] flagArray = new bool[Player2.MAX_SCHUESSE];
            switch ((SchussSpeicherNrVon - 1))
            {
                case 0:
                {
                    Player2.SchussSpeicher01.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher01Anzahl;
                    break;
                }
                case 1:
                {
                    Player2.SchussSpeicher02.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher02Anzahl;
                    break;
                }
                case 2:
                {
                    Player2.SchussSpeicher03.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher03Anzahl;
                    break;
                }
                case 3:
                {
                    Player2.SchussSpeicher04.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher04Anzahl;
                    break;
                }
                case 4:
                {
                    Player2.SchussSpeicher05.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher05Anzahl;
                    break;
                }
                case 5:
                {
                    Player2.SchussSpeicher06.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher06Anzahl;
                    break;
                }
                case 6:
                {
                    Player2.SchussSpeicher07.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher07Anzahl;
                    break;
                }
                case 7:
                {
                    Player2.SchussSpeicher08.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher08Anzahl;
                    break;
                }
                case 8:
                {
                    Player2.SchussSpeicher09.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher09Anzahl;
                    break;
                }
                case 9:
                {
                    Player2.SchussSpeicher10.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher10Anzahl;
                    break;
                }
                default:
                {
                    Player2.SchussSpeicher00.CopyTo(numArray, 0);
                    anzahl = this.SchussSpeicher00Anzahl;
                    Player2.SchussSpeicher00_VonSchiff.CopyTo(flagArray, 0);
                    break;
                }
            }
            switch ((SchussSpeicherNrZu - 1))
            {
                case 0:
                {
                    numArray.CopyTo(Player2.SchussSpeicher01, 0);
                    this.SchussSpeicher01Anzahl = anzahl;
                    flagArray.CopyTo(Player2.SchussSpeicher01_VonSchiff, 0);
                    break;
                }
                case 1:
                {
                    numArray.CopyTo(Player2.SchussSpeicher02, 0);
                    this.SchussSpeicher02Anzahl = anzahl;
                    break;
                }
                case 2:
                {
                    numArray.CopyTo(Player2.SchussSpeicher03, 0);
                    this.SchussSpeicher03Anzahl = anzahl;
                    break;
                }
                case 3:
                {
                    numArray.CopyTo(Player2.SchussSpeicher04, 0);
                    this.SchussSpeicher04Anzahl = anzahl;
                    break;
                }
                case 4:
                {
                    numArray.CopyTo(Player2.SchussSpeicher05, 0);
                    this.SchussSpeicher05Anzahl = anzahl;
                    break;
                }
                case 5:
                {
                    numArray.CopyTo(Player2.SchussSpeicher06, 0);
                    this.SchussSpeicher06Anzahl = anzahl;
                    break;
                }
                case 6:
                {
                    numArray.CopyTo(Player2.SchussSpeicher07, 0);
                    this.SchussSpeicher07Anzahl = anzahl;
                    break;
                }
                case 7:
                {
                    numArray.CopyTo(Player2.SchussSpeicher08, 0);
                    this.SchussSpeicher08Anzahl = anzahl;
                    break;
                }
                case 8:
                {
                    numArray.CopyTo(Player2.SchussSpeicher09, 0);
                    this.SchussSpeicher09Anzahl = anzahl;
                    break;
                }
                case 9:
                {
                    numArray.CopyTo(Player2.SchussSpeicher10, 0);
                    this.SchussSpeicher10Anzahl = anzahl;
                    break;
                }
                default:
                {
                    numArray.CopyTo(Player2.SchussSpeicher00, 0);
                    this.SchussSpeicher00Anzahl = anzahl;
                    break;
                }
            }
        }

        /// <summary>
        /// Closes a frame. It shifts the history down one store, rebuilds store 01 from store 00 so
        /// each new entry lands in the slot its predecessor held in the previous frame, saves store
        /// 00 in Objektspeicher00Info and clears it. InterpretScreen does not clear
        /// Objektspeicher00Anzahl, so this must run between two interpretations.
        /// </summary>
        public void PushObjektspeicher()
        {
            // Positions shift first, because ResetObjektspeicher(1) below zeroes store 01's
            // positions.
            this.PushObjektspeicherPositionen();
            // Copying from the oldest store upward moves each array before it is overwritten; the
            // reverse order would copy store 01 into all of them.
            Player2.Objektspeicher09.CopyTo(Player2.Objektspeicher10, 0);
            Player2.Objektspeicher08.CopyTo(Player2.Objektspeicher09, 0);
            Player2.Objektspeicher07.CopyTo(Player2.Objektspeicher08, 0);
            Player2.Objektspeicher06.CopyTo(Player2.Objektspeicher07, 0);
            Player2.Objektspeicher05.CopyTo(Player2.Objektspeicher06, 0);
            Player2.Objektspeicher04.CopyTo(Player2.Objektspeicher05, 0);
            Player2.Objektspeicher03.CopyTo(Player2.Objektspeicher04, 0);
            Player2.Objektspeicher02.CopyTo(Player2.Objektspeicher03, 0);
            Player2.Objektspeicher01.CopyTo(Player2.Objektspeicher02, 0);
            this.Objektspeicher10Anzahl = this.Objektspeicher09Anzahl;
            this.Objektspeicher09Anzahl = this.Objektspeicher08Anzahl;
            this.Objektspeicher08Anzahl = this.Objektspeicher07Anzahl;
            this.Objektspeicher07Anzahl = this.Objektspeicher06Anzahl;
            this.Objektspeicher06Anzahl = this.Objektspeicher05Anzahl;
            this.Objektspeicher05Anzahl = this.Objektspeicher04Anzahl;
            this.Objektspeicher04Anzahl = this.Objektspeicher03Anzahl;
            this.Objektspeicher03Anzahl = this.Objektspeicher02Anzahl;
            this.Objektspeicher02Anzahl = this.Objektspeicher01Anzahl;
            this.Objektspeicher01Anzahl = 0;
            int zielPosition = 0;
            int zeiger02 = 0;
            // Negative when the new frame has more entries than the previous one. Each extra entry
            // placed into an empty or explosion slot raises it by one, so at most that surplus of
            // new entries fills such slots.
            int differenz = (this.Objektspeicher02Anzahl - this.Objektspeicher00Anzahl);
            int uebersprungen = 0;
            this.ResetObjektspeicher(1);
            // The loop runs until it reads a 0 in store 00. Raising uebersprungen writes a blank
            // target slot but keeps the same source entry for the next pass, which shifts the rest
            // of the new frame one slot to the right. Example: previous slots [1, 0, 2] and new
            // entries [1, 2] with equal counts give slot 0 = 1, slot 1 blanked, slot 2 = 2.
            for (int index = 0; Player2.Objektspeicher00[index - uebersprungen] != 0; index++)
            {
                int quelle = index - uebersprungen;
                // Past the last occupied previous slot there is nothing left to align, so entries
                // are copied straight in.
                if (this.Objektspeicher02AbHierLeer(zeiger02))
                {
                    this.SetzeObjektspeicher(1, zielPosition, Player2.Objektspeicher00[quelle], Player2.Objektspeicher00_X[quelle], Player2.Objektspeicher00_Y[quelle], Player2.Objektspeicher00_Typ[quelle], Player2.Objektspeicher00_Groesse[quelle]);
                    this.Objektspeicher01Anzahl++;
                }
                else
                {
                    // The previous slot's value decides. An occupied slot takes the source entry
                    // as it is, while an empty slot or one marked 0x63 may be skipped.
                    switch (Player2.Objektspeicher02[zeiger02])
                    {
                        case 0:
                        {
                            // If the new frame has no more entries than the old one, the gap is
                            // kept by blanking; if it has more, up to that surplus is placed into
                            // gaps.
                            if (this.Objektspeicher02Anzahl >= this.Objektspeicher00Anzahl)
                            {
                                this.SetzeObjektspeicher(1, zielPosition, 0, 0, 0, 0, 0);
                                uebersprungen++;
                            }
                            else if (differenz < 0)
                            {
                                this.SetzeObjektspeicher(1, zielPosition, Player2.Objektspeicher00[quelle], Player2.Objektspeicher00_X[quelle], Player2.Objektspeicher00_Y[quelle], Player2.Objektspeicher00_Typ[quelle], Player2.Objektspeicher00_Groesse[quelle]);
                                differenz++;
                                this.Objektspeicher01Anzahl++;
                            }
                            else
                            {
                                this.SetzeObjektspeicher(1, zielPosition, 0, 0, 0, 0, 0);
                                uebersprungen++;
                            }
                            break;
                        }
                        case 0x63:
                        {
                            // An explosion over an explosion keeps only the 0x63 marker; its
                            // position stays 0 from the reset and the count does not rise.
                            if (Player2.Objektspeicher00[quelle] == 0x63)
                            {
                                Player2.Objektspeicher01[zielPosition] = 0x63;
                            }
                            else if (this.Objektspeicher02Anzahl >= this.Objektspeicher00Anzahl)
                            {
                                this.SetzeObjektspeicher(1, zielPosition, 0, 0, 0, 0, 0);
                                uebersprungen++;
                            }
                            else if (differenz < 0)
                            {
                                this.SetzeObjektspeicher(1, zielPosition, Player2.Objektspeicher00[quelle], Player2.Objektspeicher00_X[quelle], Player2.Objektspeicher00_Y[quelle], Player2.Objektspeicher00_Typ[quelle], Player2.Objektspeicher00_Groesse[quelle]);
                                differenz++;
                                this.Objektspeicher01Anzahl++;
                            }
                            else
                            {
                                this.SetzeObjektspeicher(1, zielPosition, 0, 0, 0, 0, 0);
                                uebersprungen++;
                            }
                            break;
                        }
                        default:
                        {
                            this.SetzeObjektspeicher(1, zielPosition, Player2.Objektspeicher00[quelle], Player2.Objektspeicher00_X[quelle], Player2.Objektspeicher00_Y[quelle], Player2.Objektspeicher00_Typ[quelle], Player2.Objektspeicher00_Groesse[quelle]);
                            this.Objektspeicher01Anzahl++;
                            break;
                        }
                    }
                }
                zeiger02++;
                // Target slots stop advancing at 0x35 (53), so any further source entries
                // overwrite slot 53 while zeiger02 keeps moving.
                if (zielPosition < 0x35)
                {
                    zielPosition++;
                }
            }
            Player2.Objektspeicher00.CopyTo(Player2.Objektspeicher00Info, 0);
            // Clearing store 00 and its count here lets the next InterpretScreen number entries
            // from 1 again.
            this.ResetObjektspeicher(0);
            this.Objektspeicher00Anzahl = 0;
        }

        /// <summary>
        /// Shot version of PushObjektspeicher with the same alignment rules; blanked target slots
        /// carry VonSchiff true.
        /// </summary>
        public void PushSchussSpeicher()
        {
            // Positions and VonSchiff flags shift before the entry arrays, since
            // ResetSchussSpeicher(1) below overwrites store 01.
            this.PushSchussSpeicherPositionen();
            Player2.SchussSpeicher09.CopyTo(Player2.SchussSpeicher10, 0);
            Player2.SchussSpeicher08.CopyTo(Player2.SchussSpeicher09, 0);
            Player2.SchussSpeicher07.CopyTo(Player2.SchussSpeicher08, 0);
            Player2.SchussSpeicher06.CopyTo(Player2.SchussSpeicher07, 0);
            Player2.SchussSpeicher05.CopyTo(Player2.SchussSpeicher06, 0);
            Player2.SchussSpeicher04.CopyTo(Player2.SchussSpeicher05, 0);
            Player2.SchussSpeicher03.CopyTo(Player2.SchussSpeicher04, 0);
            Player2.SchussSpeicher02.CopyTo(Player2.SchussSpeicher03, 0);
            Player2.SchussSpeicher01.CopyTo(Player2.SchussSpeicher02, 0);
            this.SchussSpeicher10Anzahl = this.SchussSpeicher09Anzahl;
            this.SchussSpeicher09Anzahl = this.SchussSpeicher08Anzahl;
            this.SchussSpeicher08Anzahl = this.SchussSpeicher07Anzahl;
            this.SchussSpeicher07Anzahl = this.SchussSpeicher06Anzahl;
            this.SchussSpeicher06Anzahl = this.SchussSpeicher05Anzahl;
            this.SchussSpeicher05Anzahl = this.SchussSpeicher04Anzahl;
            this.SchussSpeicher04Anzahl = this.SchussSpeicher03Anzahl;
            this.SchussSpeicher03Anzahl = this.SchussSpeicher02Anzahl;
            this.SchussSpeicher02Anzahl = this.SchussSpeicher01Anzahl;
            this.SchussSpeicher01Anzahl = 0;
            int zielPosition = 0;
            int zeiger02 = 0;
            int differenz = (this.SchussSpeicher02Anzahl - this.SchussSpeicher00Anzahl);
            int uebersprungen = 0;
            this.ResetSchussSpeicher(1);
            for (int index = 0; Player2.SchussSpeicher00[index - uebersprungen] != 0; index++)
            {
                int quelle = index - uebersprungen;
                if (this.SchussSpeicher02AbHierLeer(zeiger02))
                {
                    this.SetzeSchussSpeicher(1, zielPosition, Player2.SchussSpeicher00[quelle], Player2.SchussSpeicher00_X[quelle], Player2.SchussSpeicher00_Y[quelle], Player2.SchussSpeicher00_VonSchiff[quelle]);
                    this.SchussSpeicher01Anzahl++;
                }
                else
                {
                    switch (Player2.SchussSpeicher02[zeiger02])
                    {
                        case 0:
                        {
                            if (this.SchussSpeicher02Anzahl >= this.SchussSpeicher00Anzahl)
                            {
                                // Blank shot slots are written with VonSchiff true, which matches
                                // what ResetSchussSpeicher leaves.
                                this.SetzeSchussSpeicher(1, zielPosition, 0, 0, 0, true);
                                uebersprungen++;
                            }
                            else if (differenz < 0)
                            {
                                this.SetzeSchussSpeicher(1, zielPosition, Player2.SchussSpeicher00[quelle], Player2.SchussSpeicher00_X[quelle], Player2.SchussSpeicher00_Y[quelle], Player2.SchussSpeicher00_VonSchiff[quelle]);
                                differenz++;
                                this.SchussSpeicher01Anzahl++;
                            }
                            else
                            {
                                this.SetzeSchussSpeicher(1, zielPosition, 0, 0, 0, true);
                                uebersprungen++;
                            }
                            break;
                        }
                        case 0x63:
                        {
                            if (Player2.SchussSpeicher00[quelle] == 0x63)
                            {
                                Player2.SchussSpeicher01[zielPosition] = 0x63;
                            }
                            else if (this.SchussSpeicher02Anzahl >= this.SchussSpeicher00Anzahl)
                            {
                                this.SetzeSchussSpeicher(1, zielPosition, 0, 0, 0, true);
                                uebersprungen++;
                            }
                            else if (differenz < 0)
                            {
                                this.SetzeSchussSpeicher(1, zielPosition, Player2.SchussSpeicher00[quelle], Player2.SchussSpeicher00_X[quelle], Player2.SchussSpeicher00_Y[quelle], Player2.SchussSpeicher00_VonSchiff[quelle]);
                                differenz++;
                                this.SchussSpeicher01Anzahl++;
                            }
                            else
                            {
                                this.SetzeSchussSpeicher(1, zielPosition, 0, 0, 0, true);
                                uebersprungen++;
                            }
                            break;
                        }
                        default:
                        {
                            this.SetzeSchussSpeicher(1, zielPosition, Player2.SchussSpeicher00[quelle], Player2.SchussSpeicher00_X[quelle], Player2.SchussSpeicher00_Y[quelle], Player2.SchussSpeicher00_VonSchiff[quelle]);
                            this.SchussSpeicher01Anzahl++;
                            break;
                        }
                    }
                }
                zeiger02++;
                // Target slots stop advancing at 5, so any further entries overwrite slot 5.
                if (zielPosition < 5)
                {
                    zielPosition++;
                }
            }
            Player2.SchussSpeicher00.CopyTo(Player2.SchussSpeicher00Info, 0);
            this.ResetSchussSpeicher(0);
            this.SchussSpeicher00Anzahl = 0;
        }

        /// <summary>
        /// Store 0 appends at Objektspeicher00Zaehler, stores SpeicherPosition as the entry value
        /// and ignores SpeicherPositionIn00. Store 1 writes at slot SpeicherPosition with
        /// SpeicherPositionIn00 as the value, and other store numbers do nothing. Example: the
        /// third asteroid of a frame, after one explosion, lands at index 3 with value 3.
        /// </summary>
        public void SetzeObjektspeicher(int ObjektspeicherNr, int SpeicherPosition, int SpeicherPositionIn00, int X, int Y, int Typ, int Groesse)
        {
            switch (ObjektspeicherNr)
            {
                case 0:
                {
                    Player2.Objektspeicher00[this.Objektspeicher00Zaehler] = SpeicherPosition;
                    Player2.Objektspeicher00_X[this.Objektspeicher00Zaehler] = X;
                    Player2.Objektspeicher00_Y[this.Objektspeicher00Zaehler] = Y;
                    Player2.Objektspeicher00_Groesse[this.Objektspeicher00Zaehler] = Groesse;
                    Player2.Objektspeicher00_Typ[this.Objektspeicher00Zaehler] = Typ;
                    this.Objektspeicher00Zaehler++;
                    break;
                }
                case 1:
                {
                    Player2.Objektspeicher01[SpeicherPosition] = SpeicherPositionIn00;
                    Player2.Objektspeicher01_X[SpeicherPosition] = X;
                    Player2.Objektspeicher01_Y[SpeicherPosition] = Y;
                    Player2.Objektspeicher01_Groesse[SpeicherPosition] = Groesse;
                    Player2.Objektspeicher01_Typ[SpeicherPosition] = Typ;
                    break;
                }
            }
        }

        /// <summary>
        /// Store 0 appends a shot at SchussSpeicher00Zaehler with SpeicherPosition as its value and
        /// ignores the VonSchiff argument. Store 1 writes every field at slot SpeicherPosition, and
        /// other numbers do nothing.
        /// </summary>
        public void SetzeSchussSpeicher(int SchussSpeicherNr, int SpeicherPosition, int SpeicherPositionIn00, int X, int Y, bool VonSchiff)
        {
            switch (SchussSpeicherNr)
            {
                case 0:
                {
                    Player2.SchussSpeicher00[this.SchussSpeicher00Zaehler] = SpeicherPosition;
                    Player2.SchussSpeicher00_X[this.SchussSpeicher00Zaehler] = X;
                    Player2.SchussSpeicher00_Y[this.SchussSpeicher00Zaehler] = Y;
                    this.SchussSpeicher00Zaehler++;
                    // A new shot keeps the true left by the reset unless a UFO was seen in the
                    // previous frame. In that case each type-5 slot of store 01 compares the
                    // squared distance from the shot to that slot with the distance to
                    // SchiffPositionX/Y, and the last such slot decides; a tie counts as a UFO
                    // shot. Store 01 still holds the previous frame here, and the ship position is
                    // this frame's only if the ship's vectors came earlier in the packet.
                    for (int objekt = 0; objekt < Player2.MAX_OBJEKTE; objekt++)
                    {
                        if (this.UFOLetztesFrame && (Player2.Objektspeicher01_Typ[objekt] == 5))
                        {
                            double ufoDeltaX = Player2.Objektspeicher01_X[objekt] - X;
                            double ufoDeltaY = Player2.Objektspeicher01_Y[objekt] - Y;
                            double abstandUfo = Math.Pow(ufoDeltaX, 2) + Math.Pow(ufoDeltaY, 2);
                            double schiffDeltaX = this.SchiffPositionX - X;
                            double schiffDeltaY = this.SchiffPositionY - Y;
                            double abstandSchiff = Math.Pow(schiffDeltaX, 2) + Math.Pow(schiffDeltaY, 2);
                            if (abstandSchiff < abstandUfo)
                            {
                                // SchussSpeicher00Zaehler has already advanced, so the new shot
                                // sits at Zaehler - 1.
                                Player2.SchussSpeicher00_VonSchiff[this.SchussSpeicher00Zaehler - 1] = true;
                            }
                            else
                            {
                                Player2.SchussSpeicher00_VonSchiff[this.SchussSpeicher00Zaehler - 1] = false;
                            }
                        }
                    }
                    break;
                }
                case 1:
                {
                    Player2.SchussSpeicher01[SpeicherPosition] = SpeicherPositionIn00;
                    Player2.SchussSpeicher01_X[SpeicherPosition] = X;
                    Player2.SchussSpeicher01_Y[SpeicherPosition] = Y;
                    Player2.SchussSpeicher01_VonSchiff[SpeicherPosition] = VonSchiff;
                    break;
                }
            }
        }

        /// <summary>
        /// Shifts only the X and Y arrays down one store, oldest first. Store 10's old positions
        /// are dropped, and store 01's positions stay in place for PushObjektspeicher to overwrite.
        /// </summary>
        public void PushObjektspeicherPositionen()
        {
            Player2.Objektspeicher09_X.CopyTo(Player2.Objektspeicher10_X, 0);
            Player2.Objektspeicher09_Y.CopyTo(Player2.Objektspeicher10_Y, 0);
            Player2.Objektspeicher08_X.CopyTo(Player2.Objektspeicher09_X, 0);
            Player2.Objektspeicher08_Y.CopyTo(Player2.Objektspeicher09_Y, 0);
            Player2.Objektspeicher07_X.CopyTo(Player2.Objektspeicher08_X, 0);
            Player2.Objektspeicher07_Y.CopyTo(Player2.Objektspeicher08_Y, 0);
            Player2.Objektspeicher06_X.CopyTo(Player2.Objektspeicher07_X, 0);
            Player2.Objektspeicher06_Y.CopyTo(Player2.Objektspeicher07_Y, 0);
            Player2.Objektspeicher05_X.CopyTo(Player2.Objektspeicher06_X, 0);
            Player2.Objektspeicher05_Y.CopyTo(Player2.Objektspeicher06_Y, 0);
            Player2.Objektspeicher04_X.CopyTo(Player2.Objektspeicher05_X, 0);
            Player2.Objektspeicher04_Y.CopyTo(Player2.Objektspeicher05_Y, 0);
            Player2.Objektspeicher03_X.CopyTo(Player2.Objektspeicher04_X, 0);
            Player2.Objektspeicher03_Y.CopyTo(Player2.Objektspeicher04_Y, 0);
            Player2.Objektspeicher02_X.CopyTo(Player2.Objektspeicher03_X, 0);
            Player2.Objektspeicher02_Y.CopyTo(Player2.Objektspeicher03_Y, 0);
            Player2.Objektspeicher01_X.CopyTo(Player2.Objektspeicher02_X, 0);
            Player2.Objektspeicher01_Y.CopyTo(Player2.Objektspeicher02_Y, 0);
        }

        /// <summary>
        /// Same shift for shot positions and their VonSchiff flags.
        /// </summary>
        public void PushSchussSpeicherPositionen()
        {
            Player2.SchussSpeicher09_X.CopyTo(Player2.SchussSpeicher10_X, 0);
            Player2.SchussSpeicher09_Y.CopyTo(Player2.SchussSpeicher10_Y, 0);
            Player2.SchussSpeicher09_VonSchiff.CopyTo(Player2.SchussSpeicher10_VonSchiff, 0);
            Player2.SchussSpeicher08_X.CopyTo(Player2.SchussSpeicher09_X, 0);
            Player2.SchussSpeicher08_Y.CopyTo(Player2.SchussSpeicher09_Y, 0);
            Player2.SchussSpeicher08_VonSchiff.CopyTo(Player2.SchussSpeicher09_VonSchiff, 0);
            Player2.SchussSpeicher07_X.CopyTo(Player2.SchussSpeicher08_X, 0);
            Player2.SchussSpeicher07_Y.CopyTo(Player2.SchussSpeicher08_Y, 0);
            Player2.SchussSpeicher07_VonSchiff.CopyTo(Player2.SchussSpeicher08_VonSchiff, 0);
            Player2.SchussSpeicher06_X.CopyTo(Player2.SchussSpeicher07_X, 0);
            Player2.SchussSpeicher06_Y.CopyTo(Player2.SchussSpeicher07_Y, 0);
            Player2.SchussSpeicher06_VonSchiff.CopyTo(Player2.SchussSpeicher07_VonSchiff, 0);
            Player2.SchussSpeicher05_X.CopyTo(Player2.SchussSpeicher06_X, 0);
            Player2.SchussSpeicher05_Y.CopyTo(Player2.SchussSpeicher06_Y, 0);
            Player2.SchussSpeicher05_VonSchiff.CopyTo(Player2.SchussSpeicher06_VonSchiff, 0);
            Player2.SchussSpeicher04_X.CopyTo(Player2.SchussSpeicher05_X, 0);
            Player2.SchussSpeicher04_Y.CopyTo(Player2.SchussSpeicher05_Y, 0);
            Player2.SchussSpeicher04_VonSchiff.CopyTo(Player2.SchussSpeicher05_VonSchiff, 0);
            Player2.SchussSpeicher03_X.CopyTo(Player2.SchussSpeicher04_X, 0);
            Player2.SchussSpeicher03_Y.CopyTo(Player2.SchussSpeicher04_Y, 0);
            Player2.SchussSpeicher03_VonSchiff.CopyTo(Player2.SchussSpeicher04_VonSchiff, 0);
            Player2.SchussSpeicher02_X.CopyTo(Player2.SchussSpeicher03_X, 0);
            Player2.SchussSpeicher02_Y.CopyTo(Player2.SchussSpeicher03_Y, 0);
            Player2.SchussSpeicher02_VonSchiff.CopyTo(Player2.SchussSpeicher03_VonSchiff, 0);
            Player2.SchussSpeicher01_X.CopyTo(Player2.SchussSpeicher02_X, 0);
            Player2.SchussSpeicher01_Y.CopyTo(Player2.SchussSpeicher02_Y, 0);
            Player2.SchussSpeicher01_VonSchiff.CopyTo(Player2.SchussSpeicher02_VonSchiff, 0);
        }

        /// <summary>
        /// Wraps a value into -512 to 511 in whole steps of 0x400 (1024). Examples: 600 becomes
        /// -424 and -700 becomes 324.
        /// </summary>
        public int NormalisierenX(int WertX)
        {
            while (WertX < -512)
            {
                WertX += 0x400;
            }
            while (WertX > 0x1ff)
            {
                WertX -= 0x400;
            }
            return WertX;
        }

        /// <summary>
        /// Wraps a value into -384 to 383 in steps of 0x300 (768); 500 becomes -268.
        /// </summary>
        public int NormalisierenY(int WertY)
        {
            while (WertY < -384)
            {
                WertY += 0x300;
            }
            while (WertY > 0x17f)
            {
                WertY -= 0x300;
            }
            return WertY;
        }

        /// <summary>
        /// Moves a store 01 slot's position one motion step ahead and truncates toward zero; with
        /// zero motion the position is unchanged. Example: (100, 200) with motion (3.5, -2.5) gives
        /// (103, 197). The slot index must be below MAX_OBJEKTE.
        /// </summary>
        public void ObjektSchussSchnittpunkt(int ObjektSpeicherPosition)
        {
            double geschwindigkeitX = Player2.ObjektPPF_X[ObjektSpeicherPosition];
            double geschwindigkeitY = Player2.ObjektPPF_Y[ObjektSpeicherPosition];
            int schnittpunktX = Player2.Objektspeicher01_X[ObjektSpeicherPosition];
            int schnittpunktY = Player2.Objektspeicher01_Y[ObjektSpeicherPosition];
            if ((geschwindigkeitY != 0.0) || (geschwindigkeitX != 0.0))
            {
                schnittpunktX = (int) (schnittpunktX + geschwindigkeitX);
                schnittpunktY = (int) (schnittpunktY + geschwindigkeitY);
            }
            this.ObjektSchussSchnittpunktX = schnittpunktX;
            this.ObjektSchussSchnittpunktY = schnittpunktY;
        }

        /// <summary>
        /// Adds a turn to a heading index and wraps the sum into 0 to 255 in steps of 256, for a
        /// change of any size. Examples: 250 + 10 gives 4, and 3 - 5 gives 254.
        /// </summary>
        public int SchiffRichtungIndexDrehung(int Aenderung, int SRIndex)
        {
            int index = SRIndex + Aenderung;
            while (index >= 0x100)
            {
                index -= 0x100;
            }
            while (index < 0)
            {
                index += 0x100;
            }
            return index;
        }

        /// <summary>
        /// Allows fire only when no shot was marked for the previous frame, and on success marks
        /// the current frame; a refusal changes no state.
        /// </summary>
        public bool FeuerFreigabe()
        {
            if (this.SchussLetztesFrame)
            {
                return false;
            }
            this.SchussDiesesFrame = true;
            return true;
        }

        /// <summary>
        /// Stores one radar item at index ObjektElement, with Y mirrored as 0x2ff - Y (767 - Y), so
        /// Y 100 is stored as 667. Callers pass ObjektRadarElement++, which has to stay below
        /// MAX_RADAROBJEKTE (200).
        /// </summary>
        public void SetzeObjektRadar(int Objekt, int ObjektX, int ObjektY, int ObjektTyp, int ObjektSkalierung, int ObjektElement)
        {
            Player2.ObjektRadar[ObjektElement] = Objekt;
            Player2.ObjektRadarX[ObjektElement] = ObjektX;
            Player2.ObjektRadarY[ObjektElement] = 0x2ff - ObjektY;
            Player2.ObjektRadarTyp[ObjektElement] = ObjektTyp;
            Player2.ObjektRadarSkalierung[ObjektElement] = ObjektSkalierung;
        }

        /// <summary>
        /// Returns the smallest squared distance from the ship to any store 01 shot whose VonSchiff
        /// flag is false, or 0x3d0900 (4,000,000) when there is none. Slots left empty by a reset
        /// or blanked by PushSchussSpeicher carry true and are skipped. Example: a UFO shot 30
        /// units right of and 40 above the ship gives 2500.
        /// </summary>
        public int min_dist_UfoSchuss()
        {
            int minimum = 0x3d0900;
            for (int schuss = 0; schuss < Player2.MAX_SCHUESSE; schuss++)
            {
                if (Player2.SchussSpeicher01_VonSchiff[schuss])
                {
                    continue;
                }
                double deltaX = Player2.SchussSpeicher01_X[schuss] - this.SchiffPositionX;
                double deltaY = Player2.SchussSpeicher01_Y[schuss] - this.SchiffPositionY;
                int abstand = (int) ((Math.Pow(deltaX, 2) + Math.Pow(deltaY, 2)));
                if (abstand < minimum)
                {
                    minimum = abstand;
                }
            }
            return minimum;
        }

        /// <summary>
        /// Decodes one frame packet as a sequence of 16-bit vector instructions and records
        /// asteroids, the UFO, explosions, characters, shots and the ship. Results go to the
        /// GameStatus slots, the radar arrays and stores Objektspeicher00 and SchussSpeicher00,
        /// which PushObjektspeicher and PushSchussSpeicher then take over. The packet is read in
        /// place through a pointer across sizeof(FramePacket) bytes.
        /// </summary>
        public unsafe void InterpretScreen(FramePacket* packet, GameStatus* game)
        {
            // Position and scale carry over between instructions: each position instruction
            // (opcode 10) sets them for every object and vector decoded after it.
            int posY = 0;
            int posX = 0;
            int skalierung = 0;
            int letzterVektorX = 0;
            int letzterVektorY = 0;
            int schiffErkennung = 0;
            ushort* vektorRam = (ushort*) packet;
            int vektorRamWorte = sizeof(FramePacket) / sizeof(ushort);
            // The previous frame's UFO flag is saved before it is cleared, since
            // SetzeSchussSpeicher reads it while this frame's shots are parsed.
            this.UFOLetztesFrame = this.UFODiesesFrame;
            this.UFODiesesFrame = false;
            this.ObjektRadarElement = 0;
            // Write counters restart at 0 each frame; the matching Anzahl counts are cleared by
            // the Push methods, not here.
            this.Objektspeicher00Zaehler = 0;
            this.SchussSpeicher00Zaehler = 0;
            // This call comes before the header check, so it runs even for a packet that is then
            // ignored.
            Module1.ResetGameStatus(game);
            // Unless the packet's second byte is 0xe0 or 0xe2, nothing is decoded.
            if ((((byte*) packet)[1] != 0xe0) && (((byte*) packet)[1] != 0xe2))
            {
                return;
            }
            // Word 0 contains the checked byte and is not decoded. The loop condition keeps index
            // + 1 inside the packet, since two-word instructions read the following word.
            int index = 1;
            while ((index + 1) < vektorRamWorte)
            {
                // The top four bits of a word select the instruction.
                int opcode = vektorRam[index] >> 12;
                switch (opcode)
                {
                    case 10:
                    {
                        // Y is the low 10 bits of the first word minus 0x80 (128), X is the low 10
                        // bits of the second word, and the scale is the second word's top four
                        // bits. Example: 0xA1F4 and 0xE0C8 give Y 372, X 200 and scale 14.
                        posY = (vektorRam[index] & 0x3ff) - 0x80;
                        posX = vektorRam[index + 1] & 0x3ff;
                        skalierung = vektorRam[index + 1] >> 12;
                        break;
                    }
                    case 11:
                    case 13:
                    case 14:
                    {
                        // Opcodes 11, 13 and 14 add one radar item with value 0x24 and end
                        // decoding, so everything after them in the packet is ignored.
                        this.SetzeObjektRadar(0x24, 0, 0, 9, skalierung, this.ObjektRadarElement++);
                        return;
                    }
                    case 12:
                    {
                        // Opcode 12 carries a subroutine address in its low 12 bits. The address
                        // is checked against the asteroid table, two single addresses, the
                        // explosion table and the character table, in that order, and an address
                        // in none of them is skipped.
                        int adresse = vektorRam[index] & 0xfff;
                        // IndexOf returns -1 on a miss, so asteroidTyp is 0 for a non-asteroid and
                        // 1 to 4 otherwise.
                        int asteroidTyp = Array.IndexOf(Player2.AsteroidAdressen, adresse) + 1;
                        int explosion = Array.IndexOf(Player2.ExplosionAdressen, adresse);
                        int zeichen = Array.IndexOf(Player2.ZeichenAdressen, adresse);
                        if (asteroidTyp > 0)
                        {
                            int* asteroidAnzahl = &game->AsteroidAnzahl;
                            // At most 100 asteroids are written, one for each slot of GameStatus.
                            // Past that limit the radar and the object store still receive the
                            // entry.
                            if ((*asteroidAnzahl >= 0) && (*asteroidAnzahl < (sizeof(AsteroidPlaetze)/sizeof(Asteroid))))
                            {
                                Asteroid* asteroid = &game->Asteroiden[*asteroidAnzahl];
                                (*asteroidAnzahl)++;
                                Module1.SetzeAsteroid(asteroid, posX, posY, asteroidTyp, skalierung);
                            }
                            // Asteroids and the UFO are numbered by raising Objektspeicher00Anzahl
                            // first, so the first of a frame gets value 1. That value becomes the
                            // entry, and the 0x3e7 argument is ignored for store 00.
                            this.SetzeObjektRadar(asteroidTyp, posX, posY, asteroidTyp, skalierung, this.ObjektRadarElement++);
                            this.Objektspeicher00Anzahl++;
                            this.SetzeObjektspeicher(0, this.Objektspeicher00Anzahl, 0x3e7, posX, posY, asteroidTyp, skalierung);
                        }
                        else if (adresse == 0x929)
                        {
                            // Address 0x929 is handled as the UFO: it fills the UFO fields of
                            // GameStatus, sets UFODiesesFrame and is stored as type 5, the type
                            // that SetzeSchussSpeicher looks for.
                            game->UfoVorhanden = true;
                            this.UFODiesesFrame = true;
                            game->UfoX = posX;
                            game->UfoY = posY;
                            game->UfoGroesse = skalierung;
                            this.SetzeObjektRadar(5, posX, posY, 1, skalierung, this.ObjektRadarElement++);
                            this.Objektspeicher00Anzahl++;
                            this.SetzeObjektspeicher(0, this.Objektspeicher00Anzahl, 0x3e7, posX, posY, 5, skalierung);
                        }
                        else if (adresse == 0xa6d)
                        {
                            // This address produces only a radar item with value 9.
                            this.SetzeObjektRadar(9, posX, posY, 9, skalierung, this.ObjektRadarElement++);
                        }
                        else if (explosion >= 0)
                        {
                            // Explosions get radar values 50 to 53 and enter store 00 with entry
                            // value 0x63 without raising the count; PushObjektspeicher treats that
                            // marker specially.
                            this.SetzeObjektRadar(50 + explosion, posX, posY, 8, skalierung, this.ObjektRadarElement++);
                            this.SetzeObjektspeicher(0, 0x63, 0x3e7, posX, posY, 50 + explosion, skalierung);
                        }
                        else if (zeichen >= 0)
                        {
                            // Characters reach only the radar, as values 10 to 45.
                            this.SetzeObjektRadar(10 + zeichen, posX, posY, 9, skalierung, this.ObjektRadarElement++);
                        }
                        break;
                    }
                    case 15:
                    {
                        // Opcode 15 is a one-word instruction with no effect here.
                        break;
                    }
                    default:
                    {
                        // Opcodes 0 to 9 are vectors. Each axis has 10 bits of magnitude with bit
                        // 0x400 as its sign, and the top four bits of the second word are the
                        // brightness. Example: 0x0405 gives Y -5.
                        int vektorY = vektorRam[index] & 0x3ff;
                        if ((vektorRam[index] & 0x400) != 0)
                        {
                            vektorY = -vektorY;
                        }
                        int vektorX = vektorRam[index + 1] & 0x3ff;
                        if ((vektorRam[index + 1] & 0x400) != 0)
                        {
                            vektorX = -vektorX;
                        }
                        int helligkeit = vektorRam[index + 1] >> 12;
                        // A zero-length vector at brightness 15 is taken as a shot at the current
                        // position.
                        if (((vektorX == 0) && (vektorY == 0)) && (helligkeit == 15))
                        {
                            int* schussAnzahl = &game->SchussAnzahl;
                            // At most 6 shots are written, one for each slot of GameStatus. The
                            // radar and the shot store receive the entry either way.
                            if ((*schussAnzahl >= 0) && (*schussAnzahl < (sizeof(SchussPlaetze)/sizeof(Shot))))
                            {
                                Shot* schuss = &game->Schuesse[*schussAnzahl];
                                (*schussAnzahl)++;
                                Module1.SetzeSchuss(schuss, posX, posY);
                            }
                            this.SetzeObjektRadar(6, posX, posY, 1, skalierung, this.ObjektRadarElement++);
                            this.SchussSpeicher00Anzahl++;
                            // Shots are numbered like asteroids, from 1 in each frame, through
                            // SchussSpeicher00Anzahl.
                            this.SetzeSchussSpeicher(0, this.SchussSpeicher00Anzahl, 0x3e7, posX, posY, true);
                            // Only the first shot seen while a calibration shot is requested is
                            // recorded; clearing the flag keeps later shots in the frame from
                            // replacing it.
                            if (this.SchiffRichtungKalibrieren && this.SchiffRichtungBraucheKalibrierfeuer)
                            {
                                this.SchiffRichtungBraucheKalibrierfeuer = false;
                                this.SchiffRichtungKalibrierfeuerX = posX;
                                this.SchiffRichtungKalibrierfeuerY = posY;
                            }
                        }
                        // The ship is recognised from two opcode-6 vectors in a row at brightness
                        // 12, both with non-zero components. The first is remembered, and the
                        // second reports the ship at the current position with direction equal to
                        // the first vector minus the second. Example: (-5, 10) then (3, 2) gives
                        // (-8, 8). Afterwards schiffErkennung is 2, and no further ship is
                        // detected this frame.
                        if (((opcode == 6) && (helligkeit == 12)) && ((vektorX != 0) && (vektorY != 0)))
                        {
                            switch (schiffErkennung)
                            {
                                case 0:
                                {
                                    letzterVektorX = vektorX;
                                    letzterVektorY = vektorY;
                                    schiffErkennung++;
                                    break;
                                }
                                case 1:
                                {
                                    game->SchiffVorhanden = true;
                                    game->SchiffX = posX;
                                    game->SchiffY = posY;
                                    game->SchiffRichtungX = letzterVektorX - vektorX;
                                    game->SchiffRichtungY = letzterVektorY - vektorY;
                                    this.SchiffPositionX = posX;
                                    this.SchiffPositionY = posY;
                                    this.SchiffRichtungWeitX = letzterVektorX - vektorX;
                                    this.SchiffRichtungWeitY = letzterVektorY - vektorY;
                                    // The heading point uses the tracked SchiffRichtungIndex, not
                                    // the measured vectors.
                                    this.SchiffRichtungSetzen(this.SchiffPositionX, this.SchiffPositionY, this.SchiffRichtungIndex);
                                    schiffErkennung++;
                                    this.SetzeObjektRadar(0, posX, posY, 1, skalierung, this.ObjektRadarElement++);
                                    break;
                                }
                            }
                        }
                        else if (schiffErkennung == 1)
                        {
                            // Any other vector between the first and second match discards the
                            // first; non-vector instructions in between do not.
                            schiffErkennung = 0;
                        }
                        break;
                    }
                }
                // Opcodes up to 10 take two words and advance by two, while 12 and 15 advance by
                // one; 11, 13 and 14 have already returned.
                if (opcode <= 10)
                {
                    index++;
                }
                if (opcode != 14)
                {
                    index++;
                }
            }
        }

        /// <summary>
        /// Sets the size constants and the heading table and allocates every static array before
        /// any instance exists. All arrays in one store family share one length, which the
        /// whole-array copies in the Copy and Push methods depend on.
        /// </summary>
        static Player2()
        {
            // Shots are predicted for 70 steps, shot stores hold 7 slots, object stores hold 0x37
            // (55) and the radar holds 200 items; LATENZPAKETE is 0x3e8 (1000).
            Player2.LEBENSDAUER_SCHUSS = 70;
            Player2.MAX_SCHUESSE = 7;
            Player2.MAX_OBJEKTE = 0x37;
            Player2.MAX_RADAROBJEKTE = 200;
            Player2.LATENZPAKETE = 0x3e8;
            // 256 heading angles in degrees. Neighbouring entries differ by roughly 4.2 degrees
            // and wrap past 360 after index 85 and after index 170, so the table sweeps about
            // three full turns; index 0 is 0.0, 64 is 270.0, 128 is 180.0 and 192 is 90.0.
            Player2.SchiffRichtungWinkelListe = new double[]
            {
                0.0, 3.6, 8.2, 12.7, 16.5, 21.2, 25.2, 29.5, 33.5, 37.8, 41.7, 46.2, 50.8, 55.3, 59.4, 63.4,
                67.5, 71.6, 76.1, 79.9, 84.5, 89.1, 92.8, 97.2, 101.8, 105.5, 110.2, 114.1, 118.1, 122.8, 126.7, 131.1,
                135.0, 139.4, 143.3, 147.9, 151.9, 156.6, 160.7, 164.5, 169.2, 172.8, 177.3, 181.9, 185.5, 189.9, 194.5, 198.2,
                203.0, 206.9, 211.0, 215.4, 220.0, 223.8, 227.5, 232.2, 235.9, 240.3, 245.1, 248.8, 252.7, 257.3, 261.1, 265.6,
                270.0, 273.6, 278.2, 282.7, 286.5, 291.2, 295.0, 299.0, 303.5, 307.8, 311.7, 316.2, 320.0, 324.5, 328.6, 332.7,
                336.6, 341.6, 345.3, 349.9, 354.5, 358.1, 2.8, 7.2, 11.0, 15.5, 19.3, 23.4, 28.1, 32.8, 36.7, 40.6,
                45.0, 49.4, 53.3, 57.2, 61.9, 66.6, 70.7, 74.5, 79.0, 82.8, 87.2, 91.9, 95.5, 100.1, 104.7, 108.4,
                113.4, 117.3, 121.4, 125.6, 130.0, 133.8, 138.3, 142.2, 146.5, 151.0, 155.0, 158.8, 163.6, 167.3, 171.8, 176.6,
                180.0, 184.4, 188.9, 192.7, 197.3, 201.2, 205.0, 209.7, 214.2, 217.8, 222.5, 226.2, 230.0, 234.6, 239.0, 243.1,
                247.0, 251.8, 255.5, 260.1, 264.5, 268.1, 272.7, 277.2, 280.8, 285.5, 289.3, 293.4, 298.1, 302.2, 306.7, 310.6,
                315.0, 318.9, 323.3, 327.2, 331.9, 335.9, 339.8, 344.5, 348.2, 352.8, 357.2, 0.9, 5.5, 10.1, 13.9, 18.4,
                22.5, 26.6, 30.6, 34.7, 39.2, 43.8, 48.3, 52.2, 56.5, 60.5, 64.7, 68.8, 73.5, 77.3, 81.8, 86.4,
                90.0, 94.5, 98.9, 102.7, 107.3, 111.2, 115.3, 120.2, 124.2, 127.8, 132.5, 136.1, 140.8, 145.3, 149.8, 153.9,
                157.9, 161.8, 166.3, 170.1, 174.3, 179.1, 182.9, 187.2, 191.5, 195.6, 200.3, 204.1, 208.1, 212.1, 216.6, 221.0,
                225.0, 228.9, 233.3, 237.8, 241.9, 245.9, 249.8, 254.5, 258.4, 262.8, 267.3, 270.9, 275.5, 279.9, 283.7, 288.2,
                292.1, 296.1, 300.2, 304.7, 309.2, 313.8, 317.5, 322.2, 325.8, 329.8, 334.7, 338.8, 342.7, 347.2, 351.1, 355.5
            };
            // Same length as the degree table (256); the instance constructor fills it.
            Player2.SchiffRichtungWinkelRadListe = new double[Player2.SchiffRichtungWinkelListe.Length];
            Player2.LatenzSyncLinksListe = new bool[Player2.LATENZPAKETE];
            Player2.LatenzSyncPaketListe = new int[Player2.LATENZPAKETE];
            Player2.ObjektRadar = new int[Player2.MAX_RADAROBJEKTE];
            Player2.ObjektRadarX = new int[Player2.MAX_RADAROBJEKTE];
            Player2.ObjektRadarY = new int[Player2.MAX_RADAROBJEKTE];
            Player2.ObjektRadarTyp = new int[Player2.MAX_RADAROBJEKTE];
            Player2.ObjektRadarSkalierung = new int[Player2.MAX_RADAROBJEKTE];
            Player2.Objektspeicher00 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher00Info = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher01 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher02 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher03 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher04 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher05 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher06 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher07 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher08 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher09 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher10 = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher00_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher00_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher01_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher01_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher02_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher02_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher03_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher03_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher04_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher04_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher05_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher05_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher06_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher06_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher07_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher07_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher08_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher08_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher09_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher09_Y = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher10_X = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher10_Y = new int[Player2.MAX_OBJEKTE];
            Player2.ObjektPPF_X = new float[Player2.MAX_OBJEKTE];
            Player2.ObjektPPF_Y = new float[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher00_Groesse = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher00_Typ = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher01_Groesse = new int[Player2.MAX_OBJEKTE];
            Player2.Objektspeicher01_Typ = new int[Player2.MAX_OBJEKTE];
            Player2.SchussSpeicher00 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher00Info = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher01 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher02 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher03 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher04 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher05 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher06 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher07 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher08 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher09 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher10 = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher00_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher00_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher01_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher01_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher02_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher02_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher03_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher03_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher04_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher04_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher05_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher05_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher06_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher06_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher07_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher07_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher08_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher08_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher09_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher09_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher10_X = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher10_Y = new int[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher00_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher01_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher02_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher03_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher04_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher05_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher06_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher07_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher08_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher09_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussSpeicher10_VonSchiff = new bool[Player2.MAX_SCHUESSE];
            Player2.SchussPPF_X = new float[Player2.MAX_SCHUESSE];
            Player2.SchussPPF_Y = new float[Player2.MAX_SCHUESSE];
            // Sized by LEBENSDAUER_SCHUSS, which therefore has to be set above this line.
            Player2.SchussZukunftX = new int[Player2.LEBENSDAUER_SCHUSS];
            Player2.SchussZukunftY = new int[Player2.LEBENSDAUER_SCHUSS];
        }
    }
}
