/*
 * Transform kinds numbered from 0 in declaration order, as uint.
 */
namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
public enum fftw_kind : uint
{
    R2HC,
    HC2R,
    DHT,
    REDFT00,
    REDFT01,
    REDFT10,
    REDFT11,
    RODFT00,
    RODFT01,
    RODFT10,
    RODFT11
}
}
