using System;
using System.Reflection;
using System.Resources;

namespace Valmebex.Utilities
{
    /// <summary>
    /// Resource manager for the language strings of a library.
    /// </summary>
    public class ResourceManagerEx : ResourceManager
    {
        public ResourceManagerEx(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }
    }
}
