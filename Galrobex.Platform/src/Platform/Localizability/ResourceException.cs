/*
 * Exception type that carries only a message, for resource lookup failures.
 */
using System;

namespace Galrobex.Platform.Localizability
{
    public class ResourceException : Exception
    {
        public ResourceException(string message)
          : base(message)
        { }
    }
}
