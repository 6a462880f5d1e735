namespace ConfigureDataHosting.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml.Linq;
    using Microsoft.Win32;
    using Xunit;

    public sealed class ProgramTests
    {
        private const string StandalonePath = @"Software\SonicWALL\SSL-VPN NetExtender\Standalone";
        private const string RunPath = @"Software\Microsoft\Windows\CurrentVersion\Run";
        private const string AgentValue = "Cisco AnyConnect Secure Mobility Agent for Windows";
        private const string GoodArguments = "1234-5678-90 127.0.0.1 8443 secret";
        private const string OldConfig = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration><appSettings><add key=\"Old\" value=\"1\" /></appSettings></configuration>";

        private static string Run(string arguments)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Zalnevel.exe"), "stand-in");
            File.WriteAllText(Path.Combine(folder, "Zalnevel.exe.config"), OldConfig);
            ProcessStartInfo info = new ProcessStartInfo(typeof(EncryptionHelper).Assembly.Location, arguments);
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                Assert.True(process.WaitForExit(60000));
            }
            string config = File.ReadAllText(Path.Combine(folder, "Zalnevel.exe.config"));
            Directory.Delete(folder, true);
            return config;
        }

        private static Dictionary<string, string> Settings(string config)
        {
            return XDocument.Parse(config).Descendants("add").ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));
        }

        [Fact]
        public void WritesTheClientSettings()
        {
            Dictionary<string, string> settings = Settings(Run(GoodArguments));

            Assert.Equal(new[] { "PCLSAddress", "PCLSPort", "InstallKey", "VPNPassword" }, settings.Keys);
            Assert.Equal("127.0.0.1", settings["PCLSAddress"]);
            Assert.Equal("8443", settings["PCLSPort"]);
            Assert.Equal("12345678", settings["InstallKey"]);
        }

        [Fact]
        public void VpnPasswordDecryptsWithTheInstallKey()
        {
            Dictionary<string, string> settings = Settings(Run(GoodArguments));

            byte[] password = EncryptionHelper.Decrypt(Convert.FromBase64String(settings["VPNPassword"]), Encoding.ASCII.GetBytes(settings["InstallKey"]));
            Assert.Equal("secret", Encoding.ASCII.GetString(password));
        }

        [Fact]
        public void SetsTheVpnClientPreferencesWhereItsKeyExists()
        {
            Assert.Equal("12345678", Settings(Run(GoodArguments))["InstallKey"]);
            try
            {
                Registry.CurrentUser.CreateSubKey(StandalonePath).Close();
                Run(GoodArguments);
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(StandalonePath))
                {
                    string[] ones = { "ActivePage", "AutoReconnect", "CloseToTray" };
                    foreach (string name in ones.Concat(new[] { "ConExec", "ConnectTips", "DisconExec", "DomainExec", "HideConExec", "HideDisconExec", "HideDomainExec", "HideNotice", "UIDisconnect" }))
                    {
                        Assert.Equal(ones.Contains(name) ? 1 : 0, key.GetValue(name));
                        Assert.Equal(RegistryValueKind.DWord, key.GetValueKind(name));
                    }
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\SonicWALL", false);
            }
        }

        [Fact]
        public void RemovesTheOtherVpnAgentsAutostart()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(RunPath))
            {
                key.SetValue(AgentValue, "agent.exe");
                key.SetValue("KeepMe", "other.exe");
            }
            try
            {
                Run(GoodArguments);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RunPath))
                {
                    Assert.Null(key.GetValue(AgentValue));
                    Assert.Equal("other.exe", key.GetValue("KeepMe"));
                }
            }
            finally
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RunPath, true))
                {
                    key.DeleteValue(AgentValue, false);
                    key.DeleteValue("KeepMe", false);
                }
            }
        }

        [Theory]
        [InlineData("1234-5678-90 127.0.0.1 8443 secret extra")]
        [InlineData("1234-5678-90 \"\" 8443 secret")]
        [InlineData("1234567890 127.0.0.1 8443 secret")]
        [InlineData("12-34-56-789 127.0.0.1 8443 secret")]
        public void BadInputWritesNothing(string arguments)
        {
            Assert.Equal(OldConfig, Run(arguments));
        }

        [Fact]
        public void DecryptWithAnotherKeyFails()
        {
            byte[] encrypted = EncryptionHelper.Encrypt(Encoding.ASCII.GetBytes("secret"), Encoding.ASCII.GetBytes("12345678"));

            Assert.Throws<CryptographicException>(() => EncryptionHelper.Decrypt(encrypted, Encoding.ASCII.GetBytes("87654321")));
        }
    }
}
