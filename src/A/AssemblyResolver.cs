/*
 * Supplies assemblies that are stored as manifest resources of the executing assembly. Initialize
 * turns a built-in string into name/value pairs split on the backtick character. A pair whose
 * value starts with '~' names a file that is written next to the executing assembly when it is
 * missing or its build number differs. Every other pair is stored in resourceNames. Initialize
 * then attaches Resolve to AppDomain.AssemblyResolve, so it must run before the first failed load
 * it should serve; Resolve matches requested names against the stored keys and caches each
 * assembly it loads.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;

namespace A{internal sealed class AssemblyResolver{
    public AssemblyResolver()
    {
    }
    /// <summary>
    /// Maps each requested assembly display name to the Assembly already returned for it, and also
    /// serves as the lock object that serializes Resolve.
    /// </summary>
    private static readonly Hashtable loadedAssemblies = new Hashtable();
    /// <summary>
    /// Maps a name pattern, compared through Matches, to the suffix of the manifest resource that
    /// holds its bytes; only Initialize fills it.
    /// </summary>
    private static readonly Hashtable resourceNames = new Hashtable();
    internal static void Initialize()
    {
        // Each character is replaced by its bitwise complement, and the result is the table that
        // is parsed below.
        string table = "ssembly.key'data";
        char[] chars = table.ToCharArray();
        int index = 0;
        while (index < chars.Length)
        {
            chars[index] = (char)~chars[index];
            index++;
        }
        table = new string(chars);
        string decoded = table;
        // Entries alternate key and value, so the loop steps two at a time: entries[entry] is the
        // key and entries[entry + 1] is its value.
        char[] separators = new char[1];
        separators[0] = '`';
        string[] entries = decoded.Split(separators);
        if (entries != null)
        {
            if (entries.Length >= 0)
            {
                int entry = 0;
                while (entry < entries.Length)
                {
                    // In a value such as "~7~lib", IndexOf gives end = 2 and Substring(1, 1) gives
                    // "7", so the expected build is 7. Resources whose names end with the whole
                    // value "~7~lib" are the ones written.
                    if (entries[entry + 1].StartsWith("~"))
                    {
                        // Any failure for this entry, such as a bad number or an IO error, is
                        // swallowed so that the remaining entries are still processed.
                        try
                        {
                            int end = entries[entry + 1].IndexOf('~', 1);
                            int version = Convert.ToInt32(entries[entry + 1].Substring(1, end - 1), CultureInfo.InvariantCulture);
                            Assembly assembly = Assembly.GetExecutingAssembly();
                            string path = Path.Combine(Path.GetDirectoryName(assembly.Location), entries[entry]);
                            // The file is rewritten only when it is absent or its FileBuildPart
                            // differs from the expected number, so an up-to-date copy is left as
                            // it is.
                            if (!File.Exists(path) || FileVersionInfo.GetVersionInfo(path).FileBuildPart != version)
                            {
                                string[] names = assembly.GetManifestResourceNames();
                                int nameIndex = 0;
                                while (nameIndex < names.Length)
                                {
                                    string name = names[nameIndex];
                                    // Every resource whose name ends with the value is written to
                                    // the same path with FileMode.Create, so when several match,
                                    // the last one wins.
                                    if (name.EndsWith(entries[entry + 1]))
                                    {
                                        Stream stream = assembly.GetManifestResourceStream(name);
                                        // The resource bytes pass through ResourceStream.Read before being
                                        // written.
                                        byte[] data = ResourceStream.Read(97L, stream);
                                        using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
                                        {
                                            file.Write(data, 0, data.Length);
                                        }
                                        stream.Close();
                                    }
                                    nameIndex++;
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        // A duplicate key makes Hashtable.Add throw, which ends Initialize before
                        // the handler below is attached.
                        resourceNames.Add(entries[entry], entries[entry + 1]);
                    }
                    entry += 2;
                }
            }
        }
        AppDomain domain = AppDomain.CurrentDomain;
        // The handler is attached last, after the table has been filled, so Resolve only ever
        // works against the complete resourceNames.
        domain.AssemblyResolve += new ResolveEventHandler(Resolve);
    }
    /// <summary>
    /// Writes data to folder/name+extension under the temp path and returns that path. An existing
    /// file with the same length as data is kept, so repeated calls for one assembly reuse it.
    /// </summary>
    private static string WriteToTemp(
      byte[] data,
      string folder,
      string name,
      string extension)
    {
        folder = Path.Combine(Path.GetTempPath(), folder);
        string path = Path.Combine(folder, name + extension);
        if (!File.Exists(path) || data.Length != new FileInfo(path).Length)
        {
            Directory.CreateDirectory(folder);
            FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
            file.Write(data, 0, data.Length);
            file.Close();
        }
        return path;
    }
    private static bool Matches(string requested, string candidate)
    {
        string[] requestedParts, candidateParts;
        try
        {
            requestedParts = requested.Split(',');
            candidateParts = candidate.Split(',');
            int index = 0;
            while (index < requestedParts.Length)
            {
                requestedParts[index] = requestedParts[index].Trim();
                index++;
            }

            for (int part = 0; part < candidateParts.Length; part++)
                candidateParts[part] = candidateParts[part].Trim();
            foreach (string requestedPart in requestedParts)
            {
                bool found = false;
                for (int part = 0; part < candidateParts.Length; part++)
                {
                    if (requestedPart.Equals(candidateParts[part], StringComparison.OrdinalIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                    return false;
            }
        }
        catch
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Returns null when no stored key matches or no resource ends with the mapped suffix, so the
    /// runtime then reports the load failure as usual.
    /// </summary>
    private static Assembly Resolve(object sender, ResolveEventArgs args)
    {
        Assembly assembly;
        // The whole lookup runs under this lock, so concurrent requests for the same name load it
        // only once.
        Monitor.Enter(loadedAssemblies);
        try
        {
            assembly = null;
            string requestedName = args.Name;
            string resourceName = string.Empty;
            foreach (string key in resourceNames.Keys)
            {
                if (Matches(requestedName, key))
                {
                    // The cache is keyed by the full requested name rather than the matched key,
                    // so differently worded requests for one assembly are loaded separately.
                    assembly = (Assembly)loadedAssemblies[requestedName];
                    if (assembly != null)
                        return assembly;
                    resourceName = (string)resourceNames[key];
                    break;
                }
            }
            if (resourceName.Length == 0)
                return null;
            Assembly executing = Assembly.GetExecutingAssembly();
            string[] names = executing.GetManifestResourceNames();
            int nameIndex = 0;
            while (nameIndex < names.Length)
            {
                string name = names[nameIndex];
                if (name.EndsWith(resourceName))
                {
                    Stream stream = executing.GetManifestResourceStream(name);
                    byte[] rawAssembly = ResourceStream.Read(97L, stream);
                    byte[] rawSymbols = null;
                    try
                    {
                        // Symbols are looked up under the same suffix followed by '#'. The
                        // appended '#' stays in resourceName, which later also names the temp
                        // folder.
                        resourceName += "#";
                        string[] symbolNames = executing.GetManifestResourceNames();
                        int symbolIndex = 0;
                        while (symbolIndex < symbolNames.Length)
                        {
                            string symbolName = symbolNames[symbolIndex];
                            if (symbolName.EndsWith(resourceName))
                            {
                                Stream symbolStream = executing.GetManifestResourceStream(symbolName);
                                rawSymbols = ResourceStream.Read(97L, symbolStream);
                            }
                            symbolIndex++;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    bool loadFailed = false;
                    try
                    {
                        // Loading together with the symbols is tried first, and the bare image is
                        // loaded if that throws.
                        if (rawSymbols == null)
                        {
                            assembly = Assembly.Load(rawAssembly);
                        }
                        else
                        {
                            try
                            {
                                assembly = Assembly.Load(rawAssembly, rawSymbols);
                            }
                            catch (Exception)
                            {
                                assembly = Assembly.Load(rawAssembly);
                            }
                        }
                    }
                    catch (FileLoadException)
                    {
                        loadFailed = true;
                    }
                    catch (BadImageFormatException)
                    {
                        loadFailed = true;
                    }
                    // When loading from bytes fails with FileLoadException or
                    // BadImageFormatException, the image is written to the temp folder and loaded
                    // from disk instead, along with its symbols if they were found. Other
                    // exceptions leave the method.
                    if (loadFailed)
                    {
                        string shortName = GetShortName(requestedName);
                        string assemblyPath = WriteToTemp(rawAssembly, resourceName, shortName, ".dll");
                        if (rawSymbols != null)
                        {
                            WriteToTemp(rawSymbols, resourceName, shortName, ".pdb");
                        }
                        assembly = Assembly.LoadFrom(assemblyPath);
                    }
                    loadedAssemblies.Add(requestedName, assembly);
                    return assembly;
                }
                nameIndex++;
            }
            return null;
        }
        finally
        {
            Monitor.Exit(loadedAssemblies);
        }
    }
    private static string GetShortName(string name)
    {
        int comma = name.IndexOf(',');
        if (comma >= 0)
            name = name.Substring(0, comma);
        return name;
    }
}}
