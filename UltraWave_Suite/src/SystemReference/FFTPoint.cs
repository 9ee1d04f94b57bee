/*
 * A plain data holder for one FFT point entry with three nullable integers, so any value may be
 * unset. Filled from XML by SysRefBusinessLogic and handed to the data access layer.
 */
namespace UltraWave_Suite.SystemReference
{
    #region FFTPoints Class -------------------------------------------------

    public class FFTPoint  
    {
        private int?  _PointID ;
        public int?   PointID { get { return _PointID; } set { _PointID = value; } }
        private int?  _PointNumber ;
        public int?   PointNumber { get { return _PointNumber; } set { _PointNumber = value; } }
        private int?  _PointLines ;
        public int?   PointLines { get { return _PointLines; } set { _PointLines = value; } }
    }

    #endregion FFTPoints Class ----------------------------------------------


}
