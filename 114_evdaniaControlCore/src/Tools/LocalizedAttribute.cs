namespace evdania.Control.Core.Tools
{
    using evdania.Control.Core.Properties;
    using System.ComponentModel;

    /// <summary>
    /// Localized description attribute.
    /// </summary>
    /// <seealso cref="System.ComponentModel.DescriptionAttribute" />
    public class DescriptionLocAttribute : DescriptionAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DescriptionLocAttribute"/> class.
        /// </summary>
        /// <param name="ResourceName">Name of the resource.</param>
        /// <remarks>
        /// Idee aus https://stackoverflow.com/a/24600255.
        /// </remarks>
        public DescriptionLocAttribute(string ResourceName)
            : base(Properties.Description.ResourceManager.GetString(ResourceName))
        {
        }
    }

    /// <summary>
    /// Localized displayname attribute.
    /// </summary>
    /// <seealso cref="System.ComponentModel.DisplayNameAttribute" />
    public class DisplayNameLocAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayNameLocAttribute"/> class.
        /// </summary>
        /// <param name="ResourceName">Name of the resource.</param>
        /// <remarks>
        /// Idee aus https://stackoverflow.com/a/24600255.
        /// </remarks>
        public DisplayNameLocAttribute(string ResourceName)
            : base(Properties.DisplayName.ResourceManager.GetString(ResourceName))
        {
        }
    }
}
