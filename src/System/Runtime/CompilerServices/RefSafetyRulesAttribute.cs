namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Specifies the metadata emitted for language rules related to ref safety.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// Ref safety rules version recorded in module metadata; compilers reading this module
        /// apply rules matching this number.
        /// </summary>
        public readonly int Version;

        /// <summary>
        /// Initializes an instance of the <see cref="RefSafetyRulesAttribute"/> class.
        /// </summary>
        /// <param name="version">The ref safety rules version.</param>
        public RefSafetyRulesAttribute(int version) => this.Version = version;
    }
}
