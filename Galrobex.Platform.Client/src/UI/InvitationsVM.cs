/*
 * Exposes the pending space invitations to the view as a keyed collection proxy of per-invitation
 * view models. The constructor builds the proxy and the header. Populate then fills the proxy from
 * one read-only source: the synchronised collection service, or four generated samples at design
 * time. The proxy's factory turns each incoming message into a SpaceInvitationVM.
 */
using System;
using Calcium;
using Galrobex.Platform.EntityModel.DeliveryModel;
using Galrobex.Platform.InvitationsModel.CollectionMessages;
using Galrobex.Platform.Localizability;
using Galrobex.Shell;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.UI
{
    public class InvitationsVM : VMAdvancedBase
    {
        public InvitationsVM()
        {
            // The factory wraps each message in a SpaceInvitationMemento before building its view
            // model, and Guid is the proxy's key type.
            SpaceInvitationsProxy = new CollectionProxy<SpaceInvitationVM, SpaceInvitationMessage, Guid>(message => new SpaceInvitationVM(new SpaceInvitationMemento(message)));

            Header = new RegionItemHeader(
                () => ClientResources.Invitations_Title,
                () => Material.Icons.MaterialIconKind.AccountPlusOutline
            );

            // The constructor fills the list itself only at design time; otherwise the proxy stays
            // empty until Populate runs.
            if (UIEnvironment.DesignTime)
            {
                Populate();
            }
        }

        /// <summary>
        /// Sealed, so subclasses cannot change which source feeds the proxy.
        /// </summary>
        protected sealed override void Populate()
        {
            ReadOnlyObservableCollection<SpaceInvitationMessage> spaceInvitations;

            if (UIEnvironment.DesignTime)
            {
                spaceInvitations = DesignTime.GetSpaceInvitationMessages();
            }
            else
            {
                spaceInvitations = Dependency.Resolve<ICollectionService>().GetReadOnlyCollection<Guid, SpaceInvitationMessage>("SpaceInvitations");
            }

            SpaceInvitationsProxy.Populate(spaceInvitations);
        }

        public CollectionProxy<SpaceInvitationVM, SpaceInvitationMessage, Guid> SpaceInvitationsProxy { get; }

        internal static class DesignTime
        {
            internal static ReadOnlyObservableCollection<SpaceInvitationMessage> GetSpaceInvitationMessages()
            {
                var spaceInvitations = new List<SpaceInvitationMessage>();

                // Four samples, i = 0 to 3, created from now back to three days ago, named
                // user0/Space_0 through user3/Space_3, each with fresh ids.
                for (var i = 0; i < 4; i++)
                {
                    spaceInvitations.Add(new SpaceInvitationMessage
                    {
                        CreationDate = DateTime.UtcNow.AddDays(-i),
                        InvitationPublicId = Guid.NewGuid(),
                        InvitedByUserPublicId = Guid.NewGuid(),
                        InvitedByUsername = $"user{i}",
                        InvitationMessage = "Come and join this great space.",
                        SpaceName = $"Space_{i}",
                        SpacePublicId = Guid.NewGuid(),
                        InvitationSpaceRoleId = Galrobex.Platform.Security.PermissionsModel.InvitationSpaceRoleId.Participant
                    });
                }

                return new ReadOnlyObservableCollection<SpaceInvitationMessage>(new ObservableCollection<SpaceInvitationMessage>(spaceInvitations));
            }
        }
    }
}
