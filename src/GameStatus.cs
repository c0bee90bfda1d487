/*
 * Holds one decoded frame as fixed-layout structs: a header for the ship, the saucer and the
 * counts, then inline arrays of 100 asteroid slots and 6 shot slots. The explicit offsets fix the
 * layout: 40 header bytes, 100 × 16 asteroid bytes ending at 1640, SchussAnzahl at 1640, then 6 ×
 * 8 shot bytes from 1644 to 1692.
 */
namespace AsteroidsAutopilot
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// What InterpretScreen decodes from one frame: room for 100 asteroids and 6 shots, 1692
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 1692)]
    public struct GameStatus
    {
        [FieldOffset(0)]
        public bool SchiffVorhanden;
        [FieldOffset(4)]
        public int SchiffX;
        [FieldOffset(8)]
        public int SchiffY;
        [FieldOffset(12)]
        public int SchiffRichtungX;
        [FieldOffset(16)]
        public int SchiffRichtungY;
        [FieldOffset(20)]
        public bool UfoVorhanden;
        [FieldOffset(24)]
        public int UfoX;
        [FieldOffset(28)]
        public int UfoY;
        [FieldOffset(32)]
        public int UfoGroesse;
        /// <summary>
        /// Number of filled slots in Asteroiden. ResetGameStatus zeroes only this count, so slots
        /// past it keep values from earlier frames.
        /// </summary>
        [FieldOffset(36)]
        public int AsteroidAnzahl;
        [FieldOffset(40)]
        public AsteroidPlaetze Asteroiden;
        [FieldOffset(1640)]
        public int SchussAnzahl;
        [FieldOffset(1644)]
        public SchussPlaetze Schuesse;
    }

    /// <summary>
    /// One asteroid slot of GameStatus, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Asteroid
    {
        public int X;
        public int Y;
        public int Typ;
        public int Skalierung;
    }

    /// <summary>
    /// One shot slot of GameStatus, 8 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Shot
    {
        public int X;
        public int Y;
    }

    /// <summary>
    /// Lays 100 Asteroid values end to end, 1600 bytes.
    /// </summary>
    [InlineArray(100)]
    public struct AsteroidPlaetze
    {
        private Asteroid element;
    }

    [InlineArray(6)]
    public struct SchussPlaetze
    {
        private Shot element;
    }
}
