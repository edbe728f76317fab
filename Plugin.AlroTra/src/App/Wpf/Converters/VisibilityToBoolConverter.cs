/*
 * Inverse of BoolToVisibilityConverter: only Visible gives true.
 */
using System;
using System.Windows;
using ReactiveUI;

namespace Plugin.AlroTra.App.Wpf.Converters;

public sealed class VisibilityToBoolConverter : IBindingTypeConverter
{
    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(Visibility) && toType == typeof(bool) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        // Hidden and Collapsed both give false, so a round trip through both converters turns
        // Hidden into Collapsed.
        result = (Visibility)from == Visibility.Visible;
        return true;
    }
}
