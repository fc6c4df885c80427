namespace pl.com.lanvilia.merp.ui.viwes.boot.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                    resourceMan = new global::System.Resources.ResourceManager("pl.com.lanvilia.merp.ui.viwes.boot.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string style
        {
            get { return ResourceManager.GetString("style"); }
        }
    }
}
