/*
 * Looks up bitmaps by name from the assembly's resource set through one shared ResourceManager.
 * Each Get method asks that manager for one object with the current resourceCulture and casts it
 * to Bitmap. The names come from ResourceStrings. The culture stays null until SetResourceCulture
 * is called, and while it is null the manager uses the current UI culture.
 */
#region NAMESPACES

using System.Drawing;
using System.Globalization;
using System.Resources;

#endregion

/// <summary>
/// Marks the class so the debugger steps over it as non-user code.
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
internal sealed class Resources {

    /// <summary>
    /// Created on first use by GetResourceManager and shared by all the bitmap getters.
    /// </summary>
    private static ResourceManager resourceMan;

    /// <summary>
    /// Null by default. It is passed to every lookup, so setting it changes the culture of all
    /// later bitmaps.
    /// </summary>
    private static CultureInfo resourceCulture;

    internal Resources() {
    }

    /// <summary>
    /// Builds the manager once, over the resource set named by the looked-up string in this
    /// assembly, and returns that same instance on later calls.
    /// </summary>
    internal static ResourceManager GetResourceManager() {
        if (object.ReferenceEquals(resourceMan, null)) {
            // Using typeof(Resources).Assembly ties the lookup to the assembly that holds this
            // class, not to the one that calls it.
            ResourceManager temp = new ResourceManager(ResourceStrings.Get(-121387561), typeof(Resources).Assembly);
            // Assigned only after construction succeeds, so a constructor that throws leaves the
            // field null and the next call tries again.
            resourceMan = temp;
        }
        return resourceMan;
    }

    /// <summary>
    /// Returns the stored culture, which is null until SetResourceCulture sets it.
    /// </summary>
    internal static CultureInfo GetResourceCulture() {
        return resourceCulture;
    }

    /// <summary>
    /// Affects only lookups made after the call; bitmaps already returned are unchanged.
    /// </summary>
    internal static void SetResourceCulture(CultureInfo value) {
        resourceCulture = value;
    }

    /// <summary>
    /// GetObject returns null when no resource has the name, and the cast then yields null. An
    /// object of another type makes the cast throw InvalidCastException.
    /// </summary>
    internal static Bitmap GetOk() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121387635), resourceCulture);
        return (Bitmap)obj;
    }

    /// <summary>
    /// Each getter runs a new lookup on every call rather than keeping the bitmap in a field.
    /// </summary>
    internal static Bitmap GetBitmap02() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121387642), resourceCulture);
        return (Bitmap)obj;
    }

    /// <summary>
    /// Names such as Bold, Italic and Underline belong only to the getters. The resource name
    /// actually fetched is the string from ResourceStrings.
    /// </summary>
    internal static Bitmap GetBold() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121387622), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetCenter() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388433), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetClose() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121383294), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap06() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388446), resourceCulture);
        return (Bitmap)obj;
    }

    /// <summary>
    /// Looks up its name with the same ResourceStrings id that StringConstants.ColumnWidthSection
    /// uses, so both get the same string.
    /// </summary>
    internal static Bitmap GetBitmap07() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121381669), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetItalic() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388431), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap09() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388473), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap10() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388460), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetEmail() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388510), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap12() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388490), resourceCulture);
        return (Bitmap)obj;
    }

    /// <summary>
    /// Uses the same id as StringConstants.ColumnKeyE, so this bitmap name and that key are one
    /// string.
    /// </summary>
    internal static Bitmap GetBitmap13() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121381638), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap14() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388533), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetAlignLeft() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388517), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap16() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388308), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetList() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388317), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetDelete() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388340), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap19() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121383241), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetNext() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388352), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap21() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121383287), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap22() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121385964), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetNew() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388331), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetPrevious() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388370), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap25() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388353), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetPrint() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388365), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetPrintAll() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388410), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetPrintPreview() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388393), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetPageSetup() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388192), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap30() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388173), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap31() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388196), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap32() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388207), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetAlignRight() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388249), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap34() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388229), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap35() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388276), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap36() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388285), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap37() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388269), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetUnderline() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388057), resourceCulture);
        return (Bitmap)obj;
    }

    internal static Bitmap GetBitmap39() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388042), resourceCulture);
        return (Bitmap)obj;
    }

    /// <summary>
    /// Casts like the other getters, so it returns null when the resource set holds nothing under
    /// this name.
    /// </summary>
    internal static Bitmap GetBitmap40() {
        object obj = GetResourceManager().GetObject(ResourceStrings.Get(-121388085), resourceCulture);
        return (Bitmap)obj;
    }
}
