/*
 * Maps each access right to a localized display name and description, a fixed Guid and a default
 * yes-or-no answer per role. Rights are grouped as scope, then category, then single right. Each
 * right is a leaf class whose IsAllowedForRole switch answers for one value of its scope's role
 * enum. That switch throws ArgumentOutOfRangeException for any value it has no case for. Names,
 * descriptions and Guids are computed once, when each nested class is first initialized. The three
 * scopes' Categories lists all come from one shared PermissionCategories instance, and nothing
 * here assigns after type initialization, so the members can be called in any order.
 */
using System;
using System.Collections.Generic;
using Galrobex.Platform.Security.PermissionsModel;

namespace Galrobex.Platform.Security.PermissionsModel;

/// <summary>
/// The nested static classes form the lookup path, for example
/// Permissions.Space.Secret.Read.IsAllowedForRole(role), and none of them holds instance state.
/// Inside this class the simple name System binds to the nested class below rather than to the
/// namespace, so any fully qualified framework name written in here needs the global:: prefix. Guid
/// and ArgumentOutOfRangeException stay reachable unqualified through the using directive.
/// Galrobex.Platform.Localizability resolves normally, because no nested class is named Galrobex.
/// </summary>
public static class Permissions
{
    /// <summary>
    /// Built once during Permissions' static initialization and shared by the three Categories
    /// properties, which each read a different list from it. The field is private and readonly, so
    /// no code outside this class can replace the instance that all three scopes draw from.
    /// </summary>
    private static readonly PermissionCategories allCategories = new PermissionCategories();

    /// <summary>
    /// Rights judged against SystemRoleId. Every switch in this scope handles exactly
    /// IntegrationPartner, Administrator, Owner and ProductEngineer. Inside Permissions this class
    /// hides the System namespace, as noted on the outer class.
    /// </summary>
    public static class System
    {
        /// <summary>
        /// The initializer runs when this nested class is first initialized. It forces Permissions'
        /// own static initialization first, because it reads allCategories. The get-only property
        /// then returns that same list reference on every call, so its contents are whatever
        /// PermissionCategories exposes as SystemCategories.
        /// </summary>
        public static IReadOnlyList<PermissionCategory<SystemRoleId>> Categories { get; } =
            allCategories.SystemCategories;

