/*
 * Resolves assemblies that the runtime cannot find by loading them from resources embedded in this
 * executable. Attach subscribes ResolveAssembly to AppDomain.AssemblyResolve. For each request it
 * first checks a cache of names that already failed, then reuses a matching assembly already
 * loaded in the domain. Next it looks the lowercased name up in the resource maps the static
 * constructor fills, and as a last resort loads retargetable names normally. Resources ending in
 * ".compressed" are deflate streams and are inflated into memory before Assembly.Load reads them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.IO;
using System.Threading;
using System.IO.Compression;

class Updater_ProcessedByFody
{
    internal const string FodyVersion = "6.6.4.0";
    internal const string Costura = "4.1.0.0";
}
namespace Costura
{
    static class AssemblyLoader
    {
        /// <summary>
        /// Guards nullCache, because AssemblyResolve can be raised on more than one thread. The
        /// lock covers only the lookup and the insert, never the loading itself.
        /// </summary>
        static object nullCacheLock = new object();
        /// <summary>
        /// Holds the full requested names (e.Name) that the embedded resources could not supply. A
        /// later request for exactly the same string returns null at once. A different version or
        /// culture is a different string and so a different key.
        /// </summary>
        static Dictionary<string, bool> nullCache = new Dictionary<string, bool>();
        /// <summary>
        /// Maps a lowercased simple name, prefixed with the culture name for satellites, to the
        /// manifest resource name of the assembly. symbolNames uses the same keys for the matching
        /// pdb resources.
        /// </summary>
        static Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        static Dictionary<string, string> symbolNames = new Dictionary<string, string>();
        /// <summary>
        /// Set from 0 to 1 by Interlocked.Exchange in Attach.
        /// </summary>
        static int isAttached;
        /// <summary>
        /// A null culture gives the same value as the invariant culture's Name, so a name with no
        /// culture matches an invariant-culture assembly.
        /// </summary>
        static string CultureToString(CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }

            return culture.Name;
        }
        /// <summary>
        /// Returns the first loaded assembly whose simple name and culture name both match,
        /// ignoring case. Version and public key are not compared, so any loaded version satisfies
        /// the request.
        /// </summary>
        static Assembly ReadExistingAssembly(AssemblyName name)
        {
            var currentDomain = AppDomain.CurrentDomain;
            var assemblies = currentDomain.GetAssemblies();

            foreach (var assembly in assemblies)
            {
                var loadedAssemblyName = assembly.GetName();
                if (string.Equals(loadedAssemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    string.Equals(CultureToString(loadedAssemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                {
                    return assembly;
                }
            }

            return null;
        }
        static void CopyTo(Stream source, Stream destination)
        {
            var buffer = new byte[81920];
            int read;

            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
                destination.Write(buffer, 0, read);
        }
        /// <summary>
        /// For ".compressed" names the whole inflated content is copied into a MemoryStream and
        /// rewound to 0, so the caller reads from the start. The resource and deflate streams are
        /// disposed when the using blocks end, and the caller owns the returned stream. Other names
        /// return the raw resource stream.
        /// </summary>
        static Stream LoadStream(string fullName)
        {
            var thisAssembly = Assembly.GetExecutingAssembly();

            if (fullName.EndsWith(".compressed"))
            {
                using (var str = thisAssembly.GetManifestResourceStream(fullName))
                using (var compressedStream = new DeflateStream(str, CompressionMode.Decompress))
                {
                    var decompressedStream = new MemoryStream();
                    CopyTo(compressedStream, decompressedStream);
                    decompressedStream.Position = 0;

                    return decompressedStream;
                }
            }

            return thisAssembly.GetManifestResourceStream(fullName);
        }
        /// <summary>
        /// Returns null when the name has no entry in the given map, which callers treat as "not
        /// embedded".
        /// </summary>
        static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;

            if (resourceNames.TryGetValue(name, out resourceName))
            {
                return LoadStream(resourceName);
            }

            return null;
        }
        static byte[] ReadStream(Stream stream)
        {
            var buffer = new byte[stream.Length];
            stream.Read(buffer, 0, buffer.Length);

            return buffer;
        }
        /// <summary>
        /// Builds the lookup key. For example, "Foo.Bar" requested with culture "de" becomes
        /// "de.foo.bar", while a neutral request stays "foo.bar". The key must match the lowercase
        /// keys added in the static constructor.
        /// </summary>
        static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            var assemblyName = requestedAssemblyName.Name.ToLowerInvariant();

            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
            {
                assemblyName = requestedAssemblyName.CultureInfo.Name + "." + assemblyName;
            }

            byte[] assemblyData;
            using (var assemblyStream = LoadStream(assemblyNames, assemblyName))
            {
                // Null here lets ResolveAssembly cache the miss. The symbol lookup is skipped in
                // that case.
                if (assemblyStream == null)
                {
                    return null;
                }

                assemblyData = ReadStream(assemblyStream);
            }

            // A pdb is loaded alongside the assembly only when symbolNames has an entry for the
            // same key.
            using (var symbolsStream = LoadStream(symbolNames, assemblyName))
            {
                if (symbolsStream != null)
                {
                    var symbolsData = ReadStream(symbolsStream);
                    return Assembly.Load(assemblyData, symbolsData);
                }
            }

            return Assembly.Load(assemblyData);
        }
        /// <summary>
        /// Order of attempts: cached failure, then an already loaded assembly, then the embedded
        /// resources, then a retargetable load.
        /// </summary>
        public static Assembly ResolveAssembly(object sender, ResolveEventArgs e)
        {
            lock (nullCacheLock)
            {
                if (nullCache.ContainsKey(e.Name))
                {
                    return null;
                }
            }

            var requestedAssemblyName = new AssemblyName(e.Name);
            var existingAssembly = ReadExistingAssembly(requestedAssemblyName);

            if (existingAssembly != null)
            {
                return existingAssembly;
            }
            var assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);

            if (assembly == null)
            {
                lock (nullCacheLock)
                {
                    // The name is recorded as a miss before the retarget attempt. Afterwards a
                    // repeat of this exact name returns null from the cache check, even if the
                    // load below succeeded.
                    nullCache[e.Name] = true;
                }
                // Neither assembly provider was able to resolve this assembly.
                // Now, let's try to retarget it.
                var isRetargetable = (requestedAssemblyName.Flags & AssemblyNameFlags.Retargetable) != 0;
                if (isRetargetable)
                {
                    // Lets the runtime bind the retargetable name itself. If this load throws, the
                    // exception leaves the handler.
                    assembly = Assembly.Load(requestedAssemblyName);
                }
            }
            return assembly;
        }
        /// <summary>
        /// Keys are lowercase to match the names that ReadFromEmbeddedResources builds. Only some
        /// entries have a symbols resource.
        /// </summary>
        static AssemblyLoader()
        {
            assemblyNames.Add("costura", "costura.costura.dll.compressed");
            assemblyNames.Add("firebirdsql.data.firebirdclient", "costura.firebirdsql.data.firebirdclient.dll.compressed");
            symbolNames.Add("firebirdsql.data.firebirdclient", "costura.firebirdsql.data.firebirdclient.pdb.compressed");
            assemblyNames.Add("icsharpcode.sharpziplib", "costura.icsharpcode.sharpziplib.dll.compressed");
            assemblyNames.Add("mssqldrvdotnet", "costura.mssqldrvdotnet.dll.compressed");
            symbolNames.Add("mssqldrvdotnet", "costura.mssqldrvdotnet.pdb.compressed");
            assemblyNames.Add("mysql.data", "costura.mysql.data.dll.compressed");
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.compressed");
            assemblyNames.Add("system.runtime.interopservices.runtimeinformation", "costura.system.runtime.interopservices.runtimeinformation.dll.compressed");
        }
        public static void Attach()
        {
            // Exchange returns the previous value, so every call after the first sees 1 and
            // returns. This keeps the handler subscribed only once.
            if (Interlocked.Exchange(ref isAttached, 1) == 1)
            {
                return;
            }

            AppDomain.CurrentDomain.AssemblyResolve += ResolveAssembly;
        }
    }
}
