/*
 * Writes diagnostic log files for license lookups when a log directory is configured.
 * IsLoggingEnabled has to run first, since it resolves and caches the directory that both writers
 * check; they write nothing while it is null or empty. WriteFeatureLog records a registry lookup
 * with its data and records, and WriteLicenseLog records a runtime load together with the call
 * stack and each loaded assembly's modules and license resources.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Diagnostics;

internal static class LicenseLogger
{
    /// <summary>
    /// Null means not yet looked up; once looked up, an empty value is kept, so logging stays off
    /// without asking LicensePaths again.
    /// </summary>
    internal static string logDirectory;

    internal static bool IsLoggingEnabled()
    {
        if (null == logDirectory)
        {
            logDirectory = LicensePaths.GetLogDirectory();
        }
        return !string.IsNullOrEmpty(logDirectory);
    }

    internal static void WriteFeatureLog(string feature, ProductDefinition product, ProductEntry entry)
    {
        if (string.IsNullOrEmpty(logDirectory))
        {
            return;
        }
        using (var streamWriter = File.CreateText(Path.Combine(logDirectory, $"{DateTime.Now:yyMMddHHmmssffff}.log")))
        {
            streamWriter.WriteLine($"Machine: {Environment.MachineName}");
            streamWriter.WriteLine($"Product: {product.Name}, {product.Id}, {product.Version}");
            streamWriter.WriteLine($"Feature: {feature}");
            if (null != entry)
            {
                streamWriter.WriteLine("Data:");
                streamWriter.WriteLine(entry.Settings.Text);
                foreach (var item in entry.Records)
                {
                    // Native keys are written only in CryptoHelper's encoded form; a null key is
                    // logged as the encoding of an empty string.
                    streamWriter.WriteLine($"{item.DisplayName}, State={item.State}, Trial={item.IsTrial}, Expired={item.IsExpired}, Native={CryptoHelper.EncodeText(item.NativeKey ?? string.Empty)}");
                }
            }
        }
    }

    internal static void WriteLicenseLog(string product, string feature, List<License> licenses)
    {
        if (string.IsNullOrEmpty(logDirectory))
        {
            return;
        }
        using (var streamWriter = File.CreateText(Path.Combine(logDirectory, $"{DateTime.Now:yyMMddHHmmssffff}.log")))
        {
            streamWriter.WriteLine($"Product: {product}, {feature}");
            streamWriter.WriteLine($"Entry Assembly: {DescribeAssembly(Assembly.GetEntryAssembly())}");
            streamWriter.WriteLine($"Calling Assembly: {DescribeAssembly(Assembly.GetCallingAssembly())}");
            streamWriter.WriteLine($"Executing Assembly: {DescribeAssembly(Assembly.GetExecutingAssembly())}");
            streamWriter.WriteLine(new string('-', 80));
            streamWriter.WriteLine($"Loaded Licenses");
            foreach (var license in licenses)
            {
                streamWriter.WriteLine($"{license.DisplayName}, State={license.State}, Trial={license.IsTrial}, Expired={license.IsExpired}, Native={CryptoHelper.EncodeText(license.NativeKey ?? string.Empty)}");
            }
            streamWriter.WriteLine(new string('-', 80));
            WriteStackTrace(streamWriter);
            streamWriter.WriteLine(new string('-', 80));
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                WriteAssemblyInfo(streamWriter, assembly);
            }
        }
    }

    private static void WriteStackTrace(StreamWriter a)
    {
        try
        {
            // Skips the seven innermost frames; every frame line passes through
            // HexConverter.Encode before it is written.
            var frames = new StackTrace(7).GetFrames();
            foreach (var frame in frames)
            {
                var method = frame.GetMethod();
                if (method != null)
                {
                    a.WriteLine(HexConverter.Encode($"  at {method.DeclaringType?.FullName}.{method.Name}"));
                }
                else
                {
                    a.WriteLine(HexConverter.Encode("  at ?"));
                }
            }
        }
        catch (Exception ex)
        {
            // Failures go into the log instead of propagating, so the rest of the file is still
            // written.
            a.WriteLine("- Exception:" + ex.GetType());
            a.WriteLine(ex.Message);
            a.WriteLine(ex.StackTrace);
        }
    }

    /// <summary>
    /// Lists an assembly's modules and the contents of its .sa3licx, .gclicx and .licenses
    /// resources; a dynamic assembly is only marked, without modules or resources.
    /// </summary>
    private static void WriteAssemblyInfo(StreamWriter a, Assembly b)
    {
        try
        {
            a.WriteLine("- " + b.GetName());
            if (b.IsDynamic)
            {
                a.WriteLine("  - [Dynamic]");
                return;
            }
            a.WriteLine("  - Modules");
            foreach (var module in b.Modules)
            {
                a.WriteLine($"    - {module.Name}({module.ScopeName})");
            }
            a.WriteLine("  - Resources");
            foreach (var text in b.GetManifestResourceNames())
            {
                if (text.EndsWith(".sa3licx", StringComparison.OrdinalIgnoreCase)
                 || text.EndsWith(".gclicx", StringComparison.OrdinalIgnoreCase)
                 || text.EndsWith(".licenses", StringComparison.OrdinalIgnoreCase))
                {
                    a.WriteLine($"    - {text}= {ReadResource(b, text)}");
                }
            }
        }
        catch (Exception ex)
        {
            a.WriteLine("- Exception:" + ex.GetType());
            a.WriteLine(ex.Message);
            a.WriteLine(ex.StackTrace);
        }
    }

    private static string DescribeAssembly(Assembly a)
    {
        if (a == null)
        {
            return "[null]";
        }
        try
        {
            return a.GetName().ToString();
        }
        catch
        {
            return "[exception]";
        }
    }

    /// <summary>
    /// Returns the whole resource as Base64, or "[null]" when no stream is found.
    /// </summary>
    private static string ReadResource(Assembly a, string b)
    {
        var manifestResourceStream = a.GetManifestResourceStream(b);
        if (null == manifestResourceStream)
        {
            return "[null]";
        }
        using (var binaryReader = new BinaryReader(manifestResourceStream))
        {
            return Convert.ToBase64String(binaryReader.ReadBytes((int)manifestResourceStream.Length));
        }
    }
}
