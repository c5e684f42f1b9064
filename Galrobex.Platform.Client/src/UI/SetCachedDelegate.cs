/*
 * Callback that stores an HTTP model setting message under an option's public Guid.
 */
using Galrobex.Platform.ModelManagement.CollectionMessages;

namespace Galrobex.Platform.UI;

public delegate void SetCachedDelegate(Guid optionPublicId, HttpModelSettingMessage httpModelSettingMessage);
