// Stand-in for the maker's NationalInstruments.Core library, which can't be had here: it holds
// only the marker attribute that this library applies to its stable public types.
using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Marks a type whose public surface is kept stable across versions.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class StableApiAttribute : Attribute
    {
    }
}
