namespace Rennetor.LiveLink.AutoCAD
{
    using System.Diagnostics;
    using System.IO;
    using RallaVik;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// Opens the installed documentation: the page of the tag, or the helpdesk page when the tag
    /// is empty or has no page of its own.
    /// </summary>
    public class DocumentationResolver : IDocumentationResolver
    {
        public void OpenDocumentationRoot(string tag)
        {
            string html = Path.Combine(SystemUtil.GetDocRoot(), "html");
            string page = Path.Combine(html, tag + ".htm");
            if (string.IsNullOrEmpty(tag) || !File.Exists(page))
            {
                page = Path.Combine(html, @"rennetor\helpdesk.htm");
            }

            Process.Start(page);
        }
    }
}
