using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace BraveLor
{
    /// <summary>
    /// Interaction logic for SoftawerUninstall.xaml
    /// </summary>
    public partial class SoftawerUninstall : UserControl
    {
        public class Program
        {
            public string DisplayName { get; set; }
            public string UninstallString { get; set; }
        }

        const string uninstallpath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        public SoftawerUninstall()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded_1(object sender, RoutedEventArgs e)
        {
            loadlist();
        }

        /// <summary>
        /// Lists the programs that have both a DisplayName and an UninstallString, sorted by name.
        /// HKLM is opened in its 64-bit view so that a 32-bit process sees the 64-bit programs as
        /// well as the WOW6432Node ones; on a 32-bit Windows the view falls back to the only one.
        /// </summary>
        private void loadlist()
        {
            List<Program> programs = new List<Program>();
            try
            {
                RegistryKey hklm = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                readkey(hklm.OpenSubKey(uninstallpath), programs);
                readkey(hklm.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall"), programs);
                readkey(Registry.CurrentUser.OpenSubKey(uninstallpath), programs);
            }
            catch
            { }
            programs.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.CurrentCultureIgnoreCase));
            listbox1.ItemsSource = programs;
        }

        private void readkey(RegistryKey key, List<Program> programs)
        {
            if (key == null)
                return;
            foreach (string sub in key.GetSubKeyNames())
            {
                try
                {
                    using (RegistryKey rk = key.OpenSubKey(sub))
                    {
                        string name = Convert.ToString(rk.GetValue("DisplayName"));
                        string uninstall = Convert.ToString(rk.GetValue("UninstallString"));
                        if (name != "" && uninstall != "")
                            programs.Add(new Program { DisplayName = name, UninstallString = uninstall });
                    }
                }
                catch
                { }
            }
        }

        private void btnuninstall_Click_1(object sender, RoutedEventArgs e)
        {
            Program selected = listbox1.SelectedItem as Program;
            if (selected == null)
            {
                MessageBox.Show("Please select a program to uninstall.");
                return;
            }
            try
            {
                string file;
                string args;
                splitcommand(selected.UninstallString, out file, out args);
                Process p = Process.Start(file, args);
                if (p != null)
                {
                    // Reload once the uninstaller has exited; Exited is raised on a pool thread.
                    p.EnableRaisingEvents = true;
                    p.Exited += (s, ev) => Dispatcher.Invoke(new Action(loadlist));
                }
                else
                    loadlist();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Splits an UninstallString into program and arguments: a quoted program path ends at
        /// its closing quote; an unquoted one ends after ".exe" (MsiExec.exe /X{...}, or a path
        /// with spaces), else at the first space.
        /// </summary>
        private static void splitcommand(string command, out string file, out string args)
        {
            command = command.Trim();
            int end;
            if (command.StartsWith("\""))
            {
                end = command.IndexOf('"', 1);
                if (end < 0)
                    end = command.Length;
                file = command.Substring(1, end - 1);
                args = end < command.Length ? command.Substring(end + 1).Trim() : "";
                return;
            }
            end = command.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            end = end >= 0 ? end + 4 : command.IndexOf(' ');
            if (end < 0 || end >= command.Length)
            {
                file = command;
                args = "";
                return;
            }
            file = command.Substring(0, end);
            args = command.Substring(end).Trim();
        }
    }
}
