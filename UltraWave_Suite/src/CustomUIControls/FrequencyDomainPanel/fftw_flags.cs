/*
 * Flag bits combined with OR; Measure is 0, so it sets no bit.
 */
using System;

namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
[Flags]
public enum fftw_flags : uint
{
    Measure = 0U,
    DestroyInput = 1U,
    Unaligned = 2U,
    ConserveMemory = 4U,
    Exhaustive = 8U,
    PreserveInput = 16U,
    Patient = 32U,
    Estimate = 64U
}
}
