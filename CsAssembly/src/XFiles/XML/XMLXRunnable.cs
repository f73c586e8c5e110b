namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Settings that describe an XML-defined test: product, code location, category, type, start
    /// file and launch mode.
    /// </summary>
    public interface XMLXRunnable : XRunnable
    {
        /// <summary>
        /// Gets or sets the product tag.
        /// </summary>
        /// <value>The product tag.</value>
        string ProductTag
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the product directory.
        /// </summary>
        /// <value>The product directory.</value>
        string ProductDirectory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name space.
        /// </summary>
        /// <value>The name space.</value>
        string NameSpace
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the test plug in qualifier.
        /// </summary>
        /// <value>The test plug in qualifier.</value>
        string TestPlugInQualifier
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the name of the test class.
        /// </summary>
        /// <value>The name of the test class.</value>
        string TestClassName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the test category.
        /// </summary>
        /// <value>The test category.</value>
        XInfo.XTestCategory TestCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the type of the test.
        /// </summary>
        /// <value>The type of the test.</value>
        XInfo.AppTestType TestType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the start file.
        /// </summary>
        /// <value>The start file.</value>
        string StartFile
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the launch mode.
        /// </summary>
        /// <value>The launch mode.</value>
        XInfo.XLaunchMode LaunchMode
        {
            get;
            set;
        }

    }
}
