/*
 * Two modes: TimeDomain is 0 and FrequencyDomain is 1.
 */
namespace UltraWave_Suite.DomainGraphs
{
	public enum DynamicMode
	{
		TimeDomain,
		FrequencyDomain
	}
}
