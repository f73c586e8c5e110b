/*
 * Opens documentation either from a local folder or online. The constants object is fetched once
 * from the builder at construction. It supplies the local root, through RennetorPathResolver, and
 * the online address format.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core.Services
{
    [ComVisible(true)]
    [GuidAttribute("96479749-68A4-4D5A-906A-10F894A298F0")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public class DocumentationService : IDocumentationService
    {
        #region Fields - Non-Public

        private readonly ICoreServiceBuilder _Builder;
        private readonly IConstants _Constants;
        #endregion

        #region Constructors and Destructors

        public DocumentationService(ICoreServiceBuilder commonServiceBuilder)
        {
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }

            _Builder = commonServiceBuilder;
            _Constants = _Builder.CreateConstants();
        }
        #endregion

        #region Implementation of IDocumentationService

        /// <summary>
        /// Does nothing for an empty name, an unresolved documentation root or a missing file.
        /// Otherwise Process.Start hands the file to the program associated with its type.
        /// </summary>
        public void OpenLocalDocumentation(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }

            var cpr = new RennetorPathResolver(_Constants);
            var docHome = cpr.GetDocumentationRoot();
            if (!String.IsNullOrEmpty(docHome))
            {
                var filePath = Path.Combine(docHome, fileName);
                if (File.Exists(filePath))
                {
                    Process.Start(filePath);
                }
            }
        }

        public void OpenOnlineDocumentation(string fileName)
        {
            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The address comes from the online documentation format with LiveLinkVersion placed
            // in its {0} placeholder; fileName only decides whether anything opens.
            var url = String.Format(_Constants.RennetorOnlineDocumentation, _Constants.LiveLinkVersion);
            // new Uri throws UriFormatException if the formatted string is not an absolute URI,
            // and this happens before any process is started.
            var uri = new Uri(url);
            Process.Start(uri.ToString());
        }
        #endregion
    }
}
