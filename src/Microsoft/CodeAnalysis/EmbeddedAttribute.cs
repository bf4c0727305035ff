/*
 * Declares an empty, sealed attribute class that carries no data and no behavior.
 */
namespace Microsoft.CodeAnalysis
{
    using System;

    sealed class EmbeddedAttribute : Attribute
    {
    }
}
