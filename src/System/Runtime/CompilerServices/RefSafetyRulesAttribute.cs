/*
 * Defines a sealed attribute for modules only, not inherited, that records one integer version
 * given to its constructor in a readonly field.
 */
using System;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Module, Inherited=false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        public RefSafetyRulesAttribute(int version)
        {
            this.Version = version;
        }

        public readonly int Version;
    }
}
