/*
 * Snapshot of a secret message's id, token, lower-case token, description and creation date that
 * SetState writes back.
 */
namespace Galrobex.Platform.Secrecy.CollectionMessages;

using Galrobex.Shell.SourceGeneration;
using System;

public class SecretMemento : IMemento<SecretMessage>
{
    public SecretMemento()
    {
    }

    public SecretMemento(SecretMessage model)
    {
        ArgumentNullException.ThrowIfNull(model);

        Id = model.Id;
        Token = model.Token;
        TokenLower = model.TokenLower;
        Description = model.Description;
        CreationDate = model.CreationDate;
    }

    public Guid Id { get; set; }

    public string Token { get; set; }

    public string TokenLower { get; set; }

    public string Description { get; set; }

    public DateTime CreationDate { get; set; }

    public virtual void SetState(SecretMessage model)
    {
        model.Id = Id;
        model.Token = Token;
        model.TokenLower = TokenLower;
        model.Description = Description;
        model.CreationDate = CreationDate;
    }
}
