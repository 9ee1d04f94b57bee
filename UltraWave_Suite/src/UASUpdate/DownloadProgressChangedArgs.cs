/*
 * Carries the bytes received so far and the expected total as read-only values, so one event
 * object is enough for a progress callback to work out a percentage.
 */
using System;

namespace UltraWave_Suite.UASUpdate
{
    public class DownloadProgressChangedArgs : EventArgs
    {
        private long _BytesDownload;
        private long _TotalBytes;

        public DownloadProgressChangedArgs(long BytesDownload, long TotleBytes)
        {
            this._BytesDownload = BytesDownload;
            this._TotalBytes = TotleBytes;
        }

        public long BytesDownloaded
        {
            get { return _BytesDownload; }
        }


        public long TotleBytes
        {
            get { return _TotalBytes; }
        }
    }
}
