/*
 * Passes an asset unchanged to its own AssetDataAccess instance and returns the new row id, or
 * null when nothing was inserted.
 */
using UltraWave_Suite.SystemImage;

namespace UltraWave_Suite.Asset
{
    public class AssetBusinessLogic
    {
        #region members
        private AssetDataAccess _assetDataAccess = new AssetDataAccess();
        #endregion

        #region methods
        public int? SaveAsset(Asset asset)
        {
            return _assetDataAccess.SaveAsset(asset);
        }
        #endregion
    }
}
