/*
 * Backs the sign-in form: it holds the entered username or e-mail and password, validates them
 * locally, and calls the resolved authentication service. SignInCommand is reached through both
 * the Buttons strip and the Enter key in the password box, and it runs SignIn, which validates all
 * properties first and only then contacts the service. ValidateAsync routes each property to its
 * own check, choosing an e-mail or username policy for the first field and a length rule for the
 * password. Outcomes are reported in two places: a message in AuthenticationOutput and an Invalid
 * error attached to Password; on success the parent view model is dismissed.
 */
using Calcium;
using Calcium.UIModel.Input;
using Calcium.UIModel.Validation;
using Grpc.Core;
using Galrobex.Platform.Localizability;
using Galrobex.Platform.Policies;
using Galrobex.Platform.PolicyModel;
using Galrobex.Shell;
using Galrobex.Shell.Commanding;
using Galrobex.Shell.Localizability;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Galrobex.Platform.UI
{
    public partial class AuthenticationVM : ValidatingVMBase
    {
        [SetsRequiredMembers]
        public AuthenticationVM(AuthenticationAndRegistrationVM parentVM) : this()
        {
            AssertArg.IsNotNull(parentVM, nameof(parentVM));

            this.parentVM = parentVM;
        }

        private readonly AuthenticationAndRegistrationVM parentVM;

        readonly Lazy<IResourceResolver> resourceResolver = new(() => Dependency.Resolve<IResourceResolver>());

        private readonly ObservableCollection<ButtonVM> buttons = new();

        [SetsRequiredMembers]
        public AuthenticationVM() : base(() => ClientResources.Authentication_SignIn_Title)
        {
            // The getter creates SignInCommand on first access, so this button and the Enter key
            // binding use the same instance.
            buttons.Add(new ButtonVM(SignInCommand));
        }

        public ObservableCollection<ButtonVM> Buttons { get { return buttons; } }

        AsyncUICommand signInCommand;
        public AsyncUICommand SignInCommand
        {
            get 
            {
                return
                signInCommand ?? (signInCommand = new AsyncUICommand(SignIn)
                {
                    TextFunc = (_) => Task.FromResult(ClientResources.Authentication_SignIn_Title)
                });
            }
        }

        async Task SignIn(object arg)
        {
            AuthenticationOutput = null;

            // Drops the Invalid error that an earlier failed attempt left on Password, so it is
            // not carried into this attempt's validation result.
            DataErrorNotifier.RemovePropertyError(nameof(Password), PredefinedErrorIds.Invalid);

            await DataErrorNotifier.ValidateAllAsync();

            // Any local validation failure ends here, before the service is resolved or called.
            if (DataErrorNotifier.HasErrors)
            {
                return;
            }

            if (UIEnvironment.DesignTime)
            {
                return;
            }

            bool success = false;
            var service = Dependency.Resolve<IdentityManagement.Authentication.IAuthenticationService>();
            // success stays false when either catch runs, so exceptions also reach the failure
            // branch below.
            try
            {
                (success, var _) = await service.TrySignInAsync(usernameOrEmail, password);
            }
            catch (RpcException ex) when (ex.StatusCode == Grpc.Core.StatusCode.PermissionDenied)
            {
                Log.Info("Authentication failed with PermissionDenied.", ex);
                AuthenticationOutput = ClientResources.Authentication_UnknownUserOrIncorrectPassword;
            }
            catch (Exception ex)
            {
                Log.Info("Unable to authenticate with the server.", ex);
                AuthenticationOutput = global::Galrobex.Shell.Localizability.LocalizedResources.ShellResources.Global_ProblemCommunicatingWithServer;
            }

            if (success == false)
            {
                // This error is added for every failure, including connection problems, always
                // with the unknown-user text; AuthenticationOutput is what tells the two cases
                // apart.
                var issue = new DataValidationError(PredefinedErrorIds.Invalid,
                    ClientResources.Authentication_UnknownUserOrIncorrectPassword);

                DataErrorNotifier.AddPropertyError(nameof(Password), issue);
            }
            else
            {
                // Only a successful sign-in dismisses, through the parent.
                parentVM.Dismiss();
            }
        }

       
        string authenticationOutput;
        /// <summary>
        /// Null means no message; SignIn resets it to null at the start of each attempt.
        /// </summary>
        public string AuthenticationOutput
        {
            get { return authenticationOutput; }
            set { Set(ref authenticationOutput, value); }
        }

        string usernameOrEmail;
        [Validate]
        public string UsernameOrEmail
        {
            get { return usernameOrEmail; }
            set { Set(ref usernameOrEmail, value); }
        }
        bool IsValidUsernameOrEmail(string? value, [NotNullWhen(false)] out IReadOnlySet<IDataValidationError>? errors)
        {
            // Any '@' selects the e-mail policy: "a@b" goes to EmailAddressPolicy, while "alice"
            // or null goes to UsernamePolicy.
            if (value != null && value.Contains("@"))
            {
                var policy = new EmailAddressPolicy(resourceResolver.Value);

                return policy.IsValid(value, out errors);
            }
            else
            {
                return new UsernamePolicy(resourceResolver.Value).IsValid(value, out errors);
            }
        }

        string password;
        [Validate]
        public string? Password
        {
            get { return password; }
            set { Set(ref password, value); }
        }

        bool IsValidPassword(out IEnumerable<IDataValidationError> errors)
        {
            // Reads the field rather than the value handed to ValidateAsync.
            if (string.IsNullOrWhiteSpace(password))
            {
                errors = PolicyTool.CreateHashSet(PredefinedErrorIds.NullOrWhiteSpace, ClientResources.Global_Required);
                return false;
            }
            // Five characters or fewer fail: "abcde" is too short, while "abcdef" passes.
            if (password.Length <= 5)
            {
                var message = string.Format(SharedResources.Policy_MustBeGreaterThanArg1Characters_Format1, 5);
                errors = PolicyTool.CreateHashSet(PredefinedErrorIds.TooShort, message);
                return false;
            }
            errors = Array.Empty<IDataValidationError>();
            return true;
        }

        /// <summary>
        /// Only failures return here; a valid value falls through to the base implementation, as do
        /// properties with no check of their own.
        /// </summary>
        public override Task<ValidationCompleteEventArgs> ValidateAsync(string propertyName, object value)
        {
            if (propertyName == nameof(UsernameOrEmail))
            {
                // The cast assumes the bound value is a string or null.
                string usernameOrEmail = (string)value;

                if (IsValidUsernameOrEmail(usernameOrEmail, out var errors) == false)
                {
                    return Task.FromResult(new ValidationCompleteEventArgs(propertyName: propertyName, issues: errors));
                }
            }
            else if (propertyName == nameof(Password))
            {
                if (IsValidPassword(out var errors) == false)
                {
                    return Task.FromResult(new ValidationCompleteEventArgs(propertyName, errors));
                }
            }

            return base.ValidateAsync(propertyName, value);
        }


        UICommand navigateToRegistrationViewCommand;
        public UICommand NavigateToRegistrationViewCommand
        {
            get
            {
                return
                navigateToRegistrationViewCommand ?? (navigateToRegistrationViewCommand = new UICommand(NavigateToRegistrationView)
                {
                    TextFunc = (_) => ClientResources.Authentication_NoAccountThenPleaseRegister
                });
            }
        }
        void NavigateToRegistrationView(object arg)
        {
            parentVM.ShowRegistrationView();
        }
    }
}
