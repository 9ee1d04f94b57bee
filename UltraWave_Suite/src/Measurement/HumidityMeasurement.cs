/*
 * Adds a relative humidity value to the base measurement and derives a dew point from it and the
 * base MeasuredPrimeValue, which the calculation uses as the air temperature in °C. The dew point
 * is not stored; it is computed again on every read. ToString appends the humidity as a secondary
 * reading.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace UltraWave_Suite.Measurement
{
    public class HumidityMeasurement : MeasurementBase
    {
        public HumidityMeasurement()
            : base()
        {

        }

        public double? DewPointValue
        {
            get
            {
                //Dew point from air temperature and relative humidity (Magnus formula):
                //  gamma = ln(RH/100) + b*T/(c+T)
                //  Td = c * gamma / (b - gamma)
                //over water: b = 17.62, c = 243.12 °C
                //over ice:   b = 22.46, c = 272.62 °C
                double? R = null;
                // Both inputs are required, and if either is null the dew point is null.
                if (this.MeasuredPrimeValue.HasValue && this.MeasuredRelativeHumidityValue.HasValue)
                {
                    //Constants over water
                    double c = 243.12;
                    double b = 17.62;
                    //Constants over ice
                    double ci = 272.62;
                    double bi = 22.46;

                    try
                    {
                        double RH = this.MeasuredRelativeHumidityValue.Value;
                        // RH is taken as a percentage, so 50 becomes 0.5 before the log is taken.
                        double x = RH / 100;
                        double lnx = Math.Log(x);
                        double k2 = this.MeasuredPrimeValue.Value;

                        //First calculate over ice
                        double top = (lnx + (bi * k2) / (ci + k2));
                        // Because top is gamma, bottom works out to b minus gamma. The ice
                        // constants are tried first to decide which side of 0 °C the result falls
                        // on.
                        double bottom = (bi - lnx - ((bi * k2) / (ci + k2)));

                        //Result is degrees C
                        R = ci * top / bottom;

                        //Not below 0 degrees C, calculate over water
                        if (R >= 0)
                        {
                            // Worked example: T = 20 and RH = 50 give about 10.6 over ice. That is
                            // not below 0, so the water constants give the final result of about
                            // 9.3 °C.
                            top = (lnx + (b * k2) / (c + k2));
                            bottom = (b - lnx - ((b * k2) / (c + k2)));
                            R = c * top / bottom;
                            // The water result is never reported below 0, while a negative ice
                            // result from the first pass is returned as it is.
                            if (R < 0)
                            {
                                R = 0;
                            }
                        }
                    }
                    catch
                    {
                        // Any exception thrown during the calculation yields null instead of
                        // propagating.
                        R = null;
                    }
                }
                else
                {
                    R = null;
                }
                return R;
            }
        }

        #region Fields
        private double? _MeasuredRelativeHumidityValue;
        #endregion

        #region Properties
        public double? MeasuredRelativeHumidityValue
        {
            get
            {
                return _MeasuredRelativeHumidityValue;
            }
            set
            {
                _MeasuredRelativeHumidityValue = value;
            }
        }
        #endregion

        public override string ToString()
        {
            string R = string.Empty;
            R = base.ToString();
            if (MeasuredRelativeHumidityValue.HasValue)
            {
                R = R + " Secondary Reading - " + MeasuredRelativeHumidityValue.ToString() + "\n";
            }
            return R;
        }
    }
}
