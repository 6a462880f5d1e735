namespace ConfigureDataHosting
{
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using System.Configuration;
    using System.Text;
    using ConfigureDataHosting.My;
    using Microsoft.Win32;

    public sealed class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            int exitCode = int.MinValue;
            try
            {
                if (MyProject.Application.CommandLineArgs.Count != 4)
                {
                    throw new ArgumentException();
                }
                foreach (string arg in args)
                {
                    if (string.IsNullOrEmpty(arg))
                    {
                        throw new ArgumentNullException();
                    }
                }
                string installKeyHex = args[0];
                string address = args[1];
                string port = args[2];
                string vpnPassword = args[3];
                if (installKeyHex.Length != 12)
                {
                    throw new ArgumentOutOfRangeException("1");
                }
                installKeyHex = installKeyHex.Replace("-", string.Empty);
                installKeyHex = installKeyHex.Remove(installKeyHex.Length - 2);
                if (installKeyHex.Length != 8)
                {
                    throw new ArgumentOutOfRangeException("2");
                }
                string encryptedVpnPassword = Convert.ToBase64String(EncryptionHelper.Encrypt(Encoding.ASCII.GetBytes(vpnPassword), Encoding.ASCII.GetBytes(installKeyHex)));
                Configuration configuration = ConfigurationManager.OpenExeConfiguration("Zalnevel.exe");
                configuration.AppSettings.Settings.Clear();
                configuration.AppSettings.Settings.Add("PCLSAddress", address);
                configuration.AppSettings.Settings.Add("PCLSPort", port);
                configuration.AppSettings.Settings.Add("InstallKey", installKeyHex);
                configuration.AppSettings.Settings.Add("VPNPassword", encryptedVpnPassword);
                configuration.Save();
                try
                {
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey("Software"))
                    using (RegistryKey key2 = key.OpenSubKey("SonicWALL"))
                    using (RegistryKey key3 = key2.OpenSubKey("SSL-VPN NetExtender"))
                    using (RegistryKey key4 = key3.OpenSubKey("Standalone", true))
                    {
                        key4.SetValue("ActivePage", 1, RegistryValueKind.DWord);
                        key4.SetValue("AutoReconnect", 1, RegistryValueKind.DWord);
                        key4.SetValue("CloseToTray", 1, RegistryValueKind.DWord);
                        key4.SetValue("ConExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("ConnectTips", 0, RegistryValueKind.DWord);
                        key4.SetValue("DisconExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("DomainExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("HideConExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("HideDisconExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("HideDomainExec", 0, RegistryValueKind.DWord);
                        key4.SetValue("HideNotice", 0, RegistryValueKind.DWord);
                        key4.SetValue("UIDisconnect", 0, RegistryValueKind.DWord);
                    }
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    ProjectData.ClearProjectError();
                }
                try
                {
                    using (RegistryKey key5 = Registry.LocalMachine.OpenSubKey("Software"))
                    using (RegistryKey key6 = key5.OpenSubKey("Microsoft"))
                    using (RegistryKey key7 = key6.OpenSubKey("Windows"))
                    using (RegistryKey key8 = key7.OpenSubKey("CurrentVersion"))
                    using (RegistryKey key9 = key8.OpenSubKey("Run", true))
                    {
                        key9.DeleteValue("Cisco AnyConnect Secure Mobility Agent for Windows");
                    }
                }
                catch (Exception exception)
                {
                    ProjectData.SetProjectError(exception);
                    ProjectData.ClearProjectError();
                }
                exitCode = 0;
            }
            catch (Exception exception)
            {
                ProjectData.SetProjectError(exception);
                ProjectData.ClearProjectError();
            }
            Environment.Exit(exitCode);
            return exitCode;
        }
    }
}
