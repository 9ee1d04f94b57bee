namespace GARRALIA.SharedClasses.Enums
{
	public class GARRALIA340DeviceModeInfo
	{
		#region - Constant Definitions -		
		/// <summary>
		/// Fixed size of one mode record for the GARRALIA340 model family.
		/// </summary>
		public const int GARRALIA340_DEVICE_MODE_SIZE = 16;
		#endregion

	}
}
