namespace AsteroidsAutopilot
{
    using System;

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
    }
}
