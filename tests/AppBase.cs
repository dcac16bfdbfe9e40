using System;
using System.IO;
using System.Reflection;

namespace System.Runtime.CompilerServices {
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute {
    }
}

namespace TORRELIO.Tests {
    internal static class AppBase {
        /// <summary>
        /// The program joins file names straight onto AppDomain.BaseDirectory, which ends with a
        /// separator for a program but not for the test runner's domain under Mono: add it.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void EndBaseDirectoryWithSeparator() {
            var setup = (AppDomainSetup)typeof(AppDomain)
                .GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(AppDomain.CurrentDomain);
            if (!setup.ApplicationBase.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                setup.ApplicationBase += Path.DirectorySeparatorChar;
            }
        }
    }
}
