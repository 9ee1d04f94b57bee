/*
 * Holds one spectrum both as a raw byte blob and as an array of doubles, built either from stored
 * data or from a wave stream. The IDataReader and byte-array constructors both end in
 * ConstructFFTData, which reinterprets the bytes as 8-byte doubles and derives the point count and
 * hertz per point. BuildFFT runs the other way: ReadWaveFile parses the WAV header and windows and
 * scales the samples using Make_Window_Wave, FftC2C transforms them with FFTW into single-sided
 * magnitudes, and the result is packed back into bytes. m_length and m_pointsec are shared state
 * overwritten by whichever path ran last.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Runtime.InteropServices;
using UltraWave_Suite.CustomUIControls;
using System.Numerics;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Represent an FFT (binary part) in the UltraWave Suite database.
    /// </summary>
    public class FFTMeasurement
    {
        #region Private Data Members
        private Nullable<int> _FFTID;
        private Nullable<int> _MeasurementID;
        private Nullable<int> _CategoryID;
        private Nullable<int> _SampleRate; //Hz
        private Nullable<int> _NumberOfSamples;
        /// <summary>
        /// Raw spectrum bytes, 8 per double, kept in step with _FFTData by ConstructFFTData and
        /// BuildFFT.
        /// </summary>
        private byte[] _FFTByteData;
        private double[] _FFTData;

        // FIELDS
        private double m_length;
        /// <summary>
        /// Hertz covered by one spectrum point: sample rate divided by sample count, e.g. 8000 Hz
        /// over 1024 samples gives 7.8125.
        /// </summary>
        private double m_pointsec;
        /// <summary>
        /// Window weights, one per sample, filled by Make_Window_Wave before ReadWaveFile
        /// multiplies each sample by its weight.
        /// </summary>
        private double[] fWindow;
        /// <summary>
        /// Scale factor applied, together with the 65535 divisor, to each 16-bit sample in the
        /// non-manual paths of ReadWaveFile.
        /// </summary>
        private const double m_lsbValue = 4.096;

        /// <summary>
        /// Window name read from the system default setting; set to RECTANGLE when that setting is
        /// empty.
        /// </summary>
        private string sWindowType = string.Empty;

        /// <summary>
        /// Per-window coefficients set by Make_CPG_and_ENBW_Coef; they start at 1, the rectangle
        /// values.
        /// </summary>
        private double m_cpgCoef = 1;
        private double m_enbwCoef = 1;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public FFTMeasurement()
        { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Reader"></param>
        public FFTMeasurement(IDataReader _Reader)
        {
            try
            {
                // A DBNull fft_id leaves every field null or zero and _FFTData unset, so callers
                // must check before using DataDouble.
                if (_Reader["fft_id"] != System.DBNull.Value)
                {
                    this._FFTID = Convert.ToInt32(_Reader["fft_id"].ToString());
                    this._MeasurementID = Convert.ToInt32(_Reader["mes_id"].ToString());
                    this._CategoryID = Convert.ToInt32(_Reader["node_id"].ToString());
                    this._SampleRate = Convert.ToInt32(_Reader["sample_rate"].ToString());
                    this._NumberOfSamples = Convert.ToInt32(_Reader["noof_samples"].ToString());
                    // The blob column must hold a byte array; any other type makes this cast throw
                    // and the constructor raise a GARRALIAException with only the inner message.
                    this._FFTByteData = (byte[])_Reader["fft_data"];
                    // A stored length of zero or less is replaced in ConstructFFTData by half the
                    // sample count.
                    this.m_length = Convert.ToInt32(_Reader["fft_length"].ToString());

                    ConstructFFTData();
                }
            }
            catch (Exception ErrorException)
            {
                throw new GARRALIAException(ErrorException.Message, "MeasurementFFT", "FFTMeasurement(IDataReader _Reader)");
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fft_data">Byte array representing the FFT (in C2C).</param>
        /// <param name="waveFile">Matching Wave File</param>
        public FFTMeasurement(byte[] fft_data, WaveFile waveFile)
        {
            // m_length stays 0 here, so ConstructFFTData derives it from the wave file's sample
            // count.
            this._MeasurementID = waveFile.MeasurementID;
            this._CategoryID = waveFile.CategoryID;
            this._SampleRate = waveFile.SampleRate;
            this._NumberOfSamples = waveFile.NumberOfSamples;
            this._FFTByteData = fft_data;

            ConstructFFTData();
        }

        
        #region Properties

        #region Mandatory
        /// <summary>
        /// Gets or sets the measurement ID property of the FFT.
        /// </summary>
        public Nullable<int> MeasurementID
        {
            get { return this._MeasurementID; }
            set { this._MeasurementID = value; }
        }

        /// <summary>
        /// Gets the sample rate property of the FFT.
        /// </summary>
        public Nullable<int> SampleRate
        {
            get { return this._SampleRate; }
        }

        /// <summary>
        /// Gets or sets the category ID property of the FFT.
        /// </summary>
        public Nullable<int> CategoryID
        {
            get { return this._CategoryID; }
            set { this._CategoryID = value; }
        }
        
        /// <summary>
        /// Gets the byte array representing the FFT data.
        /// </summary>
        public byte[] FFTByteData
        {
            get { return this._FFTByteData; }
        }

        /// <summary>
        /// Gets the FFT data representing the FFT as an array of doubles.
        /// </summary>
        public double[] DataDouble
        {
            get { return this._FFTData; }
        }

        /// <summary>
        /// Lengtht of the fft data sent to database
        /// </summary>
        public double Length
        {
            get { return this.m_length; }
        }

        /// <summary>
        /// Frequency of one point in the fft data
        /// </summary>
        public double Pointsec
        {
            get { return this.m_pointsec; }
        }
        #endregion 
        #endregion

        /// <summary>
        /// Construct the FFT data part of the class
        /// </summary>
        private void ConstructFFTData()
        {
            // The byte count must be a multiple of 8, because BlockCopy copies all of it into
            // length / 8 doubles and throws when it does not fit; e.g. 4096 bytes give 512
            // doubles.
            this._FFTData = new double[this._FFTByteData.Length / 8];
            System.Buffer.BlockCopy(this._FFTByteData, 0, this._FFTData, 0, this._FFTByteData.Length);

            // Integer halving of the sample count: 1024 samples give 512 points, the number of
            // magnitudes FftC2C produces for an even count.
            if (this.m_length <= 0)
            {
                this.m_length = Convert.ToInt32(this._NumberOfSamples) / 2;
            }

            // _SampleRate must be set, since .Value throws on null; a null sample count converts
            // to 0 and the double division then yields infinity.
            this.m_pointsec = (double)this._SampleRate.Value / Convert.ToInt32(this._NumberOfSamples);
        }

        /// <summary>
        /// Read the wave file bytes and build the FFT data
        /// </summary>
        /// <param name="isAccelero"></param>
        /// <param name="Sensivity"></param>
        /// <param name="isManual"></param>
        public void BuildFFT(Stream waveFileStream, bool isAccelero, double Sensivity, bool isManual)
        {
            try
            {
                // ReadWaveFile also resets _SampleRate, m_length and m_pointsec from the stream
                // header, so it has to run before the transform.
                double[] data = ReadWaveFile(waveFileStream, isAccelero, Sensivity, isManual);

                this._FFTData = FftC2C(data, true);

                // m_length becomes the magnitude count, half the sample count, while m_pointsec
                // keeps the value ReadWaveFile computed from the full count; e.g. 44100 samples at
                // 44100 Hz leave 22050 points of 1 Hz each.
                this.m_length = this._FFTData.Length;
                // Packs the doubles back at 8 bytes each so FFTByteData and DataDouble describe
                // the same spectrum.
                this._FFTByteData = new byte[this._FFTData.Length * 8];

                System.Buffer.BlockCopy(this._FFTData, 0, this._FFTByteData, 0, this._FFTByteData.Length);
            }
            catch (Exception ErrorException)
            {
                throw ErrorException;
            }
        }

        /// <summary>
        /// Read the data in the wave file to prepare the FFT
        /// </summary>
        /// <param name="waveFileStream"></param>
        /// <param name="isAccelero"></param>
        /// <param name="Sensivity"></param>
        /// <param name="isManual"></param>
        /// <returns></returns>
        private double[] ReadWaveFile(Stream waveFileStream, bool isAccelero, double Sensivity, bool isManual)
        {
            DateTime startRead = DateTime.Now;
            
            Stream fs = waveFileStream;
            BinaryReader br = new BinaryReader(fs);

            //       4 bytes - length of chunk ("fmt " + size). Usually 16.
            //       2 bytes - format type

            fs.Position = 16;
            // Offsets follow the canonical 44-byte RIFF WAVE header: fmt chunk size at 16, channel
            // count at 22, sample rate at 24, bits per sample at 34.
            int fmtChunkSize = br.ReadInt32();

            fs.Position = 22;
            int channelCount = br.ReadInt16();   // 1 for non-stereo, 2 for stereo
            fs.Position = 24;
            this._SampleRate = br.ReadInt32();
            fs.Position = 34;
            double bitsPerSample = (double)br.ReadInt16(); // 8 or 16 bit (for Ultraprobe it is 16 bit)
            int addOneChar = 0;
            // An 18-byte fmt chunk carries 2 extra bytes, which push the sample data from offset
            // 44 to 46.
            if (fmtChunkSize == 18)
            {
                fs.Position = 38;
                addOneChar = 2;
            }

            // Sample frames after the header: (file length - header) / (bytes per sample *
            // channels); e.g. 32044 bytes of 16-bit mono give 16000. The result is a double and
            // can be fractional.
            this.m_length = ((System.Convert.ToInt32(fs.Length) - 44 - addOneChar) / ((bitsPerSample / 8) * channelCount));
            fs.Position = 44;
            fs.Position = fs.Position + addOneChar;
            // Hertz per point; 16000 samples at 8000 Hz give 0.5.
            this.m_pointsec = this._SampleRate.Value / this.m_length;

            fWindow = new double[(int)m_length];
            Make_Window_Wave((int)m_length);

            double[] data = new double[(int)m_length];

            // Converts the decibel sensitivity to a linear factor: -20 dB gives 0.1, 0 dB gives 1.
            double sensitivityLinear = Math.Pow(10, (Sensivity / 20));

            for (int i = 0; i < this.m_length; i++)
            {
                // Each sample is read as a 16-bit signed value and advances the stream by 2 bytes.
                double sample = br.ReadInt16();
                // Only the first channel of each frame is used; the other channels are skipped.
                for (int c = 1; c < channelCount; c++) br.ReadInt16();

                // Manual mode keeps only the windowed absolute amplitude, with no sensitivity or
                // unit scaling.
                if (isManual)
                {
                    double value = Math.Abs(sample) * fWindow[i];
                    data[i] = value;
                }
                else
                {
                    if (!isAccelero)
                    {
                        // The non-accelero output sets the first point to 0 and stores each later
                        // point squared.
                        if (i == 0)
                        {
                            data[i] = 0;
                        }
                        else
                        {
                            // With Sensivity 0 and a rectangle window, a sample of 32767 gives
                            // about 0.5 * 4.096 * 10^6, roughly 2.048e6, before squaring.
                            double value = ((sample / 65535) * m_lsbValue) / sensitivityLinear * Math.Pow(10, 6) * fWindow[i];
                            data[i] = (value * value);
                        }
                    }
                    if (isAccelero)
                    {
                        // The accelero output is not squared; e.g. sample 32767 with Sensivity -20
                        // dB gives 0.5 * 4.096 / 0.1 / 0.1, about 204.8, with a rectangle window.
                        double value = ((sample / 65535) * m_lsbValue) / sensitivityLinear * fWindow[i] / 0.1;
                        data[i] = (value);
                    }
                }

            }

            double Totalmilliseconds = DateTime.Now.Subtract(startRead).TotalMilliseconds;
            Console.WriteLine();
            Console.WriteLine("FFT Read wave file in: " + Totalmilliseconds + " msec");

            return data;
        }

        private void Make_Window_Wave(int length)
        {
            UltraWave_Suite.SystemConfig.SysConfigBusinessLogic clsBSysconfig = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();

            // The setting is read through a new SysConfigBusinessLogic on every call, so a changed
            // default applies to the next wave read.
            if (clsBSysconfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = clsBSysconfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            // Names not matched below fall to the Hanning default, while an empty setting was
            // already mapped to RECTANGLE.
            switch (sWindowType)
            {
                #region RECTANGLE
                case "RECTANGLE":
                    for (int j = 0; j < length; j++)
                    {
                        fWindow[j] = 1.0; //Rectangle
                    }
                    break;
                #endregion

                #region HANNING
                case "HANNING":
                    for (int j = 0; j < length; j++)
                    {
                        // Symmetric window over length - 1: 0 at both ends and 1 at the centre.
                        fWindow[j] = 0.5 - 0.5 * Math.Cos(2.0 * Math.PI * ((double)(j) / ((double)(length - 1))));	//Hanning		
                    }
                    break;
                #endregion

                #region HAMMING
                case "HAMMING":
                    for (int j = 0; j < length; j++)
                    {
                        fWindow[j] = 0.54 - 0.46 * Math.Cos(2.0 * Math.PI * ((double)(j) / ((double)(length - 1))));	//Hamming			
                    }
                    break;
                #endregion

                #region BLACKMAN
                case "BLACKMAN":
                case "BLACKMAN-HARRIS":
                    for (int j = 0; j < length; j++)
                    {
                        // Four-term Blackman-Harris, shared by BLACKMAN; it is about 0.00006 at
                        // the ends and 1.0 at the centre.
                        fWindow[j] = 0.35875 - 0.48829 * Math.Cos(2.0 * Math.PI * ((double)(j) / ((double)(length - 1)))) + 0.14128 * Math.Cos(4.0 * Math.PI * ((double)(j) / ((double)(length - 1)))) - 0.01168 * Math.Cos(6.0 * Math.PI * ((double)(j) / ((double)(length - 1))));	//Blackman - Harris
                    }
                    break;
                #endregion

                #region FLAT_TOP
                case "FLAT_TOP":
                case "RAISED_SIN":
                    for (int j = 0; j < length; j++)
                    {
                        // Five-term flat-top, shared by RAISED_SIN; its centre value is 1 + 1.93 +
                        // 1.29 + 0.388 + 0.028 = 4.636, not 1.
                        fWindow[j] = 1 - 1.93 * Math.Cos(2.0 * Math.PI * ((double)(j) / ((double)(length - 1)))) + 1.29 * Math.Cos(4.0 * Math.PI * ((double)(j) / ((double)(length - 1)))) - 0.388 * Math.Cos(6.0 * Math.PI * ((double)(j) / ((double)(length - 1)))) + 0.028 * Math.Cos(8.0 * Math.PI * ((double)(j) / ((double)(length - 1))));	//Flat - top																																																					
                    }
                    break;
                #endregion

                #region TRIANGLE
                case "TRIANGLE":
                    // Rising half, then falling half; for length 5 the weights are 0, 0.5, 1, 0.5,
                    // 0.
                    for (int j = 0; j < (length / 2); j++)
                    {
                        //Window must have values from 0 to 1 not 0 to 2 
                        fWindow[j] = 2 * ((double)j / (double)(length - 1));
                    }

                    for (int j = (int)(length / 2); j < length; j++)
                    {
                        fWindow[j] = 2 - 2 * ((double)j / (double)(length - 1));
                    }
                    break;
                #endregion

                #region DEFAULT
                default:
                    for (int j = 0; j < length; j++)
                    {
                        fWindow[j] = 0.5 - 0.5 * Math.Cos(2.0 * Math.PI * ((double)(j) / ((double)(length - 1))));	//Hanning		
                    }
                    break;
                #endregion
            }
        }

        /// <summary>
        /// Sets m_cpgCoef and m_enbwCoef for the configured window from the same setting
        /// Make_Window_Wave reads; an empty setting and any unknown name both give 1 and 1.
        /// </summary>
        private void Make_CPG_and_ENBW_Coef()
        {
            UltraWave_Suite.SystemConfig.SysConfigBusinessLogic clsBSysconfig = new UltraWave_Suite.SystemConfig.SysConfigBusinessLogic();

            if (clsBSysconfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.WindowFuntionType) != string.Empty)
            {
                sWindowType = clsBSysconfig.RetrieveDefaultSetting(SystemConfig.SysConfigBusinessLogic.DefaultSettings.WindowFuntionType);
            }
            else
            {
                sWindowType = "RECTANGLE";
            }

            switch (sWindowType)
            {
                case ("RECTANGLE"):
                    m_cpgCoef = 1;
                    m_enbwCoef = 1;
                    break;
                case ("HANNING"):
                    m_cpgCoef = 2;
                    m_enbwCoef = 1.5;
                    break;
                case ("HAMMING"):
                    m_cpgCoef = 1.852;
                    m_enbwCoef = 1.363;
                    break;
                case ("BLACKMAN"):
                case ("BLACKMAN-HARRIS"):
                    m_cpgCoef = 2.7874564;
                    m_enbwCoef = 2;
                    break;
                case ("FLAT_TOP"):
                case ("RAISED_SIN"):
                    m_cpgCoef = 1;
                    m_enbwCoef = 3.7706;
                    break;
                case ("TRIANGLE"):
                    m_cpgCoef = 2;
                    m_enbwCoef = 1.33;
                    break;
                default:
                    {
                        m_cpgCoef = 1;
                        m_enbwCoef = 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Run an FFT on the data
        /// </summary>
        /// <param name="data"></param>
        /// <param name="real"></param>
        /// <returns></returns>
        private static double[] FftC2C(double[] data, bool real)
        {
            // Kept before ToComplex doubles the array, because the bin count and the odd-length
            // handling depend on the real sample count.
            int originalLength = data.Length;

            if (real)
                data = ToComplex(data);
            int len = data.Length;

            // The buffer holds len doubles as interleaved real and imaginary pairs, so the plan
            // size len / 2 equals the original sample count.
            IntPtr input = UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.malloc(len * sizeof(double));
            Marshal.Copy(data, 0, input, len);

            // In-place forward transform: input is both source and destination, and the Estimate
            // flag plans without timing trial runs.
            IntPtr plan = UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.dft_1d(len / 2, input, input, UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw_direction.Forward, UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw_flags.Estimate);
            UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.execute(plan);

            double[] res = new double[len];
            Marshal.Copy(input, res, 0, len);

            UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.destroy_plan(plan);
            UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.free(input);
            UltraWave_Suite.CustomUIControls.FrequencyDomainPanel.fftw.cleanup();

            //The airy profile have different length, they are layered if this is not done.
            int additionalpoint = 0;
            // An odd sample count lowers the loop bound below by one value.
            if (originalLength % 2 != 0)
            {
                additionalpoint = 1;
            }

            if (real)
            {
                // One magnitude per bin up to half the sample count: 2|X| divided by the sample
                // count (data.Length / 2). For 8 samples, res has 16 values and the loop reads
                // pairs at 0, 2, 4 and 6, giving 4 magnitudes; 7 samples give 3.
                double[] magnitude = new double[len / 4];
                int index = 0;
                for (int i = 0; i < (res.Length - additionalpoint) / 2; i += 2)
                {
                    magnitude[index] = 2 * Math.Sqrt(Math.Abs(res[i])
                                                     * Math.Abs(res[i])
                                                     + Math.Abs(res[i + 1])
                                                     * Math.Abs(res[i + 1])) / (data.Length / 2);
                    index++;
                }

                // For an even count this recomputes the last bin, index originalLength / 2 - 1,
                // from the same pair the loop read last.
                if (originalLength % 2 == 0)
                {
                    magnitude[(originalLength - 1) / 2] = 2 * Math.Sqrt(Math.Abs(res[(originalLength / 2 - 1) * 2])
                                             * Math.Abs(res[(originalLength / 2 - 1) * 2])
                                             + Math.Abs(res[(originalLength / 2 - 1) * 2 + 1])
                                             * Math.Abs(res[(originalLength / 2 - 1) * 2 + 1])) / (data.Length / 2);
                }

                return magnitude;
            }
            else
            {
                // Complex-input path: every value, real or imaginary, is scaled on its own as |v|
                // * 2 / length.
                for (int i = 0; i < res.Length; i++)
                {
                    res[i] = Math.Abs(res[i]) / data.Length * 2;
                }
                return res;
            }
        }

        /// <summary>
        /// Create an array of complex numbers with only real part
        /// </summary>
        /// <param name="real"></param>
        /// <returns></returns>
        private static double[] ToComplex(double[] real)
        {
            // Imaginary slots stay 0 from array initialization; e.g. [a, b] becomes [a, 0, b, 0].
            int len = real.Length;
            double[] complex = new double[len * 2];

            for (int i = 0; i < len; i++)
            {
                complex[2 * i] = real[i];
            }

            return complex;
        }
    }
}
