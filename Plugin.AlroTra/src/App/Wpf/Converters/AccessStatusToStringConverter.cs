/*
 * Binding converter turning AccessStatus into the text shown to the user; None gives an empty
 * string.
 */
using System;
using Plugin.AlroTra.App.Wpf.Enums;
using ReactiveUI;

namespace Plugin.AlroTra.App.Wpf.Converters;

public sealed class AccessStatusToStringConverter : IBindingTypeConverter
{
    /// <summary>
    /// Scores 100 only for AccessStatus to string, so ReactiveUI uses it for no other pair.
    /// </summary>
    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(AccessStatus) && toType == typeof(string) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        result = (AccessStatus)from switch
        {
            AccessStatus.Success => "Access granted",
            AccessStatus.Fail => "Access denied",
            _ => string.Empty
        };
        return true;
    }
}
