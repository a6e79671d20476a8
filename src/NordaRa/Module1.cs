/**
 * @file Module1.cs
 *
 * @brief The program's start and the functions imported from the native host.
 */

using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

namespace NordaRa
{
    /// <summary>
    /// The program's start and the functions imported from the native host.
    /// </summary>
    static class Module1
    {
        /// <summary>
        /// Get the host's string for a name.
        /// </summary>
        /// <returns>The string, or null when the host has none.</returns>
        [DllImport("host")]
        public static extern string at(string name);

        /// <summary>
        /// Print the string for each name given, one line each.
        /// </summary>
        public static void Main(string[] args)
        {
            ManagedDeps.Setup();
            var strings = new LannorelResourceManager(new ResourceManager("Security.NordaRa.Strings", Assembly.GetExecutingAssembly()));
            foreach (string name in args)
            {
                Console.WriteLine(strings.GetString(name));
            }
        }
    }
}
