using System;
using System.Linq;

/// <summary>
/// Indicates that this function will be called from native code. It is required for all static functions
/// called from native code.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
    /// <summary>
    /// The type argument is accepted but not stored. Only the attribute's presence matters.
    /// </summary>
    public MonoPInvokeCallbackAttribute(Type type)
    {

    }
}
