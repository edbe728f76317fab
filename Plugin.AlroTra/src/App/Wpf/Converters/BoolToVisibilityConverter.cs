/*
 * Maps true to Visible and false to Collapsed, so a hidden element also gives up its layout space.
 */
using System;
using System.Windows;
using ReactiveUI;

namespace Plugin.AlroTra.App.Wpf.Converters;

public sealed class BoolToVisibilityConverter : IBindingTypeConverter
{
    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(bool) && toType == typeof(Visibility) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        // A null or non-bool value throws on this unbox.
        result = (bool)from ? Visibility.Visible : Visibility.Collapsed;
        return true;
    }
}
