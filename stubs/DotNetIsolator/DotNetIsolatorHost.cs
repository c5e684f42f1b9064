/*
 * Stand-in for the DotNetIsolator library's DotNetIsolatorHost (no registry serves that library);
 * written from its callers in Galrobex.CodeExecution. Guest code calls the host through it: the
 * callback registered under the name on the runtime that is running the guest.
 */
namespace DotNetIsolator;

public static class DotNetIsolatorHost
{
	public static T Invoke<T>(string callbackName, params object[] args)
		=> (T)IsolatedRuntime.Transfer(IsolatedRuntime.CallHost(callbackName, args), typeof(T))!;

	public static void Invoke(string callbackName, params object[] args)
		=> IsolatedRuntime.CallHost(callbackName, args);
}
