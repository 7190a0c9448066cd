namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// One sky position, right ascension and declination in degrees.
    /// </summary>
    public struct RADec
    {
        public double RA;
        public double Dec;

        public RADec(double ra, double dec)
        {
            RA = ra;
            Dec = dec;
        }
    }

    /// <summary>
    /// Epoch of the RA Dec points.
    /// </summary>
    public enum Epoch
    {
        J2000,
        JNOW
    }
}
