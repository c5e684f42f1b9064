/*
 * Builds sample data for the designer: two spaces and one organization in which the user is Owner.
 * Each sample space's OrganizationPublicId is the same sampleOrg1PublicId that the sample
 * organization uses as its PublicId. Populate creates one DesignTime instance and takes both
 * collections from it, so the IDs agree across spaces and organization.
 */
using Galrobex.Platform.OrganizationModel.CollectionMessages;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.SpaceModel;
using Galrobex.Platform.SpaceModel.UserSpacesModel.CollectionMessages;
using Galrobex.Platform.OrganizationModel;
using System.Collections.ObjectModel;

namespace Galrobex.Platform.UI;

partial class SpaceSelectorVM
{
	private class DesignTime
	{
		/// <summary>
		/// A new value is generated for each DesignTime instance, so the IDs match only within one
		/// instance.
		/// </summary>
		private Guid sampleOrg1PublicId = Guid.NewGuid();

		private SpaceMessage GetDummySpace(string spaceName, string description)
		{
			// Each space gets a new public ID and a creation time ten minutes before the call.
			return new SpaceMessage
			{
				Description = description,
				SpaceName = spaceName,
				OrganizationPublicId = sampleOrg1PublicId,
				SpacePublicId = Guid.NewGuid(),
				CreationDate = DateTime.UtcNow - TimeSpan.FromMinutes(10),
			};
		}

		private UserSpaceMessage GetUserSpaceMessage(string spaceName, string description)
		{
			return new UserSpaceMessage
			{
				Space = GetDummySpace(spaceName, description)
			};
		}

		internal ReadOnlyObservableCollection<UserSpaceMessage> GetUserSpaceMessages()
		{
			return new ReadOnlyObservableCollection<UserSpaceMessage>(new ObservableCollection<UserSpaceMessage>
			{
				GetUserSpaceMessage("Design Time Space 1", "Design Time Space 1 description"),
				GetUserSpaceMessage("Design Time Space 2", "Design Time Space 2 description"),
			});
		}

		/// <summary>
		/// This builds the same two sample spaces as view models directly, using a local helper.
		/// </summary>
		internal ObservableCollection<UserSpaceVM> GetSpaces()
		{
			UserSpaceMessage GetDummyUserSpace(string spaceName, string description)
			{
				return new UserSpaceMessage
				{
					Space = GetDummySpace(spaceName, description)
				};
			}

			return new ObservableCollection<UserSpaceVM>
			{
				new UserSpaceVM(GetDummyUserSpace("Design Time Space 1", "Design Time Space 1 description")),
				new UserSpaceVM(GetDummyUserSpace("Design Time Space 2", "Design Time Space 2 description")),
			};
		}

		public ReadOnlyObservableCollection<UserOrganizationMessage> GetUserOrgMessages()
		{
			return new ReadOnlyObservableCollection<UserOrganizationMessage>(new ObservableCollection<UserOrganizationMessage>
			{
				new UserOrganizationMessage
				{
					// The organization's PublicId is the same ID the sample spaces point to.
					Organization=new OrganizationMessage
					{
						Name = "SampleOrg1",
						PublicId = sampleOrg1PublicId,
						StateId = OrganizationStateId.Enabled
					},
					RoleId = OrganizationRoleId.Owner
				}
			});
		}
	}
}
