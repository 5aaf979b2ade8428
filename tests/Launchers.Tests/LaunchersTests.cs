using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using Xunit;

namespace Launchers.Tests
{
    /// <summary>
    /// The registry is the folder the build writes beside the programs (MONO_REGISTRY_PATH, as in
    /// the start commands). A test that changes it puts the key back afterwards.
    /// </summary>
    public class LauncherRegistry
    {
        public const string FullKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full";

        /// <summary>
        /// Runs the test with the Full key changed, then puts the key back as it was.
        /// </summary>
        public void WithFullKey(Action<RegistryKey> change, Action test)
        {
            RegistryKey full = Registry.LocalMachine.OpenSubKey(FullKey);
            var saved = full.GetValueNames().Select(n => Tuple.Create(n, full.GetValue(n), full.GetValueKind(n))).ToList();
            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FullKey))
                {
                    change(key);
                }
                test();
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(FullKey, false);
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(FullKey))
                {
                    foreach (var value in saved)
                    {
                        key.SetValue(value.Item1, value.Item2, value.Item3);
                    }
                }
            }
        }

        /// <summary>
        /// The launchers keep their checks in internal classes, reached here by name.
        /// </summary>
        public static object Call(string typeName, string method, params object[] args)
        {
            Type type = Type.GetType(typeName, true);
            MethodInfo info = type.GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            ParameterInfo[] parameters = info.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                if (parameters[i].ParameterType.IsEnum)
                    args[i] = Enum.Parse(parameters[i].ParameterType, (string)args[i]);
            }
            return info.Invoke(null, args);
        }
    }

    [CollectionDefinition("Registry")]
    public class RegistryCollection : ICollectionFixture<LauncherRegistry>
    {
    }

    [Collection("Registry")]
    public class WSBClientLauncherTests
    {
        private const string Program = "Lanvivio.Client.WSBClient.Program, ILWSBClientV3";
        private readonly LauncherRegistry registry;

        public WSBClientLauncherTests(LauncherRegistry registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryLetsTheClientStartWithoutInstaller()
        {
            Assert.True((bool)LauncherRegistry.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1"));
        }

        [Fact]
        public void ReleaseBelow461SendsTheLaunchToTheInstaller()
        {
            registry.WithFullKey(
                key => key.SetValue("Release", 394253, RegistryValueKind.DWord),
                () => Assert.False((bool)LauncherRegistry.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1")));
        }
    }

    [Collection("Registry")]
    public class ConfigManagerUILauncherTests
    {
        private const string Program = "Lanvivio.ConfigManagerUI.Program, ConfigManagerUI";
        private readonly LauncherRegistry registry;

        public ConfigManagerUILauncherTests(LauncherRegistry registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryLetsConfigManagerStartWithoutInstaller()
        {
            Assert.True((bool)LauncherRegistry.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1"));
        }

        [Fact]
        public void V4WithoutFullKeyIsNotEnough()
        {
            registry.WithFullKey(
                key => Registry.LocalMachine.DeleteSubKeyTree(LauncherRegistry.FullKey),
                () => Assert.False((bool)LauncherRegistry.Call(Program, "IsDotNetVersionInstalled", "DotNet_4_6_1")));
        }
    }

    [Collection("Registry")]
    public class UpgradeDotNetTests
    {
        private const string Program = "UpgradeDotNet.Program, UpgradeDotNet";
        private readonly LauncherRegistry registry;

        public UpgradeDotNetTests(LauncherRegistry registry)
        {
            this.registry = registry;
        }

        [Fact]
        public void ShippedRegistryNeedsNoUpgrade()
        {
            Assert.True((bool)LauncherRegistry.Call(Program, "IsDotNetFrameWork462OrLaterVersionInstalled"));
        }

        [Fact]
        public void Version461BuildBelow1590NeedsUpgrade()
        {
            registry.WithFullKey(
                key => key.SetValue("Version", "4.6.01055"),
                () => Assert.False((bool)LauncherRegistry.Call(Program, "IsDotNetFrameWork462OrLaterVersionInstalled")));
        }

        /// <summary>
        /// Started as in the start commands on a machine with 4.6.1, the program runs the 4.6.2 web
        /// installer from its working folder (here a stand-in that leaves a mark).
        /// </summary>
        [Fact]
        public void Version461IsUpgradedWithThe462Installer()
        {
            string folder = Path.Combine(Path.GetTempPath(), "upgrade-" + Path.GetRandomFileName());
            string full = Path.Combine(folder, "registry", "LocalMachine", "software", "microsoft", "net framework setup", "ndp", "v4", "full");
            Directory.CreateDirectory(full);
            File.WriteAllText(Path.Combine(full, "values.xml"), "<values><value name=\"Install\" type=\"int\">1</value><value name=\"Version\" type=\"string\">4.6.01055</value></values>");
            string installer = Path.Combine(folder, "NDP462-KB3151802-Web.exe");
            File.WriteAllText(installer, "#!/bin/sh\ntouch installer.ran\n");
            Process.Start(new ProcessStartInfo("chmod", "+x \"" + installer + "\"") { UseShellExecute = false }).WaitForExit();
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Type.GetType(Program, true).Assembly.Location + "\"") { UseShellExecute = false, WorkingDirectory = folder };
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(folder, "registry");
            try
            {
                using (Process upgrade = Process.Start(start))
                {
                    Assert.True(upgrade.WaitForExit(60000), "the upgrade program did not end");
                }
                Assert.True(File.Exists(Path.Combine(folder, "installer.ran")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
