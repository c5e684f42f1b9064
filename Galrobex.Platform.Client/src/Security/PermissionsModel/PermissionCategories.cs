/*
 * Builds three ordered lists of permission categories, one each for system, organization and space
 * roles, from hard-coded descriptor tables. Each table entry pairs a permission's identifier and
 * text with an inline provider object. The provider turns a few boolean arguments into a
 * role-to-allowed dictionary, and the PermissionDescriptor keeps that dictionary as its Roles. The
 * constructor then wraps every category descriptor in a PermissionCategory and exposes the results
 * through three get-only properties. Every provider also adds one role set to true
 * unconditionally: Service at system level and Owner at organization and space level. Those roles
 * therefore hold every permission listed here.
 */
using System.Collections.Generic;
using Galrobex.Platform.Security;
namespace Galrobex.Platform.Security.PermissionsModel
{
  public class PermissionCategories
  {
    /// <summary>
    /// System-level table. Each PermissionDescriptor's Roles map gets four entries: the three
    /// arguments plus Service, which InlineSystemPermission always sets to true. For example,
    /// Development.AccessInternalTools passes false for IntegrationPartner, Administrator and
    /// Owner. Its map is IntegrationPartner=false, Administrator=false, Owner=false, Service=true,
    /// so Service is the only role granted. AccessPublicTools instead grants IntegrationPartner and
    /// Owner but not Administrator. Because this is an instance field, the table and every provider
    /// dictionary in it are created anew for each PermissionCategories, so editing one instance's
    /// Roles does not touch another's.
    /// </summary>
    private List<CategoryDescriptor<SystemRoleId>> systemDescriptors = new()
    {
      new ()
      {
        // Each untyped new() here is target-typed to CategoryDescriptor<SystemRoleId> and filled
        // by an object initializer. Each new(...) inside Permissions calls the
        // PermissionDescriptor constructor with named arguments. Permission names repeat across
        // categories (Read, Modify and Delete appear several times), so Name alone does not single
        // out a permission. Every entry in this file passes defaultAllowedValue: true, which is
        // stored apart from the per-role map.
        Name = "Configuration",
        GuidStringId = "576bcc0d-8e5a-49fd-aa1f-0e8e9ca90366",
        Permissions = new List<PermissionDescriptor<SystemRoleId>>()
        {
          new (guidStringId: "b52ea836-37f8-4219-865d-bc8b0810efef", name: "Read", description: "View the system configuration.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: true, administratorAllowed: true, ownerAllowed: true)),
          new (guidStringId: "6a894424-1796-42d1-a2c4-6c03a512df4a", name: "Modify", description: "Modify the system configuration.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: true, administratorAllowed: true, ownerAllowed: true)),
        },
      },

      new ()
      {
        Name = "Development",
        GuidStringId = "3b7f4622-43b9-459a-959c-36036a900f7e",
        Permissions = new List<PermissionDescriptor<SystemRoleId>>()
        {
          new (guidStringId: "8945d258-9fa7-4880-a27e-3dbc60a0e260", name: "AccessInternalTools", description: "Access the product-engineer internal developer tools.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: false, ownerAllowed: false)),
          new (guidStringId: "7d3e5ede-bc16-43de-b8d7-c8d1bcfa7993", name: "AccessPublicTools", description: "Access the non-internal developer tools.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: true, administratorAllowed: false, ownerAllowed: true)),
        },
      },

      new ()
      {
        Name = "Organization",
        GuidStringId = "d5cebfd1-099b-4de3-9be7-1753ed79ad00",
        Permissions = new List<PermissionDescriptor<SystemRoleId>>()
        {
          new (guidStringId: "8209c7ae-d55c-41c4-aeef-fe52fa2221aa", name: "Delete", description: "Delete an Organization", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: true, ownerAllowed: true))
        },
      },

      new ()
      {
        Name = "Telemetry",
        GuidStringId = "b1af1caf-590a-4b47-97b2-a647890ed1bd",
        Permissions = new List<PermissionDescriptor<SystemRoleId>>()
        {
          new (guidStringId: "11553416-73f5-4025-a8de-1c4c959802e9", name: "Read", description: "View system telemetry.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: true, administratorAllowed: true, ownerAllowed: true)),

          new (guidStringId: "45283f19-08b1-4c9a-86d8-87fc70a7bb9f", name: "Modify", description: "Modify system telemetry.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: true, ownerAllowed: true)),
        },
      },

      new ()
      {
        Name = "User",
        GuidStringId = "1e61fe91-220d-4424-996f-83ece2219699",
        Permissions = new List<PermissionDescriptor<SystemRoleId>>()
        {
          new (guidStringId: "1907c4d9-b0b2-4aa0-b544-15734e95526f", name: "Deactivate", description: "Suspend an account, leaving it in the system, but inoperable.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: true, ownerAllowed: true)),

          new (guidStringId: "fd8da555-29bb-4acb-85ce-8141a9ff3e8c", name: "Delete", description: "Delete a user.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: true, ownerAllowed: true)),

          new (guidStringId: "b4f3a8e1-0453-45c0-a935-d821f4981367", name: "Modify", description: "Modify a user's information.", defaultAllowedValue: true,
            provider: new InlineSystemPermission(integrationPartnerAllowed: false, administratorAllowed: true, ownerAllowed: true)),
        },
      },
    };

    /// <summary>
    /// Organization-level table. InlineOrganizationPermission writes Participant and Administrator
    /// from its arguments and always writes Owner as true, so each Roles map has three entries.
    /// Every entry here passes participantAllowed: false and administratorAllowed: true.
    /// Model.Create, for example, yields Participant=false, Administrator=true, Owner=true. Nothing
    /// else in this file adjusts the maps, so granting a permission to participants means changing
    /// that argument on the entry itself.
    /// </summary>
    private List<CategoryDescriptor<OrganizationRoleId>> organizationDescriptors = new()
    {
      new ()
      {
        // Categories reach OrganizationCategories in the order written here (Model, Agents,
        // AgentTool, Space), and each category keeps its permissions in written order because
        // Permissions is a List.
        Name = "Model",
        GuidStringId = "8aeab1a5-6dc8-42a5-8ab1-7e04b3cfab85",
        Permissions = new List<PermissionDescriptor<OrganizationRoleId>>()
        {
          new (guidStringId: "bb02e4ea-2587-40af-b94e-96f421ac8660", name: "Access", description: "Access the list of model overview items and metadata.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "7c80f56b-6d9f-41ae-ad42-47e0b348f9ae", name: "Create", description: "Create a model.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "bf3bb7fc-a9df-4cf3-8db8-7257a5c7082f", name: "Read", description: "Read model information including connection keys.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "bb6a0db4-22cd-401a-abe4-dcb796596fc5", name: "Modify", description: "Modify a model.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "36bba858-6927-4bb4-a986-fff63c82a7a9", name: "Delete", description: "Delete a model.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Agents",
        GuidStringId = "ef585e49-297b-4495-9328-3bc908246976",
        Permissions = new List<PermissionDescriptor<OrganizationRoleId>>()
        {
          new (guidStringId: "df5eda94-4bc6-4186-a5b5-7e06ddcbf209", name: "Access", description: "Access the list of organization agents.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "227ef0a9-a96b-4e60-8a33-722d2541daf9", name: "Create", description: "Create a new organization agent.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "48322267-edc9-45ea-b1f7-4e09ad41115c", name: "Read", description: "Read the properties of an organization agent.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "89444c95-c55e-4854-8241-47d825513882", name: "Modify", description: "Set an organization agent property.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "c8087240-e025-477b-a1f4-88f11c78fe15", name: "Delete", description: "Delete an organization agent.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "AgentTool",
        GuidStringId = "ff5b8681-7861-4abc-8697-1742166ddfe2",
        Permissions = new List<PermissionDescriptor<OrganizationRoleId>>()
        {
          new (guidStringId: "58310e95-ae74-43de-bfa8-3379e8c86d08", name: "Access", description: "Access the list of agent tools and view metadata.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "ffb4de33-5b2a-44ab-b3e9-2884b53e4790", name: "Create", description: "Define a new agent tool.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "2a4fcc52-13d4-4d5c-ab44-8d16640b8d23", name: "Read", description: "Read agent tool information including settings.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "3253255b-46f5-450c-b31e-14c5d0e02d54", name: "Modify", description: "Modify an agent tool.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "1b420379-cbdd-48dc-9f8c-f8ac4a73a092", name: "Delete", description: "Delete an agent tool.", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Space",
        GuidStringId = "b6beab2d-3dad-4a55-b5a0-82d588dfadbb",
        Permissions = new List<PermissionDescriptor<OrganizationRoleId>>()
        {
          new (guidStringId: "70c1e7d4-4dc1-4b32-b744-cd39ea1d04db", name: "Create", description: "Create a Space", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),

          new (guidStringId: "55abc177-51ce-400d-bc62-53f3d8afbcff", name: "Delete", description: "Delete a Space", defaultAllowedValue: true,
            provider: new InlineOrganizationPermission(participantAllowed: false, administratorAllowed: true)),
        },
      },
    };

    /// <summary>
    /// Space-level table. InlineSpacePermission writes Participant, Editor and Administrator from
    /// its arguments and always sets Owner to true. Most entries grant Editor and Administrator but
    /// not Participant. Task.Read and Team.Read also grant Participant, so all four roles hold
    /// them. Entries such as Secret.Read, Toolset.Read and Team.RemoveUserFromSpace deny Editor as
    /// well. Traced: Secret.Read passes false, false, true, giving Participant=false, Editor=false,
    /// Administrator=true, Owner=true. Secret.Modify passes false, true, true and so grants Editor.
    /// </summary>
    private List<CategoryDescriptor<SpaceRoleId>> spaceDescriptors = new()
    {
      new ()
      {
        // In the Agent category, Read comes before Modify, Delete and Create, and that written
        // order is kept in the category's Permissions list; Read is the only one here that grants
        // Editor.
        Name = "Agent",
        GuidStringId = "5c3d447b-4e7f-42dc-9008-609cd24dd0db",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "9f782df0-41d7-4e27-a241-bb70d0d70ee2", name: "Read", description: "Read the properties of an space agent.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "6061ed42-8a71-4be0-9a53-a9495b5f4341", name: "Modify", description: "Set a space agent property.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "9ea9c35b-65ff-4dd0-9c02-d398f9caf8c4", name: "Delete", description: "Delete a space agent.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "06f0a00d-b782-49f1-afa3-e8c752cec57c", name: "Create", description: "Create a new space agent.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Chat",
        GuidStringId = "669db5e3-9766-4a54-bb86-c9a38ea343fc",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "dafe0f9d-fba3-43fc-9c3a-659e25816623", name: "Access", description: "Access the chat view.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Event",
        GuidStringId = "ff726a67-e18a-4db3-a84d-ae4ca69881c7",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "2f5b4f04-9c23-4d6d-a4b6-7e5a159fc562", name: "Read", description: "Read the access keys of an event.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "d2062634-b00c-4746-b6e6-534564232fbe", name: "Modify", description: "Set an event property to a new value.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "48bae1e0-d98a-4e87-b73c-066f670551c2", name: "Delete", description: "Delete an event.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "69f41ff8-0f1d-4f6f-8e48-08cb84a73180", name: "Create", description: "Create a new event.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "EventWorkflow",
        GuidStringId = "43400a92-bece-4bbb-aebc-f1bbc5b829e2",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "d92bd63d-ddbc-4634-8167-e1c40c60c95c", name: "Read", description: "Read the workflow details of an event.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "dc6a7be1-9b42-46ca-a6be-f5443a378835", name: "Modify", description: "Set a property of an workflow associated with an event.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "74b49f7b-0355-43f8-a949-57d20ed36b4a", name: "Delete", description: "Delete an event workflow.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "0c59fac2-af79-4781-8ca3-1f4c5c53b7a5", name: "Create", description: "Create a new event workflow.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "aed6d205-abc2-42a6-bd49-7531a5bf7867", name: "ViewHistory", description: "View the workflow history.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "f741e773-b32a-43b7-9122-58f55227c167", name: "ViewActivityConversation", description: "View the conversation associated with a workflow.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Operation",
        GuidStringId = "9d870831-cd31-4887-8c33-e63b7718388c",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "1ec4574d-cb6c-4eed-aa78-68accf8327fb", name: "Access", description: "View the operation list.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "29296181-a522-4790-ae7e-63f919284009", name: "Read", description: "Read the access keys of an operation.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "3d06315a-c7de-46e6-83d6-096a4b62f568", name: "Modify", description: "Set an operation property to a new value.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "7bc22d4b-1384-4e89-82de-3a2e452b64e5", name: "Delete", description: "Delete an operation.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "11539cc7-c661-4571-b671-df5256c134bb", name: "Create", description: "Create a new operation.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Secret",
        GuidStringId = "37de6797-f004-4c0b-8c96-fbef69de4339",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "5a39b27b-0e0b-42c3-901c-fec2663a266f", name: "Access", description: "View a secret's metadata.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "785deae8-3105-4dfb-8f44-3fb4fddfb0c5", name: "Read", description: "Read the decrypted value of a secret.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "698392db-71c5-4667-8b6a-7b6eb6bbaf5b", name: "Modify", description: "Set a secret to a new value.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "1c7dfa55-c7ea-4b86-b76a-88608406877a", name: "Delete", description: "Delete a secret.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "5c8adfc3-3060-4c46-81ee-be5358b861e0", name: "Create", description: "Create a new secret.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Schedule",
        GuidStringId = "d0637f5d-9acd-476b-94d2-8e1705c18bee",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "3d850beb-acf1-4643-b75d-dd8e3a056ef0", name: "Read", description: "View a schedule's details.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "b076f825-2923-4f74-add8-88ad00cd719a", name: "Modify", description: "Alter a schedule.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "3c7a70f1-717c-447a-8626-5555db959e45", name: "Delete", description: "Delete a schedule.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "833635cb-1096-43b4-aaa6-b4d1f195b0a4", name: "Create", description: "Create a new schedule.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "17ddf472-ecb4-4e71-b42b-5927c039ec36", name: "ViewHistory", description: "View the workflow history.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "1bf04522-2249-4efb-bdfe-5a1a5c9eeb95", name: "ViewActivityConversation", description: "View the conversation associated with a schedule run.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Storage",
        GuidStringId = "e1ab02cd-b5d1-44c8-bfa2-1771fbaf16b0",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "3c450353-e613-4ffc-a7ce-b200b1a8de13", name: "Read", description: "Read files and navigate into directories.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "4f37dd5b-d958-457e-9870-d75299f38089", name: "Write", description: "Create, modify, or delete files and directories.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "03e9ce82-84cb-4891-be72-e0cf4a2479a8", name: "Execute", description: "Execute file on behalf of user.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "89fe553a-9dc7-4e2b-83c3-1323e1e1f54c", name: "SetFileServerAccess", description: "Allow or deny access to a space's isolated storage directory via the file server.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Task",
        GuidStringId = "d7168706-2f26-43df-b145-0ea720a34c90",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "61d82f82-89b3-41c0-91ec-62104bead95e", name: "Read", description: "Read the list of tasks.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: true, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Team",
        GuidStringId = "f7c28497-16bf-4548-bdf8-a76d05617108",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "2f709c05-4a20-4489-be51-f7a16e569871", name: "InviteNonOrgMemberToSpace", description: "Invite a user, who is not a member of a space's organization, to join the space.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "f811872a-494a-45e0-806e-88d44355ff0a", name: "AddOrgMemberToSpace", description: "Add an organization member to a space within that organization.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "b91a1d23-8f8b-4ba8-9c83-a32d62668113", name: "Read", description: "Read the list, and view the details, of team members.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: true, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "bb5a04d8-f590-4df2-a3b3-4a520253ef9c", name: "RemoveUserFromSpace", description: "Remove a user from a space.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "ToolProvider",
        GuidStringId = "f91a66da-253e-4724-83c2-55846d066575",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "034cb900-d214-466d-a425-f9f9e8459c21", name: "Access", description: "Access the list of tool providers.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),

          new (guidStringId: "06e42ccc-8ac3-404e-a7f0-71ea132ac488", name: "Ping", description: "Ping a tool provider.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: true, administratorAllowed: true)),
        },
      },

      new ()
      {
        Name = "Toolset",
        GuidStringId = "9c776a65-aa4e-4a8c-8dcc-99feef0858e2",
        Permissions = new List<PermissionDescriptor<SpaceRoleId>>()
        {
          new (guidStringId: "0ae7a2b6-18c9-4a72-bde3-2a5618c98677", name: "Read", description: "Read the access keys of a toolset.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),

          new (guidStringId: "f46854e3-bc66-4199-b568-4155ffec44cb", name: "Modify", description: "Modify the access keys of a toolset.", defaultAllowedValue: true,
            provider: new InlineSpacePermission(participantAllowed: false, editorAllowed: false, administratorAllowed: true)),
        },
      },
    };

    /// <summary>
    /// Filled once by the constructor from systemDescriptors, one PermissionCategory per descriptor
    /// in the same order. The property has no setter, but the List itself can still be added to or
    /// cleared by any caller holding this instance.
    /// </summary>
    public List<PermissionCategory<SystemRoleId>> SystemCategories { get; } = new List<PermissionCategory<SystemRoleId>>();
    /// <summary>
    /// Built from organizationDescriptors the same way as SystemCategories, keyed by
    /// OrganizationRoleId.
    /// </summary>
    public List<PermissionCategory<OrganizationRoleId>> OrganizationCategories { get; } = new List<PermissionCategory<OrganizationRoleId>>();
    /// <summary>
    /// Built from spaceDescriptors the same way, keyed by SpaceRoleId; its order follows the space
    /// table, starting with Agent.
    /// </summary>
    public List<PermissionCategory<SpaceRoleId>> SpaceCategories { get; } = new List<PermissionCategory<SpaceRoleId>>();

    /// <summary>
    /// Field initializers run before a constructor body in C#, so the three descriptor tables and
    /// the three empty output lists already exist when these loops start. The loops are
    /// independent: each one only reads its own table and appends to its own list. The only way to
    /// rebuild is to construct a new instance, which produces a fresh, unrelated set of descriptors
    /// and provider dictionaries.
    /// </summary>
    public PermissionCategories()
    {
      // foreach keeps list order, so the category at index i of SystemCategories wraps the
      // descriptor at index i of systemDescriptors. The five system descriptors give
      // SystemCategories five entries.
      foreach (var descriptor in systemDescriptors)
      {
        // The same descriptor instance built in the table is passed in; this code makes no copy of
        // it before handing it over.
        SystemCategories.Add(new PermissionCategory<SystemRoleId>(descriptor));
      }

      // Same wrapping step for the organization table; its four descriptors produce four
      // OrganizationCategories entries in table order.
      foreach (var descriptor in organizationDescriptors)
      {
        // Each descriptor here is a CategoryDescriptor<OrganizationRoleId>, matching the generic
        // argument of the category being built.
        OrganizationCategories.Add(new PermissionCategory<OrganizationRoleId>(descriptor));
      }

      // Same step for the space table; its twelve descriptors give twelve SpaceCategories entries.
      foreach (var descriptor in spaceDescriptors)
      {
        // Each descriptor is a CategoryDescriptor<SpaceRoleId>, matching
        // PermissionCategory<SpaceRoleId>.
        SpaceCategories.Add(new PermissionCategory<SpaceRoleId>(descriptor));
      }
    }
  }

  /// <summary>
  /// Turns three per-role flags into the role map that a system-level PermissionDescriptor adopts
  /// as its Roles. The dictionary is filled entirely in the constructor. Unless a caller changes it
  /// through PermissionDictionary, it holds exactly the keys IntegrationPartner, Administrator,
  /// Owner and Service and no entry for any other SystemRoleId value.
  /// </summary>
  public class InlineSystemPermission : IPermissionCollectionProvider<SystemRoleId>
  {
    /// <summary>
    /// Returns the private dictionary itself typed as IDictionary, not a copy. A caller that writes
    /// through it changes this provider's map. PermissionDescriptor stores this same reference as
    /// Roles, so that descriptor's Roles changes too.
    /// </summary>
    public IDictionary<SystemRoleId, bool> PermissionDictionary => permissionDictionary;

    /// <summary>
    /// readonly only stops the field being reassigned; the dictionary contents stay writable
    /// through PermissionDictionary.
    /// </summary>
    private readonly Dictionary<SystemRoleId, bool> permissionDictionary = new();

    /// <summary>
    /// Parameter order is integrationPartner, administrator, owner. The tables pass these by name,
    /// so reordering the parameters would not swap roles at those call sites.
    /// </summary>
    public InlineSystemPermission(bool integrationPartnerAllowed, bool administratorAllowed, bool ownerAllowed)
    {
      // Indexer assignment adds the key or overwrites an existing one and never throws on a
      // repeated key, so each of these four lines sets exactly one entry.
      permissionDictionary[SystemRoleId.IntegrationPartner] = integrationPartnerAllowed;
      permissionDictionary[SystemRoleId.Administrator] = administratorAllowed;
      permissionDictionary[SystemRoleId.Owner] = ownerAllowed;
      // System is set to true with no parameter controlling it, so every system permission in the
      // table grants the back-end System role even when all three arguments are false, as with
      // Development.AccessInternalTools.
      permissionDictionary[SystemRoleId.System] = true;
    }
  }

  /// <summary>
  /// Organization-level counterpart of InlineSystemPermission: two flags in, a three-entry map out,
  /// with Owner fixed to true.
  /// </summary>
  public class InlineOrganizationPermission : IPermissionCollectionProvider<OrganizationRoleId>
  {
    /// <summary>
    /// Exposes the private dictionary directly, so this object and the PermissionDescriptor built
    /// from it share one map.
    /// </summary>
    public IDictionary<OrganizationRoleId, bool> PermissionDictionary => permissionDictionary;

    /// <summary>
    /// Starts empty; the constructor writes all three keys.
    /// </summary>
    private readonly Dictionary<OrganizationRoleId, bool> permissionDictionary = new();

    // The three publicly known fields are explicitly listed here so we don't miss any
    public InlineOrganizationPermission(bool participantAllowed, bool administratorAllowed)
    {
      // Each key is written once, and the keys differ, so the order of these three assignments
      // does not affect the result.
      permissionDictionary[OrganizationRoleId.Participant] = participantAllowed;
      permissionDictionary[OrganizationRoleId.Administrator] = administratorAllowed;
      // Owner is always true regardless of arguments, so every organization permission in the
      // table is granted to Owner. With the arguments used throughout the table, the map is
      // Participant=false, Administrator=true, Owner=true.
      permissionDictionary[OrganizationRoleId.Owner] = true;
    }
  }

  /// <summary>
  /// Space-level counterpart: three flags in, a four-entry map out, with Owner fixed to true. It is
  /// the only provider in this file with an Editor role, which lets a space permission grant Editor
  /// independently of Administrator.
  /// </summary>
  public class InlineSpacePermission : IPermissionCollectionProvider<SpaceRoleId>
  {
    /// <summary>
    /// Same shared-reference behaviour as the other providers: the descriptor's Roles is this very
    /// dictionary.
    /// </summary>
    public IDictionary<SpaceRoleId, bool> PermissionDictionary => permissionDictionary;

    /// <summary>
    /// Starts empty; the constructor writes all four keys.
    /// </summary>
    private readonly Dictionary<SpaceRoleId, bool> permissionDictionary = new();

    /// <summary>
    /// Parameter order is participant, editor, administrator. A call with (false, true, true)
    /// grants Editor and Administrator, and Owner is added below regardless.
    /// </summary>
    public InlineSpacePermission(bool participantAllowed, bool editorAllowed, bool administratorAllowed)
    {
      permissionDictionary[SpaceRoleId.Participant] = participantAllowed;
      permissionDictionary[SpaceRoleId.Editor] = editorAllowed;
      permissionDictionary[SpaceRoleId.Administrator] = administratorAllowed;
      // Owner is set last and unconditionally, so even an entry passing false for all three flags
      // would still grant Owner.
      permissionDictionary[SpaceRoleId.Owner] = true;
    }
  }
}
