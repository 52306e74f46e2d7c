/*
 * Declares an empty internal attribute type with no members or behaviour.
 */
namespace Microsoft.CodeAnalysis
{
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
