// Stand-in for the host program's assembly locator, which can't be had here: it loads the assembly from its path.
using System.Reflection;

namespace Autodesk.AdvanceSteel.CADAccess
{
    public static class ASAssemblyLocator
    {
        public static Assembly LoadFromAssemblyPath(string path)
        {
            return Assembly.LoadFrom(path);
        }
    }
}
