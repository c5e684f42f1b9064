/*
 * Wraps a FileModelMemento for binding: each property reads from the memento and writes through to
 * it, and raises change notification only when the value actually differs. Replacing the whole
 * memento raises a change with an empty property name, which tells bindings that every property
 * may have changed.
 */
using Galrobex.Platform.Collections;
using Galrobex.Platform.ModelManagement;
using Galrobex.Platform.ModelManagement.CollectionMessages;
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Reflection.Metadata;

namespace Galrobex.Platform.UI
{
    public class FileModelVM : ValidatingVMBase, IDeployedModelVM
    {
        private FileModelMemento model;
        public FileModelMemento BackingModel
        {
            get => model;
            set
            {
                if (model != value)
                {
                    model = value;
                    OnPropertyChanged(string.Empty);
                }
            }
        }
        [SetsRequiredMembers]
        public FileModelVM(FileModelMemento model)
        {
            // The field is set directly rather than through BackingModel, so construction raises
            // no change notification.
            this.model = model;
        }

        /// <summary>
        /// Passes titleFunc to the base class; the other constructor relies on the base default
        /// title.
        /// </summary>
        [SetsRequiredMembers]
        public FileModelVM(FileModelMemento model, Func<string?>? titleFunc) 
            : base(titleFunc)
        {
            this.model = model;
        }

        public Guid LanguageModelPublicId
        {
            get => model.LanguageModelPublicId;
            set
            {
                // Comparing first means assigning the same id again writes nothing and raises no
                // change event.
                if (model.LanguageModelPublicId != value)
                {
                    model.LanguageModelPublicId = value;
                    OnPropertyChanged(nameof(LanguageModelPublicId));
                }
            }
        }

        public string? ModelName {
            get => model.ModelName;
            set
            {
                // Same rule as the other setters: null and equal strings are compared by value, so
                // reassigning identical text raises nothing.
                if (model.ModelName != value)
                {
                    model.ModelName = value;
                    OnPropertyChanged(nameof(ModelName));
                }
            }
        }
        public string? Path
        {
            get => model.Path;
            set
            {
                if (model.Path != value)
                {
                    model.Path = value;
                    OnPropertyChanged(nameof(Path));
                }
            }
        }
    }
}
