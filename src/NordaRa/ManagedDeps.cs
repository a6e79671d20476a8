/**
 * @file ManagedDeps.cs
 *
 * @brief Manages the loading of managed DLL's from other locations.
 */

using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace NordaRa
{
    /// <summary>
    /// Manages the loading of managed DLL's from other locations.
    /// </summary>
    partial class ManagedDeps
    {
        /// <summary>
        /// The path to the directory from where to load managed DLL's.
        /// </summary>
        private string depsDir_;

        /// <summary>
        /// Get the name of an assembly identity.
        /// </summary>
        /// <returns>The assembly name.</returns>
        private static string AssemblyName(string assemblyIdentity)
        {
            int firstComma = assemblyIdentity.IndexOf(',');
            int length = ((firstComma < 0) ? assemblyIdentity.Length : firstComma);
            return assemblyIdentity.Substring(0, length);
        }

        /// <summary>
        /// C'tor.
        /// </summary>
        /// <param name="subDir">The directory to load from (in addition to the current assembly's directory).</param>
        public ManagedDeps(string subDir)
        {
            // https://stackoverflow.com/questions/1373100/how-to-add-folder-to-assembly-search-path-at-runtime-in-net
            char dChar = Path.DirectorySeparatorChar;
            // Based on this assembly's own location, not the working directory, and always ending
            // in a separator so a file name can be appended directly.
            depsDir_ = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + dChar + subDir + dChar;
        }

        /// <summary>
        /// Load a managed DLL from the deps directory, or null when it is not there.
        /// </summary>
        private Assembly Resolve(object sender, ResolveEventArgs args)
        {
            string path = depsDir_ + AssemblyName(args.Name) + ".dll";
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }

        /// <summary>
        /// Call at the start to set up the DLL resolver.
        /// </summary>
        public static void Setup()
        {
            // The handler runs only after normal probing fails; calling Setup twice registers a
            // second handler.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(new ManagedDeps("ManagedDeps").Resolve);
        }
    }
}
