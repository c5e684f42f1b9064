/*
 * Models one entry in the storage tree view: a file or folder with its path, size, timestamps and
 * UI flags for dragging, renaming and downloading, raising change notifications through the base
 * class's Set. Children attach themselves to their parent when added, which lets a check-state
 * change travel both ways. A definite value is pushed down to every descendant under a suppression
 * flag, then each ancestor recomputes its tri-state value from its direct children. Static
 * comparers put folders before files in either sort direction. The icon, its category and a
 * style-class string all come from the file name through one shared case-insensitive extension
 * table.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Calcium.ComponentModel;
using Calcium.UIModel.Input;
using Galrobex.Platform.UI.StorageUI.StorageView.TreeView;
using Material.Icons;

namespace Galrobex.Platform.UI;

public class FileTreeNode : ObservableBaseEx
{
	FileTreeNode parent;

	/// <summary>
	/// Set while this node's state is written as part of a propagation pass, so the CheckState
	/// setter only stores the value and starts no pass of its own.
	/// </summary>
	bool suppressCheckPropagation;

	bool? checkState = false;
	string? path;
	string? name;
	long size;
	DateTime? creationTimeUtc;
	DateTime? lastWriteTimeUtc;
	bool isDirectory;
	bool isPlaceholder;
	bool expanded;


	/// <summary>
	/// Name is derived from path only here, so later Path changes leave it as is. Size is kept only
	/// for files: a directory stays at 0 and a missing file size becomes 0. New nodes start
	/// expanded.
	/// </summary>
	public FileTreeNode(string path, bool isDirectory, bool isPlaceholder, long? sizeInBytes, DateTime? creationTimeUtc, DateTime? lastWriteTimeUtc)
	{
		this.path = path;
		this.name = GetName(path);
		this.isDirectory = isDirectory;
		this.isPlaceholder = isPlaceholder;
		this.creationTimeUtc = creationTimeUtc;
		this.lastWriteTimeUtc = lastWriteTimeUtc;
		this.Children = new();
		// Subscribing before any child is added means every child gets its Parent set, which the
		// upward check-state walk depends on.
		this.Children.CollectionChanged += Children_CollectionChanged;
		if (!isDirectory)
			this.size = sizeInBytes ?? 0;
		expanded = true;
	}

	void Children_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
	{
		// Only added items are processed; a Reset or a pure removal carries no new items and
		// returns here.
		if (e.NewItems is null)
			return;

		foreach (var item in e.NewItems)
		{
			if (item is FileTreeNode node)
				node.Parent = this;
		}
	}

	public FileTreeNode? Parent
	{
		get => parent;
		private set => Set(ref parent, value);
	}

	public bool? CheckState
	{
		get => checkState;
		set
		{
			// Inside a propagation pass the value is only stored; starting another pass here would
			// recurse down again and walk the ancestors once per descendant.
			if (suppressCheckPropagation)
			{
				Set(ref checkState, value);
				OnPropertyChanged(nameof(IsChecked));
				return;
			}

			// Only a successful assignment triggers the two passes; descendants are updated first
			// so that ancestors then read final child states.
			if (Set(ref checkState, value) != AssignmentResult.Success)
				return;

			OnPropertyChanged(nameof(IsChecked));
			ApplyCheckStateToDescendants(value);
			UpdateAncestorsFromChildren();
		}
	}

	/// <summary>
	/// Setting false through this wrapper clears the box fully; the mixed state cannot be reached
	/// from here.
	/// </summary>
	public bool IsChecked
	{
		get => CheckState == true;
		set => CheckState = value;
	}

	void ApplyCheckStateToDescendants(bool? state)
	{
		// A mixed value set directly is not pushed down, so children keep their own states; the
		// caller still recomputes the ancestors.
		if (state is null)
			return;

		try
		{
			suppressCheckPropagation = true;

			foreach (var child in Children)
				child.SetCheckStateRecursively(state.Value);
		}
		finally
		{
			suppressCheckPropagation = false;
		}
	}

	/// <summary>
	/// Each node raises its own flag before writing, so its setter only stores the value and no
	/// further passes start per descendant.
	/// </summary>
	void SetCheckStateRecursively(bool value)
	{
		try
		{
			suppressCheckPropagation = true;

			CheckState = value;
			foreach (var child in Children)
				child.SetCheckStateRecursively(value);
		}
		finally
		{
			suppressCheckPropagation = false;
		}
	}

	/// <summary>
	/// Walks from the direct parent up to the root; each level recomputes from its direct children
	/// only, which is enough because the level below was already updated earlier in this walk.
	/// </summary>
	void UpdateAncestorsFromChildren()
	{
		var parent = Parent;
		while (parent != null)
		{
			parent.RecalculateFromChildren();
			parent = parent.Parent;
		}
	}

	/// <summary>
	/// Leaf nodes keep their own value. The two flags mean at least one child is checked and at
	/// least one is unchecked; seeing both, or any null child, gives null. Example: children true,
	/// false give null; true, true give true; false, false give false.
	/// </summary>
	void RecalculateFromChildren()
	{
		if (Children.Count == 0)
			return;

		var allChecked = false;
		var allUnchecked = false;
		var hasIndeterminate = false;

		foreach (var child in Children)
		{
			var state = child.CheckState;

			if (state == true)
				allChecked = true;
			else if (state == false)
				allUnchecked = true;
			else
				hasIndeterminate = true;

			// Once the result is known to be mixed, no remaining child can change it, so the loop
			// stops early.
			if (hasIndeterminate)
				break;

			if (allChecked && allUnchecked)
				break;
		}

		var newValue = (hasIndeterminate || (allChecked && allUnchecked))
			? (bool?)null
			: allChecked;

		try
		{
			suppressCheckPropagation = true;

			// Writing the field instead of the property keeps this computed value from being
			// pushed back down to the children; IsChecked is raised explicitly because it derives
			// from this state.
			Set(ref checkState, newValue);
			OnPropertyChanged(nameof(IsChecked));
		}
		finally
		{
			suppressCheckPropagation = false;
		}
	}

	public long Size
	{
		get => size;
		set
		{
			if (Set(ref size, value) == AssignmentResult.Success)
				OnPropertyChanged(nameof(SizeText));
		}
	}

	/// <summary>Size with a unit suffix, such as "1.50 KB", for display.</summary>
	public string SizeText => FileSizeFormatter.ToReadableSize(Size);
	public string? Path
	{
		get => path;
		set => Set(ref path, value);
	}
	public string? Name
	{
		get => name;
		set => Set(ref name, value);
	}
	public DateTime? CreationTimeUtc
	{
		get => creationTimeUtc;
		set => Set(ref creationTimeUtc, value);
	}
	public DateTime? LastWriteTimeUtc
	{
		get => lastWriteTimeUtc;
		set => Set(ref lastWriteTimeUtc, value);
	}
	public bool IsDirectory
	{
		get => isDirectory;
		set
		{
			if (Set(ref isDirectory, value) == AssignmentResult.Success)
				RaiseIconMayHaveChanged();
		}
	}
	public bool IsPlaceholder
	{
		get => isPlaceholder;
		set => Set(ref isPlaceholder, value);
	}

	/// <summary>Expanded directory (drawn open folder). Directories only.</summary>
	public bool Expanded
	{
		get => expanded;
		set
		{
			// Only a real change re-raises IconKind, which picks the open or closed folder icon
			// from this flag.
			if (Set(ref expanded, value) == AssignmentResult.Success)
				RaiseIconMayHaveChanged();
		}
	}

	/// <summary>Call after: IsDirectory changes, Expanded changes, or IconKind-relevant rules change.</summary>
	void RaiseIconMayHaveChanged() => OnPropertyChanged(nameof(IconKind));

	public ObservableCollection<FileTreeNode> Children { get; }

	/// <summary>
	/// Trailing separators are trimmed before the last segment is taken, so "a/b/c/" gives "c" and
	/// "C:\" gives "C:"; both slash kinds count, and null or blank input is returned unchanged.
	/// </summary>
	internal static string GetName(string fullPath)
	{
		if (string.IsNullOrWhiteSpace(fullPath))
			return fullPath;

		var trimmed = fullPath.TrimEnd('\\', '/');
		var idx = trimmed.LastIndexOfAny(['\\', '/']);
		return idx < 0 ? trimmed : trimmed[(idx + 1)..];
	}

	/// <summary>
	/// Nulls sort first and directories always precede files; only nodes of the same kind are
	/// compared through the selector with the default comparer.
	/// </summary>
	public static Comparison<FileTreeNode> SortAscending<T>(Func<FileTreeNode, T> selector)
	{
		return (x, y) =>
		{
			if (x is null && y is null) return 0;
			if (x is null) return -1;
			if (y is null) return 1;

			if (x.IsDirectory != y.IsDirectory)
				return x.IsDirectory ? -1 : 1;

			return Comparer<T>.Default.Compare(selector(x), selector(y));
		};
	}

	/// <summary>
	/// Only the selector comparison is reversed: directories still come first, while nulls move to
	/// the end.
	/// </summary>
	public static Comparison<FileTreeNode> SortDescending<T>(Func<FileTreeNode, T> selector)
	{
		return (x, y) =>
		{
			if (x is null && y is null) return 0;
			if (x is null) return 1;
			if (y is null) return -1;

			if (x.IsDirectory != y.IsDirectory)
				return x.IsDirectory ? -1 : 1;

			// Always compare descending (y first)
			return Comparer<T>.Default.Compare(selector(y), selector(x));
		};
	}

	bool allowDrop = true;
	public bool AllowDrop
	{
		get => allowDrop;
		set => Set(ref allowDrop, value);
	}
	bool allowDrag = true;
	public bool AllowDrag
	{
		get => allowDrag;
		set => Set(ref allowDrag, value);
	}

	bool isTemporary;

	public bool IsTemporary
	{
		get => isTemporary;
		set => Set(ref isTemporary, value);
	}

	bool isEditingName;

	public bool IsEditingName
	{
		get => isEditingName;
		set => Set(ref isEditingName, value);
	}

	ActionCommand? openFileCommand;

	public ICommand OpenFileCommand =>
		openFileCommand ??= new(OpenFile);

	public string? NameBeforeEdit { get; set; }

	void OpenFile(object? arg)
	{


	}


	/// <summary>
	/// Keys include the leading dot, as Path.GetExtension returns it, and match ignoring case, so
	/// "Report.PDF" finds ".pdf".
	/// </summary>
	private static readonly Dictionary<string, MaterialIconKind> extensionIconMap = CreateExtensionIconMap();

	static Dictionary<string, MaterialIconKind> CreateExtensionIconMap()
	{
		var map = new Dictionary<string, MaterialIconKind>(StringComparer.OrdinalIgnoreCase);

		Add(map, MaterialIconKind.ImageOutline,
			".png", ".jpg", ".jpeg", ".gif", ".bmp", ".webp", ".ico");

		Add(map, MaterialIconKind.VideoOutline,
			".mp4", ".mkv", ".mov", ".avi", ".wmv", ".webm");

		Add(map, MaterialIconKind.MusicNoteOutline,
			".mp3", ".wav", ".flac", ".aac", ".ogg");

		Add(map, MaterialIconKind.ArchiveOutline,
			".zip", ".rar", ".7z", ".tar", ".gz");

		Add(map, MaterialIconKind.FileDocumentOutline,
			".txt", ".md");

		Add(map, MaterialIconKind.CodeBrackets,
			".json", ".xml", ".yaml", ".yml",
			".cs", ".cpp", ".js", ".ts", ".jsx", ".tsx",
			".html", ".css", ".scss",
			".py", ".java", ".c", ".go", ".rs");

		Add(map, MaterialIconKind.DatabaseOutline,
			".sql");

		Add(map, MaterialIconKind.MicrosoftWindows,
			".exe");

		Add(map, MaterialIconKind.Package,
			".msi");

		Add(map, MaterialIconKind.ExtensionOutline,
			".dll", ".so", ".dylib");

		Add(map, MaterialIconKind.FontAwesome,
			".ttf", ".otf", ".woff", ".woff2");

		Add(map, MaterialIconKind.MicrosoftExcel,
			".xls", ".xlsx", ".xlsb", ".xlt", ".xltx", ".ods");

		Add(map, MaterialIconKind.MicrosoftWord,
			".doc", ".docx", ".docm", ".dot", ".dotx", ".odt", ".rtf");

		Add(map, MaterialIconKind.MicrosoftPowerpoint,
			".ppt", ".pptx", ".pptm", ".pps", ".ppsx", ".odp");

		Add(map, MaterialIconKind.FilePdfBox,
			".pdf");

		Add(map, MaterialIconKind.Table,
			".csv", ".tsv");

		Add(map, MaterialIconKind.FileTableOutline,
			".psv"); // pipe-separated values

		Add(map, MaterialIconKind.FileCsvOutline, ".xlsm");
		Add(map, MaterialIconKind.FileTable, ".log", ".nfo");
		Add(map, MaterialIconKind.FileKeyOutline, ".cer", ".crt", ".der", ".p7b", ".p12", ".pfx");
		Add(map, MaterialIconKind.Key, ".key", ".pem", ".pub", ".ppk", ".ssh");
		Add(map, MaterialIconKind.DatabaseOutline, ".db", ".sqlite", ".sqlite3", ".mdb", ".accdb");
		Add(map, MaterialIconKind.DatabaseExportOutline, ".bak", ".dump");
		Add(map, MaterialIconKind.Terraform, ".tf", ".tfvars");
		Add(map, MaterialIconKind.CodeBrackets, ".bicep");
		Add(map, MaterialIconKind.FileCodeOutline, ".ipynb");
		Add(map, MaterialIconKind.TableLarge, ".parquet", ".arrow", ".avro");

		Add(map, MaterialIconKind.PaletteOutline, ".psd", ".ai", ".sketch", ".xd");
		Add(map, MaterialIconKind.HexagonMultipleOutline, ".svg");
		Add(map, MaterialIconKind.VectorTriangle, ".stl", ".obj", ".fbx", ".dae", ".blend");
		Add(map, MaterialIconKind.VectorPolylineEdit, ".dwg", ".dxf", ".step", ".stp");

		Add(map, MaterialIconKind.Disc, ".iso", ".img");
		Add(map, MaterialIconKind.HarddiskPlus, ".vhd", ".vhdx", ".qcow2");

		Add(map, MaterialIconKind.PackageVariant, ".deb", ".rpm", ".pkg", ".appimage", ".snap");

		Add(map, MaterialIconKind.ShieldKeyOutline, ".sha256", ".sha512", ".md5");
		Add(map, MaterialIconKind.FolderDownload, ".torrent");

		return map;
	}

	private static void Add(Dictionary<string, MaterialIconKind> map, MaterialIconKind icon, params string[] extensions)
	{
		foreach (var ext in extensions)
		{
			// A repeated extension throws while the static field initializes, which surfaces as a
			// TypeInitializationException on first use of the type; one icon may still appear in
			// several calls.
			if (!map.TryAdd(ext, icon))
				throw new InvalidOperationException($"Duplicate extension mapping: '{ext}'.");
		}
	}


	public MaterialIconKind IconKind
	{
		get
		{
			// Folders ignore the name entirely; files try exact special names first, then the
			// extension table, then a generic file icon.
			if (IsDirectory)
			{
				// Example: "open" vs "closed" folder icons
				return Expanded ? MaterialIconKind.FolderOpenOutline : MaterialIconKind.FolderOutline;
			}

			var fileName = Name;

			// Special cases: exact file names
			if (IsSpecialFileName(fileName))
				return GetSpecialFileIcon(fileName);

			// Normal extension handling
			var ext = System.IO.Path.GetExtension(fileName);

			if (!string.IsNullOrEmpty(ext) &&
				extensionIconMap.TryGetValue(ext, out var icon))
			{
				return icon;
			}

			// Fallback for files
			return MaterialIconKind.FileOutline;



		}
	}

	/// <summary>
	/// Matches the whole name only, so "Dockerfile" is special but "Dockerfile.dev" falls through
	/// to the extension lookup with ".dev".
	/// </summary>
	private static bool IsSpecialFileName(string fileName)
	{
		if (string.IsNullOrWhiteSpace(fileName))
			return false;

		// Compare full name, ignoring case
		// handles "Dockerfile", "README", "LICENSE"
		var lower = fileName.ToLowerInvariant();

		if (lower == "dockerfile" ||
			lower == "readme" ||
			lower == "license" ||
			lower == "makefile")
		{
			return true;
		}

		return false;
	}

	private static MaterialIconKind GetSpecialFileIcon(string fileName)
	{
		var lower = fileName.ToLowerInvariant();

		if (lower == "dockerfile")
			return MaterialIconKind.Docker;

		if (lower == "readme" || lower == "license")
			return MaterialIconKind.FileDocumentOutline;

		if (lower == "makefile")
			return MaterialIconKind.ExtensionOutline;

		//fallback (shouldn't happen)
		return MaterialIconKind.FileOutline;
	}



	/// <summary>
	/// Uses only the extension table and not the special-name rules, so "Dockerfile" is Default
	/// here; mapped icons with no case in GetCategory, such as the one for ".exe", also end as
	/// Default.
	/// </summary>
	public FileIconCategory IconCategory
	{
		get
		{
			if (IsDirectory)
				return FileIconCategory.Folder;

			var ext = System.IO.Path.GetExtension(Name);
			if (string.IsNullOrEmpty(ext))
				return FileIconCategory.Default;

			if (!extensionIconMap.TryGetValue(ext, out var icon))
				return FileIconCategory.Default;

			return GetCategory(icon);
		}
	}

	/// <summary>
	/// Groups icons rather than extensions, so ".xlsm" (mapped to a CSV icon) lands in Data while
	/// ".xlsx" lands in Office.
	/// </summary>
	private static FileIconCategory GetCategory(MaterialIconKind icon)
	{
		switch (icon)
		{
			case MaterialIconKind.MicrosoftExcel:
			case MaterialIconKind.FilePdfBox:
			case MaterialIconKind.MicrosoftPowerpoint:
			case MaterialIconKind.MicrosoftWord:
				return FileIconCategory.Office;

			case MaterialIconKind.ImageOutline:
			case MaterialIconKind.PaletteOutline:
			case MaterialIconKind.HexagonMultipleOutline:
				return FileIconCategory.Image;

			case MaterialIconKind.VideoOutline:
				return FileIconCategory.Video;

			case MaterialIconKind.MusicNoteOutline:
				return FileIconCategory.Audio;

			case MaterialIconKind.CodeBrackets:
			case MaterialIconKind.FileCodeOutline:
				return FileIconCategory.Code;

			case MaterialIconKind.DatabaseOutline:
			case MaterialIconKind.DatabaseExportOutline:
				return FileIconCategory.DB;

			case MaterialIconKind.FileKeyOutline:
			case MaterialIconKind.Key:
				return FileIconCategory.Security;

			case MaterialIconKind.ArchiveOutline:
				return FileIconCategory.Archive;

			case MaterialIconKind.TableLarge:
			case MaterialIconKind.FileTableOutline:
			case MaterialIconKind.Table:
			case MaterialIconKind.FileCsvOutline:
				return FileIconCategory.Data;

			default:
				return FileIconCategory.Default;
		}
	}

	public string IconClass
	{
		get
		{
			// The directory check has to come first because the Folder category has no case below
			// and would otherwise give "icon-default".
			if (IsDirectory)
				return "icon-folder";

			switch (IconCategory)
			{
				case FileIconCategory.Office:
					return "icon-office";
				case FileIconCategory.Image:
					return "icon-image";
				case FileIconCategory.Video:
					return "icon-video";
				case FileIconCategory.Audio:
					return "icon-audio";
				case FileIconCategory.Code:
					return "icon-code";
				case FileIconCategory.DB:
					return "icon-db";
				case FileIconCategory.Security:
					return "icon-security";
				case FileIconCategory.Archive:
					return "icon-archive";
				case FileIconCategory.Data:
					return "icon-data";
				default:
					return "icon-default";
			}
		}
	}

	/// <summary>
	/// Plain observable storage; nothing in this class links Downloading to DownloadProgress.
	/// </summary>
	DownloadProgressVM? downloadProgress;
	public DownloadProgressVM? DownloadProgress
	{
		get => downloadProgress;
		set => Set(ref downloadProgress, value);
	}

	bool downloading;
	public bool Downloading
	{
		get => downloading;
		set => Set(ref downloading, value);
	}

}
