/*
 * Who may read and write a space's files through the web file server. The client only carries
 * these values between the server and its messages; it names none of them.
 */
namespace Galrobex.Platform.FileServing;

public enum ReadScopeForWebId : byte
{
}

public enum WriteScopeForWebId : byte
{
}
