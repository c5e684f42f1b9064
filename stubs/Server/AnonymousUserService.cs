/*
 * Part of the server stand-in: the calls made before signing in. First-run setup checks the setup
 * access key printed at start, takes the required settings and registers the owner, who starts
 * the organization named in those settings. Registration keeps the new user pending until the
 * confirmation code, which this server prints in place of an email, comes back; a user who
 * registers starts an organization of his own, named after him, where he makes his spaces and
 * sees the invitations that come to him. Sign-in and token refresh issue and rotate tokens per
 * installation. Registrations begun and users made are recorded as telemetry events.
 */
using Galrobex.Platform.AnonymousUserModel.RpcAnonymousUserService;
using Galrobex.Platform.RpcServices;
using Galrobex.Platform.Security.Authentication;
using Galrobex.Platform.Security.PermissionsModel;
using Galrobex.Platform.SystemModel.RpcMessages;
using Galrobex.Platform.Telemetry;
using ProtoBuf.Grpc;

namespace Galrobex.ServerStandIn;

public class AnonymousUserService(Store store, Deliveries deliveries, ILogger<AnonymousUserService> log) : IAnonymousUserService
{
	public Task<GetSystemInformationResponse> GetSystemInformation(GetSystemInformationRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			return Task.FromResult(new GetSystemInformationResponse
			{
				EntityPublicId = store.SystemId,
				CreationDate = store.CreationDate,
				SetupStagesRemaining = store.SetupStagesRemaining,
			});
		}
	}

	public Task<ValidateSetupAccessKeyResponse> ValidateSetupAccessKey(ValidateSetupAccessKeyRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			return Task.FromResult(new ValidateSetupAccessKeyResponse { Valid = store.OwnerId == null && request.AccessKey == store.SetupKey });
		}
	}

	public Task<GetRequiredSettingsResponse> GetRequiredSettings(GetRequiredSettingsRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			return Task.FromResult(new GetRequiredSettingsResponse
			{
				Settings = store.RequiredSettingDefinitions.Select(definition => new SystemSettingMessage
				{
					SettingDefinition = definition,
					SettingValue = store.SettingValues.GetValueOrDefault(definition.PublicId) ?? definition.DefaultValue,
				}).ToList(),
			});
		}
	}

	public Task<SaveRequiredSettingsResponse> SaveRequiredSettings(SaveRequiredSettingsRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			CheckSetupKey(request.SetupAccessKey);
			foreach (var (settingId, value) in request.SettingValues)
			{
				if (store.RequiredSettingDefinitions.Any(d => d.PublicId == settingId))
					store.SettingValues[settingId] = value;
			}

			store.RequiredSettingsSaved = store.RequiredSettingDefinitions.All(d => store.SettingValues.ContainsKey(d.PublicId));
			return Task.FromResult(new SaveRequiredSettingsResponse());
		}
	}

	public Task<CommenceRegistrationResponse> CommenceRegistration(CommenceRegistrationRequest request, CallContext context = default)
	{
		var newUser = request.NewUserInfo;
		lock (store.Sync)
		{
			if (store.Users.Any(u => string.Equals(u.Username, newUser.Username, StringComparison.OrdinalIgnoreCase)))
				throw Errors.AlreadyExists("That username is not available.");
			if (store.Users.Any(u => string.Equals(u.EmailAddress, newUser.EmailAddress, StringComparison.OrdinalIgnoreCase)))
				throw Errors.AlreadyExists("There is already an account registered with that email address.");

			string shortCode = Random.Shared.Next(10_000_000, 100_000_000).ToString();
			store.PendingRegistrations[newUser.EmailAddress] = new PendingRegistration(newUser, shortCode);
			store.Record(TelemetryDefinitionId.UserRegistrationCommenced, null, newUser.Username);
			log.LogWarning("Confirmation code for {EmailAddress}: {ShortCode}", newUser.EmailAddress, shortCode);

			return Task.FromResult(new CommenceRegistrationResponse
			{
				Instructions = $"A confirmation code was sent to {newUser.EmailAddress}. Enter it to complete your registration.",
			});
		}
	}

	public Task<IsUsernameAvailableResponse> IsUsernameAvailable(IsUsernameAvailableRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			return Task.FromResult(new IsUsernameAvailableResponse
			{
				Available = !store.Users.Any(u => string.Equals(u.Username, request.Username, StringComparison.OrdinalIgnoreCase)),
			});
		}
	}

	public Task<CompleteRegistrationResponse> CompleteRegistration(CompleteRegistrationRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			var (user, response) = Complete(request);
			StartOrganization(user, user.Username);
			return Task.FromResult(response);
		}
	}

	/// <summary>
	/// Registers the owner, who becomes the system owner and the owner of a new organization.
	/// </summary>
	public Task<CompleteOwnerRegistrationResponse> CompleteOwnerRegistration(CompleteOwnerRegistrationRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			CheckSetupKey(request.SetupAccessKey);
			var (user, response) = Complete(request.CompleteRegistrationRequest);
			user.IsSystemOwner = true;
			store.OwnerId = user.PublicId;

			string? organizationName = store.SettingValues.GetValueOrDefault(Store.OrganizationNameSettingId)?.StringValue;
			StartOrganization(user, string.IsNullOrWhiteSpace(organizationName) ? user.Username : organizationName);

			return Task.FromResult(new CompleteOwnerRegistrationResponse { CompleteRegistrationResponse = response });
		}
	}

	public Task<LoginResponse> Login(LoginRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			var user = store.FindUser(request.EmailAddressOrUsername ?? string.Empty);
			if (user == null || !user.PasswordHash.SequenceEqual(Store.Hash(request.Password ?? string.Empty)))
				throw Errors.NotFound("Unknown user or incorrect password.");

			return Task.FromResult(new LoginResponse { User = user.ToActor(), Tokens = Issue(user, request.InstallationPublicId) });
		}
	}

	public Task<RefreshTokensResponse> RefreshTokens(RefreshTokensRequest request, CallContext context = default)
	{
		lock (store.Sync)
		{
			if (!store.RefreshTokens.Remove(request.RefreshToken.Text, out var grant)
				|| grant != new RefreshGrant(request.UserPublicId, request.InstallationPublicId))
				throw Errors.InvalidTokens();

			var user = store.Users.First(u => u.PublicId == grant.UserId);
			var tokens = Issue(user, grant.InstallationId);
			return Task.FromResult(new RefreshTokensResponse { AccessToken = tokens.AccessToken, RefreshToken = tokens.RefreshToken, User = user.ToActor() });
		}
	}

	// The client has no screen for these calls, so this server does not serve them.
	public Task<RegisterUserAfterInvitationResponse> RegisterUserAfterInvitation(RegisterUserAfterInvitationRequest request, CallContext context = default) => throw Errors.Unimplemented();

	public Task<ResetPasswordResponse> ResetPassword(ResetPasswordRequest request, CallContext context = default) => throw Errors.Unimplemented();

	public Task<SendPasswordResetEmailResponse> SendPasswordResetEmail(SendPasswordResetEmailRequest request, CallContext context = default) => throw Errors.Unimplemented();

	public Task<ValidateInvitationResponse> ValidateInvitation(ValidateInvitationRequest request, CallContext context = default) => throw Errors.Unimplemented();

	public Task<ValidatePasswordResponse> ValidatePassword(ValidatePasswordRequest request, CallContext context = default) => throw Errors.Unimplemented();

	public Task<ValidatePasswordResetResponse> ValidatePasswordReset(ValidatePasswordResetRequest request, CallContext context = default) => throw Errors.Unimplemented();

	/// <summary>
	/// A new organization with the user as its owner.
	/// </summary>
	void StartOrganization(User user, string name)
	{
		var organization = new Organization { PublicId = Guid.NewGuid(), Name = name };
		organization.Members[user.PublicId] = OrganizationRoleId.Owner;
		store.Organizations[organization.PublicId] = organization;
		store.StartOrganization(organization);
		deliveries.Resend([user.PublicId], "UserOrganizations", "Permissions");
	}

	void CheckSetupKey(Guid setupKey)
	{
		if (store.OwnerId != null || setupKey != store.SetupKey)
			throw Errors.PermissionDenied();
	}

	/// <summary>
	/// Turns a pending registration with the right code into a user, signed in on the installation.
	/// </summary>
	(User User, CompleteRegistrationResponse Response) Complete(CompleteRegistrationRequest request)
	{
		if (!store.PendingRegistrations.TryGetValue(request.EmailAddress ?? string.Empty, out var pending)
			|| pending.ShortCode != request.ShortCode?.Trim())
			throw Errors.InvalidArgument("The confirmation code is not valid.");

		store.PendingRegistrations.Remove(request.EmailAddress!);
		var user = new User
		{
			PublicId = Guid.NewGuid(),
			Username = pending.NewUser.Username,
			EmailAddress = pending.NewUser.EmailAddress,
			PasswordHash = Store.Hash(pending.NewUser.Password),
			GivenName = pending.NewUser.GivenName,
			Surname = pending.NewUser.Surname,
		};
		store.Users.Add(user);
		store.Record(TelemetryDefinitionId.HumanCreated, user.PublicId, user.Username);

		return (user, new CompleteRegistrationResponse { User = user.ToActor(), Tokens = Issue(user, request.InstallationPublicId) });
	}

	AuthenticationTokens Issue(User user, Guid installationId)
	{
		var (access, refresh) = store.IssueTokens(user.PublicId, installationId);
		return new AuthenticationTokens { AccessToken = new AccessToken { Text = access }, RefreshToken = new RefreshToken { Text = refresh } };
	}
}
