/*
 * Bit flags that combine to describe how a type is written out; the namespace styles form their
 * own group meant to hold only one choice.
 */
using System;

namespace BrimeTor.IdlProcessing.LanguageConverters
{
    [Flags]
    public enum TypeDecorator
    {
        None = 0,
        Optional = 1,
        FunctionParameter = 2,
        Pointer = 4,
        Reference = 8,
        RValueReference = 16,
        ProtectedMember = 32,
        ForHeader = 64,
        Const = 128,

        // Note that only one of these should be set!

        ShortNamespace = 256,
        NoNamespace = 512,
        AliasNamespace = 1024,
        AliasNamespaceStructuresOnly = 2048,
        FullNamespace = 4096,

        // Shorthands
        All = ~0,
        /// <summary>
        /// Masks all five namespace bits, so value &amp; NamespaceModifier isolates the chosen
        /// namespace style.
        /// </summary>
        NamespaceModifier = ShortNamespace | NoNamespace | AliasNamespace | AliasNamespaceStructuresOnly | FullNamespace,
    }
}
