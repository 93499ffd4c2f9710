// Stand-in for WebActivatorEx, which no registry serves here: runs the methods that the assembly's
// PreApplicationStartMethod attributes name before the application starts, and the
// ApplicationShutdownMethod ones when it is unloaded.
using System;

[assembly: System.Web.PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]

namespace WebActivatorEx
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public abstract class MethodAttribute : Attribute
    {
        protected MethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; private set; }
        public string MethodName { get; private set; }
    }

    public class PreApplicationStartMethodAttribute : MethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public class ApplicationShutdownMethodAttribute : MethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        public static void Run()
        {
            Invoke<PreApplicationStartMethodAttribute>();
            AppDomain.CurrentDomain.DomainUnload += (sender, e) => Invoke<ApplicationShutdownMethodAttribute>();
        }

        private static void Invoke<T>() where T : MethodAttribute
        {
            // Only attributes on this one assembly are read, with no ordering. WebActivatorEx, by
            // contrast, scans the assemblies of the site's bin folder.
            foreach (T a in typeof(ActivationManager).Assembly.GetCustomAttributes(typeof(T), false))
                a.Type.GetMethod(a.MethodName).Invoke(null, null);
        }
    }
}
