namespace ConfigureDataHosting.My
{
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.CodeDom.Compiler;
    using System.ComponentModel.Design;
    using System.Diagnostics;

    [StandardModule, HideModuleName, GeneratedCode("MyTemplate", "8.0.0.0")]
    internal sealed class MyProject
    {
        private static readonly MyApplication application = new MyApplication();

        [HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            [DebuggerHidden]
            get
            {
                return application;
            }
        }
    }
}
