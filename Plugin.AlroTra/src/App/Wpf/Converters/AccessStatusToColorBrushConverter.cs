/*
 * ReactiveUI binding converter from AccessStatus to a WPF brush: green for success, red for
 * failure, black otherwise.
 */
using System;
using System.Windows.Media;
using Plugin.AlroTra.App.Wpf.Enums;
using ReactiveUI;

namespace Plugin.AlroTra.App.Wpf.Converters;

public sealed class AccessStatusToColorBrushConverter : IBindingTypeConverter
{
    /// <summary>
    /// The target must be Brush itself; a SolidColorBrush or object target scores 0, so ReactiveUI
    /// picks another converter.
    /// </summary>
    public int GetAffinityForObjects(Type fromType, Type toType) =>
        fromType == typeof(AccessStatus) && toType == typeof(Brush) ? 100 : 0;

    public bool TryConvert(object from, Type toType, object conversionHint, out object result)
    {
        result = (AccessStatus)from switch
        {
            AccessStatus.Success => Brushes.Green,
            AccessStatus.Fail => Brushes.Red,
            _ => Brushes.Black
        };
        return true;
    }
}
