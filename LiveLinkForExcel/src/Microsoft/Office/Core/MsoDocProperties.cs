/*
 * Declares embedded COM interop types for Office document properties: an enum numbering property
 * kinds 1 to 5, a collection interface whose Add creates a property and whose enumerator is
 * marshalled into a .NET IEnumerator, and a single-property interface with Name and Value. Strings
 * cross the COM boundary as BSTR and untyped values as VARIANT. Because these are ComImport
 * interfaces, declaration order sets the slot each member is called through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Core
{
    #pragma warning disable 

    /// <summary>
    /// MsoDocProperties.
    /// </summary>
    [TypeIdentifier("2df8d04c-5bfa-101b-bde5-00aa0044de52", "Microsoft.Office.Core.MsoDocProperties")]
    public enum MsoDocProperties
    {
        /// <summary>
        /// msoPropertyTypeNumber = 1.
        /// </summary>
        msoPropertyTypeNumber = 1,
        /// <summary>
        /// msoPropertyTypeBoolean = 2.
        /// </summary>
        msoPropertyTypeBoolean = 2,
        /// <summary>
        /// msoPropertyTypeDate = 3.
        /// </summary>
        msoPropertyTypeDate = 3,
        /// <summary>
        /// msoPropertyTypeString = 4.
        /// </summary>
        msoPropertyTypeString = 4,
        /// <summary>
        /// msoPropertyTypeFloat = 5.
        /// </summary>
        msoPropertyTypeFloat = 5,
    }
    /// <summary>
    /// DocumentProperties.
    /// </summary>
    [DefaultMember("Item"), ComImport, Guid("2DF8D04D-5BFA-101B-BDE5-00AA0044DE52"), TypeIdentifier]
    public interface DocumentProperties : IEnumerable
    {
        /// <summary>
        /// Add.
        /// </summary>
        /// <param name="Name">Name.</param>
        /// <param name="LinkToContent">LinkToContent.</param>
        /// <param name="Type">Type.</param>
        /// <param name="Value">Value.</param>
        /// <param name="LinkSource">LinkSource.</param>
        /// <returns>DocumentProperty.</returns>
        [LCIDConversion(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        DocumentProperty Add([In, MarshalAs(UnmanagedType.BStr)] string Name, [In] bool LinkToContent, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Type, [Optional, In, MarshalAs(UnmanagedType.Struct)] object Value, [Optional, In, MarshalAs(UnmanagedType.Struct)] object LinkSource);
        /// <summary>
        /// The custom marshaler wraps the COM object's variant enumerator as a .NET IEnumerator so
        /// foreach works over the collection; new hides the inherited IEnumerable.GetEnumerator so
        /// this marshalled version is the one called.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
    }
    /// <summary>
    /// DocumentProperty.
    /// </summary>
    [DefaultMember("Value"), ComImport, Guid("2DF8D04E-5BFA-101B-BDE5-00AA0044DE52"), TypeIdentifier]
    public interface DocumentProperty
    {
        /// <summary>
        /// Name.
        /// </summary>
        string Name
        {
            // LCIDConversion(0) makes the runtime pass the current locale ID as the first
            // unmanaged argument; the name comes back as a BSTR.
            [LCIDConversion(0)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The setter also receives the locale ID first, then the new name marshalled as a
            // BSTR.
            [LCIDConversion(0)]
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// Value.
        /// </summary>
        object Value
        {
            // Value is untyped because it arrives as a VARIANT that may hold a number, boolean,
            // date, string or float.
            [LCIDConversion(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            
            // The assigned object is marshalled back into a VARIANT, with the locale ID inserted
            // ahead of it.
            [LCIDConversion(0)]
            [param: MarshalAs(UnmanagedType.Struct), In]
            set;
        }
    }
}
