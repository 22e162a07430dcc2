using System;
using System.Reflection;
using System.IO;

namespace TordaVik.Utils
{
    /// <summary>
    /// clAssemblyTools - static class used to retrieve attributes values
    /// from an assembly (name, copyright etc)
    /// </summary>
    public static class clAssemblyTools
    {
        #region Public Members 

        // Get name of assembly 
        public static string GetAssemblyName(Assembly pAssembly)
        {
            return GetAssemblyName_p(pAssembly);
        }

        // Get company of assembly 
        public static string GetAssemblyCompany(Assembly pAssembly)
        {
            return GetAssemblyCompany_p(pAssembly);
        }

        // Get copyright of assembly 
        public static string GetAssemblyCopyRight(Assembly pAssembly)
        {
            return GetAssemblyCopyright_p(pAssembly);
        }

        // Get assembly product
        public static string GetAssemblyProduct(Assembly pAssembly)
        {
            return GetAssemblyProduct_p(pAssembly);
        }

        // Get assembly description
        public static string GetAssemblyDescription(Assembly pAssembly)
        {
            return GetAssemblyDescription_p(pAssembly);
        }


        // Get Version number of assembly
        public static string GetAssemblyVersion(Assembly pAssembly)
        {
            return GetAssemblyVersion_p(pAssembly);
        }

        #endregion


        #region Private Members

        // Get name of assembly 
        private static string GetAssemblyName_p(Assembly pAssembly)
        {
            // Get all Title attributes on this assembly 
            object[] customAttributes = pAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);

            // If at least one Title attribut found 
            if (customAttributes.Length != 0)
            {
                // Get its value 
                AssemblyTitleAttribute at = (AssemblyTitleAttribute)customAttributes[0];
                // An empty title falls back to the file name.
                if (at.Title != "")
                    return at.Title;
            }

            // can't define assemble name, get executing name. 
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
        }

        // Get company of assembly 
        private static string GetAssemblyCompany_p(Assembly pAssembly)
        {
            // Only the first attribute of the type is used; a missing attribute gives an empty
            // string.
            object[] customAttributes = pAssembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            if (customAttributes.Length == 0)
                return "";
            return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
        }

        // Get copyright of assembly 
        private static string GetAssemblyCopyright_p(Assembly pAssembly)
        {
            // Get all Copyright attributes on this assembly 
            object[] customAttributes = pAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (customAttributes.Length == 0)
                return "";
            return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
        }

        // Get assembly product
        private static string GetAssemblyProduct_p(Assembly pAssembly)
        {
            // Get all Product attributes on this assembly 
            object[] customAttributes = pAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (customAttributes.Length == 0)
                return "";
            return ((AssemblyProductAttribute)customAttributes[0]).Product;
        }

        // Get assembly description
        private static string GetAssemblyDescription_p(Assembly pAssembly)
        {
            // Get all Description attributes on this assembly 
            object[] customAttributes = pAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (customAttributes.Length == 0)
                return "";
            return ((AssemblyDescriptionAttribute)customAttributes[0]).Description;
        }

        // Get version number of assembly 
        private static string GetAssemblyVersion_p(Assembly pAssembly)
        {
            return pAssembly.GetName().Version.ToString();
        }

        #endregion
    }
}
