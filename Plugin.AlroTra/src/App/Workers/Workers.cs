/*
 * Takes a stack of disposables in Initialize and adds none to it.
 */
using System;
using System.Collections.Generic;

namespace Plugin.AlroTra.App.Workers;

public static class Workers
{
    public static void Initialize(Stack<IDisposable> subscriptions)
    {
    }
}
