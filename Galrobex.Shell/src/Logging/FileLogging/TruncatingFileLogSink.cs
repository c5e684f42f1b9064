/*
 * Appends log lines to a file from a background task and keeps the file under a byte limit.
 * Callers on any thread push lines into a bounded channel through EnqueueAsync. The single worker
 * started in the constructor drains the channel, and for each line it opens the file, appends the
 * bytes and flushes. When the file then exceeds maxBytes, its last keepBytesOnTruncate bytes are
 * moved to the start and the rest is cut off. Disposal completes the channel and waits for the
 * worker to write what remains.
 */
using System.Buffers;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Channels;
using Calcium;
using Calcium.Concurrency;
using Calcium.Logging;
using Galrobex.Shell.Logging;

namespace Galrobex.Shell.Logging.FileLogging;

internal class TruncatingFileLogSink : IAsyncDisposable, IDisposable
{
    private readonly string path;
    private readonly long maxBytes;
    private readonly long keepBytesOnTruncate;
    private readonly Encoding encoding;

    /// <summary>
    /// When set, each line gets a prefix with the local time and its UTC offset, taken at enqueue
    /// time rather than at write time.
    /// </summary>
    public bool IncludeTimestamps { get; set; }

    // one line per item; bounded so we can drop-oldest instead of blocking UI threads
    private readonly Channel<string> channel;
    private readonly Task worker;
    private readonly SemaphoreSlim fileGate = new(1, 1);

    public TruncatingFileLogSink(
        string path,
        long maxBytes,
        long keepBytesOnTruncate,
        Encoding? encoding = null,
        BoundedChannelFullMode fullMode = BoundedChannelFullMode.DropOldest,
        int capacity = 4096)
    {
        if (string.IsNullOrWhiteSpace(path))
            throw new ArgumentException("Path is required.", nameof(path));
        if (maxBytes <= 0)
            throw new ArgumentOutOfRangeException(nameof(maxBytes), "maxBytes must be positive.");
        // Keeping fewer bytes than the limit guarantees that truncation shrinks the file. For
        // example, with maxBytes 1,000,000 and keep 500,000, a write that brings the file to
        // 1,000,120 bytes leaves 500,000.
        if (keepBytesOnTruncate <= 0 || keepBytesOnTruncate >= maxBytes)
            throw new ArgumentOutOfRangeException(nameof(keepBytesOnTruncate), "keepBytesOnTruncate must be > 0 and < maxBytes.");

        this.path = path;
        this.maxBytes = maxBytes;
        this.keepBytesOnTruncate = keepBytesOnTruncate;
        this.encoding = encoding ?? new UTF8Encoding(encoderShouldEmitUTF8Identifier: false);

        var opts = new BoundedChannelOptions(capacity) {
            FullMode = fullMode,
            SingleReader = true,
            SingleWriter = false
        };
        this.channel = Channel.CreateBounded<string>(opts);

        this.worker = Task.Run(ProcessAsync);
    }

    public ValueTask EnqueueAsync(string line, CancellationToken token = default)
    {
        try
        {
            if (this.IncludeTimestamps)
                line = $"{DateTimeOffset.Now:yyyy-MM-dd HH:mm:ss.fff zzz} {line}";

            if (!line.EndsWith(Environment.NewLine, StringComparison.Ordinal))
                line += Environment.NewLine;

            // In the default DropOldest mode, TryWrite succeeds by discarding the oldest queued
            // line. Only the Wait mode falls back to WriteAsync, which waits for room or for the
            // token.
            if (!channel.Writer.TryWrite(line))
                return channel.Writer.WriteAsync(line, token);
        }
        catch (Exception e)
        {
            // Failures come back as a faulted ValueTask rather than a synchronous throw.
            return ValueTask.FromException(e);
        }

        return ValueTask.CompletedTask;
    }

    private async Task ProcessAsync()
    {
        try {
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(directory))
                Directory.CreateDirectory(directory);

            // Runs until the channel is completed and empty. A failed write of one line is reported
            // and that line is skipped; any other exception ends the worker. Both are reported to
            // the barebones logger and standard error instead of propagating.
            while (await channel.Reader.WaitToReadAsync())
            {
                while (channel.Reader.TryRead(out var line))
                {
                    try
                    {
                        await WriteAndMaybeTruncateAsync(line);
                    }
                    catch (Exception ex)
                    {
                        // Surface disk/permission errors but keep draining the queue
                        await BarebonesLogger.Instance.ErrorAsync($"Problem writing to log at '{path}'.", ex);
                        Console.Error.WriteLine(ex);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Surface disk/permission errors but don’t crash the app
            await BarebonesLogger.Instance.ErrorAsync($"Problem writing to log at '{path}'.", ex);
            Console.Error.WriteLine(ex);
        }
    }

    private async Task WriteAndMaybeTruncateAsync(string line)
    {
        // spool to bytes once; UTF-8 is typical; configurable by ctor
        var data = encoding.GetBytes(line);

        await fileGate.WaitAsync();
        try
        {
            // The file is reopened for every line. Between writes other processes may read it, but
            // none may write to it.
            await using var fs = new FileStream(
                path,
                FileMode.OpenOrCreate,
                FileAccess.ReadWrite,
                FileShare.Read,
                bufferSize: 64 * 1024,
                options: FileOptions.WriteThrough | FileOptions.Asynchronous);

            // ensure we’re at end
            fs.Seek(0, SeekOrigin.End);
            await fs.WriteAsync(data);
            await fs.FlushAsync();

            var length = fs.Length;
            if (length <= maxBytes)
                return;

            await TruncateTailAsync(fs);
        }
        finally
        {
            fileGate.Release();
        }
    }

    private async Task TruncateTailAsync(FileStream fs)
    {
        // keep last (keepBytesOnTruncate)
        var keep = keepBytesOnTruncate;
        if (keep <= 0 || keep >= fs.Length)
            return;

        // keep must fit in an int. The rented block can be larger than requested, which is why it
        // is sliced.
        using var owner = MemoryPool<byte>.Shared.Rent((int)keep);
        var buffer = owner.Memory[..(int)keep];

        // read tail from end
        fs.Seek(-keep, SeekOrigin.End);
        int read = 0;
        // Loops because one ReadAsync call may return fewer bytes than requested.
        while (read < keep)
        {
            var r = await fs.ReadAsync(buffer.Slice(read, (int)(keep - read)));
            if (r == 0) break;
            read += r;
        }

        // rewrite
        fs.Seek(0, SeekOrigin.Begin);
        await fs.WriteAsync(buffer[..read]);
        // Drops everything past the tail that was just rewritten.
        fs.SetLength(read);
        await fs.FlushAsync();
    }

    public async ValueTask DisposeAsync()
    {
        channel.Writer.TryComplete();
        // Completing the writer lets the worker drain the remaining lines and exit. The gate is
        // disposed only after that, so no write is still using it.
        try { await worker.ConfigureAwait(false); } catch { /* ignore */ }
        fileGate.Dispose();
    }

    public void Dispose() => DisposeAsync().GetAwaiter().GetResult();
}
