/*
 * Supplies the filter choices for ultrasound and vibration as new lists of Filter objects built
 * from fixed values, and turns a filter order code back into its range text. Every order placed in
 * these lists (30, 150, 170, 180) has a case in GetFilterDisplayValue giving the same text as the
 * list's name. A stored order can therefore be shown with the name the list gave it.
 */
using System.Collections.Generic;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Database;
using UltraWave_Suite.Exceptions;
using System.Windows.Forms;
using System.Resources;


namespace UltraWave_Suite.Filters
{
    class FilterBusinessLogic
    {
        /// <summary>
        /// Returns exactly one filter either way: heterodyned input gets order 30 named [0 - 2.3]
        /// KHz, and other input gets order 150 named [36.1 - 40.7] KHz. A new list is built on
        /// every call, so a caller may change it without affecting later calls.
        /// </summary>
        public List<Filter> GetFilterListUltrasound(bool isHeterodyned)
        {
            List<Filter> sampleRateList = new List<Filter>();

            if (isHeterodyned)
            {
                sampleRateList.Add(new Filter(30, 8, "Low2k3_6th", "[0 - 2.3] KHz"));                                
            }
            else
            {
                sampleRateList.Add(new Filter(150, 128, "Band36k1_40k7_4th", "[36.1 - 40.7] KHz"));               
            }
            
            return sampleRateList;
        }

        //Returns the broadband vibration sample rate options
        public List<Filter> GetFilterListVibration()
        {
            List<Filter> sampleRateList = new List<Filter>();
            // The two options come in order 170 then 180, and the second carries minimum sample
            // rate value 32 against 8 for the first.
            sampleRateList.Add(new Filter(170, 8, "Low10hz_1k_4th", "[10 Hz - 1 KHz]"));
            sampleRateList.Add(new Filter(180, 32, "Low10hz_10k_4th", "[10 Hz - 10 KHz]"));
            return sampleRateList;            
        }

        /// <summary>
        /// Static lookup from order code to range text that covers more codes than the two list
        /// methods return. Any code without a case, such as 0 or 190, yields an empty string rather
        /// than an exception.
        /// </summary>
        public static string GetFilterDisplayValue(int filterOrder)
        {
            string filterString = string.Empty;

            switch (filterOrder)
            {
                case 10:
                    filterString = "[0 - 1] KHz";
                    break;
                case 20:
                    filterString = "[0 - 2] KHz";
                    break;
                case 30:
                    filterString = "[0 - 2.3] KHz";
                    break;
                case 40:
                    filterString = "[0 - 3] KHz";
                    break;
                case 50:
                    filterString = "[0 - 4] KHz";
                    break;
                case 60:
                    filterString = "[0 - 5] KHz";
                    break;
                case 70:
                    filterString = "[0 - 6] KHz";
                    break;
                case 80:
                    filterString = "[0 - 7] KHz";
                    break;
                case 90:
                    filterString = "[0 - 8] KHz";
                    break;
                case 100:
                    filterString = "[0 - 9] KHz";
                    break;
                case 110:
                    filterString = "[0 - 10] KHz";
                    break;
                case 120:
                    filterString = "[0 - 15] KHz";
                    break;
                case 130:
                    filterString = "[0 - 50] KHz";
                    break;
                case 140:
                    filterString = "[38.4 - 40.7] KHz";
                    break;
                case 150:
                    filterString = "[36.1 - 40.7] KHz";
                    break;
                case 160:
                    filterString = "[36.1 - 38.4] KHz";
                    break;
                case 170:
                    filterString = "[10 Hz - 1 KHz]";
                    break;
                case 180:
                    filterString = "[10 Hz - 10 KHz]";
                    break;
                case 200:
                    filterString = "[0.6 - 2.3] KHz";
                    break;
                case 210:
                    filterString = "[1 - 2.3] KHz";
                    break;
                case 214:
                    filterString = "[ 0 - 1.2 ] KHz";
                    break;
                case 215:
                    filterString = "[ 0 - 10 ] KHz";
                    break;
                // 218 gives the same range as 150 but with a space before the closing bracket, so
                // the two strings are not equal when compared as text.
                case 218:
                    filterString = "[36.1 - 40.7 ] KHz";
                    break;
                case 219:
                    filterString = "[38.4 - 40.4 ] KHz";
                    break;
                case 222:
                    filterString = "[0 - 3.5 ] KHz";
                    break;
                // An empty result is the only sign that the code had no matching case.
                default:
                    filterString = string.Empty;
                    break;
            }

            return filterString;
        }

    }
}
