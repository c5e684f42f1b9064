/*
 * Holds the text body of a message content entry keyed by MessageContentBaseId, a long that the
 * caller supplies. Both the debugger view and log output go through GetLogRepresentation, so a
 * single method decides how much text is shown.
 */
using Calcium;
using Calcium.Logging;
using Galrobex.Platform;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Entities;
using Galrobex.Platform.Logging;
using Galrobex.Shell.Logging;
using Galrobex.Shell;
using ProtoBuf;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.Entities
{
    [TableName("[Bpm.Chat].[TextContent]")]
    [PrimaryKey("MessageContentBaseId", AutoIncrement = false)]
    [ProtoContract]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public class TextContent : IUnsetPrimaryKeyAware, IMessageContent, IDebuggerDisplayable, ILoggable
    {
        public const string Table = "[Bpm.Chat].[TextContent]";

        [Required]
        [ProtoMember(363247511)]
        public required long MessageContentBaseId { get; set; }

        [Required]
        [ProtoMember(23844325)]
        public required string Text { get; set; }

        public bool HasUnsetPrimaryKey()
        {
            return MessageContentBaseId == 0L;
        }

        public string GetDebuggerDisplay()
        {
            // Passes the default LogLevel value, so the debugger shows whatever TruncateForLevel
            // keeps at that level.
            return GetLogRepresentation(default(Calcium.Logging.LogLevel));
        }

        public string GetLogRepresentation(Calcium.Logging.LogLevel logLevel)
        {
            // A null Text is turned into an empty string before TruncateForLevel runs on it.
            return logLevel.TruncateForLevel(Text ?? string.Empty);
        }
    }
}
