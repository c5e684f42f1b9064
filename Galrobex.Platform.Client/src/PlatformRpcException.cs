/*
 * Its only constructor is protected, so only derived classes can create instances.
 */
using System;
using Grpc.Core;

namespace Galrobex.Platform
{
    public class PlatformRpcException
    {
        protected PlatformRpcException(StatusCode failedPrecondition, string message, Guid errorPublicId)
        {
        }
    }
}
