/*
 * Maps chat-service rows to named '[Bpm.Chat]' views through [TableName] and serializes them with
 * protobuf-net through [ProtoMember] tags. Each logical column keeps one field number in every
 * type: LanguageModelId is always 119641750, OrganizationId is always 532401578 and PublicId is
 * always 52109985. The records refer to each other by shared key values rather than object
 * references: model rows and their body, header and query options are grouped by LanguageModelId,
 * and image contents share MessageContentBaseId. Bounded string properties cut oversize input down
 * to their MaxLength constant in the setter instead of rejecting it. HasUnsetPrimaryKey reports
 * whether the key property still holds zero, and both image content types build their debugger
 * text from their log representation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ProtoBuf;
using ProtoBuf.Grpc;
using Galrobex.Platform.Entities;
using System.Collections.Immutable;
using System.Reactive;
using System.Reactive.Linq;
using Calcium;
using Calcium.Logging;
using IDataReader = System.Data.IDataReader;
using Galrobex.Platform;
using Galrobex.Platform.Diagnostics;
using Galrobex.Platform.Logging;

namespace Galrobex.Platform.Entities
{
    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[FileModel]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[FileModel]")]
    [PrimaryKey(nameof(LanguageModelId), AutoIncrement = false)]
    public class FileModel
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[FileModel]";

        /// <summary>Gets or sets the maximum length of the 'Path' field.</summary>
        [ProtoIgnore]
        public const int Path_MaxLength = 1024;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string Path_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.
        ///  Gets or sets the filesystem path to the .gguf Model file.
        /// </summary>
        [ProtoMember(23721181)]
        [MaxLength(Path_MaxLength)]
        [Required]
        public required string Path
        {
            // Returns the stored path as it was last written. It never exceeds Path_MaxLength
            // (1024), because the limit is applied when the value is written, not when it is read.
            get { return Path_Field; }
            // Object initializers also run this setter, so the required Path given in a 'new
            // FileModel { ... }' expression passes through the length check before the instance is
            // used.
            set
            {
                // Null skips the length test and is stored as null, and an empty string is stored
                // as empty. This setter never rejects a value; only validation against [Required]
                // would treat either one as missing.
                if (value != null && value.Length > Path_MaxLength)
                {
                    // Keeps the first 1024 characters and drops the rest without raising an error.
                    // A 1030-character path is stored as its first 1024, so its last six
                    // characters, which belong to the file name at the end of the path, are gone.
                    Path_Field =  value.Substring(0, Path_MaxLength);
                }
                else {
                    // Reached for null and for every length from 0 to 1024 inclusive, because the
                    // test is strictly greater-than. A path of exactly 1024 characters is stored
                    // whole.
                    Path_Field =  value;
                }
            }
        }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            LanguageModelId == 0;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoIgnore]
        [ResultColumn]
        public string ModelName { get; set; }
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModel]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModel]")]
    [PrimaryKey(nameof(LanguageModelId), AutoIncrement = false)]
    public class HttpModel
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModel]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(394370781)]
        public required short EndpointProviderId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(257328920)]
        public required short ApiFormatId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            LanguageModelId == 0;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoIgnore]
        [ResultColumn]
        public string ModelName { get; set; }
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModelApiKey]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelApiKey]")]
    [PrimaryKey(nameof(HttpModelId), AutoIncrement = false)]
    public class HttpModelApiKey
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelApiKey]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(275761130)]
        [Required]
        public required int HttpModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(32186425)]
        [Required]
        public required int EncryptedDataId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            HttpModelId == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModelBodyOption]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelBodyOption]")]
    public class HttpModelBodyOption
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelBodyOption]";

        /// <summary>Gets or sets the maximum length of the 'BodyKey' field.</summary>
        [ProtoIgnore]
        public const int BodyKey_MaxLength = 128;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string BodyKey_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(465146188)]
        [MaxLength(BodyKey_MaxLength)]
        [Required]
        public required string BodyKey
        {
            // Returns the value after the length check. A caller that compares BodyKey with the
            // string it assigned will see a difference whenever that string was longer than 128
            // characters.
            get { return BodyKey_Field; }
            // Applies the same limit pattern as the other bounded strings, using BodyKey_MaxLength
            // (128). The [MaxLength] attribute reads the same constant, so changing the constant
            // changes both the validation limit and the cut.
            set
            {
                // String.Length counts UTF-16 code units. A 128-unit limit can therefore hold
                // fewer than 128 visible characters when the key contains characters outside the
                // Basic Multilingual Plane, because each of those takes two units.
                if (value != null && value.Length > BodyKey_MaxLength)
                {
                    // Substring(0, 128) keeps units 0 through 127, so a 200-unit key is stored as
                    // its first 128 units. The cut falls purely by position and can separate the
                    // two halves of a surrogate pair.
                    BodyKey_Field =  value.Substring(0, BodyKey_MaxLength);
                }
                else {
                    // Null and keys of 0 to 128 units are stored as the same string reference that
                    // was assigned. Strings are immutable, so the caller's later use of that
                    // string cannot change the stored key.
                    BodyKey_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(404121094)]
        [Required]
        public required int EncyptedDataId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModelHeaderOption]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelHeaderOption]")]
    public class HttpModelHeaderOption
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelHeaderOption]";

        /// <summary>Gets or sets the maximum length of the 'HeaderKey' field.</summary>
        [ProtoIgnore]
        public const int HeaderKey_MaxLength = 128;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string HeaderKey_Field;

        /// <summary>Gets or sets the maximum length of the 'HeaderKeyLower' field.</summary>
        [ProtoIgnore]
        public const int HeaderKeyLower_MaxLength = 128;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string HeaderKeyLower_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(492070462)]
        [MaxLength(HeaderKey_MaxLength)]
        [Required]
        public required string HeaderKey
        {
            // Returns HeaderKey as assigned, with its case intact. HeaderKeyLower is a separate
            // property, and nothing in this type derives it from HeaderKey, so the two agree only
            // if whoever fills them keeps them in step.
            get { return HeaderKey_Field; }
            // Uses HeaderKey_MaxLength (128). It runs for the required initializer value and for
            // every later assignment, so the stored key can never grow past 128 units after
            // construction.
            set
            {
                // The test is strictly greater-than 128. A 128-unit header key passes unchanged,
                // and a 129-unit key loses only its final unit.
                if (value != null && value.Length > HeaderKey_MaxLength)
                {
                    // Cuts to the first 128 units silently. Two different header keys that share
                    // their first 128 units end up stored as identical strings.
                    HeaderKey_Field =  value.Substring(0, HeaderKey_MaxLength);
                }
                else {
                    // Stores null, empty and in-range keys exactly as given, with no trimming and
                    // no change of case.
                    HeaderKey_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(244089225)]
        [MaxLength(HeaderKeyLower_MaxLength)]
        [ResultColumn(IncludeInAutoSelect.Yes)]
        public string HeaderKeyLower
        {
            // HeaderKeyLower is marked [ResultColumn(IncludeInAutoSelect.Yes)] and has no
            // [Required], unlike HeaderKey. It has no initializer, so it stays null on a new
            // instance until a read or an explicit assignment sets it.
            get { return HeaderKeyLower_Field; }
            // Enforces the separate HeaderKeyLower_MaxLength constant, which also equals 128.
            // Giving both properties a 150-unit input cuts them at the same position only because
            // the two constants currently match.
            set
            {
                // Null skips the check. Since nothing in this type requires HeaderKeyLower, null
                // is an expected state and not only an input error.
                if (value != null && value.Length > HeaderKeyLower_MaxLength)
                {
                    // Keeps units 0 through 127 of the assigned value. A 140-unit value is stored
                    // as its first 128 units.
                    HeaderKeyLower_Field =  value.Substring(0, HeaderKeyLower_MaxLength);
                }
                else {
                    // Values of 128 units or fewer, and null, are stored unchanged.
                    HeaderKeyLower_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(32186425)]
        [Required]
        public required int EncryptedDataId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModelQueryOption]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelQueryOption]")]
    public class HttpModelQueryOption
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelQueryOption]";

        /// <summary>Gets or sets the maximum length of the 'QueryKey' field.</summary>
        [ProtoIgnore]
        public const int QueryKey_MaxLength = 256;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string QueryKey_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(276190639)]
        [MaxLength(QueryKey_MaxLength)]
        [Required]
        public required string QueryKey
        {
            // Returns QueryKey after the length check. Its limit of 256 is twice the 128 used for
            // body and header keys, so query keys follow their own bound.
            get { return QueryKey_Field; }
            // Applies QueryKey_MaxLength (256), which [MaxLength] on the property also uses.
            // Changing the constant moves both the validation limit and the cut point.
            set
            {
                // A 256-unit key passes unchanged, and a 257-unit key is cut by one unit.
                if (value != null && value.Length > QueryKey_MaxLength)
                {
                    // Keeps the first 256 units and drops the rest without any signal. A 300-unit
                    // key is stored as its first 256 units, losing its last 44.
                    QueryKey_Field =  value.Substring(0, QueryKey_MaxLength);
                }
                else {
                    // Null, empty and in-range query keys are stored as the same reference that
                    // was assigned.
                    QueryKey_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(32186425)]
        [Required]
        public required int EncryptedDataId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    /// Pairs a language model's EndpointProviderId and ApiFormatId with a SettingId and an
    /// OptionPublicId, using the same tags for those two ids as HttpModel.
    /// HttpModelSettingEncrypted below has the same shape with EncryptedDataId in place of
    /// SettingId. The key is Id, with no [PrimaryKey] attribute, and HasUnsetPrimaryKey treats Id 0
    /// as not yet assigned.
    /// </summary>
    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelSetting]")]
    public class HttpModelSetting
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelSetting]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(394370781)]
        public required short EndpointProviderId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(257328920)]
        public required short ApiFormatId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(81792315)]
        [Required]
        public required int SettingId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(536593653)]
        [Required]
        public required Guid OptionPublicId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[HttpModelSettingEncrypted]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[HttpModelSettingEncrypted]")]
    public class HttpModelSettingEncrypted
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[HttpModelSettingEncrypted]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(394370781)]
        public required short EndpointProviderId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [Required]
        [ProtoMember(257328920)]
        public required short ApiFormatId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(32186425)]
        [Required]
        public required int EncryptedDataId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(536593653)]
        [Required]
        public required Guid OptionPublicId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[ImageFileContent]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[ImageFileContent]")]
    [PrimaryKey(nameof(MessageContentBaseId), AutoIncrement = false)]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public class ImageFileContent
        : IUnsetPrimaryKeyAware
        , IMessageContent
        , IDebuggerDisplayable
        , ILoggable
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[ImageFileContent]";

        /// <summary>Gets or sets the maximum length of the 'FilePath' field.</summary>
        [ProtoIgnore]
        public const int FilePath_MaxLength = 128;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string FilePath_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(363247511)]
        [Required]
        public required long MessageContentBaseId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(198926182)]
        [Required]
        public required int StorageDirectoryId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(170331386)]
        [MaxLength(FilePath_MaxLength)]
        [Required]
        public required string FilePath
        {
            // Returns FilePath after the length check. GetLogRepresentation reads this getter, so
            // logged and debugger text show the stored path, never the longer original.
            get { return FilePath_Field; }
            // Applies FilePath_MaxLength (128). That is much smaller than FileModel's 1024 path
            // limit, so the same path string can fit one type and be cut in the other.
            set
            {
                // The strictly greater-than test keeps a 128-character file path whole and cuts
                // one of 129 characters.
                if (value != null && value.Length > FilePath_MaxLength)
                {
                    // Stores the first 128 characters only. A 150-character path loses its last 22
                    // characters, and those include the end of the file name.
                    FilePath_Field =  value.Substring(0, FilePath_MaxLength);
                }
                else {
                    // Null and in-range paths are stored unchanged. A null FilePath later appears
                    // as empty text in the log line.
                    FilePath_Field =  value;
                }
            }
        }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            MessageContentBaseId == 0L;

        /// <inheritdoc />
        public string GetDebuggerDisplay()
        {
            // Passes LogLevel.None, so the debugger shows whatever TruncateForLevel yields for
            // that level. The ',nq' in [DebuggerDisplay] makes the debugger show the returned text
            // without surrounding quotes.
            return GetLogRepresentation(LogLevel.None);
        }

        /// <summary>
        /// Implements ILoggable by building one line of text and leaving any level-based shortening
        /// to TruncateForLevel. GetDebuggerDisplay calls it with LogLevel.None, so the debugger
        /// view and log output share one format.
        /// </summary>
        public string GetLogRepresentation(LogLevel logLevel)
        {
            // Before TruncateForLevel runs, the text is the fixed labels, at most 128 path
            // characters and two numbers. For example, FilePath "a.png", MessageContentBaseId 7
            // and StorageDirectoryId 3 give 'FilePath: a.png, BaseId: 7, StorageDirectoryId: 3',
            // and a null FilePath formats as empty.
            return logLevel.TruncateForLevel($"FilePath: {FilePath}, BaseId: {MessageContentBaseId}, StorageDirectoryId: {StorageDirectoryId}");
        }
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[ImageUrlContent]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[ImageUrlContent]")]
    [PrimaryKey(nameof(MessageContentBaseId), AutoIncrement = false)]
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public class ImageUrlContent
        : IUnsetPrimaryKeyAware
        , IMessageContent
        , IDebuggerDisplayable
        , ILoggable
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[ImageUrlContent]";

        /// <summary>Gets or sets the maximum length of the 'ImageUrl' field.</summary>
        [ProtoIgnore]
        public const int ImageUrl_MaxLength = 2048;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string ImageUrl_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(363247511)]
        [Required]
        public required long MessageContentBaseId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(46382925)]
        [MaxLength(ImageUrl_MaxLength)]
        [Required]
        public required string ImageUrl
        {
            // Returns ImageUrl after the length check. At 2048 it has the largest string limit
            // among these records.
            get { return ImageUrl_Field; }
            // Applies ImageUrl_MaxLength (2048) to every assignment, including the required one
            // made in an object initializer.
            set
            {
                // A 2048-character URL passes unchanged, and only longer ones are cut. Null skips
                // the test entirely.
                if (value != null && value.Length > ImageUrl_MaxLength)
                {
                    // Keeps the first 2048 characters. A 2100-character URL loses its last 52, and
                    // those are usually query string or fragment text, so the stored URL can point
                    // somewhere other than the original.
                    ImageUrl_Field =  value.Substring(0, ImageUrl_MaxLength);
                }
                else {
                    // Null and URLs of up to 2048 characters are stored as assigned, with no check
                    // of URL format.
                    ImageUrl_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(421241121)]
        [Required]
        public required byte DetailLevel { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            MessageContentBaseId == 0L;

        /// <inheritdoc />
        public string GetDebuggerDisplay()
        {
            // Uses LogLevel.None, the same as ImageFileContent, so both image content types
            // present in the debugger through their log format.
            return GetLogRepresentation(LogLevel.None);
        }

        /// <summary>
        /// Builds the log line for a URL image. Unlike ImageFileContent, the variable-length text
        /// comes last, after the two numeric fields.
        /// </summary>
        public string GetLogRepresentation(LogLevel logLevel)
        {
            // DetailLevel is a byte and formats as a number from 0 to 255. The URL is placed last,
            // so any shortening that keeps the start of the text loses the URL before it loses
            // DetailLevel or BaseId. For example, DetailLevel 1 and BaseId 42 produce
            // 'DetailLevel: 1, BaseId: 42, ImageUrl: ...'.
            return logLevel.TruncateForLevel($"DetailLevel: {DetailLevel}, BaseId: {MessageContentBaseId}, ImageUrl: {ImageUrl}");
        }
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[LanguageModel]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[LanguageModel]")]
    public class LanguageModel
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[LanguageModel]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(327113193)]
        [Required]
        public required byte ModelTypeId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[LanguageModelCall]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[LanguageModelCall]")]
    public class LanguageModelCall
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[LanguageModelCall]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public long Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(60725691)]
        [Required]
        public required int InputTokensEstimate { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(91727614)]
        [Required]
        public required int OutputTokensEstimate { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(351223860)]
        [Required]
        public required long ChatMessageId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(389767694)]
        [Required]
        public required bool Streaming { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(370291947)]
        [Required]
        public required DateTime CreationDate { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(519723368)]
        public int? InputTokensReported { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(13854380)]
        public int? OutputTokensReported { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(500582079)]
        public int? InputTokensEffective { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ResultColumn(IncludeInAutoSelect.Yes)]
        [ProtoMember(387899926)]
        public int? OutputTokensEffective { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(169492747)]
        public int? CachedTokensReported { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(111089977)]
        public int? ImageTokensReported { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(361666675)]
        public int? AudioTokensReported { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(359002421)]
        public int? ReasoningTokensReported { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0L;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[MessageContentBase]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[MessageContentBase]")]
    public class MessageContentBase
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[MessageContentBase]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public long Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(351223860)]
        [Required]
        public required long ChatMessageId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0L;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[ModelInOrganization]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[ModelInOrganization]")]
    public class ModelInOrganization
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[ModelInOrganization]";

        /// <summary>Gets or sets the maximum length of the 'ModelName' field.</summary>
        [ProtoIgnore]
        public const int ModelName_MaxLength = 32;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string ModelName_Field;

        /// <summary>Gets or sets the maximum length of the 'ModelNameLower' field.</summary>
        [ProtoIgnore]
        public const int ModelNameLower_MaxLength = 32;

        /// <summary>The property's backing field.</summary>
        [ProtoIgnore]
        private string ModelNameLower_Field;

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(119641750)]
        [Required]
        public required int LanguageModelId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(532401578)]
        [Required]
        public required int OrganizationId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(305166085)]
        [MaxLength(ModelName_MaxLength)]
        [Required]
        public required string ModelName
        {
            // Returns ModelName after the length check. Its limit of 32 is the tightest among
            // these records, so longer model names are stored shortened.
            get { return ModelName_Field; }
            // Applies ModelName_MaxLength (32) to the required initializer value and to every
            // later assignment.
            set
            {
                // A 32-character name is kept whole, and a 33-character name loses its last
                // character.
                if (value != null && value.Length > ModelName_MaxLength)
                {
                    // Keeps the first 32 characters. Two names that agree on their first 32
                    // characters, such as two versions that differ only in a long suffix, are
                    // stored as identical strings.
                    ModelName_Field =  value.Substring(0, ModelName_MaxLength);
                }
                else {
                    // Null and names of up to 32 characters are stored unchanged, including their
                    // original case.
                    ModelName_Field =  value;
                }
            }
        }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(466000396)]
        [MaxLength(ModelNameLower_MaxLength)]
        [ResultColumn(IncludeInAutoSelect.Yes)]
        public string ModelNameLower
        {
            // ModelNameLower is a result column included in automatic selects and is not required.
            // Nothing here derives it from ModelName, so it stays null on a new instance until a
            // read or an explicit assignment sets it.
            get { return ModelNameLower_Field; }
            // Applies its own constant, ModelNameLower_MaxLength, which also equals 32. Both name
            // properties cut at the same position only while the two constants match.
            set
            {
                // Null skips the check, and lengths from 0 to 32 pass unchanged.
                if (value != null && value.Length > ModelNameLower_MaxLength)
                {
                    // Keeps the first 32 characters. A 40-character value is stored as its first
                    // 32.
                    ModelNameLower_Field =  value.Substring(0, ModelNameLower_MaxLength);
                }
                else {
                    // Stores null and in-range values as the same reference that was assigned.
                    ModelNameLower_Field =  value;
                }
            }
        }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[ModelInSpace]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[ModelInSpace]")]
    [PrimaryKey(nameof(Id), AutoIncrement = false)]
    public class ModelInSpace
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[ModelInSpace]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        [Required]
        public required int Id { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[Operation]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[Operation]")]
    public class Operation
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[Operation]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(24467)]
        public int Id { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(52109985)]
        [Required]
        public required Guid PublicId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(79007586)]
        [Required]
        public required string Instructions { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(323481778)]
        [Required]
        public required Guid AccessKey1 { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(323481779)]
        [Required]
        public required Guid AccessKey2 { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(74538694)]
        [Required]
        public required long ChatEnvironmentId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(455760772)]
        [Required]
        public required int AIAgentId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(302879169)]
        [Required]
        public required Guid ExternalId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            Id == 0;
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[OrganizationPlugin]' view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[OrganizationPlugin]")]
    public class OrganizationPlugin
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[OrganizationPlugin]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(120116461)]
        [Required]
        public required int PluginId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(532401578)]
        [Required]
        public required int OrganizationId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(411249453)]
        [Required]
        public required bool Enabled { get; set; }
    }

    /// <summary>
    ///  A type representing the persistence model for the '[Bpm.Chat].[OrganizationPluginSetting]'
    ///  view. 
    /// </summary>

    [ProtoContract]
    [TableName("[Bpm.Chat].[OrganizationPluginSetting]")]
    [PrimaryKey(nameof(PluginSettingDefinitionId), AutoIncrement = false)]
    public class OrganizationPluginSetting
        : IUnsetPrimaryKeyAware
    {
        /// <summary>The name of the table or view.</summary>
        public const string Table = "[Bpm.Chat].[OrganizationPluginSetting]";

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(314779064)]
        [Required]
        public required int PluginSettingDefinitionId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(532401578)]
        [Required]
        public required int OrganizationId { get; set; }

        /// <summary>Gets or sets the property's value.</summary>
        [ProtoMember(81792315)]
        [Required]
        public required int SettingId { get; set; }

        /// <summary>
        /// Determines whether some value(s) have been assigned to the entity's primary key(s) (where
        ///  applicable).
        /// </summary>
        public bool HasUnsetPrimaryKey()
              =>
            PluginSettingDefinitionId == 0;
    }


    #pragma warning restore 1591
}
