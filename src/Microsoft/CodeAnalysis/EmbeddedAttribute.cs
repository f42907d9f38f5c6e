/*
 * Declares an empty, non-inherited, single-use marker attribute for classes, interfaces,
 * delegates, enums and structs.
 */
namespace Microsoft.CodeAnalysis
{
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Interface | System.AttributeTargets.Delegate | System.AttributeTargets.Enum | System.AttributeTargets.Struct, AllowMultiple = false, Inherited = false)]
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
