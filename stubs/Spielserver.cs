// STAND-IN: not the real game server. The program plays against the arcade game in an emulator
// with a network patch, which can't be had here. This small console program takes its place on
// UDP so that the program can be started and watched: a plain scene of a ship, asteroids and a
// saucer, drawn into vector RAM the way Player2.InterpretScreen decodes it.
namespace AsteroidsAutopilot.Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    /// <summary>
    /// Started as Spielserver [address] [port], 127.0.0.1 and 1979 by default. Answers each keys
    /// packet ("ctmame", keys, ping) with one frame of 1026 bytes, at most 60 a second.
    /// </summary>
    public static class Spielserver
    {
        private class Objekt
        {
            public double X;
            public double Y;
            public double GeschwindigkeitX;
            public double GeschwindigkeitY;
            public int Adresse;
            public int Skalierung;
            public int Alter;
        }

        private static readonly int[] AsteroidAdressen = new int[] { 0x8f3, 0x8ff, 0x90d, 0x91a };
        private static readonly int[] ExplosionAdressen = new int[] { 0x880, 0x896, 0x8b5, 0x8d0 };
        private const int LEBENSDAUER_SCHUSS = 40;
        private const int LEBENSDAUER_EXPLOSION = 24;
        private const int WARTEZEIT_SCHIFF = 120;

        private static readonly Random Zufall = new Random(1979);
        private static readonly List<Objekt> Asteroiden = new List<Objekt>();
        private static readonly List<Objekt> Schiffsschuesse = new List<Objekt>();
        private static readonly List<Objekt> Ufoschuesse = new List<Objekt>();
        private static readonly List<Objekt> Explosionen = new List<Objekt>();
        private static Objekt Ufo;
        private static bool SchiffVorhanden = true;
        private static double SchiffX = 512;
        private static double SchiffY = 384;
        private static int SchiffRichtung = 64;
        private static int SchiffWartezeit;
        private static int Frame;
        private static int Getroffen;
        private static int Hyperspruenge;
        private static int SchiffeVerloren;

        public static void Main(string[] args)
        {
            IPAddress adresse = IPAddress.Parse((args.Length > 0) ? args[0] : "127.0.0.1");
            int port = (args.Length > 1) ? int.Parse(args[1], CultureInfo.InvariantCulture) : 1979;
            using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Bind(new IPEndPoint(adresse, port));
                Console.WriteLine("game server stand-in on " + adresse + ":" + port);
                byte[] tasten = new byte[8];
                byte[] bild = new byte[1026];
                EndPoint absender = new IPEndPoint(IPAddress.Any, 0);
                Stopwatch uhr = Stopwatch.StartNew();
                double naechsterFrame = 0.0;
                while (true)
                {
                    if (socket.ReceiveFrom(tasten, ref absender) != 8)
                    {
                        continue;
                    }
                    Spielserver.Schritt(tasten[6]);
                    Spielserver.Zeichnen(bild);
                    bild[1024] = (byte) Spielserver.Frame;
                    bild[1025] = tasten[7];
                    // 60 frames a second, as the game runs.
                    naechsterFrame = Math.Max(naechsterFrame + (1000.0/60.0), uhr.Elapsed.TotalMilliseconds);
                    while (uhr.Elapsed.TotalMilliseconds < naechsterFrame)
                    {
                        Thread.Sleep(1);
                    }
                    socket.SendTo(bild, absender);
                    if ((Spielserver.Frame % 60) == 0)
                    {
                        Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "frame {0}: ship {1} at ({2:0}, {3:0}) heading {4:0.0}, asteroids left {5}, hit {6}, hyperspace jumps {7}, ships lost {8}",
                            Spielserver.Frame, Spielserver.SchiffVorhanden ? "present" : "gone", Spielserver.SchiffX, Spielserver.SchiffY, (Spielserver.SchiffRichtung*360.0)/256.0,
                            Spielserver.Asteroiden.Count, Spielserver.Getroffen, Spielserver.Hyperspruenge, Spielserver.SchiffeVerloren));
                    }
                }
            }
        }

        /// <summary>
        /// Applies the keys (0x01 hyperspace, 0x02 fire, 0x08 right, 0x10 left) and advances the
        /// scene one frame.
        /// </summary>
        private static void Schritt(int tasten)
        {
            Spielserver.Frame++;
            // The thrust key 0x04 is never read in this stub, so the ship moves only by
            // hyperspace, unlike the arcade game, where thrust accelerates it.
            if (Spielserver.SchiffVorhanden)
            {
                // 3 of 256 direction units a frame, left counter-clockwise.
                Spielserver.SchiffRichtung = (Spielserver.SchiffRichtung + (((tasten & 0x10) != 0) ? 3 : 0) - (((tasten & 0x08) != 0) ? 3 : 0)) & 0xff;
                double winkel = (Spielserver.SchiffRichtung*Math.PI)/128.0;
                if (((tasten & 0x02) != 0) && (Spielserver.Schiffsschuesse.Count < 4))
                {
                    Spielserver.Schiffsschuesse.Add(new Objekt { X = Spielserver.SchiffX, Y = Spielserver.SchiffY, GeschwindigkeitX = 8.0*Math.Cos(winkel), GeschwindigkeitY = 8.0*Math.Sin(winkel) });
                }
                // A jump never costs the ship in this stub, whereas in the arcade game it
                // sometimes does.
                if ((tasten & 0x01) != 0)
                {
                    Spielserver.SchiffX = Spielserver.Zufall.Next(100, 924);
                    Spielserver.SchiffY = Spielserver.Zufall.Next(100, 668);
                    Spielserver.Hyperspruenge++;
                }
            }
            else if (--Spielserver.SchiffWartezeit <= 0)
            {
                // Ships come back without end in this stub, unlike the arcade game, which ends
                // after the last ship is lost.
                Spielserver.SchiffVorhanden = true;
                Spielserver.SchiffX = 512;
                Spielserver.SchiffY = 384;
                Spielserver.SchiffRichtung = 64;
            }
            if (Spielserver.Asteroiden.Count == 0)
            {
                // A new wave: big, medium and small asteroids (scale 0, 15 and 14), all moving.
                for (int asteroid = 0; asteroid < 6; asteroid++)
                {
                    Spielserver.Asteroiden.Add(new Objekt
                    {
                        X = Spielserver.Zufall.Next(0, 1024),
                        Y = Spielserver.Zufall.Next(0, 768),
                        GeschwindigkeitX = Spielserver.Zufall.Next(1, 4)*((Spielserver.Zufall.Next(2) == 0) ? -1 : 1),
                        GeschwindigkeitY = Spielserver.Zufall.Next(1, 4)*((Spielserver.Zufall.Next(2) == 0) ? -1 : 1),
                        Adresse = Spielserver.AsteroidAdressen[Spielserver.Zufall.Next(4)],
                        Skalierung = new int[] { 0, 15, 14 }[asteroid % 3]
                    });
                }
            }
            Spielserver.UfoSchritt();
            Spielserver.Bewegen(Spielserver.Asteroiden, int.MaxValue);
            Spielserver.Bewegen(Spielserver.Schiffsschuesse, Spielserver.LEBENSDAUER_SCHUSS);
            Spielserver.Bewegen(Spielserver.Ufoschuesse, 60);
            Spielserver.Bewegen(Spielserver.Explosionen, Spielserver.LEBENSDAUER_EXPLOSION);
            foreach (Objekt schuss in Spielserver.Schiffsschuesse.ToArray())
            {
                Objekt asteroid = Spielserver.Asteroiden.Find(a => Spielserver.Abstand(a, schuss.X, schuss.Y) < ((a.Skalierung == 0) ? 40 : ((a.Skalierung == 15) ? 20 : 10)));
                if (asteroid != null)
                {
                    // A hit asteroid just vanishes in this stub, unlike the arcade game, where a
                    // large or medium asteroid splits into two smaller ones.
                    Spielserver.Asteroiden.Remove(asteroid);
                    Spielserver.Schiffsschuesse.Remove(schuss);
                    Spielserver.Explosionen.Add(new Objekt { X = asteroid.X, Y = asteroid.Y });
                    Spielserver.Getroffen++;
                }
            }
            // Only saucer shots destroy the ship in this stub, whereas in the arcade game
            // colliding with an asteroid or the saucer does too. Ship shots also never hit the
            // saucer here, unlike in the arcade game.
            Objekt treffer = Spielserver.Ufoschuesse.Find(s => Spielserver.Abstand(s, Spielserver.SchiffX, Spielserver.SchiffY) < 20);
            if (Spielserver.SchiffVorhanden && (treffer != null))
            {
                Spielserver.Ufoschuesse.Remove(treffer);
                Spielserver.SchiffVorhanden = false;
                Spielserver.SchiffWartezeit = Spielserver.WARTEZEIT_SCHIFF;
                Spielserver.SchiffeVerloren++;
            }
        }

        /// <summary>
        /// Every ten seconds a saucer crosses the screen at most about 100 units above or below
        /// the ship and fires at it, at most 2 shots at once.
        /// </summary>
        private static void UfoSchritt()
        {
            if ((Spielserver.Ufo == null) && ((Spielserver.Frame % 600) == 0))
            {
                bool vonLinks = Spielserver.Zufall.Next(2) == 0;
                Spielserver.Ufo = new Objekt
                {
                    X = vonLinks ? 0 : 1023,
                    Y = Math.Clamp(Spielserver.SchiffY + Spielserver.Zufall.Next(-100, 101), 0, 767),
                    GeschwindigkeitX = vonLinks ? 4 : -4,
                    Adresse = 0x929,
                    Skalierung = 15
                };
            }
            if (Spielserver.Ufo == null)
            {
                return;
            }
            Spielserver.Ufo.X += Spielserver.Ufo.GeschwindigkeitX;
            if ((Spielserver.Ufo.X < 0) || (Spielserver.Ufo.X > 1023))
            {
                Spielserver.Ufo = null;
                return;
            }
            double abstand = Spielserver.Abstand(Spielserver.Ufo, Spielserver.SchiffX, Spielserver.SchiffY);
            if (Spielserver.SchiffVorhanden && (Spielserver.Ufoschuesse.Count < 2) && ((Spielserver.Frame % 30) == 0))
            {
                Spielserver.Ufoschuesse.Add(new Objekt
                {
                    X = Spielserver.Ufo.X,
                    Y = Spielserver.Ufo.Y,
                    GeschwindigkeitX = (6.0*(Spielserver.SchiffX - Spielserver.Ufo.X))/abstand,
                    GeschwindigkeitY = (6.0*(Spielserver.SchiffY - Spielserver.Ufo.Y))/abstand
                });
            }
        }

        /// <summary>
        /// Moves each object and wraps it at the screen's edges; one older than its lifetime is
        /// removed.
        /// </summary>
        private static void Bewegen(List<Objekt> objekte, int lebensdauer)
        {
            objekte.RemoveAll(o => ++o.Alter > lebensdauer);
            foreach (Objekt objekt in objekte)
            {
                objekt.X = (objekt.X + objekt.GeschwindigkeitX + 1024.0) % 1024.0;
                objekt.Y = (objekt.Y + objekt.GeschwindigkeitY + 768.0) % 768.0;
            }
        }

        private static double Abstand(Objekt objekt, double x, double y)
        {
            return Math.Sqrt(((objekt.X - x)*(objekt.X - x)) + ((objekt.Y - y)*(objekt.Y - y)));
        }

        /// <summary>
        /// Writes the scene as vector RAM words: 0xe001, a position instruction and a subroutine
        /// call for each object, the ship as two long vectors, each shot as a dot, then 0xB000.
        /// </summary>
        private static void Zeichnen(byte[] bild)
        {
            List<int> worte = new List<int> { 0xe001 };
            List<Objekt> objekte = new List<Objekt>(Spielserver.Asteroiden);
            if (Spielserver.Ufo != null)
            {
                objekte.Add(Spielserver.Ufo);
            }
            foreach (Objekt explosion in Spielserver.Explosionen)
            {
                explosion.Adresse = Spielserver.ExplosionAdressen[(explosion.Alter*4)/(Spielserver.LEBENSDAUER_EXPLOSION + 1)];
                objekte.Add(explosion);
            }
            foreach (Objekt objekt in objekte)
            {
                Spielserver.Position(worte, objekt.X, objekt.Y, objekt.Skalierung);
                worte.Add(0xC000 | objekt.Adresse);
            }
            if (Spielserver.SchiffVorhanden)
            {
                // Nose and tail corner: their difference points along the heading.
                double winkel = (Spielserver.SchiffRichtung*Math.PI)/128.0;
                Spielserver.Position(worte, Spielserver.SchiffX, Spielserver.SchiffY, 0);
                Spielserver.Vektor(worte, (12.0*Math.Cos(winkel)) - (8.0*Math.Sin(winkel)), (12.0*Math.Sin(winkel)) + (8.0*Math.Cos(winkel)), 12);
                Spielserver.Vektor(worte, (-12.0*Math.Cos(winkel)) - (8.0*Math.Sin(winkel)), (-12.0*Math.Sin(winkel)) + (8.0*Math.Cos(winkel)), 12);
            }
            List<Objekt> schuesse = new List<Objekt>(Spielserver.Schiffsschuesse);
            schuesse.AddRange(Spielserver.Ufoschuesse);
            foreach (Objekt schuss in schuesse)
            {
                Spielserver.Position(worte, schuss.X, schuss.Y, 0);
                worte.Add(0x7000);
                worte.Add(0xF000);
            }
            worte.Add(0xB000);
            Array.Clear(bild);
            for (int index = 0; index < worte.Count; index++)
            {
                bild[index*2] = (byte) worte[index];
                bild[(index*2) + 1] = (byte) (worte[index] >> 8);
            }
        }

        private static void Position(List<int> worte, double x, double y, int skalierung)
        {
            worte.Add(0xA000 | ((int) y + 0x80));
            worte.Add((skalierung << 12) | (int) x);
        }

        /// <summary>
        /// A long vector with opcode 6; both components are kept non-zero, as the ship's are.
        /// </summary>
        private static void Vektor(List<int> worte, double x, double y, int helligkeit)
        {
            int vektorX = (int) Math.Round(x);
            int vektorY = (int) Math.Round(y);
            vektorX = (vektorX != 0) ? vektorX : ((x < 0) ? -1 : 1);
            vektorY = (vektorY != 0) ? vektorY : ((y < 0) ? -1 : 1);
            worte.Add(0x6000 | ((vektorY < 0) ? 0x400 : 0) | Math.Abs(vektorY));
            worte.Add((helligkeit << 12) | ((vektorX < 0) ? 0x400 : 0) | Math.Abs(vektorX));
        }
    }
}
