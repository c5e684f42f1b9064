/*
 * Defines a client exception that only passes a message, with or without an inner exception, to
 * Exception.
 */
using System;

namespace Galrobex.Platform
{
    public class ClientException : Exception
    {
        public ClientException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        public ClientException(string message)
            : base(message)
        {
        }
    }
}
