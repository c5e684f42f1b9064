/*
 * Base class for per-option view models: it holds the ProviderOption descriptor and the two cache
 * delegates supplied by the editor, exposes the descriptor's fields for binding, and leaves value
 * checks and message building to subclasses.
 */
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel.CollectionMessages;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.SettingsModel.RpcMessages;
using Galrobex.Shell.Collections;
using Galrobex.Shell.ComponentModel;
using System.ComponentModel;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI;

public abstract class ProviderOptionVMBase : ValidatingVMBase, IProviderOptionViewModel, IProviderOptionItem
{
    protected readonly TryGetCachedDelegate tryGetCached;
    protected readonly SetCachedDelegate setCached;

        /// <summary>
        /// All three arguments are required, and each check passes its value back for the
        /// assignment.
        /// </summary>
        protected ProviderOptionVMBase(ProviderOption providerOption, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached)
    {
        ProviderOption = AssertArg.IsNotNull(providerOption, nameof(providerOption));
        this.tryGetCached = AssertArg.IsNotNull(tryGetCached, nameof(tryGetCached));
        this.setCached = AssertArg.IsNotNull(setCached, nameof(setCached));
    }

    public ProviderOption ProviderOption { get; }

    public Guid OptionPublicId => ProviderOption.PublicId;
    public bool Encrypted => ProviderOption.Encrypted;
    public ProviderOptionTypeId ProviderOptionTypeId => ProviderOption.ProviderOptionTypeId;
    /// <summary>
    /// True only for OptionPresence.ReadOnly, and the editor leaves such options out when building
    /// settings.
    /// </summary>
    public bool ReadOnly => ProviderOption.Presence == OptionPresence.ReadOnly;
    public string OptionNameLocalized => ProviderOption.OptionNameLocalized;
    public string? Description => ProviderOption.Description;

    public HttpModelSettingMessage? HttpModelSettingMessage
    {
        get => this.httpModelSettingMessage;
        set => this.Set(ref this.httpModelSettingMessage, value);
    }
    private HttpModelSettingMessage? httpModelSettingMessage;

    public abstract bool HasValue();
    /// <summary>
    /// Returning true promises a non-null message, while false means the editor sends no setting
    /// for this option.
    /// </summary>
    public abstract bool TryGetMessage([NotNullWhen(true)] out HttpModelSettingMessage? message);
}
