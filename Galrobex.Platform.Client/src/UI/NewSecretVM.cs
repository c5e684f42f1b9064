/*
 * Holds the token and value typed for a new secret. The base receives a lambda, so the localized
 * title is read when the base invokes it rather than at construction.
 */
namespace Galrobex.Platform.UI
{
    using System.Diagnostics.CodeAnalysis;

    using Calcium;

    using Galrobex.Platform.Localizability;
    using Galrobex.Shell.UI;
    using Galrobex.Shell.Utilities;

    public class NewSecretVM : VMBase
    {
        private string token;
        private string secretValue;

        /// <summary>
        /// Lets callers construct this with plain `new`, without an object initializer for any
        /// required members.
        /// </summary>
        [SetsRequiredMembers]
        public NewSecretVM() : base(() => ClientResources.Secrets_NewSecret_Title)
        {
            
        }

        public string Token
        {
            get => this.token; set => this.Set(ref this.token, value);
        }

        public string SecretValue
        {
            get => this.secretValue; set => this.Set(ref this.secretValue, value);
        }
    }
}
