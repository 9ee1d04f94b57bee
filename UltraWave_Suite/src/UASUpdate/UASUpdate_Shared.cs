/*
 * Delegate type passing integer minimum, maximum and current values.
 */
namespace UltraWave_Suite.UASUpdate
{
    #region DELEGATE DEFINITIONS FOR THE CLASS

	public delegate void DelegateSetupProgressBar(int min, int max, int value);

    #endregion
}