        /// <summary>
        /// Category holding the two configuration rights. Its Name and PublicId label the group
        /// itself rather than either right. Both rights beneath it return true for all four system
        /// roles.
        /// </summary>
        public static class Configuration
        {
            /// <summary>
            /// Fetched from the resource class once, when Configuration is first touched. The
            /// string kept is whatever that resource property returned at that moment, and it is
            /// not re-read on later calls.
            /// </summary>
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Configuration_Name;
            /// <summary>
            /// Guid(string) parses this text at type initialization. A malformed literal would
            /// therefore not fail at compile time: the first access to any static member of
            /// Configuration would throw a TypeInitializationException wrapping the
            /// FormatException.
            /// </summary>
            public static Guid    PublicId { get; } = new Guid("576bcc0d-8e5a-49fd-aa1f-0e8e9ca90366");
            /// <summary>
            /// Read access to system configuration. It is granted by default to every system role,
            /// so no handled SystemRoleId is refused.
            /// </summary>
            public static class Read
            {
                /// <summary>
                /// A const, so its value is copied into every calling assembly when that assembly
                /// compiles; changing it means rebuilding callers. IsAllowedForRole never reads it,
                /// so the two can disagree elsewhere in this file, where a method returns false
                /// while this constant stays true.
                /// </summary>
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Each of the four cases returns true, so for every handled role the answer is the
                /// same. For example, IsAllowedForRole(SystemRoleId.IntegrationPartner) returns
                /// true at the first case. Only a value with no case here reaches the default
                /// branch.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return true;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        // The default throws rather than returning a value. A SystemRoleId without
                        // a case, whether an unlisted enum member or an integer cast to the enum,
                        // therefore fails instead of being silently granted or denied. Every
                        // switch in this scope needs a new case whenever the enum gains a member.
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                /// <summary>
                /// Like the category Name, this is read once at Read's type initialization and kept
                /// for the process lifetime. The same applies to Description on the next line.
                /// </summary>
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Configuration_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Configuration_Read_Description;
                /// <summary>
                /// Parsed once, like the category Guid. A bad literal would surface as a
                /// TypeInitializationException on first access to any member of Read, including
                /// IsAllowedForRole.
                /// </summary>
                public static Guid  PublicId { get; } = new Guid("b52ea836-37f8-4219-865d-bc8b0810efef");
            }
            /// <summary>
            /// Permission to change system configuration. Its table matches Read: all four system
            /// roles are granted.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// All four cases return true. For example, SystemRoleId.ProductEngineer falls on
                /// the fourth case and yields true; any other value throws from the default.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return true;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Configuration_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Configuration_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("6a894424-1796-42d1-a2c4-6c03a512df4a");
            }
        }
        /// <summary>
        /// Category for development tools. Its two rights have different role tables, so they
        /// cannot be treated as one grant.
        /// </summary>
        public static class Development
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Development_Name;
            public static Guid    PublicId { get; } = new Guid("3b7f4622-43b9-459a-959c-36036a900f7e");
            /// <summary>
            /// Access to internal tools, granted by default to ProductEngineer only.
            /// </summary>
            public static class AccessInternalTools
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Three of the four cases return false. For example,
                /// IsAllowedForRole(SystemRoleId.Owner) stops at the third case and yields false,
                /// while ProductEngineer is the single role reaching true.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return false;
                        case SystemRoleId.Owner: return false;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Development_AccessInternalTools_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Development_AccessInternalTools_Description;
                public static Guid  PublicId { get; } = new Guid("8945d258-9fa7-4880-a27e-3dbc60a0e260");
            }
            /// <summary>
            /// Access to public tools. IntegrationPartner, Owner and ProductEngineer are granted;
            /// Administrator is refused.
            /// </summary>
            public static class AccessPublicTools
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Administrator stops at the second case and returns false, whereas
                /// IntegrationPartner returns true at the first case. The result is therefore not
                /// ordered by how high a role appears to rank.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return true;
                        case SystemRoleId.Administrator: return false;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Development_AccessPublicTools_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Development_AccessPublicTools_Description;
                public static Guid  PublicId { get; } = new Guid("7d3e5ede-bc16-43de-b8d7-c8d1bcfa7993");
            }
        }
        /// <summary>
        /// Category for organization-level actions taken at system scope. Inside Permissions.System
        /// the simple name Organization binds to this class, so code here that means the outer
        /// Permissions.Organization scope must write that qualified name.
        /// </summary>
        public static class Organization
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Organization_Name;
            public static Guid    PublicId { get; } = new Guid("d5cebfd1-099b-4de3-9be7-1753ed79ad00");
            /// <summary>
            /// Deleting an organization. It is granted to Administrator, Owner and ProductEngineer
            /// and refused to IntegrationPartner.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// IntegrationPartner is the first case and returns false; the other three handled
                /// roles return true. Unhandled values throw.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Organization_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Organization_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("8209c7ae-d55c-41c4-aeef-fe52fa2221aa");
            }
        }
        /// <summary>
        /// Category for telemetry. Its read right and modify right differ only for
        /// IntegrationPartner.
        /// </summary>
        public static class Telemetry
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Telemetry_Name;
            public static Guid    PublicId { get; } = new Guid("b1af1caf-590a-4b47-97b2-a647890ed1bd");
            /// <summary>
            /// Reading telemetry is granted to all four system roles.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Every case yields true. For example, Owner returns true at the third case.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return true;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Telemetry_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Telemetry_Read_Description;
                public static Guid  PublicId { get; } = new Guid("11553416-73f5-4025-a8de-1c4c959802e9");
            }
            /// <summary>
            /// Changing telemetry. It is refused to IntegrationPartner and granted to
            /// Administrator, Owner and ProductEngineer.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SystemRoleId.IntegrationPartner) returns false,
                /// while the same role gets true from Telemetry.Read.IsAllowedForRole.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Telemetry_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_Telemetry_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("45283f19-08b1-4c9a-86d8-87fc70a7bb9f");
            }
        }
        /// <summary>
        /// Category for user administration. All three rights beneath it share one table:
        /// IntegrationPartner is refused and the other three roles are granted.
        /// </summary>
        public static class User
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Name;
            public static Guid    PublicId { get; } = new Guid("1e61fe91-220d-4424-996f-83ece2219699");
            /// <summary>
            /// Deactivating a user. IntegrationPartner gets false; Administrator, Owner and
            /// ProductEngineer get true.
            /// </summary>
            public static class Deactivate
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// The first case refuses and the next three grant. An unhandled value throws
                /// before any answer is given.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Deactivate_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Deactivate_Description;
                public static Guid  PublicId { get; } = new Guid("1907c4d9-b0b2-4aa0-b544-15734e95526f");
            }
            /// <summary>
            /// Deleting a user. The role table is the same as for Deactivate, yet the right carries
            /// its own Guid and strings, so each can be handled separately.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("fd8da555-29bb-4acb-85ce-8141a9ff3e8c");
            }
            /// <summary>
            /// Modifying a user. IntegrationPartner is refused; the other handled roles are
            /// granted.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, ProductEngineer reaches the fourth case and returns true;
                /// IntegrationPartner returns false at the first.
                /// </summary>
                public static bool IsAllowedForRole(SystemRoleId role)
                {
                    switch (role)
                    {
                        case SystemRoleId.IntegrationPartner: return false;
                        case SystemRoleId.Administrator: return true;
                        case SystemRoleId.Owner: return true;
                        case SystemRoleId.ProductEngineer: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_System_User_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("b4f3a8e1-0453-45c0-a935-d821f4981367");
            }
        }
    }
    /// <summary>
    /// Rights judged against OrganizationRoleId. Every switch in this scope handles exactly
    /// Participant, Administrator and Owner. Each right here follows one table: Participant is
    /// refused and Administrator and Owner are granted.
    /// </summary>
    public static class Organization
    {
        /// <summary>
        /// Captured from the same shared PermissionCategories instance as the other scopes, but
        /// from its OrganizationCategories list. Like the other two scopes, it is read once when
        /// this nested class initializes.
        /// </summary>
        public static IReadOnlyList<PermissionCategory<OrganizationRoleId>> Categories { get; } =
            allCategories.OrganizationCategories;

        /// <summary>
        /// Category for models within an organization. Its five rights all refuse Participant.
        /// </summary>
        public static class Model
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Name;
            public static Guid    PublicId { get; } = new Guid("8aeab1a5-6dc8-42a5-8ab1-7e04b3cfab85");
            /// <summary>
            /// Accessing models. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(OrganizationRoleId.Participant) returns false at
                /// the first case. Any value other than the three handled roles throws from the
                /// default.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        // This method handles three roles, so a fourth OrganizationRoleId member
                        // would throw here until a case is added, and likewise in every other
                        // switch of this scope.
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Access_Description;
                public static Guid  PublicId { get; } = new Guid("bb02e4ea-2587-40af-b94e-96f421ac8660");
            }
            /// <summary>
            /// Creating a model. Administrator and Owner are granted; Participant is refused.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// The answer comes from a fixed case per role; there is no lookup and no stored
                /// override.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Create_Description;
                public static Guid  PublicId { get; } = new Guid("7c80f56b-6d9f-41ae-ad42-47e0b348f9ae");
            }
            /// <summary>
            /// Reading models. Participant is refused even for reading, unlike the space-level
            /// Task.Read and Team.Read rights.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Owner reaches the third case and returns true.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Read_Description;
                public static Guid  PublicId { get; } = new Guid("bf3bb7fc-a9df-4cf3-8db8-7257a5c7082f");
            }
            /// <summary>
            /// Modifying a model. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("bb6a0db4-22cd-401a-abe4-dcb796596fc5");
            }
            /// <summary>
            /// Deleting a model. It uses the same table as the other model rights.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Participant returns false; Administrator and Owner return true; anything else
                /// throws.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Model_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("36bba858-6927-4bb4-a986-fff63c82a7a9");
            }
        }
        /// <summary>
        /// Category for agents within an organization. All five rights refuse Participant and grant
        /// Administrator and Owner.
        /// </summary>
        public static class Agents
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Name;
            public static Guid    PublicId { get; } = new Guid("ef585e49-297b-4495-9328-3bc908246976");
            /// <summary>
            /// Accessing agents. It is granted to Administrator and Owner.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(OrganizationRoleId.Administrator) returns true at
                /// the second case.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Access_Description;
                public static Guid  PublicId { get; } = new Guid("df5eda94-4bc6-4186-a5b5-7e06ddcbf209");
            }
            /// <summary>
            /// Creating an agent. Participant is refused.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// The switch has exactly one case per handled role. The default catches unhandled
                /// values before anything is returned.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Create_Description;
                public static Guid  PublicId { get; } = new Guid("227ef0a9-a96b-4e60-8a33-722d2541daf9");
            }
            /// <summary>
            /// Reading agents. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Read_Description;
                public static Guid  PublicId { get; } = new Guid("48322267-edc9-45ea-b1f7-4e09ad41115c");
            }
            /// <summary>
            /// Modifying an agent. It uses the same three-way table.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Participant stops at the first case with false.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("89444c95-c55e-4854-8241-47d825513882");
            }
            /// <summary>
            /// Deleting an agent. Administrator and Owner are granted; Participant is refused.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Agents_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("c8087240-e025-477b-a1f4-88f11c78fe15");
            }
        }
        /// <summary>
        /// Category for agent tools within an organization. Its five rights share the scope's
        /// single table.
        /// </summary>
        public static class AgentTool
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Name;
            public static Guid    PublicId { get; } = new Guid("ff5b8681-7861-4abc-8697-1742166ddfe2");
            /// <summary>
            /// Accessing agent tools. It is granted to Administrator and Owner.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Owner yields true; a value outside the three cases throws
                /// ArgumentOutOfRangeException.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Access_Description;
                public static Guid  PublicId { get; } = new Guid("58310e95-ae74-43de-bfa8-3379e8c86d08");
            }
            /// <summary>
            /// Creating an agent tool. Participant is refused.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Create_Description;
                public static Guid  PublicId { get; } = new Guid("ffb4de33-5b2a-44ab-b3e9-2884b53e4790");
            }
            /// <summary>
            /// Reading agent tools. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Read_Description;
                public static Guid  PublicId { get; } = new Guid("2a4fcc52-13d4-4d5c-ab44-8d16640b8d23");
            }
            /// <summary>
            /// Modifying an agent tool. It uses the same table as its siblings.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("3253255b-46f5-450c-b31e-14c5d0e02d54");
            }
            /// <summary>
            /// Deleting an agent tool. Participant is refused; Administrator and Owner are granted.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Administrator returns true at the second case.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_AgentTool_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("1b420379-cbdd-48dc-9f8c-f8ac4a73a092");
            }
        }
        /// <summary>
        /// Category for creating and deleting spaces from the organization level. Inside
        /// Permissions.Organization the simple name Space binds to this class rather than to the
        /// outer Permissions.Space scope, so references to that scope from here must be qualified.
        /// </summary>
        public static class Space
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Space_Name;
            public static Guid    PublicId { get; } = new Guid("b6beab2d-3dad-4a55-b5a0-82d588dfadbb");
            /// <summary>
            /// Creating a space. It is decided by OrganizationRoleId, not SpaceRoleId, so it
            /// depends on the caller's role in the organization.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Participant returns false and Administrator returns true.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Space_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Space_Create_Description;
                public static Guid  PublicId { get; } = new Guid("70c1e7d4-4dc1-4b32-b744-cd39ea1d04db");
            }
            /// <summary>
            /// Deleting a space. It is granted to Administrator and Owner of the organization.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Same three cases as Create. An unhandled value throws instead of answering.
                /// </summary>
                public static bool IsAllowedForRole(OrganizationRoleId role)
                {
                    switch (role)
                    {
                        case OrganizationRoleId.Participant: return false;
                        case OrganizationRoleId.Administrator: return true;
                        case OrganizationRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Space_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Organization_Space_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("55abc177-51ce-400d-bc62-53f3d8afbcff");
            }
        }
    }
    /// <summary>
    /// Rights judged against SpaceRoleId. Every switch in this scope handles exactly Participant,
    /// Editor, Administrator and Owner. Administrator and Owner are granted in every right here, so
    /// the tables differ only in Participant and Editor.
    /// </summary>
    public static class Space
    {
        /// <summary>
        /// Taken from the shared PermissionCategories instance's SpaceCategories list when this
        /// nested class first initializes. The property keeps that reference afterwards.
        /// </summary>
        public static IReadOnlyList<PermissionCategory<SpaceRoleId>> Categories { get; } =
            allCategories.SpaceCategories;

        /// <summary>
        /// Category for agents inside a space. Editor may read agents but is refused the other
        /// three agent rights.
        /// </summary>
        public static class Agent
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Name;
            public static Guid    PublicId { get; } = new Guid("5c3d447b-4e7f-42dc-9008-609cd24dd0db");
            /// <summary>
            /// Reading agents in a space. Editor, Administrator and Owner are granted; Participant
            /// is refused.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Editor) returns true at the second
                /// case, while Participant returns false at the first.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        // Four handled roles means a new SpaceRoleId member throws here, and in
                        // every other switch of this scope, until it gets a case.
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Read_Description;
                public static Guid  PublicId { get; } = new Guid("9f782df0-41d7-4e27-a241-bb70d0d70ee2");
            }
            /// <summary>
            /// Modifying an agent in a space. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor stops at the second case with false, even though Agent.Read
                /// grants Editor.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("6061ed42-8a71-4be0-9a53-a9495b5f4341");
            }
            /// <summary>
            /// Deleting an agent in a space. Participant and Editor are refused.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor returns false at the second case; Administrator and Owner return true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("9ea9c35b-65ff-4dd0-9c02-d398f9caf8c4");
            }
            /// <summary>
            /// Creating an agent in a space. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Owner reaches the fourth case and returns true; Editor returns
                /// false.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Agent_Create_Description;
                public static Guid  PublicId { get; } = new Guid("06f0a00d-b782-49f1-afa3-e8c752cec57c");
            }
        }
        /// <summary>
        /// Category for chat in a space. It holds a single access right.
        /// </summary>
        public static class Chat
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Chat_Name;
            public static Guid    PublicId { get; } = new Guid("669db5e3-9766-4a54-bb86-c9a38ea343fc");
            /// <summary>
            /// Chat access. Editor, Administrator and Owner are granted; Participant is refused.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Participant returns false at the first case. Any value other than
                /// the four handled roles throws.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Chat_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Chat_Access_Description;
                public static Guid  PublicId { get; } = new Guid("dafe0f9d-fba3-43fc-9c3a-659e25816623");
            }
        }
        /// <summary>
        /// Category for events in a space. All four event rights grant Editor, Administrator and
        /// Owner and refuse Participant.
        /// </summary>
        public static class Event
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Name;
            public static Guid    PublicId { get; } = new Guid("ff726a67-e18a-4db3-a84d-ae4ca69881c7");
            /// <summary>
            /// Reading events. Participant is refused and the other three roles are granted.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor returns true and Participant returns false.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Read_Description;
                public static Guid  PublicId { get; } = new Guid("2f5b4f04-9c23-4d6d-a4b6-7e5a159fc562");
            }
            /// <summary>
            /// Modifying events. It uses the same table as reading them, so Editor may change
            /// events.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("d2062634-b00c-4746-b6e6-534564232fbe");
            }
            /// <summary>
            /// Deleting events. Editor is granted here, unlike deleting an agent.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor reaches the second case and returns true; an unhandled value throws.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("48bae1e0-d98a-4e87-b73c-066f670551c2");
            }
            /// <summary>
            /// Creating events. It is granted to every handled role except Participant.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Event_Create_Description;
                public static Guid  PublicId { get; } = new Guid("69f41ff8-0f1d-4f6f-8e48-08cb84a73180");
            }
        }
        /// <summary>
        /// Category for event workflows. All six rights share one table: Participant is refused and
        /// Editor, Administrator and Owner are granted.
        /// </summary>
        public static class EventWorkflow
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Name;
            public static Guid    PublicId { get; } = new Guid("43400a92-bece-4bbb-aebc-f1bbc5b829e2");
            /// <summary>
            /// Reading event workflows. Participant is refused.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Administrator) returns true at the
                /// third case.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Read_Description;
                public static Guid  PublicId { get; } = new Guid("d92bd63d-ddbc-4634-8167-e1c40c60c95c");
            }
            /// <summary>
            /// Modifying an event workflow. Editor is granted.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("dc6a7be1-9b42-46ca-a6be-f5443a378835");
            }
            /// <summary>
            /// Deleting an event workflow. Participant is refused; the other three handled roles
            /// are granted.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Participant returns false at the first case; every later case returns true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("74b49f7b-0355-43f8-a949-57d20ed36b4a");
            }
            /// <summary>
            /// Creating an event workflow. It uses the same table as its siblings.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_Create_Description;
                public static Guid  PublicId { get; } = new Guid("0c59fac2-af79-4781-8ca3-1f4c5c53b7a5");
            }
            /// <summary>
            /// Viewing workflow history. It is a separate right from Read with its own Guid, though
            /// the role table is the same.
            /// </summary>
            public static class ViewHistory
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor returns true. A value outside the four cases throws
                /// ArgumentOutOfRangeException.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_ViewHistory_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_ViewHistory_Description;
                public static Guid  PublicId { get; } = new Guid("aed6d205-abc2-42a6-bd49-7531a5bf7867");
            }
            /// <summary>
            /// Viewing an activity conversation of an event workflow. Participant is refused.
            /// </summary>
            public static class ViewActivityConversation
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Owner reaches the fourth case and returns true; Participant returns false.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_ViewActivityConversation_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_EventWorkflow_ViewActivityConversation_Description;
                public static Guid  PublicId { get; } = new Guid("f741e773-b32a-43b7-9122-58f55227c167");
            }
        }
        /// <summary>
        /// Category for operations in a space. All five rights grant Editor and refuse Participant.
        /// </summary>
        public static class Operation
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Name;
            public static Guid    PublicId { get; } = new Guid("9d870831-cd31-4887-8c33-e63b7718388c");
            /// <summary>
            /// Accessing operations. Editor, Administrator and Owner are granted.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Participant) returns false at the
                /// first case.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Access_Description;
                public static Guid  PublicId { get; } = new Guid("1ec4574d-cb6c-4eed-aa78-68accf8327fb");
            }
            /// <summary>
            /// Reading operations. It uses the same table as Access.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Read_Description;
                public static Guid  PublicId { get; } = new Guid("29296181-a522-4790-ae7e-63f919284009");
            }
            /// <summary>
            /// Modifying operations. Editor is granted.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("3d06315a-c7de-46e6-83d6-096a4b62f568");
            }
            /// <summary>
            /// Deleting operations. Participant is refused; the other handled roles are granted.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor returns true at the second case. An unhandled value throws before any
                /// answer.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("7bc22d4b-1384-4e89-82de-3a2e452b64e5");
            }
            /// <summary>
            /// Creating operations. It is granted to Editor, Administrator and Owner.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Operation_Create_Description;
                public static Guid  PublicId { get; } = new Guid("11539cc7-c661-4571-b671-df5256c134bb");
            }
        }
        /// <summary>
        /// Category for secrets in a space. Editor is granted Access, Modify, Delete and Create but
        /// refused Read, which only Administrator and Owner hold.
        /// </summary>
        public static class Secret
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Name;
            public static Guid    PublicId { get; } = new Guid("37de6797-f004-4c0b-8c96-fbef69de4339");
            /// <summary>
            /// Accessing secrets. Participant is refused and Editor, Administrator and Owner are
            /// granted.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor returns true at the second case.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Access_Description;
                public static Guid  PublicId { get; } = new Guid("5a39b27b-0e0b-42c3-901c-fec2663a266f");
            }
            /// <summary>
            /// Reading secrets. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Editor) stops at the second case with
                /// false, while Secret.Access.IsAllowedForRole returns true for the same role.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Read_Description;
                public static Guid  PublicId { get; } = new Guid("785deae8-3105-4dfb-8f44-3fb4fddfb0c5");
            }
            /// <summary>
            /// Modifying a secret. Editor is granted.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Participant returns false; Editor, Administrator and Owner return true; other
                /// values throw.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("698392db-71c5-4667-8b6a-7b6eb6bbaf5b");
            }
            /// <summary>
            /// Deleting a secret. It is granted to Editor, Administrator and Owner.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("1c7dfa55-c7ea-4b86-b76a-88608406877a");
            }
            /// <summary>
            /// Creating a secret. Participant is refused; the other three handled roles are
            /// granted.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Administrator reaches the third case and returns true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Secret_Create_Description;
                public static Guid  PublicId { get; } = new Guid("5c8adfc3-3060-4c46-81ee-be5358b861e0");
            }
        }
        /// <summary>
        /// Category for schedules in a space. All six rights refuse Participant and grant the other
        /// three handled roles.
        /// </summary>
        public static class Schedule
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Name;
            public static Guid    PublicId { get; } = new Guid("d0637f5d-9acd-476b-94d2-8e1705c18bee");
            /// <summary>
            /// Reading schedules. Editor is granted.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Participant returns false and Editor returns true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Read_Description;
                public static Guid  PublicId { get; } = new Guid("3d850beb-acf1-4643-b75d-dd8e3a056ef0");
            }
            /// <summary>
            /// Modifying a schedule. It uses the same table as Read.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("b076f825-2923-4f74-add8-88ad00cd719a");
            }
            /// <summary>
            /// Deleting a schedule. Participant is refused.
            /// </summary>
            public static class Delete
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor returns true at the second case. Any SpaceRoleId without a case throws
                /// ArgumentOutOfRangeException.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Delete_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Delete_Description;
                public static Guid  PublicId { get; } = new Guid("3c7a70f1-717c-447a-8626-5555db959e45");
            }
            /// <summary>
            /// Creating a schedule. It is granted to Editor, Administrator and Owner.
            /// </summary>
            public static class Create
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Create_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_Create_Description;
                public static Guid  PublicId { get; } = new Guid("833635cb-1096-43b4-aaa6-b4d1f195b0a4");
            }
            /// <summary>
            /// Viewing schedule history. It has its own Guid, separate from
            /// EventWorkflow.ViewHistory, though both share the same role table.
            /// </summary>
            public static class ViewHistory
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Owner returns true at the fourth case.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_ViewHistory_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_ViewHistory_Description;
                public static Guid  PublicId { get; } = new Guid("17ddf472-ecb4-4e71-b42b-5927c039ec36");
            }
            /// <summary>
            /// Viewing an activity conversation of a schedule. Participant is refused.
            /// </summary>
            public static class ViewActivityConversation
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_ViewActivityConversation_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Schedule_ViewActivityConversation_Description;
                public static Guid  PublicId { get; } = new Guid("1bf04522-2249-4efb-bdfe-5a1a5c9eeb95");
            }
        }
        /// <summary>
        /// Category for storage in a space. Editor holds Read, Write and Execute but not
        /// SetFileServerAccess.
        /// </summary>
        public static class Storage
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Name;
            public static Guid    PublicId { get; } = new Guid("e1ab02cd-b5d1-44c8-bfa2-1771fbaf16b0");
            /// <summary>
            /// Reading storage. Editor, Administrator and Owner are granted.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Participant) returns false at the
                /// first case.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Read_Description;
                public static Guid  PublicId { get; } = new Guid("3c450353-e613-4ffc-a7ce-b200b1a8de13");
            }
            /// <summary>
            /// Writing storage. It uses the same table as Read.
            /// </summary>
            public static class Write
            {
                public const bool DefaultAllowedValue = true;
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Write_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Write_Description;
                public static Guid  PublicId { get; } = new Guid("4f37dd5b-d958-457e-9870-d75299f38089");
            }
            /// <summary>
            /// Executing from storage. Participant is refused; the other three handled roles are
            /// granted.
            /// </summary>
            public static class Execute
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor returns true at the second case; unhandled values throw.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Execute_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_Execute_Description;
                public static Guid  PublicId { get; } = new Guid("03e9ce82-84cb-4891-be72-e0cf4a2479a8");
            }
            /// <summary>
            /// Setting file server access. It is granted to Administrator and Owner only.
            /// </summary>
            public static class SetFileServerAccess
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor stops at the second case with false, although it gets true
                /// from Storage.Write.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_SetFileServerAccess_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Storage_SetFileServerAccess_Description;
                public static Guid  PublicId { get; } = new Guid("89fe553a-9dc7-4e2b-83c3-1323e1e1f54c");
            }
        }
        /// <summary>
        /// Category for tasks in a space. Within Permissions.Space the simple name Task binds to
        /// this class, so code added in this scope that needs System.Threading.Tasks.Task must
        /// qualify it.
        /// </summary>
        public static class Task
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Task_Name;
            public static Guid    PublicId { get; } = new Guid("d7168706-2f26-43df-b145-0ea720a34c90");
            /// <summary>
            /// Reading tasks. It is granted to all four space roles, Participant included.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Every case returns true. For example, IsAllowedForRole(SpaceRoleId.Participant)
                /// yields true at the first case, one of the few space rights that does.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return true;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Task_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Task_Read_Description;
                public static Guid  PublicId { get; } = new Guid("61d82f82-89b3-41c0-91ec-62104bead95e");
            }
        }
        /// <summary>
        /// Category for space membership. Read is open to all four roles; the three membership
        /// changes are limited to Administrator and Owner.
        /// </summary>
        public static class Team
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_Name;
            public static Guid    PublicId { get; } = new Guid("f7c28497-16bf-4548-bdf8-a76d05617108");
            /// <summary>
            /// Inviting someone outside the organization into the space. Participant and Editor are
            /// refused.
            /// </summary>
            public static class InviteNonOrgMemberToSpace
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Editor returns false at the second case and Administrator returns
                /// true at the third.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_InviteNonOrgMemberToSpace_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_InviteNonOrgMemberToSpace_Description;
                public static Guid  PublicId { get; } = new Guid("2f709c05-4a20-4489-be51-f7a16e569871");
            }
            /// <summary>
            /// Adding an existing organization member to the space. It is granted to Administrator
            /// and Owner only.
            /// </summary>
            public static class AddOrgMemberToSpace
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Participant and Editor return false; Administrator and Owner return true; other
                /// values throw.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_AddOrgMemberToSpace_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_AddOrgMemberToSpace_Description;
                public static Guid  PublicId { get; } = new Guid("f811872a-494a-45e0-806e-88d44355ff0a");
            }
            /// <summary>
            /// Reading the space's membership. It is granted to every handled role.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// All four cases return true. For example, Participant gets true, unlike every
                /// right in this category except this one.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return true;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_Read_Description;
                public static Guid  PublicId { get; } = new Guid("b91a1d23-8f8b-4ba8-9c83-a32d62668113");
            }
            /// <summary>
            /// Removing a user from the space. Participant and Editor are refused.
            /// </summary>
            public static class RemoveUserFromSpace
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Owner reaches the fourth case and returns true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_RemoveUserFromSpace_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Team_RemoveUserFromSpace_Description;
                public static Guid  PublicId { get; } = new Guid("bb5a04d8-f590-4df2-a3b3-4a520253ef9c");
            }
        }
        /// <summary>
        /// Category for tool providers in a space. Both rights grant Editor and refuse Participant.
        /// </summary>
        public static class ToolProvider
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_ToolProvider_Name;
            public static Guid    PublicId { get; } = new Guid("f91a66da-253e-4724-83c2-55846d066575");
            /// <summary>
            /// Accessing tool providers. Editor, Administrator and Owner are granted.
            /// </summary>
            public static class Access
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, Participant returns false and Editor returns true.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_ToolProvider_Access_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_ToolProvider_Access_Description;
                public static Guid  PublicId { get; } = new Guid("034cb900-d214-466d-a425-f9f9e8459c21");
            }
            /// <summary>
            /// Pinging a tool provider. It uses the same table as Access.
            /// </summary>
            public static class Ping
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Editor returns true at the second case. A value with no case throws
                /// ArgumentOutOfRangeException.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return true;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_ToolProvider_Ping_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_ToolProvider_Ping_Description;
                public static Guid  PublicId { get; } = new Guid("06e42ccc-8ac3-404e-a7f0-71ea132ac488");
            }
        }
        /// <summary>
        /// Category for toolsets in a space. Both rights are limited to Administrator and Owner.
        /// </summary>
        public static class Toolset
        {
            public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Toolset_Name;
            public static Guid    PublicId { get; } = new Guid("9c776a65-aa4e-4a8c-8dcc-99feef0858e2");
            /// <summary>
            /// Reading toolsets. Participant and Editor are refused, so this space read right is
            /// narrower than most.
            /// </summary>
            public static class Read
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// For example, IsAllowedForRole(SpaceRoleId.Editor) returns false, whereas
                /// ToolProvider.Access.IsAllowedForRole returns true for Editor.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Toolset_Read_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Toolset_Read_Description;
                public static Guid  PublicId { get; } = new Guid("0ae7a2b6-18c9-4a72-bde3-2a5618c98677");
            }
            /// <summary>
            /// Modifying a toolset. It is granted to Administrator and Owner only.
            /// </summary>
            public static class Modify
            {
                public const bool DefaultAllowedValue = true;
                /// <summary>
                /// Participant and Editor return false; Administrator and Owner return true. Any
                /// other SpaceRoleId value throws from the default branch.
                /// </summary>
                public static bool IsAllowedForRole(SpaceRoleId role)
                {
                    switch (role)
                    {
                        case SpaceRoleId.Participant: return false;
                        case SpaceRoleId.Editor: return false;
                        case SpaceRoleId.Administrator: return true;
                        case SpaceRoleId.Owner: return true;
                        default: throw new ArgumentOutOfRangeException("Unknown role value: " + role);
                    }
                }
                public static string Name { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Toolset_Modify_Name;
                public static string Description { get; } = Galrobex.Platform.Localizability.PermissionResources.Permission_Space_Toolset_Modify_Description;
                public static Guid  PublicId { get; } = new Guid("f46854e3-bc66-4199-b568-4155ffec44cb");
            }
        }
    }
}
