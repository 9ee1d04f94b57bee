/*
 * Lists three kinds of source: internal, external and unknown.
 */
namespace UltraWave_Suite.GARRALIA170.Packet {
    public enum SourceType { 
        Internal,
        External,
        Unknown
    }

}
