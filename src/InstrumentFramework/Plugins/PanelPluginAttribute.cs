/*
 * Marks a class as a MEF part exported under the IPanelPluginFactory contract. Because the
 * attribute is a metadata attribute, its read-only properties become export metadata that a host
 * can read through IPanelPluginInformation without creating the tagged class. The constructor
 * stores its five arguments, and Equals and GetHashCode compare instances by all of them but
 * SupportedPresentations.
 */
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.InstrumentFramework.Plugins
{
    /// <summary>
    /// The PanelPluginAttribute class tags a class as an MEF component that provides panel information to a presentation.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class PanelPluginAttribute : ExportAttribute, IPanelPluginInformation
    {
        /// <summary>
        /// <para>
        /// Constructs a PanelPluginAttribute object with the specified display name, unique name, group name, panel type,
        /// and supported presentations. <paramref name="displayName"/> will be displayed to the user.
        /// <paramref name="uniqueName"/> should be a unique identifier of this panel, such as a type name or a GUID.
        /// </para>
        /// <para>
        /// <paramref name="groupName"/> is a special name that presentations should not display to the user, but allows
        /// presentations to categorize panels. For example, a presentation may show panels corresponding to devices in
        /// a palette, and may group panels based on the value of <paramref name="groupName"/>. Typically, a panel provider
        /// will provide a publicly visible boolean property that will allow the client to customize whether the panel
        /// should be shown or not.
        /// </para>
        /// <para>
        /// <paramref name="panelType"/> indicates an interface that the tagged class derives from. Typically, a panel
        /// provider will provide a publicly visible string property that will allow the client to specify the contents 
        /// of the panel. For example, a panel provider may provide a "IDataView" panel where the contents provided by 
        /// the client is a string specifying the data channel to display.
        /// </para>
        /// <para>
        /// <paramref name="supportedPresentations"/> should indicate a bitwise-OR of PanelPresentation values
        /// to indicate whether this panel plugin should be shown in Configuration and/or Run environments.
        /// </para>
        /// </summary>
        /// <param name="displayName">Display name of panel.</param>
        /// <param name="uniqueName">Unique name of panel.</param>
        /// <param name="groupName">Group name of panel.</param>
        /// <param name="panelType">Panel type name of panel.</param>
        /// <param name="supportedPresentations">Presentation supported by panel.</param>
        public PanelPluginAttribute(string displayName, string uniqueName, string groupName, string panelType, PanelPresentation supportedPresentations)
            : base(typeof(IPanelPluginFactory))
        {
            // Each argument is stored exactly as given, with no checks, so null or duplicate names
            // pass through to the metadata unchanged.
            DisplayName = displayName;
            UniqueName = uniqueName;
            GroupName = groupName;
            PanelType = panelType;
            SupportedPresentations = supportedPresentations;
        }

        /// <summary>
        /// Gets the display name of this panel.
        /// </summary>
        public string DisplayName { get; }

        /// <summary>
        /// Gets the bitwise-or of supported presentations of this panel.
        /// </summary>
        public PanelPresentation SupportedPresentations { get; }

        /// <summary>
        /// Gets the unique name of this panel.
        /// </summary>
        public string UniqueName { get; }

        /// <summary>
        /// Gets the group name of this panel.
        /// </summary>
        public string GroupName { get; }

        /// <summary>
        /// The default value for the GroupName property.
        /// </summary>
        public const string DefaultGroupName = "";

        /// <summary>
        /// Gets the panel type name of this panel.
        /// </summary>
        public string PanelType { get; }

        /// <summary>
        /// The default value for the PanelType property.
        /// </summary>
        public const string DefaultPanelType = "";

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Combines with XOR the hashes of the four values that Equals compares, leaving out
            // SupportedPresentations so that equal attributes hash alike.
            // Values that hash alike cancel out: if DisplayName
            // and UniqueName are both "X", their hashes XOR to zero. A null string property throws
            // NullReferenceException here, so every string property must be non-null before the
            // attribute is hashed. .NET randomizes string hash codes per process, so this result
            // must not be persisted or compared across runs.
            return DisplayName.GetHashCode() ^
                   UniqueName.GetHashCode() ^
                   GroupName.GetHashCode() ^
                   PanelType.GetHashCode();
        }

        /// <summary>
        /// Tests if this instance is considered equal to another.
        /// Two PanelPluginAttribute instances are considered 
        /// equal if all properties except for SupportedPresentations are equal.
        /// </summary>
        /// <param name="obj">Object to test equality with.</param>
        /// <returns>
        /// true if the class instances are considered equivalent.</returns>
        public override bool Equals(object obj)
        {
            // The `as` cast returns null both for a null argument and for any other type, so the
            // single check below covers both cases.
            PanelPluginAttribute otherAttribute = obj as PanelPluginAttribute;
            if (otherAttribute is null)
            {
                return false;
            }

            // String == compares by ordinal value and accepts null, so two attributes with the
            // same null property compare equal here without throwing, unlike GetHashCode.
            return DisplayName == otherAttribute.DisplayName &&
                UniqueName == otherAttribute.UniqueName &&
                GroupName == otherAttribute.GroupName &&
                PanelType == otherAttribute.PanelType;
        }
    }
}
