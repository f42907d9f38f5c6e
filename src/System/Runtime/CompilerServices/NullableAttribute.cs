/*
 * Declares an internal attribute holding an array of nullability flag bytes; the single-byte
 * constructor wraps its flag in a one-element array.
 */
namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false,
        Inherited = false
    )]
    internal sealed class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        public NullableAttribute(byte flag)
        {
            NullableFlags = new byte[] {flag};
        }

        /// <summary>
        /// The given array reference is stored as is, so later changes to it show through
        /// NullableFlags.
        /// </summary>
        public NullableAttribute(byte[] arguments)
        {
            NullableFlags = arguments;
        }
    }
}
