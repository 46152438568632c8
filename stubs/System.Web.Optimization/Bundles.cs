// Stand-in for System.Web.Optimization (Microsoft.AspNet.Web.Optimization is not served here): only the
// members that BundleConfig and Global call. It keeps the bundles it is given; it does not bundle or minify.
using System.Collections.Generic;

namespace System.Web.Optimization
{
    public static class BundleTable
    {
        public static BundleCollection Bundles { get; } = new BundleCollection();
    }

    public class BundleCollection : List<ScriptBundle>
    {
    }

    public class ScriptBundle
    {
        public ScriptBundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; }

        public List<string> Files { get; } = new List<string>();

        public ScriptBundle Include(params string[] virtualPaths)
        {
            Files.AddRange(virtualPaths);
            return this;
        }
    }
}
