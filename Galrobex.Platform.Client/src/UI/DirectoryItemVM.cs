/*
 * Binds one file or folder entry of stored space to the UI, exposing the entry message's fields as
 * properties and adding download state kept on the view model itself. Each field setter writes
 * straight into the backing message and raises a notification for that one property, but only when
 * the value differs. Swapping the whole message raises a single empty-name notification, so
 * bindings re-read everything at once.
 */
using Calcium;
using Calcium.UIModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.IsolatedStorageModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;

namespace Galrobex.Platform.UI
{
    public class DirectoryItemVM: ViewModelBase
    {
        /// <summary>
        /// Created on the first read of OpenFileCommand and reused after that.
        /// </summary>
        private ActionCommand? openFileCommand;
        /// <summary>
        /// The download fields live on the view model, not on the message, so they keep their
        /// values when BackingModel is replaced.
        /// </summary>
        private DownloadProgressVM? downloadProgress;
        private bool downloading;

        public ICommand OpenFileCommand => openFileCommand
            ?? (openFileCommand = new(OpenFile));

        void OpenFile(object? arg)
        {
        }

        private DirectoryItemMessage model;

        public DownloadProgressVM? DownloadProgress
        {
            get => downloadProgress;
            set => Set(ref downloadProgress, value);
        }

        public bool Downloading
        {
            get => downloading;
            set => Set(ref downloading, value);
        }

        public DirectoryItemMessage BackingModel
        {
            get => model;
            set
            {
                if (model != value)
                {
                    model = value;
                    // An empty property name tells listeners that all properties changed, which
                    // covers every passthrough below, including the read-only Id, which has no
                    // notification of its own.
                    OnPropertyChanged(string.Empty);
                }
            }
        }

        [SetsRequiredMembers]
        public DirectoryItemVM(DirectoryItemMessage model)
        {
            // Sets the field directly, so construction raises no change event.
            this.model = model;
        }

        public string? RelativePath
        {
            get => model.RelativePath;
            set
            {
                if (model.RelativePath != value)
                {
                    model.RelativePath = value;
                    OnPropertyChanged(nameof(RelativePath));
                }
            }
        }

        public DirectoryItemKind Kind
        {
            get => model.Kind;
            set
            {
                if (model.Kind != value)
                {
                    model.Kind = value;
                    OnPropertyChanged(nameof(Kind));
                }
            }
        }

        /// <summary>
        /// Timestamps are nullable and passed through unchanged; unlike the creation time in
        /// UserSpaceVM, nothing here converts them to local time.
        /// </summary>
        public DateTime? CreationTimeUtc
        {
            get => model.CreationTimeUtc;
            set
            {
                if (model.CreationTimeUtc != value)
                {
                    model.CreationTimeUtc = value;
                    OnPropertyChanged(nameof(CreationTimeUtc));
                }
            }
        }

        public DateTime? LastAccessTimeUtc
        {
            get => model.LastAccessTimeUtc;
            set
            {
                if (model.LastAccessTimeUtc != value)
                {
                    model.LastAccessTimeUtc = value;
                    OnPropertyChanged(nameof(LastAccessTimeUtc));
                }
            }
        }

        public DateTime? LastWriteTimeUtc
        {
            get => model.LastWriteTimeUtc;
            set
            {
                if (model.LastWriteTimeUtc != value)
                {
                    model.LastWriteTimeUtc = value;
                    OnPropertyChanged(nameof(LastWriteTimeUtc));
                }
            }
        }

        /// <summary>
        /// Nullable, so the message can leave the size unset, and the setter also accepts clearing
        /// it back to null.
        /// </summary>
        public long? SizeInBytes
        {
            get => model.SizeInBytes;
            set
            {
                if (model.SizeInBytes != value)
                {
                    model.SizeInBytes = value;
                    OnPropertyChanged(nameof(SizeInBytes));
                }
            }
        }

        public string? PhysicalPath
        {
            get => model.PhysicalPath;
            set
            {
                if (model.PhysicalPath != value)
                {
                    model.PhysicalPath = value;
                    OnPropertyChanged(nameof(PhysicalPath));
                }
            }
        }

        public string Id => model.Id;
    }
}
