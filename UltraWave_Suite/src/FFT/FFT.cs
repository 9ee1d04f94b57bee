/*
 * Computes magnitude spectra of sampled signals. One constructor rounds the data length up to a
 * power of two and reads the window type from default settings; the other takes length and window
 * from the caller and looks up how many bins to keep. MakeFFT windows the first frame of 16-bit
 * samples, zero-padded if short, runs the in-place radix-2 Transformation and adds each bin's
 * magnitude, optionally in decibels, into an array it returns and keeps between calls. FFTDb
 * separately transforms a double array, sharing n and nu with BitReverse. Both raise the running
 * maximum behind MaxValue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using UltraWave_Suite.Listings;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.SystemConfig;
using UltraWave_Suite.SystemReference;
namespace UltraWave_Suite.FFT
{
    class FFT
    {
        /// <summary>
        /// Transform length: the first constructor sets it to a power of two of at least 2, the
        /// second uses the caller's value unchanged.
        /// </summary>
        private int iFFTLength;                               //參加FFT運算取樣數量
        private int iZoomFactor = 1;                      //波形縮放比(主要是配合5000,30000,可以更改)
        /// <summary>
        /// Count of leading bins MakeFFT reads from the transform; it must not exceed iFFTLength,
        /// since cFFT has only iFFTLength entries.
        /// </summary>
        private int iUsedPoints;                       //FFT運算後真正使用FFT取樣數量
        private double dMaxFreq;                          //最大Frequency
        private double dXUnit;
        private double dXPointLength;                     //不同長度取樣(5000 , 30000) X軸座標數量不同
        private double dMaxY;                             //y座標最大值
        /// <summary>
        /// Largest bin value produced by MakeFFT or FFTDb on this instance; both only raise it, so
        /// a caller lowers it by setting MaxValue.
        /// </summary>
        private double dMaxAct;                          //實際最大值
        private double dOrigMax;                          //儲存與縮放後的Y軸值未轉化前數值
        public double[] fWindow;            //Window Function                    
        private double[] fFFT;              //取樣波形                                                    
        private double[] fResult;           //波形*WindowFunction                
        /// <summary>
        /// MakeFFT adds magnitudes here and returns this same array; nothing shown clears it, so
        /// repeated calls sum their spectra.
        /// </summary>
        private double[] fFFTResult;        //FFT結果                          
        private double[] FFTAverage;        //目前計算出來的FFT值              
        private Point[] pDraw;
        private Point[] pPower;
        private Complex[] ToFFT;                      //FFT運算變數
        /// <summary>
        /// Set by FFTDb and read by BitReverse; Transformation declares locals with the same names
        /// and leaves these fields untouched.
        /// </summary>
        private int n;
        private int nu;
        private string sWindowType = string.Empty;        //Window Function Type
        public double p_iFFTLenght
        {
            get { return iFFTLength; }
        }
        public string p_sWindowType
        {
            get { return sWindowType; }
        }
        public int XLength
        {
            get { return iUsedPoints * iZoomFactor; }
        }
        /// <summary>
        /// Rates above 1000 are divided by 1000, e.g. 44100 gives 44.1 and IsUnitInkHz is true;
        /// exactly 1000 stays 1000 in the base unit.
        /// </summary>
        public double MaxFrequency
        {
            get
            {
                if (dMaxFreq > 1000)
                    return dMaxFreq / 1000;
                else
                    return dMaxFreq;
            }
        }
        public bool IsUnitInkHz
        {
            get
            {
                if (dMaxFreq > 1000)
                    return true;
                else
                    return false;
            }
        }
        public double MaxValue { get { return dMaxAct; } set { dMaxAct = value; } }

        public FFT(int length,int dSampleRate)
        {
            SysConfigBusinessLogic objsysConf = new SysConfigBusinessLogic();
            SysRefBusinessLogic objSysRefBL = new SysRefBusinessLogic();
            if (objsysConf.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber) != string.Empty)
                iFFTLength = Convert.ToInt32(objsysConf.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.FFTSampleNumber));
            else
                iFFTLength = 2048;
            // t is ceil(log2(length)) and res doubles from 2 a further t−1 times, giving 2^t with
            // a floor of 2: length 3000 gives t = 12 and 4096, length 1 gives 2.
            int t = (int)Math.Ceiling(Math.Log(length) / 0.693147181);
            int res = 2;
            for (int i = 1; i < t; ++i)
                res += res;
            iFFTLength = res;
            if (objsysConf.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
                sWindowType = objsysConf.RetrieveDefaultSetting(SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            else
                sWindowType = "RECTANGLE";
            iUsedPoints =  iFFTLength;
            fWindow = new double[iFFTLength];
            fFFT = new double[iFFTLength];
            fResult = new double[iFFTLength];
            ToFFT = new Complex[iFFTLength];
            fFFTResult = new double[iUsedPoints];
            FFTAverage = new double[iUsedPoints];
            dMaxFreq = dSampleRate;
        }
        public FFT(int iNumOfSamples, string sWindowFunType)
        {
            // Taken as given with no rounding; Transformation returns null unless this is a power
            // of two of at least 2.
            iFFTLength = iNumOfSamples;                                                     
            sWindowType = sWindowFunType;
            fWindow = new double[iFFTLength];
            fFFT = new double[iFFTLength];
            fResult = new double[iFFTLength];
            ToFFT = new Complex[iFFTLength];

            SysRefBusinessLogic objSysRefBL = new SysRefBusinessLogic();
            FFTPoint objFFTPoint = objSysRefBL.RetrieveFFTPoint(iFFTLength);
            iUsedPoints = Convert.ToInt32(objFFTPoint.PointLines);
            fFFTResult = new double[iUsedPoints];
            FFTAverage = new double[iUsedPoints];
            pDraw = new Point[iUsedPoints];
            pPower = new Point[iUsedPoints];
        }
        /// <summary>
        /// Runs an in-place radix-2 FFT and returns the same array, or null when InData is null or
        /// iSamples is not a power of two of at least 2. Direction 1 or more uses a positive
        /// twiddle angle and scales by 1/N; a negative direction flips the angle without scaling; 0
        /// keeps the positive angle without scaling.
        /// </summary>
        public Complex[] Transformation(Complex[] InData, int iSamples, int iDirection)
        {
            int i, k;
            int j;
            int m;
            int ip;
            int n1;
            int nn;
            int n;
            int nu;
            double xa, ya;
            double xt, yt;
            double Norm;
            double xi, yi;
            double arga, argb, a;
            if (InData == null)
            {
                return null;
            }
            // nu = ceil(log2(iSamples)) and n = 2^nu (at least 2): 2048 gives nu 11 and passes,
            // 3000 gives n 4096 and returns null.
            nu = (int)Math.Ceiling(Math.Log(iSamples) / 0.693147181);
            n = 2;
            for (i = 1; i < nu; i++)
            {
                n += n;
            }
            if (n != iSamples)
            {
                return null;
            }
            //*** reverse bits ***
            nn = iSamples / 2;
            // j holds the bit-reversed value of i, advanced by adding 1 from the top bit down;
            // swapping only while i < j exchanges each pair once, e.g. 1↔4 and 3↔6 for 8 samples.
            j = 0;
            for (i = 0; i < iSamples - 1; i++)
            {
                if (i < j)
                {
                    xt = InData[j].Real;
                    yt = InData[j].Imagine;
                    InData[j].Real = InData[i].Real;
                    InData[j].Imagine = InData[i].Imagine;
                    InData[i].Real = xt;
                    InData[i].Imagine = yt;
                }
                k = nn;
                while (k < j + 1)
                {
                    j = j - k;
                    k = k / 2;
                }
                j += k;
            }
            //*** transform ***
            m = 1;
            // Each stage doubles the span m; n1 is half the span and the twiddle step is π/n1, so
            // π in stage 1 and π/2 in stage 2.
            for (k = 1; k <= nu; k++)
            {
                n1 = m;
                m *= 2;
                xa = 1;
                ya = 0;
                Norm = Math.PI / n1;
                arga = Math.Cos(Norm);
                argb = Math.Sin(Norm);
                if (iDirection < 0) argb = -argb;
                // xa + i·ya starts at 1 and is rotated by (arga, argb) after each j, giving the
                // j-th twiddle without a Cos or Sin call per butterfly.
                for (j = 0; j < n1; j++)
                {
                    for (i = j; i <= iSamples - 1; )
                    {
                        // The partner sits n1 above i; it receives the upper value minus the
                        // twiddled partner and i receives their sum.
                        ip = i + n1;
                        xi = InData[ip].Real * xa - ya * InData[ip].Imagine;
                        yi = InData[ip].Imagine * xa + InData[ip].Real * ya;
                        InData[ip].Real = InData[i].Real - xi;
                        InData[ip].Imagine = InData[i].Imagine - yi;
                        InData[i].Real = InData[i].Real + xi;
                        InData[i].Imagine = InData[i].Imagine + yi;
                        i += m;
                    }
                    a = xa * arga - ya * argb;
                    ya = ya * arga + xa * argb;
                    xa = a;
                }
            }
            //*** normalize with direction to 1/N ***
            if (iDirection >= 1)
            {
                // Scaling by 1/N, e.g. 1/2048, makes a constant input of 1 come out as 1 in bin 0
                // instead of 2048.
                a = 1.0 / iSamples;
                for (k = 0; k < iSamples; k++)
                {
                    InData[k].Real *= a;
                    InData[k].Imagine *= a;
                }
            }
            return InData;
        }
        /// <summary>
        /// Fills fWindow with iFFTLength coefficients; fMul = 1/(N−1) puts the tapering windows'
        /// end points at i = 0 and i = N−1.
        /// </summary>
        public void Make_Window_Wave(string Window_Type)
        {
            int iLength = iFFTLength; 
            float fMul = 1.0f / ((float)iFFTLength - 1.0f);
            switch (Window_Type)
            {
                case "RECTANGLE":
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = 1.0f;
                    break;
                case "HANNING":
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = (0.5f) * (1.0f - (float)(Math.Cos(2.0f * Math.PI * i * fMul)));
                    break;
                case "HAMMING":
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = 0.54f - 0.46f * (float)(Math.Cos(2.0f * Math.PI * i * fMul));
                    break;
                case "BLACKMAN":
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = 0.42f - 0.50f * (float)(Math.Cos(2.0f * Math.PI * i * fMul)) + 0.08f * (float)(Math.Cos(4.0f * Math.PI * i * fMul));
                    break;
                case "RAISED_SIN":
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = 0.50f * (1.0f + (float)Math.Sin(2.0f * Math.PI * (float)i * fMul - Math.PI / 2));
                    break;
                case "TRIANGLE":
                    // Rises over the first half and falls over the second; for N = 8 the values
                    // run 0, 0.29, 0.57, 0.86, 0.86, 0.57, 0.29, 0.
                    for (int i = 0; i < iLength / 2; i++)
                        fWindow[i] = (2 * i) / ((float)(iLength - 1));
                    for (int i = iLength / 2; i < iLength; i++)
                        fWindow[i] = 2 - (2 * i) / ((float)(iLength - 1)); 
                    break;
                default:
                    for (int i = 0; i < iLength; i++)
                        fWindow[i] = (0.5f) * (1.0f - (float)(Math.Cos(2.0f * Math.PI * i * fMul)));
                    break;
            }
        }
        /// <summary>
        /// Turns the first iFFTLength samples of WaveData into iUsedPoints bin values added into
        /// fFFTResult, and returns that array; dSampleRate replaces dMaxFreq and sets the bin
        /// width.
        /// </summary>
        public double[] MakeFFT(short[] WaveData, double dSampleRate, bool IsLogConvert)
        {
            int r = WaveData.Length % iFFTLength;   //WaveData長度要為FFTLength整數倍
            int iTimes = WaveData.Length / iFFTLength;//該波形可做FFT次數
            if (r > 0)                             //若波形長度 與FFTLength不能整除
                iTimes += 1;                       //再做一次
            iTimes = 1;
            for (int itr = 0; itr < iTimes; itr++)
            {
                for (int i = 0; i < iFFTLength; i++)
                {
                    // A length that is not a multiple of iFFTLength takes this branch: 1000
                    // samples with iFFTLength 2048 fill slots 0–999 and zero 1000–2047, while 3000
                    // samples just use the first 2048.
                    if ((WaveData.Length % iFFTLength) > 0 && itr == iTimes - 1)
                    {
                        if (i + (itr * iFFTLength) < WaveData.Length)
                            fFFT[i] = (double)WaveData[i + (itr * iFFTLength)];
                        else
                            fFFT[i] = 0;
                    }
                    else
                        fFFT[i] = (double)WaveData[i + (itr * iFFTLength)];
                }
                Make_Window_Wave(sWindowType);
                for (int i = 0; i < iFFTLength; i++)
                    fResult[i] = fFFT[i] * fWindow[i];
                for (int i = 0; i < iFFTLength; i++)
                {
                    Complex c = new Complex();
                    c.Real = fResult[i];
                    c.Imagine = 0;
                    ToFFT[i] = c;
                }
                Complex[] cFFT = Transformation(ToFFT, iFFTLength, 1); //最後算出FFT(Complex Array)
                float temp = 0.0f;
                for (int i = 0; i < iUsedPoints; i++)
                {
                    // This is the bin magnitude √(re² + im²); a logarithm is taken only below,
                    // when IsLogConvert is set.
                    temp = (float)(Math.Sqrt(cFFT[i].Real * cFFT[i].Real + cFFT[i].Imagine * cFFT[i].Imagine));    //FFT取平方,然後求對數

                    if (IsLogConvert)
                        temp = (float)(20 * Math.Log10(((temp / 0.000001))));
                    if (temp < 0)
                        temp = 0;
                    fFFTResult[i] += temp;

                    if (temp > dMaxAct)
                        dMaxAct = temp;
                }

                dMaxY = BLShared.RoundToFD((int)dMaxAct);
                dOrigMax = dMaxY;
                dMaxFreq = dSampleRate;
                dXUnit = (dSampleRate )/ iUsedPoints ;
                dXPointLength = ((dMaxFreq / iUsedPoints ) / (dMaxFreq / iUsedPoints));

            }
            return fFFTResult;
        }
        /// <summary>
        /// Reverses the lowest nu bits of j, using the nu field set by FFTDb: with nu = 3, 1
        /// becomes 4 and 6 becomes 3.
        /// </summary>
        private int BitReverse(int j)
        {
            int j2;
            int j1 = j;
            int k = 0;
            for (int i = 1; i <= nu; i++)
            {
                j2 = j1 / 2;
                k = 2 * k + j1 - 2 * j2;
                j1 = j2;
            }
            return k;
        }
        /// <summary>
        /// Transforms x by decimation in frequency followed by bit-reversal reordering and returns
        /// n/2 linear amplitudes with no logarithm; n comes from x.Length and is expected to be a
        /// power of two.
        /// </summary>
        public double[] FFTDb(ref double[] x,int length)
        {
            //x[0:N-1] ... input signal samples
            //y[0:N-1] ... spectrum of N-point FFT 
            n = x.Length;
            nu = (int)(Math.Log(n) / Math.Log(2));     // # of bits in input index
            int n2 = n / 2;
            int nu1 = nu - 1;
            double[] xre = new double[n];
            double[] xim = new double[n];
            double[] y = new double[n / 2];
            double tr, ti, p, arg, c, s;
            int i, k, j;
            for (i = 0; i < n; i++)
            {
                xre[i] = x[i];	// signal samples
                xim[i] = 0.0;	// no imaginary part on input
            }
            // Stage one pairs i with i + n/2; each later stage halves n2 and drops one bit from
            // nu1, and the twiddle exponent is the bit-reversed top bits of i.
            for (i = 0, k = 0; k < nu; k++)
            {
                while (i < n)
                {
                    for (j = 1; j <= n2; j++)
                    {
                        p = BitReverse(i >> nu1);
                        arg = 2.0 * Math.PI * p / n;	// phase angle
                        c = Math.Cos(arg);
                        s = Math.Sin(arg);
                        // Multiplying by c − i·s applies e^(−i·arg), the forward-transform sign.
                        tr = xre[i + n2] * c + xim[i + n2] * s;
                        ti = xim[i + n2] * c - xre[i + n2] * s;
                        xre[i + n2] = xre[i] - tr;
                        xim[i + n2] = xim[i] - ti;
                        xre[i] += tr;
                        xim[i] += ti;
                        i++;			// increment index samples
                    }
                    i += n2;
                }
                i = 0;
                nu1--;
                n2 = n2 / 2;				// step twice as far each pass
            }
            // This is the conventional bit reversal algorithm
            for (i = 0; i < n; i++)
            {
                // Results come out in bit-reversed order; swapping only when j > i restores
                // natural order, moving each pair once.
                j = BitReverse(i);
                if (j > i)
                {
                    tr = xre[i];
                    ti = xim[i];
                    xre[i] = xre[j];
                    xim[i] = xim[j];
                    xre[j] = tr;
                    xim[j] = ti;
                }
            }
            for (int m = 0; m < (n / 2); m++)
            {
                y[m] = Math.Sqrt(xre[m] * xre[m] + xim[m] * xim[m]);    // FFT amplitude**
                // Dividing by n/2 gives single-sided amplitude: a cosine of amplitude 3 in a bin
                // other than 0 yields 3 rather than 3·n/2.
                y[m] /= (n / 2d);                        
                if (y[m] > dMaxAct)
                    dMaxAct = y[m];
            }
            return y;
        }
    }
}
