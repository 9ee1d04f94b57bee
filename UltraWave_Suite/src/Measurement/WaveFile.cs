/*
 * Holds one mono PCM waveform either as raw sample bytes or as FLAC-compressed bytes, and produces
 * a WAV stream from whichever form is present. The constructors read from a database row, an open
 * stream, a file path or a byte array. Stream and file input pass through FillWaveFileParameters,
 * which reads the sample rate and bit depth from the 44-byte header and keeps a full copy. It then
 * tries Compress, which needs 16-bit audio at a listed rate and, on success, replaces the raw
 * bytes with FLAC. When compression fails, only the bytes after the header are kept.
 * ConstructWaveFileStream later rebuilds a 44-byte header around the raw bytes, or decodes the
 * FLAC bytes, so _WaveFileData is expected to be headerless when it is stored.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.IO;
using GARRALIA;
using Wav2Flac;
using UltraWave_Suite.Database;
using UltraWave_Suite.DataReaderExtensions;
using System.Xml.Serialization;
namespace UltraWave_Suite.Measurement
{ 
    public  class WaveFile : ICloneable
    {
        #region "Properties"
        
        private int? _WaveFileID;
        private int? _MeasurementID;
        private int? _CategoryID;
        private string _WaveFileName;
        private string _WaveFilePath;
        private byte[] _WaveFileData;
        private byte[] flacData;
        private FFTMeasurement _FFTMeasurement;
        private int? _SampleRate;
        private int? _NumberOfSamples;
        private int? _BitsPerSample;
        private int? _ChunkLength;
        private Stream _WaveFileStream;
        /// <summary>
        /// IsFlacPossible accepts only these sample rates.
        /// </summary>
        private static readonly int[] supportedFlacSamplerates =
        {
            8000,
            16000,
            22050,
            24000,
            32000,
            44100,
            48000,
            96000
        };
        #endregion

        #region "Constructors"

        public WaveFile()
        {
        
        }

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares the byte arrays, the stream and the FFT
        /// object with the original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        public WaveFile(IDataReader _Reader)
        {
            try
            {
                //Set the instances members using the IDataReader
                if (_Reader["wave_id"] != DBNull.Value)
                {
                    _WaveFileID = Convert.ToInt32(_Reader["wave_id"].ToString());
                    _MeasurementID = Convert.ToInt32(_Reader["mes_id"].ToString());
                    _CategoryID = Convert.ToInt32(_Reader["node_id"].ToString());
                    _WaveFileName = _Reader["wave_name"].ToString();
                    _SampleRate = Convert.ToInt32(_Reader["sample_rate"].ToString());
                    _NumberOfSamples = Convert.ToInt32(_Reader["noof_samples"].ToString());
                    _BitsPerSample = Convert.ToInt32(_Reader["bits_persample"].ToString());


                    // The wave_data column is optional. Without it, only the metadata is loaded
                    // and the stream is built lazily later.
                    if (_Reader.HasColumn("wave_data"))
                    {
                        // The compressed flag decides which buffer receives the bytes.
                        // ConstructWaveFileStream can then run because the rate and bit depth were
                        // just set.
                        if (Convert.ToBoolean(_Reader["compressed"]))
                        {
                            flacData = (byte[])_Reader["wave_data"];
                        }
                        else
                        {
                            _WaveFileData = (byte[])_Reader["wave_data"];
                        }
                        ConstructWaveFileStream();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any read or conversion error is rethrown as a GARRALIAException that carries the
                // original message.
                throw new GARRALIAException(ex.Message,
                    "MeasurementDataAccess", "GetWaveFile(int MeasurementID, int CategoryID, bool RetrieveWaveFileData)");
            }
        }

        public WaveFile(Stream WaveFileStream, string WaveFileName, int CategoryID)
        {
            this._WaveFileName = WaveFileName;
            this._CategoryID = CategoryID;
            // FillWaveFileParameters closes WaveFileStream, so the caller's stream cannot be used
            // afterwards.
            FillWaveFileParameters(WaveFileStream);
        }
        public WaveFile(string FilePath, int CategoryID, bool ReadFile = true)
        {
            this._WaveFilePath = FilePath;
            this._WaveFileName = Path.GetFileName(FilePath);
            this._CategoryID = CategoryID;
            // With ReadFile false, only the path and name are stored, and ReadFileStream must be
            // called later to load the data.
            if (ReadFile)
            {
                ReadFileStream();
            }
        }

       
        
        public WaveFile(byte[] Data,int bitsPerSample, int sampleRate, int CategoryID, bool IsCompressed)
        {
            this._CategoryID = CategoryID;
            this.BitsPerSample = bitsPerSample;
            this.SampleRate = sampleRate;
            // Uncompressed Data must be sample bytes without a header, because
            // ConstructWaveFileStream prefixes its own 44-byte header.
            if (IsCompressed)
            {
                this.flacData = Data;
            }
            else
            {


                this._WaveFileData = Data;
            }
            ConstructWaveFileStream();

            
        }
        #endregion

        #region "Properties"
        public int? WaveFileID
        {
            get { return _WaveFileID; }
            set { _WaveFileID = value; }
        }

        public int? MeasurementID
        {
            get { return _MeasurementID; }
            set { _MeasurementID = value; }
        }

        public int? CategoryID
        {
            get { return _CategoryID; }
            set { _CategoryID = value; }
        }

        public string WaveFileName
        {
            get { return _WaveFileName; }
            set { _WaveFileName = value; }
        }

        public string WaveFilePath
        {
            get { return _WaveFilePath; }
            set { _WaveFilePath = value; }
        }

        public byte[] WaveFileData
        {
            get { return _WaveFileData; }
        }
        public byte[] FlacData
        {
            get { return flacData; }
            set { flacData = value; }
        }

        /// <summary>
        /// The samples are discarded, but an already built _WaveFileStream is kept.
        /// </summary>
        public void ClearWaveData()
        {
            _WaveFileData = null;
            flacData = null;
        }

        public int? SampleRate
        {
            get { return _SampleRate; }
            set { _SampleRate = value; }
        }
        public int? NumberOfSamples
        {
            get { return _NumberOfSamples; }
            set { _NumberOfSamples = value; }
        }
        public int? BitsPerSample
        {
            get { return _BitsPerSample; }
            set { _BitsPerSample = value; }
        }

        public int? ChunkLength
        {
            get { return _ChunkLength; }
            set { _ChunkLength = value; }
        }
        #endregion

        private bool IsFlacPossible()
        {
            // The bit-depth test is false when BitsPerSample is null. Compress checks _SampleRate
            // for null before this line, so .Value does not throw there.
            return BitsPerSample == 16 && supportedFlacSamplerates.Contains(this._SampleRate.Value);
        }

        /// <summary>
        /// Returns true only after flacData has been filled and _WaveFileData cleared. Otherwise
        /// the raw bytes are left as they were.
        /// </summary>
        public bool Compress()
        {
            try
            {
                if (_WaveFileData == null || _WaveFileStream == null || _SampleRate == null)
                {
                    return false;
                }
                if (!IsFlacPossible())
                {
                    return false;
                }
                // FillWaveFileParameters leaves the stream at its end, so it is rewound before
                // WavReader reads the header.
                _WaveFileStream.Position = 0;
                using (Stream flacStream = new MemoryStream())
                {
                    using (WavReader Wav_Reader = new WavReader(_WaveFileStream))
                    {
                        // A null _NumberOfSamples makes .Value throw here, and the catch turns
                        // that into a false return.
                        using (FlacWriter flacWriter = new FlacWriter(flacStream, Wav_Reader.BitDepth, Wav_Reader.Channels, Wav_Reader.SampleRate, this._NumberOfSamples.Value))
                        {
                            byte[] buffer = new byte[Wav_Reader.Bitrate / 8];
                            int len;
                            // The final Read returns 0, so Write is called once more with zero
                            // length before the loop ends.
                            do
                            {
                                len = Wav_Reader.InputStream.Read(buffer, 0, buffer.Length);
                                flacWriter.Write(buffer, 0, len);
                            }
                            while (len > 0);
                        }

                            flacData = new byte[flacStream.Length];
                            flacStream.Position = 0;
                            flacStream.Read(flacData, 0, (int)flacStream.Length);
                            this._WaveFileData = null;
                    }
                }
                     return true;
                }
            catch(Exception ex)
            {
                // Clearing flacData stops a half-written FLAC buffer from being used by
                // ConstructWaveFileStream.
                this.flacData = null;
                Log.Instance.LogMsg(ex.Message, Log.Level.Error);
                return false;
            }
            
        }

        [XmlIgnore]
        public Stream WaveFileStream
        {
            // The stream is built on first access. It stays null when neither buffer is set or
            // when the rate or bit depth is missing.
            get { if (this._WaveFileStream == null)
                    ConstructWaveFileStream();
                return _WaveFileStream; 
            
            }
            set { _WaveFileStream = value; }
        }

        [XmlIgnore]
        public FFTMeasurement FFTData
        {
            get { return _FFTMeasurement; }
            set { _FFTMeasurement = value;  }
        }
        /// <summary>
        /// Rewrites the 16-bit samples from YValues behind the existing 44-byte header, then stores
        /// the result raw or compressed in the same way as FillWaveFileParameters.
        /// </summary>
        public void ModifyWaveFileStream(float[] YValues, bool isUltrasound, bool isManual, double? amplification)
        {
            // The stream must hold 2 bytes per value plus the header, or 2 more than that;
            // otherwise the method returns and nothing changes. For example, 1000 values accept a
            // length of 2044 or 2046.
            if (YValues.Length*2 + 44 != _WaveFileStream.Length && YValues.Length*2 + 44 + 2 != _WaveFileStream.Length)
                return;
            Stream _WaveFileStreamNew = new MemoryStream();

            BinaryWriter bw = new BinaryWriter(_WaveFileStreamNew);
            Stream tmpwf = this._WaveFileStream;
            BinaryReader tmpbr = new BinaryReader(tmpwf);
            tmpwf.Position = 0;
            byte[] header = new byte[44];
            tmpwf.Position = 0;
            tmpwf.Read(header, 0, 44);
            // The header is copied unchanged, so its length fields are not recalculated.
            _WaveFileStreamNew.Write(header, 0, 44);
            int index = 0;
            // When FLAC data exists, the first value is skipped and one fewer sample is written.
            if (this.flacData != null)
                index = 1;
            for (int i = index; i < YValues.Length; i++)
            {
                if (isManual)
                {
                    bw.Write(Convert.ToInt16(YValues[i]));

                }
                else
                {
                    if (isUltrasound)
                    {
                        // Amplification is in dB and becomes the factor 10^(dB/20), with null
                        // counting as 0 dB. For example, at 20 dB the factor is 10, so 100 gives
                        // 100·65535·10/5000000 ≈ 13.1, which is written as 13.
                        bw.Write(Convert.ToInt16(Math.Round(YValues[i] * 65535 *
                                                            Math.Pow(10, Convert.ToDouble(amplification) / 20) / 5000000)));
                    }
                    else
                    {
                        // Convert.ToInt16 rounds the result and throws OverflowException outside
                        // −32768..32767.
                        bw.Write(Convert.ToInt16(YValues[i] * 65535 * Math.Pow(10, Convert.ToDouble(amplification)/ 20) * 0.1 / 5));
                    }
                }


            }
            _WaveFileStream = _WaveFileStreamNew;
            tmpwf = _WaveFileStreamNew;

            byte[] vBWave = new byte[tmpwf.Length];
            tmpwf.Position = 0;
            tmpwf.Read(vBWave, 0, (int)tmpwf.Length);
            // The whole stream, header included, is given to Compress, which reads it through
            // WavReader.
            this._WaveFileData = vBWave;
            if (!this.Compress())
            {
                // When compression is not possible, the header is stripped so that
                // ConstructWaveFileStream can add it back later.
                byte[] vBWav = new byte[tmpwf.Length - 44];
                tmpwf.Position = 44;
                tmpwf.Read(vBWav, 0, (int)tmpwf.Length - 44);
                this._WaveFileData = vBWav;
            }


        }
        private void FillWaveFileParameters(Stream _fStream)
        {
            int bits_per_sample = 1;
            BinaryReader br = new BinaryReader(_fStream);
            // In a standard WAV header, the sample rate is at byte 24 and the bits per sample at
            // byte 34.
            _fStream.Position = 24;
            _SampleRate = br.ReadInt32();
            _fStream.Position = 34;
            bits_per_sample = Convert.ToInt32(br.ReadInt16());
            _BitsPerSample = bits_per_sample;
            // The header size is removed before dividing by the bytes per sample. For example,
            // 2044 bytes at 16 bits give (2044−44)/2 = 1000 samples. Bit depths below 8 make the
            // integer divisor 0 and throw.
            _NumberOfSamples = Convert.ToInt32((_fStream.Length - 44) / (bits_per_sample / 8));
            byte[] vBWave = new byte[_fStream.Length];
            _fStream.Position = 0;
            _fStream.Read(vBWave, 0, (int)_fStream.Length);
            // A private copy is kept because the source stream is closed at the end of this
            // method.
            _WaveFileStream = new MemoryStream();
            _WaveFileStream.Write(vBWave, 0, vBWave.Length);
            _WaveFileData = vBWave;
            if (!this.Compress())
            {
                byte[] vBWav = new byte[_fStream.Length - 44];
                _fStream.Position = 44;
                _fStream.Read(vBWav, 0, (int)_fStream.Length - 44);
                _WaveFileData = vBWav;
            }
            br.Close();
            _fStream.Close();
         }


        /// <summary>
        /// Returns true only for a mono stream with at least one sample whose data can all be read
        /// back. Any exception is logged and counted as invalid.
        /// </summary>
        public bool IsValid()
        {
            var isValid = true;


            BinaryReader br = null;
            try
            {
                if (WaveFileStream != null)
                {
                    if (_WaveFileStream != null)
                        _WaveFileStream.Position = 0;
                    // Reading WaveFileStream builds the stream on demand, so the null test above
                    // also covers that build.
                    br = new BinaryReader(WaveFileStream);
                    _WaveFileStream.Position = 22;
                    int channels = br.ReadInt16();
                    if (channels == 1)
                    {
                        _WaveFileStream.Position = 34;
                        double bits_per_sample = br.ReadInt16();

                        // The expected count comes from the declared bit depth. For example, 2044
                        // bytes at 16 bits mono give 1000.
                        double samples = (Int32)(_WaveFileStream.Length - 44) / (bits_per_sample / 8 * channels);
                        if (samples > 0)
                        {
                            for (int i = 0; i < samples; i++)
                            {
                                // The value is discarded. A stream shorter than the count throws
                                // EndOfStreamException, which the catch turns into false.
                                Convert.ToInt32(br.ReadInt16());
                            }
                        }
                        else
                            isValid = false;

                    }
                    else
                        isValid = false;

                }
                else
                    isValid = false;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg(ex.ToString(), Log.Level.Error);
                isValid = false;
            }

            return isValid;
        }

        public void ReadFileStream()
        {
            

            // The file is loaded only once. A missing file, or data that is already present,
            // leaves everything unchanged.
            if (File.Exists(WaveFilePath) && _WaveFileData==null)
            {
                FileStream _fStream = new FileStream(WaveFilePath, FileMode.Open, FileAccess.Read);
                FillWaveFileParameters(_fStream);
                _fStream.Close();
             }
        }

        /// <summary>
        /// Needs both the bit depth and the sample rate. The raw bytes take priority over the FLAC
        /// bytes, and the position is left at the end of the new stream.
        /// </summary>
        private void ConstructWaveFileStream()
        {
            if (this._BitsPerSample == null || this._SampleRate == null)
                return;
            if (this._WaveFileData != null)
            {
               
                _WaveFileStream = new MemoryStream();

                BinaryWriter bw = new BinaryWriter(_WaveFileStream);

                bw.Write((new char[] { 'R', 'I', 'F', 'F' }));
                // This field is written as the sample byte count plus 44.
                bw.Write(_WaveFileData.Length + 44);  //file length
                bw.Write((new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' }));
                bw.Write((int)16);                       //header chunk size (16 for PCM)
                bw.Write((short)0x1);
                bw.Write((short)1);
                bw.Write(Convert.ToInt32(_SampleRate));
                // The byte rate is rate × bytes per sample, for example 44100 × 2 = 88200. The
                // block align below is 2 for 16-bit mono.
                bw.Write((int)(_SampleRate * (_BitsPerSample / 8)));
                bw.Write((short)(_BitsPerSample / 8));  //align block size = (bits per sample * #channels / 8)
                bw.Write((short)_BitsPerSample);
                bw.Write((new char[] { 'd', 'a', 't', 'a' }));
                bw.Write(_WaveFileData.Length);

                _WaveFileStream.Write(_WaveFileData, 0, _WaveFileData.Length);
            }
            else if (this.flacData != null)
            {
                this._WaveFileStream = new MemoryStream();
                // FlacReader decodes flacData and passes it through WavWriter, which writes a
                // complete WAV into the new stream.
                using (WavWriter wavWriter = new WavWriter(_WaveFileStream))
                using (var flac = new FlacReader(this.flacData, wavWriter))
                    flac.Process();
            }
            

        }
        /// <summary>
        /// After Close, WaveFileStream returns null until a buffer is set again.
        /// </summary>
        public void Close()
        {
            _WaveFileData = null;
            flacData = null;
            if (_WaveFileStream != null)
                _WaveFileStream.Close();
            _WaveFileStream = null;
           
            
        }
        #region "Override"

        /// <summary>
        /// Each optional line appears only when its value is set. CategoryID is printed as the
        /// measurement node id.
        /// </summary>
        public override string ToString()
        {
            string str = string.Empty;
            if (WaveFileID != null)
            {
                str += " Data ID - " + WaveFileID.ToString() + "\n";
            }
            str += " File Name - " + WaveFileName.ToString() + "\n";
            if (CategoryID != null)
            {
                str += " Measurement Node ID - " + CategoryID.ToString() + "\n";
            }
            if (MeasurementID != null)
            {
                str += " Measurement ID - " + MeasurementID.ToString() + "\n";
            }
            return 
                str;
        }

        #endregion


    }
}
