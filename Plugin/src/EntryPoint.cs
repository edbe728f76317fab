/*
 * Starts and stops the plugin inside the front host. The constructor sets up Serilog with a Sentry
 * sink and a host-log sink, initializes two plugin contexts and a view session, then starts the
 * AlroTra and State modules, which share one stack of subscriptions. Dispose reverses this: it
 * stops both modules, disposes each subscription, shuts the view session down and flushes the
 * logger. Each Dispose step catches its own exceptions, so one failure does not block the rest.
 */
namespace Plugin
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.InteropServices;
	using Awesome.Iiko.ViewSession;
	using Resto.Front.Api;
	using Resto.Front.Api.Attributes;
	using Sentry.Serilog;
	using Serilog;
	using Plugin.Extension;

	/// <summary>
	/// The main entry point for the application.
	/// </summary>
	[PluginLicenseModuleId(21016318)]
	public sealed class EntryPoint : IFrontPlugin
	{
		/// <summary>
		/// Filled by both modules' Run calls and drained in Dispose, where the newest subscription
		/// is released first.
		/// </summary>
		private readonly Stack<IDisposable> subscriptions;

		/// <summary>
		/// Initializes a new instance of the <see cref="EntryPoint"/> class.
		/// </summary>
		public EntryPoint()
		{
			this.subscriptions = new Stack<IDisposable>();

			// Any failure is logged and swallowed, so the plugin is still constructed, but the
			// steps after the failing one are skipped.
			try
			{
				// Runs first so the Serilog logger exists before ShowStartInfo writes through it.
				this.InitializeComponents();

				ViewSession.Initialize();

				AlroTra.Main.Run(this.subscriptions);

				State.Main.Run(this.subscriptions);

				this.ShowStartInfo();
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}
		}

		#region

		private void ShowStartInfo()
		{
			try
			{
				// Logged at Warning so it meets the Sentry sink's minimum event level and is sent
				// as an event.
				Log.Warning(
					"Start project:{ProjectName}, version:{ReleaseVersion}, env:{ReleaseType}",
					Consts.ProjectName,
					Consts.ReleaseVersion,
					Consts.ReleaseType);
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}
		}

		#endregion

		private void InitializeComponents()
		{
			InitializeLogger();

			AlroTra.PluginContext.Initialize();

			State.PluginContext.Initialize();
		}

		#region Logs

		private static void InitializeLogger()
		{
			Log.Logger = new LoggerConfiguration()
				.Enrich.WithProperty("ProjectName", Consts.ProjectName)
				.Enrich.WithProperty("SourceName", Consts.SourceName)
				.Enrich.WithProperty("ReleaseVersion", Consts.ReleaseVersion)
				.Enrich.WithProperty("ReleaseType", Consts.ReleaseType)
				.WriteTo.Sentry(
					options =>
					{
						options.Dsn = "https://00000000000000000000000000000000@sentry.example/65";
						options.SendDefaultPii = true;
						options.StackTraceMode = Sentry.StackTraceMode.Enhanced;
						options.MaxBreadcrumbs = 300;
						options.Environment = Consts.ReleaseType;
						options.Release = Consts.ReleaseVersion;
						// Information and above is kept as breadcrumbs, while only Warning and
						// above is sent as a Sentry event.
						options.MinimumBreadcrumbLevel = Serilog.Events.LogEventLevel.Information;
						options.MinimumEventLevel = Serilog.Events.LogEventLevel.Warning;

						#region Default tags

						options.DefaultTags.Add("ProjectName", Consts.ProjectName);
						options.DefaultTags.Add("SourceName", Consts.SourceName);
						options.DefaultTags.Add("ReleaseVersion", Consts.ReleaseVersion);
						options.DefaultTags.Add("ReleaseType", Consts.ReleaseType);

						AddIikoTags(options);

						#endregion
					})
				.WriteTo.IikoSink()
				.CreateLogger();
		}

		private static void AddIikoTags(SentrySerilogOptions options)
		{
			// Any host object may be null, in which case the null-conditional adds a null tag
			// value instead of throwing.
			var terminal = PluginContext.Operations.GetHostTerminal();
			options.DefaultTags.Add("TerminalId", terminal?.Id.ToString());
			options.DefaultTags.Add("TerminalName", terminal?.Name);

			var terminalsGroup = PluginContext.Operations.GetHostTerminalsGroup();
			options.DefaultTags.Add("TerminalsGroupId", terminalsGroup?.Id.ToString());
			options.DefaultTags.Add("TerminalsGroupName", terminalsGroup?.Name);

			var restaurant = PluginContext.Operations.GetHostRestaurant();
			options.DefaultTags.Add("RestaurantName", restaurant?.Name);
			options.DefaultTags.Add("DepartmentCode", restaurant?.DepartmentCode);
			options.DefaultTags.Add("CompanyName", restaurant?.CompanyName);
			options.DefaultTags.Add("DepartmentId", restaurant?.DepartmentId.ToString());
		}

		#endregion

		/// <inheritdoc />
		public void Dispose()
		{
			try
			{
				// InvalidComObjectException is ignored silently, other errors are logged, and the
				// next stop step still runs.
				AlroTra.Main.Stop();
			}
			catch (InvalidComObjectException)
			{
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			try
			{
				State.Main.Stop();
			}
			catch (InvalidComObjectException)
			{
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			// A failing Dispose is logged and the loop goes on with the next entry until the stack
			// is empty.
			while (this.subscriptions.Any())
			{
				try
				{
					this.subscriptions.Pop().Dispose();
				}
				catch (InvalidComObjectException)
				{
				}
				catch (Exception e)
				{
					PluginContext.Log.Error(e.Message, e);
				}
			}

			try
			{
				ViewSession.Shutdown();
			}
			catch (Exception e)
			{
				PluginContext.Log.Error(e.Message, e);
			}

			// Closed after every stop step that may log, and the final message goes through the
			// host log instead.
			Log.CloseAndFlush();

			PluginContext.Log.Info("Plugin stopped.");
		}
	}
}
