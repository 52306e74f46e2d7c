namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// This attribute allows us to call otherwise inaccessible members of another assembly.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName)
        {
        }
    }
}
