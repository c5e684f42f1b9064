/*
 * Reads the public error identifier that a server attaches to a gRPC failure's trailers. Returns
 * null when there are no trailers, the key is missing, or its value does not parse as a GUID.
 */
using System;
using System.Linq;

using Grpc.Core;

namespace Galrobex.Platform.RpcServiceModel.ExceptionModel
{
  public static class RpcExceptionExtensions
  {
    internal const string ErrorPublicIdKey = "platform-error-public-id";

    public static Guid? GetErrorPublicId(this RpcException rpcException)
    {
      if (rpcException.Trailers is null)
      {
        return null;
      }

      if (Guid.TryParse(rpcException.Trailers.FirstOrDefault(t => t.Key == ErrorPublicIdKey)?.Value, out var errorPublicId))
      {
        return errorPublicId;
      }
      else
      {
        return null;
      }
    }
  }
}  
