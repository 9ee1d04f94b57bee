/*
 * A mutable complex number stored as two doubles; the parameterless constructor gives zero, and
 * FFT.Transformation rewrites instances in place through the setters.
 */
namespace UltraWave_Suite.FFT
{
    class Complex
    {
        private double dreal;
        private double dimagine;

        public Complex()
        {
            dreal = 0;
            dimagine = 0;
        }
        public Complex(double Real, double Imagine)
        {
            dreal = Real;
            dimagine = Imagine;
        }

        public double Real
        {
            get { return dreal; }
            set { dreal = value; }
        }
        public double Imagine
        {
            get { return dimagine; }
            set { dimagine = value; }
        }

    }


}
