/*
 * Writes diagnostic log files about license lookups, creating one new file per call in a folder
 * that IsLoggingEnabled resolves from LicenseFiles. Both writers read only logDirectory, so they
 * write nothing until IsLoggingEnabled has run and found a folder; the validator calls it first
 * each time. WriteFeatureLog records a product and the licenses it holds. WriteLoadLog records the
 * loaded licenses, the call stack and the license resources of every loaded assembly, and writes
 * per-assembly failures into the file instead of stopping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

internal static class LicenseLog
{
    internal static string logDirectory;

    internal static bool IsLoggingEnabled()
    {
        // Null means not yet resolved. A null answer from LicenseFiles stays null and is asked
        // again on the next call, while an empty string is kept and reads as disabled.
        if (logDirectory == null)
        {
            logDirectory = LicenseFiles.GetLogsFolderIfEnabled();
        }

        return !string.IsNullOrEmpty(logDirectory);
    }

    internal static void WriteFeatureLog(string orgDesFunctionName, LicenseDescriptor productDescriptor, Product licenseFile)
    {
        if (string.IsNullOrEmpty(LicenseLog.logDirectory))
        {
            return;
        }

        // The file name is the local time down to ten-thousandths of a second, sixteen digits in
        // all.
        using (StreamWriter writer = File.CreateText(Path.Combine(LicenseLog.logDirectory, string.Format("{0:yyMMddHHmmssffff}.log", DateTime.Now))))
        {
            writer.WriteLine(string.Format("Machine: {0}", Environment.MachineName));
            writer.WriteLine(string.Format("Product: {0}, {1}, {2}", productDescriptor.Title, productDescriptor.ProductGuid, productDescriptor.ProductVersion));
            writer.WriteLine(string.Format("Feature: {0}", orgDesFunctionName));
            // With no product loaded, only the three header lines are written.
            if (licenseFile != null)
            {
                writer.WriteLine("Data:");
                writer.WriteLine(licenseFile.ProductData.p_a);
                foreach (LicenseEntry license in licenseFile.Licenses)
                {
                    // Native is the raw content passed through Base64Codec.m_i, with null content
                    // replaced by an empty string first.
                    writer.WriteLine(string.Format("{0}, State={1}, Trial={2}, Expired={3}, Native={4}", license.DisplayName, license.Status, license.IsActive, license.ExpiresAt, Base64Codec.m_i(license.Content ?? string.Empty)));
                }
            }
        }
    }

    internal static void WriteLoadLog(string productName, string feature, List<LicenseEntry> licenses)
    {
        if (string.IsNullOrEmpty(LicenseLog.logDirectory))
        {
            return;
        }

        using (StreamWriter writer = File.CreateText(Path.Combine(LicenseLog.logDirectory, string.Format("{0:yyMMddHHmmssffff}.log", DateTime.Now))))
        {
            writer.WriteLine(string.Format("Product: {0}, {1}", productName, feature));
            // The entry assembly can be null, for example under an unmanaged host;
            // _AssemblyNameString writes that as [null].
            writer.WriteLine(string.Format("Entry Assembly: {0}", _AssemblyNameString(Assembly.GetEntryAssembly())));
            writer.WriteLine(string.Format("Calling Assembly: {0}", _AssemblyNameString(Assembly.GetCallingAssembly())));
            writer.WriteLine(string.Format("Executing Assembly: {0}", _AssemblyNameString(Assembly.GetExecutingAssembly())));
            writer.WriteLine(new string('-', 80));
            writer.WriteLine(string.Format("Loaded Licenses"));
            foreach (LicenseEntry license in licenses)
            {
                writer.WriteLine(string.Format("{0}, State={1}, Trial={2}, Expired={3}, Native={4}", license.DisplayName, license.Status, license.IsActive, license.ExpiresAt, Base64Codec.m_i(license.Content ?? string.Empty)));
            }
            writer.WriteLine(new string('-', 80));
            _WriteStack(writer);
            writer.WriteLine(new string('-', 80));
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                _WriteDetail(writer, assembly);
            }
        }
    }

    /// <summary>
    /// StackTrace(7) skips the innermost seven frames, and each line goes through
    /// BinaryTextCodec.m_c before it is written. An exception is written into the log rather than
    /// thrown, so the assembly listing that follows is still produced.
    /// </summary>
    private static void _WriteStack(StreamWriter writer)
    {
        try
        {
            StackTrace trace = new StackTrace(7);
            foreach (var item in trace.GetFrames())
            {
                MethodBase item2 = item.GetMethod();
                if (item2 != null)
                {
                    writer.WriteLine(BinaryTextCodec.m_c(string.Format("  at {0}.{1}", item2.DeclaringType?.FullName, item2.Name)));
                }
                else
                {
                    writer.WriteLine(BinaryTextCodec.m_c("  at ?"));
                }
            }
        }
        catch (Exception exception)
        {
            writer.WriteLine("- Exception:" + exception.GetType()?.ToString());
            writer.WriteLine(exception.Message);
            writer.WriteLine(exception.StackTrace);
        }
    }

    /// <summary>
    /// Dynamic assemblies stop after their marker because their manifest resources cannot be
    /// listed. Only resources ending in .sa3licx, .gclicx or .licenses, in any case, are dumped
    /// whole as Base64. Errors are written in place so the caller's loop over all assemblies goes
    /// on.
    /// </summary>
    private static void _WriteDetail(StreamWriter writer, Assembly assembly)
    {
        try
        {
            writer.WriteLine("- " + assembly.GetName()?.ToString());
            if (assembly.IsDynamic)
            {
                writer.WriteLine("  - [Dynamic]");
                return;
            }

            writer.WriteLine("  - Modules");
            foreach (Module module in assembly.Modules)
            {
                writer.WriteLine(string.Format("    - {0}({1})", module.Name, module.ScopeName));
            }

            writer.WriteLine("  - Resources");
            string[] names = assembly.GetManifestResourceNames();
            foreach (string resourceName in names)
            {
                if (resourceName.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase)
                    || resourceName.EndsWith(".gclicx", StringComparison.OrdinalIgnoreCase)
                    || resourceName.EndsWith(".licenses", StringComparison.OrdinalIgnoreCase))
                {
                    writer.WriteLine(string.Format("    - {0}= {1}", resourceName, _ReadFile(assembly, resourceName)));
                }
            }
        }
        catch (Exception exception)
        {
            writer.WriteLine("- Exception:" + exception.GetType()?.ToString());
            writer.WriteLine(exception.Message);
            writer.WriteLine(exception.StackTrace);
        }
    }

    /// <summary>
    /// Returns a placeholder instead of throwing, so one assembly cannot break the header lines.
    /// </summary>
    private static string _AssemblyNameString(Assembly assembly)
    {
        if (assembly == null)
        {
            return "[null]";
        }

        try
        {
            return assembly.GetName().ToString();
        }
        catch
        {
            return "[exception]";
        }
    }

    /// <summary>
    /// Reads the whole resource into memory. The length is cast to int, so reads are bounded by
    /// int.MaxValue bytes.
    /// </summary>
    private static string _ReadFile(Assembly assembly, string resourceName)
    {
        Stream stream = assembly.GetManifestResourceStream(resourceName);
        if (stream == null)
            return "[null]";

        using (BinaryReader reader = new BinaryReader(stream))
            return Convert.ToBase64String(reader.ReadBytes((int)stream.Length));
    }
}
