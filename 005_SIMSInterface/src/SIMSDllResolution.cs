using System;
using System.IO;
using System.Reflection;

namespace SIMSInterface
{
    /// <summary>
    /// Lets the SIMS assemblies load from the SIMS .NET folder rather than from beside the program.
    /// </summary>
    public class SIMSDllResolution
    {
        /// <summary>
        /// Call before any SIMSInterface type is touched, so the handler is in place when the SIMS
        /// assemblies are first needed.
        /// </summary>
        public static void AddSIMSDllResolution()
        {
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                string folder = SIMSLocation.SIMSDotNetDirectory;
                string file = Path.Combine(folder, new AssemblyName(args.Name).Name + ".dll");
                return folder != "" && File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
        }
    }
}
