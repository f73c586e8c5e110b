using System;
using System.Reflection;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// Class used to load assemblies to
    /// </summary>

    public class ProxyLoader : MarshalByRefObject
    {
        //need lifetime to be infinite
        public override object InitializeLifetimeService()
        {
            // A null lease never expires, so proxies held by other application domains stay
            // connected however long they go unused.
            return null;
        }

        /// <summary>
        /// Use this method to load .'s other then mscorlib or system.
        /// </summary>

        public Assembly LoadAssembly(string assemblyPath)
        {
            return Assembly.UnsafeLoadFrom(assemblyPath);
        }
        /// <summary>
        /// Can use this to check a dll to make sure its loadable.
        /// </summary>

        public Assembly ReflectionOnlyLoadFrom(string assemblyPath)
        {
            return Assembly.ReflectionOnlyLoadFrom(assemblyPath);
        }
        /// <summary>
        /// Loads into this object's domain without passing an Assembly back across the domain
        /// boundary.
        /// </summary>
        public void LoadFromAssemblyNoAssemblyReturn(string assemblyPath)
        {
            Assembly.UnsafeLoadFrom(assemblyPath);
        }
    }
}
