// Stand-in for the ReactiveUI.Fody package, which no registry here serves: the attribute only. The
// served PropertyChanged.Fody weaves the notifications (see Plugin.AlroTra/FodyWeavers.xml).
using System;

namespace ReactiveUI.Fody.Helpers
{
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class ReactiveAttribute : Attribute
    {
    }
}
