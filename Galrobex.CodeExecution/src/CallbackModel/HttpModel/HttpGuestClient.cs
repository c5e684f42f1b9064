/*
 * Names the guest's HTTP client: the type name that guest code uses, and the full name of the class
 * that stands in for it and sends each request through the host.
 */
namespace Galrobex.CodeExecution.CallbackModel.HttpModel;

public static class HttpGuestClient
{
    public static string StandInFor => "HttpClient";
    public static string TypeFullName => CustomHttpClient.TypeFullName;
}
