/*
 * Creates data-access objects through reflection, so the implementation is picked by configuration
 * rather than by a compile-time reference. The assembly name comes from the WebDAL app setting.
 * Each factory method loads that assembly and instantiates the class named by the assembly name
 * plus a fixed ".D_" suffix, then casts the result to the matching MD_ type. The configured name
 * is the only shared state.
 */
using System.Configuration;
using System.Reflection;
using VelreBex.WebGame.Methods;

namespace VelreBex.WebGame.Interface
{
    public sealed class DataAccess
    {
        /// <summary>
        /// The private constructor means no instances can be made, so the class is used only
        /// through its static factories.
        /// </summary>
        private DataAccess() { }
        /// <summary>
        /// This is read once, when the type is initialized, so later changes to the setting don't
        /// reach it. A missing key leaves it null, and every Assembly.Load call then throws
        /// ArgumentNullException.
        /// </summary>
        private static readonly string assemblyName = ConfigurationManager.AppSettings["WebDAL"];
        /// <summary>
        /// Each call returns a new object.
        /// </summary>
        public static MD_Admin CreateD_Admin()
        {
            string className = assemblyName + ".D_Admin";
            // For example, WebDAL "Foo.Dal" gives "Foo.Dal.D_Admin". CreateInstance returns null
            // if no such type exists, and that null passes through the cast. A type that doesn't
            // derive from MD_Admin throws InvalidCastException.
            return (MD_Admin)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Message CreateD_Message()
        {
            string className = assemblyName + ".D_Message";
            return (MD_Message)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Category CreateD_Category()
        {
            string className = assemblyName + ".D_Category";
            return (MD_Category)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_property CreateD_property()
        {
            string className = assemblyName + ".D_property";
            return (MD_property)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Formula CreateD_Formula()
        {
            string className = assemblyName + ".D_Formula";
            return (MD_Formula)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_News CreateD_News()
        {
            string className = assemblyName + ".D_News";
            return (MD_News)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Links CreateD_Links()
        {
            string className = assemblyName + ".D_Links";
            return (MD_Links)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Configure CreateD_Configure()
        {
            string className = assemblyName + ".D_Configure";
            return (MD_Configure)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Pictures CreateD_Pictures()
        {
            string className = assemblyName + ".D_Pictures";
            return (MD_Pictures)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Ads CreateD_Ads()
        {
            string className = assemblyName + ".D_Ads";
            return (MD_Ads)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Downs CreateD_Downs()
        {
            string className = assemblyName + ".D_Downs";
            return (MD_Downs)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Service CreateD_Service()
        {
            string className = assemblyName + ".D_Service";
            return (MD_Service)Assembly.Load(assemblyName).CreateInstance(className);
        }
        public static MD_Musci CreateD_Musci()
        {
            // The name is matched case-sensitively, so the "D_Musci" spelling must match the
            // implementing class exactly.
            string className = assemblyName + ".D_Musci";
            return (MD_Musci)Assembly.Load(assemblyName).CreateInstance(className);
        }
    }
}
