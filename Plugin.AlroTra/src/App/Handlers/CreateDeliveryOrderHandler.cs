/*
 * Logs the number of each delivery order the host reports as created, from construction until
 * Dispose ends the subscription; updates and removals are filtered out.
 */
using System;
using System.Reactive.Linq;
using Resto.Front.Api.Data;
using Serilog;

namespace Plugin.AlroTra.App.Handlers;

public sealed class CreateDeliveryOrderHandler : IDisposable
{
    private readonly IDisposable _subscription;

    public CreateDeliveryOrderHandler()
    {
        _subscription = PluginContext.Notifications.DeliveryOrderChanged
            .Where(x => x.EventType == EntityEventType.Created)
            .Subscribe(x => Log.Information("Delivery order {Number} created", x.Entity.Number));
    }

    public void Dispose()
    {
        _subscription.Dispose();
    }
}
