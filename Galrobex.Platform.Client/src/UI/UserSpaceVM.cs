/*
 * Wraps a user-space message for binding, passing its Space and Id straight through and showing
 * the space's creation time in local time. Replacing the whole message raises a single change
 * notification with an empty name, which by the INotifyPropertyChanged convention tells bindings
 * to re-read every property.
 */
using Calcium.UIModel;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.SpaceModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Calcium;
using Galrobex.Platform.IsolatedStorageModel;
using System.Runtime.InteropServices;
using Calcium.UIModel.Input;

namespace Galrobex.Platform.UI
{
    public class UserSpaceVM: INotifyPropertyChanged
    {
        private UserSpaceMessage model;

        /// <summary>
        /// Has no notification of its own, so it refreshes only when BackingModel is replaced, not
        /// when Space is set.
        /// </summary>
        public DateTime CreatedAtLocalTime => BackingModel.Space.CreationDate.ToLocalTime();

        public UserSpaceMessage BackingModel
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
        public UserSpaceVM(UserSpaceMessage model)
        {
            // Assigns the field directly, so construction raises no change event.
            this.model = model;
        }

        public SpaceMessage Space
        {
            get => model.Space;
            set
            {
                if (model.Space != value)
                {
                    model.Space = value;
                    OnPropertyChanged(nameof(Space));
                }
            }
        }

        public Guid Id => model.Id;

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
