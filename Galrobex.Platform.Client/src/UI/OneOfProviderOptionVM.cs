/*
 * Wraps a one-of option as a set of alternative child option view models, each built by the
 * factory with the shared cache delegates, and tracks which one is the selected choice. The
 * constructor preselects the first choice that already holds a value, such as one restored from
 * the cache, and otherwise the first choice. Satisfaction and message output look only at the
 * selected choice, so values typed into the other choices are never emitted by this class.
 */
using Calcium;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Galrobex.Platform.Inferencing.CompletionModel;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using Galrobex.Platform.UI.ModelUI;

namespace Galrobex.Platform.UI
{
    /// <summary>
    /// Refers to a property or option that can be specified within a request body JSON format.
    /// </summary>
    public class OneOfProviderOptionVM : ValidatingVMBase, ICompositeProviderOptionVM, IProviderOptionItem
    {
        private readonly OneOfOption oneOf;

        public ObservableCollection<IProviderOptionViewModel> Choices { get; } = [];

        /// <summary>
        /// Gets the currently selected choice for this composite option.
        /// </summary>
        private IProviderOptionViewModel selectedChoice;

        public OneOfProviderOptionVM(OneOfOption oneOf, TryGetCachedDelegate tryGetCached, SetCachedDelegate setCached)
        {
            this.oneOf = AssertArg.IsNotNull(oneOf);

            foreach (ProviderOption option in oneOf.Options)
            {
                // Options for which the factory returns nothing implementing
                // IProviderOptionViewModel are skipped, so Choices can be shorter than
                // oneOf.Options or even empty.
                if (ProviderOptionVMFactory.Create(option, tryGetCached, setCached) is IProviderOptionViewModel choice)
                    Choices.Add(choice);
            }

            // Every choice has to derive from ProviderOptionVMBase at this point, because Cast
            // throws InvalidCastException on any other type.
            IProviderOptionViewModel? choiceWithValue = Choices.Cast<ProviderOptionVMBase>().FirstOrDefault(c => c.HasValue());
            // When there are no choices at all, SelectedChoice is left null.
            SelectedChoice = choiceWithValue ?? Choices.FirstOrDefault();
        }

        public bool Required => oneOf.Required;

        public string OptionNameLocalized => oneOf.OptionNameLocalized;

        public IEnumerable<IProviderOptionItem> Options => Choices;

        public IProviderOptionViewModel SelectedChoice
        {
            get => selectedChoice;
            set => Set(ref selectedChoice, value);
        }

        /// <summary>
        /// The selected choice's field errors count as this option's own.
        /// </summary>
        public override bool HasErrors => SelectedChoice is System.ComponentModel.INotifyDataErrorInfo { HasErrors: true } || base.HasErrors;

        public bool IsSatisfied()
        {
            if (!Required)
                return true;
            // A required option is satisfied only when a choice is selected and that choice
            // reports a value, so an empty Choices list fails.
            return SelectedChoice is ProviderOptionVMBase { } concrete && concrete.HasValue();
        }

        public IEnumerable<HttpModelSettingMessage> ToMessagesExcludingReadOnly()
        {
            // Yields at most one message, and nothing when the selected choice is read-only by
            // presence or its TryGetMessage declines.
            if (SelectedChoice is ProviderOptionVMBase { ProviderOption.Presence: not OptionPresence.ReadOnly } concrete 
                && concrete.TryGetMessage(out var message))
                yield return message;
        }
    }
}
