/*
 * Hands an AsssetReadable straight to its own AssetReadableDataAccess and returns the id of the
 * inserted row, or null when nothing was saved.
 */
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.AssetReadable
{
    public class AssetReadableBusinessLogic
    {
        #region members
        private AssetReadableDataAccess _assetReadableDataAccess = new AssetReadableDataAccess();
        #endregion

        #region methods
        public int? SaveAssetReadable(AsssetReadable assetReadable)
        {
            return _assetReadableDataAccess.SaveAssetReadable(assetReadable);
        }
        #endregion
    }
}
