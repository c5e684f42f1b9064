/*
 * Analytics contract for tracking events and exceptions, identifying users and flushing. Every
 * call takes an optional property bag and a cancellation token, and Enabled reports whether
 * tracking is on.
 */
namespace Galrobex.Platform.Analytics
{
    public interface IAnalyticsService
    {
        bool Enabled { get; }

        Task TrackEventAsync(string name, IReadOnlyDictionary<string, object>? properties = null, CancellationToken token = default);
        Task TrackExceptionAsync(Exception exception, bool fatal = false, IReadOnlyDictionary<string, object>? properties = null, CancellationToken token = default);
        Task IdentifyAsync(string userId, IReadOnlyDictionary<string, object>? traits = null, CancellationToken token = default);
        Task FlushAsync(CancellationToken token = default);
    }
}
