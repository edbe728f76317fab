using System;
using System.IO;
using Clients.MenuApp.Models;
using FrontHost;
using LazyCache;
using Plugin.AlroTra;
using Plugin.AlroTra.App.Helpers.Config;
using Xunit;

namespace Plugin.Tests
{
    public sealed class MenuAppConfigTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format gives a unique 32-hex-digit name, so repeated runs never share
        /// files.
        /// </summary>
        private readonly string _directory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public MenuAppConfigTests()
        {
            Directory.CreateDirectory(_directory);
            new HostStandIn(TextReader.Null, _directory).Install();
            // The cache is reached through the static context, so an entry from an earlier test
            // would otherwise still be there.
            PluginContext.AppCache.Remove("MenuAppConfig");
        }

        /// <summary>
        /// Deleting recursively also removes the config file written by Save.
        /// </summary>
        public void Dispose() => Directory.Delete(_directory, true);

        [Fact]
        public void LoaderLoadsAMissingFileAsEmptyAndLoadsWhatItSaved()
        {
            var loader = new MenuAppConfigLoader();

            // Loading before anything is saved must return a config with default values rather
            // than fail.
            var missing = loader.Load();
            loader.Save(new MenuAppConfig { Server = "http://127.0.0.1:1/", ClientId = 7, ClientSecret = "secret", OpenDiagnostic = true });
            var saved = loader.Load();

            Assert.Equal((null, 0, null, false), (missing.Server, missing.ClientId, missing.ClientSecret, missing.OpenDiagnostic));
            Assert.Equal(("http://127.0.0.1:1/", 7, "secret", true), (saved.Server, saved.ClientId, saved.ClientSecret, saved.OpenDiagnostic));
        }

        [Fact]
        public void PluginConfigIsLoadedWhenAbsentFromTheCacheAndReadFromTheCacheOtherwise()
        {
            new MenuAppConfigLoader().Save(new MenuAppConfig { ClientId = 7 });
            // Nothing is cached yet, so this first read loads the file that was just saved, with
            // ClientId 7.
            var loaded = PluginContext.AlroTraPluginConfig.MenuAppConfig;

            PluginContext.AppCache.Remove("MenuAppConfig");
            // The file still holds 7, so reading 8 afterwards shows that later reads come from the
            // cache.
            PluginContext.AppCache.Add("MenuAppConfig", new MenuAppConfig { ClientId = 8 });

            Assert.Equal(7, loaded.ClientId);
            Assert.Equal(8, PluginContext.AlroTraPluginConfig.MenuAppConfig.ClientId);
        }
    }
}
