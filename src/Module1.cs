namespace AsteroidsAutopilot
{
    /// <summary>
    /// The GameStatus helpers that Player2 calls.
    /// </summary>
    public static class Module1
    {
        /// <summary>
        /// Fills an asteroid slot.
        /// </summary>
        public static unsafe void SetzeAsteroid(Asteroid* asteroid, int X, int Y, int Typ, int Skalierung)
        {
            asteroid->X = X;
            asteroid->Y = Y;
            asteroid->Typ = Typ;
            asteroid->Skalierung = Skalierung;
        }

        /// <summary>
        /// Fills a shot slot.
        /// </summary>
        public static unsafe void SetzeSchuss(Shot* schuss, int X, int Y)
        {
            schuss->X = X;
            schuss->Y = Y;
        }

        /// <summary>
        /// Clears the status before a frame is decoded: no ship, no saucer, no asteroids, no shots.
        /// </summary>
        public static unsafe void ResetGameStatus(GameStatus* game)
        {
            game->SchiffVorhanden = false;
            game->UfoVorhanden = false;
            game->AsteroidAnzahl = 0;
            game->SchussAnzahl = 0;
        }
    }
}
