using Xunit;

// Player2 keeps its stores in static fields, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AsteroidsAutopilot.Tests
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Builds frames by hand as vector RAM words, the way the game server sends them.
    /// </summary>
    internal static class Bild
    {
        public static ushort[] Position(int x, int y, int skalierung)
        {
            return [(ushort) (0xA000 | (y + 0x80)), (ushort) ((skalierung << 12) | x)];
        }

        /// <summary>
        /// A position and a subroutine call: an asteroid, the saucer or an explosion.
        /// </summary>
        public static ushort[] Objekt(int adresse, int x, int y, int skalierung)
        {
            return [.. Bild.Position(x, y, skalierung), (ushort) (0xC000 | adresse)];
        }

        /// <summary>
        /// The ship as two long vectors (10, -4) and (-6, 8) with opcode 6 and brightness 12.
        /// </summary>
        public static ushort[] Schiff(int x, int y)
        {
            return [.. Bild.Position(x, y, 0), 0x6404, 0xC00A, 0x6008, 0xC406];
        }

        /// <summary>
        /// A shot as a zero-length long vector at brightness 15.
        /// </summary>
        public static ushort[] Schuss(int x, int y)
        {
            return [.. Bild.Position(x, y, 0), 0x7000, 0xF000];
        }

        /// <summary>
        /// A 1026-byte frame: the first word, the parts, 0xB000, and zeros up to the end.
        /// </summary>
        public static byte[] Paket(ushort erstesWort, params ushort[][] teile)
        {
            List<ushort> worte = new List<ushort> { erstesWort };
            foreach (ushort[] teil in teile)
            {
                worte.AddRange(teil);
            }
            worte.Add(0xB000);
            byte[] paket = new byte[1026];
            for (int index = 0; index < worte.Count; index++)
            {
                BitConverter.TryWriteBytes(new Span<byte>(paket, index*2, 2), worte[index]);
            }
            return paket;
        }

        public static unsafe GameStatus Lesen(Player2 spieler, byte[] paket)
        {
            GameStatus status = new GameStatus();
            fixed (byte* daten = paket)
            {
                spieler.InterpretScreen((FramePacket*) daten, &status);
            }
            return status;
        }

        /// <summary>
        /// One frame as the program's loop handles it: decode, push both stores, speeds.
        /// </summary>
        public static void Schritt(Player2 spieler, params ushort[][] teile)
        {
            Bild.Lesen(spieler, Bild.Paket(0xe001, teile));
            spieler.PushObjektspeicher();
            spieler.PushSchussSpeicher();
            spieler.Objektgeschwindigkeiten();
            spieler.Schussgeschwindigkeiten();
        }
    }
}
