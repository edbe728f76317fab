/*
 * Outcome of the access check; the converters show None as black and empty.
 */
namespace Plugin.AlroTra.App.Wpf.Enums;

public enum AccessStatus
{
    None,
    Success,
    Fail
}
