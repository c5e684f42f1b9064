/*
 * Holds the byte counts of one download, each stored through the base class's Set. Reset zeroes
 * the total first, then the downloaded count.
 */
using System.Reactive;

namespace Galrobex.Platform.UI
{
    public class DownloadProgressVM: ViewModelBaseEx
    {
        private long totalBytes;
        private long bytesDownloaded;

        public long TotalBytes
        {
            get => totalBytes;
            set => Set(ref totalBytes, value);
        }

        public long BytesDownloaded
        {
            get => bytesDownloaded;
            set => Set(ref bytesDownloaded, value);
        }

        public void Reset()
        {
            TotalBytes = 0;
            BytesDownloaded = 0;
        }
    }
}
