/*
 * Delegate type whose handlers receive one DownloadProgressChangedArgs argument.
 */
namespace UltraWave_Suite.UASUpdate
{
    #region DELEGATE DEFINITIONS FOR THE CLASS

	public delegate void DelegateUpdateProgressBar(DownloadProgressChangedArgs e);

    #endregion
}
