/*
 * Cache lookup by Guid; when it returns true, the out HTTP model setting message is non-null,
 * matching what SetCachedDelegate stores.
 */
using Galrobex.Platform.ModelManagement.CollectionMessages;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public delegate bool TryGetCachedDelegate(Guid id, [NotNullWhen(true)] out HttpModelSettingMessage? value);
