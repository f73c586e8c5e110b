namespace Rennetor.LiveLink.AutoCAD.Core.Resources
{
    using System.ComponentModel.Composition;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// The error messages of the LiveLink, exported to MEF as its IResource.
    /// </summary>
    [PartMetadata("RennetorVersion", "5.2a")]
    public class ErrorMessageResource : IResource
    {
        public string GetResourceString(string id)
        {
            return ErrorMessageResources.ResourceManager.GetString(id, ErrorMessageResources.Culture);
        }
    }
}
