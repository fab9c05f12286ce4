// Stand-in for the SQL Server Express setup package (SQLEXPR_x86_ENU.exe, SQLEXPR_x64_ENU.exe) and the
// setup.exe it unpacks: the real setup is a host program that can't run here. With /X:<folder> it copies
// itself into that folder as setup.exe; with /ACTION=Install it creates the instance's folders and
// registers the instance under HKEY_LOCAL_MACHINE as the real setup does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

static class Program
{
    const string InstanceNamesKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";

    static int Main(string[] args)
    {
        Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string arg in args)
        {
            int separator = arg.IndexOfAny(new[] { '=', ':' });
            if (arg.StartsWith("/") && separator > 0)
            {
                parameters[arg.Substring(1, separator - 1)] = arg.Substring(separator + 1).Trim('"');
            }
        }

        string value;
        if (parameters.TryGetValue("X", out value))
        {
            Directory.CreateDirectory(value);
            File.Copy(Assembly.GetEntryAssembly().Location, Path.Combine(value, "setup.exe"), true);
            Console.WriteLine("Setup unpacked to " + value);
            return 0;
        }
        if (!parameters.TryGetValue("ACTION", out value) || !value.Equals("Install", StringComparison.OrdinalIgnoreCase))
        {
            Console.Error.WriteLine("Only /X:<folder> and /ACTION=Install are supported.");
            return 1;
        }

        string instanceName, password;
        if (!parameters.TryGetValue("INSTANCENAME", out instanceName) || !parameters.TryGetValue("SAPWD", out password))
        {
            Console.Error.WriteLine("/ACTION=Install needs /INSTANCENAME and /SAPWD.");
            return 1;
        }
        foreach (string folder in new[] { "INSTANCEDIR", "INSTALLSQLDATADIR" })
        {
            if (parameters.TryGetValue(folder, out value))
            {
                Directory.CreateDirectory(value);
                Console.WriteLine("Created " + value);
            }
        }
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstanceNamesKey))
        {
            key.SetValue(instanceName, "MSSQL12." + instanceName);
        }
        Console.WriteLine("Registered instance " + instanceName + " as MSSQL12." + instanceName);
        return 0;
    }
}
