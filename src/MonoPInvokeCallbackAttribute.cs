/*
 * Empty attribute that takes a delegate Type and stores nothing. It only marks methods that native
 * code calls back into.
 */
using System;

/// <summary>
/// MonoPInvokeCallbackAttribute Boilerplate
/// <a href="https://learn.microsoft.com/en-us/dotnet/api/system.runtime.interopservices.unmanagedfunctionpointerattribute?view=net-8.0#system-runtime-interopservices-unmanagedfunctionpointerattribute">Reference</a>
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    public MonoPInvokeCallbackAttribute(Type type) {}
}
