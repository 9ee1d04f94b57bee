namespace UltraWave_Suite.Base_Classes
{
    public class ExtendedBands
    {
        public string BandName = string.Empty;
        public float LowLevel;
        public float HighLevel;
        public int RColor;
        public int GColor;
        public int BColor;
        public float Power;
    }
}
