using System;
using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A calibration session of a device: the instruments used and the status of each stage.
    /// </summary>
    public class CalibrationSession
    {
        public int p_id { get; set; }
        public long p_pcbId { get; set; }
        public int p_deviceId { get; set; }
        public int p_sinutestId { get; set; }
        public int p_probeId { get; set; }
        public int p_deviceQCId { get; set; }
        public int p_measuringDeviceId { get; set; }
        public int p_verificationPreStatus { get; set; }
        public int p_calibrationStatus { get; set; }
        public int p_verificationPostStatus { get; set; }
        public int p_functionaltestStatus { get; set; }
        public float? p_verification_vgnd_0db { get; set; }
        public float? p_calibration_vgnd_0db { get; set; }
        public DateTime p_lastCalibration { get; set; }
        public DateTime p_nextCalibration { get; set; }
    }

    /// <summary>
    /// The calibration values of one frequency range and signal type within a session.
    /// </summary>
    public class CalibrationData
    {
        public int p_sessionId { get; set; }
        public float p_upperFrequency { get; set; }
        public float p_lowerFrequency { get; set; }
        public int p_signalType { get; set; }
        public float? p_stage1Ch1Amp0dB { get; set; }
        public float? p_stage1Ch1Amp30dB { get; set; }
        public float? p_stage1Ch2Amp0dB { get; set; }
        public float? p_stage1Ch2Amp30dB { get; set; }
        public float? p_stage1Ch3Amp0dB { get; set; }
        public float? p_stage1Ch3Amp30dB { get; set; }
        public float? p_stage2Amp0dB { get; set; }
        public float? p_stage2Amp10dB { get; set; }
        public float? p_stage2Amp20dB { get; set; }
        public float? p_stage2Amp30dB { get; set; }
        public float? p_stage3Amp0dB { get; set; }
        public float? p_stage3Amp10dB { get; set; }
        public float? p_stage3Amp20dB { get; set; }
        public float? p_stage3Amp30dB { get; set; }
        public float? p_pot1 { get; set; }
        public float? p_pot2 { get; set; }
        public float? p_mixer { get; set; }
    }

    /// <summary>
    /// Results of a functional test session by test name, each passed or not with the measured
    /// value (null for tests that record none).
    /// </summary>
    public class FunctionalTest
    {
        public int SessionId { get; set; }
        public Dictionary<string, (bool passed, string value)> TestResults { get; } = new Dictionary<string, (bool passed, string value)>();

        /// <summary>
        /// A test that was not run counts as failed.
        /// </summary>
        public bool GetTestResult(string _testName)
        {
            return TestResults.TryGetValue(_testName, out var result) && result.passed;
        }

        public string GetTestValue(string _testName)
        {
            return TestResults.TryGetValue(_testName, out var result) ? result.value : null;
        }

        public int TestResultToBit(bool _passed)
        {
            return _passed ? 1 : 0;
        }
    }
}
