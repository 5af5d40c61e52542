using System;
using System.Runtime.InteropServices;
using System.Reflection;

using Autodesk.AdvanceSteel.CADAccess;

namespace Autodesk.AdvanceSteel.DotNetHelper
{
    /// <summary>
    /// Interface definition for AstNetRuleLoader
    /// </summary>
    [ComVisible(true)]
    [Guid("91DF643F-E08C-4ABF-AFF5-4871BEE796B0")]
    public interface IAstNetRuleLoader11
    {
        /// <summary>
        /// Returns a new instance on every call; the caller owns it.
        /// </summary>
        object GetRule(string ruleFullPathDllName, Guid ruleGuid);
        object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid);
    }

    /// <summary>
    /// Main class for AstNetRuleLoader assembly
    /// </summary>
    [ComVisible(true)]
    [Guid("F97A0626-281F-4D64-97E4-6256BD14DB45")]
    public class AstNetRuleLoader11 : IAstNetRuleLoader11
    {
        public AstNetRuleLoader11()
        {
        }

        #region IAstNetRuleLoader11 Members

        /// <summary>
        /// The matched rule type needs a public parameterless constructor, since only that one is
        /// looked up and invoked.
        /// </summary>
        public object GetRule(string ruleFullPathDllName, Guid ruleGuid)
        {
            object createdObject = null;

            try
            {
                // Find the rule type with the requested guid
                Type type = GetTypeWithGuid(ASAssemblyLocator.LoadFromAssemblyPath(ruleFullPathDllName).GetTypes(), ruleGuid);

                // call rule constructor
                ConstructorInfo info = type.GetConstructor(Type.EmptyTypes);
                createdObject = info.Invoke(Array.Empty<object>());
            }
            catch (Exception e)
            {
                throw e;
            }

            return createdObject;
        }

        /// <summary>
        /// Same lookup as GetRule but for extension modules; the matched type also needs a public
        /// parameterless constructor.
        /// </summary>
        public object GetNSAModule(string nsaModuleFullPathDllName, Guid nsaModuleGuid)
        {
            object createdObject = null;

            try
            {
                // Find the module type with the requested guid
                Type type = GetTypeWithGuid(ASAssemblyLocator.LoadFromAssemblyPath(nsaModuleFullPathDllName).GetTypes(), nsaModuleGuid);

                // call module constructor
                ConstructorInfo info = type.GetConstructor(Type.EmptyTypes);
                createdObject = info.Invoke(Array.Empty<object>());
            }
            catch (Exception e)
            {
                throw e;
            }

            return createdObject;
        }

        /// <summary>
        /// Scans every type, so when several share the guid the last one listed wins; when none
        /// match, null is returned.
        /// </summary>
        static Type GetTypeWithGuid(Type[] types, Guid guidToSearch)
        {
            Type matchingType = null;

            foreach (Type type in types)
            {
                // Type.GUID reflects the GuidAttribute when present, otherwise a generated value.
                if (type.GUID == guidToSearch)
                {
                    matchingType = type;
                }
            }
            return matchingType;
        }

        #endregion
    }
}
