/*
 * Keeps the details of one transfer in a mutable object: local and remote paths, size, kind of
 * operation and a background flag. The constructor sets every field, and each property reads or
 * replaces one field.
 */
namespace UltraWave_Suite.Device.Synchronisation.Base
{
	/// <summary>
	/// Holds the information of a single transfer to the device
	/// </summary>
	class TransferInfo
	{
        /// <summary>
        /// Each operation kind comes as a plain value followed by an Scp value, except
        /// SystemCommandScp, which has no plain counterpart.
        /// </summary>
        public enum Direction
        {
            Download,
            DownloadScp,
            Upload,
            UploadScp,
            Process,
            ProcessScp,
            Copy,
            CopyScp,
            Command,
            CommandScp,
			SystemCommandScp
        }

		#region private fields
		/// <summary>
		/// localpath
		/// </summary>
		private string m_localPath;
		/// <summary>
		/// remotepath
		/// </summary>
		private string m_remotePath;
		/// <summary>
		/// filesize
		/// </summary>
		private int m_filesize;
        /// <summary>
        /// direction
        /// </summary>
        private Direction m_direction;
		/// <summary>
		/// Run in background -- yes/no
		/// </summary>
		private bool m_runInBackground;
		#endregion

		/// <summary>
		/// Stores the arguments unchecked, so null paths or a negative size are kept exactly as
		/// given.
		/// </summary>
		public TransferInfo(string localPath,string remotePath,int size, Direction dir, bool runInBackground)
		{
			m_localPath = localPath;
			m_remotePath = remotePath;
			m_filesize = size;
			m_direction = dir;
			m_runInBackground = runInBackground;		
		}
		#region public properties

        public string p_localPath
        {
            get { return m_localPath; }
            set { m_localPath = value; }
        }
        public string p_remotePath
        {
            get { return m_remotePath; }
            set { m_remotePath = value; }
        }
        /// <summary>
        /// Held as an int, so a size above int.MaxValue cannot be stored here.
        /// </summary>
        public int p_filesize
        {
            get { return m_filesize; }
            set { m_filesize = value; }
        }
        public Direction p_direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }
		public bool p_runInBackground
		{
			get { return m_runInBackground; }
			set { m_runInBackground = value; }
		}
		#endregion
	}
}
