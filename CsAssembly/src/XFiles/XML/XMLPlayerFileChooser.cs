/*
 * Turns a fileChooser element into a preset file-chooser response on the X-file. It reads the
 * action, filepath, filename, directory and useraction attributes, validates how they combine,
 * resolves a path and passes it to setFileChooserResponse. Three forms are accepted, checked in
 * this order: a filename relative to a named directory, an explicit filepath, or a bare filename.
 * Only the directory form also passes the directory name and a relative path.
 */
using System;
using System.IO;
using RallaVik;
using System.Xml.Linq;

namespace IxteTia.XFiles.XML
{
    /// <summary>
    /// Implements file-chooser instructions stored in XML X-files.
    /// </summary>
    /// <remarks>
    /// Remember to update XML X-file grammar when adding new instructions or
    /// change some instructions.
    /// </remarks>
    class XMLPlayerFileChooser : XMLPlayerStatement
    {
        /// <summary>Supported types of file-chooser actions</summary>
        private enum ActionType
        {
            /// <summary>
            /// The lower-cased names, open and save, are the action strings setFileChooserResponse
            /// receives.
            /// </summary>
            OPEN,
            SAVE
        }

        /// <summary>Supported 'directory' attribute values</summary>
        private enum DirectoryType
        {
            /// <summary>
            /// Matched case-insensitively against the directory attribute. UNASSIGNED also marks an
            /// absent attribute, so directory="unassigned" behaves as if no directory were given.
            /// </summary>
            APPLICATION,
            MODEL,
            PRODUCT,
            ROOT,
            IMAGES,
            SOUNDS,
            FILES,
            UNASSIGNED
        }

        /// <summary>Default action type</summary>
        private static ActionType DEFAULT_ACTION_TYPE = ActionType.OPEN;

        /// <summary>Runs the XML X-file player statement for the &lt;fileChooser&gt; XML element</summary>
        /// <param name="element">the &lt;fileChooser&gt; XML element</param>
        /// <param name="context">the player context</param>
        public override void run(XElement element, XMLPlayerContext context)
        {
            // Validate XMl Attributes "action", "filepath" and "filename"

            // Action type
            XAttribute actionAttrib = element.Attribute(GetXMLXName("action"));

            // Choice 1: file path
            XAttribute choicePath = element.Attribute(GetXMLXName("filepath"));
            
            // Choice 2: file name and directory
            // File name relative to 'directory' directory
            XAttribute choiceFile = element.Attribute(GetXMLXName("filename"));

            // Need 'directory'
            XAttribute choiceDir = element.Attribute(GetXMLXName("directory"));

            // UserResponse
            XAttribute useraction = element.Attribute(GetXMLXName("useraction"));	

            // Action type: open or save file?
            ActionType action;
            // A missing action defaults to OPEN; parsing ignores case, so action="Save" gives
            // SAVE.
            if (actionAttrib == null)
                action = DEFAULT_ACTION_TYPE;
            else
            {
                try
                {
                    action = (ActionType) Enum.Parse(typeof(ActionType), actionAttrib.Value, true);
                }
                catch (ArgumentException)
                {
                    throw new ArgumentException(@"Invalid 'FileChooser' instruction: Undefined action type in XML X-file: '" +
                        actionAttrib + @"'.");
                }
            }

            // Set user response
            bool actual = true;
            // Only the text false, in any case, turns actual off; any other value, including an
            // empty one, keeps it true.
            if (useraction != null) 
                actual = !useraction.Value.ToLowerInvariant().Equals("false");

            // Set directory type
            DirectoryType directory = DirectoryType.UNASSIGNED;
            string directoryValue = null;
            if (choiceDir != null) 
            {
                directoryValue = choiceDir.Value.ToLowerInvariant();
                try
                {
                    directory = (DirectoryType)Enum.Parse(typeof(DirectoryType), directoryValue, true);
                }
                catch (Exception) 
                {
                    throw new System.ArgumentException("Invalid 'FileChooser' instruction: Illegal value of 'directory' attribute.");
                }
            }

            // A directory needs a non-empty filename; a filepath alone is not accepted alongside a
            // directory.
            if (directory != DirectoryType.UNASSIGNED) 
            {
                if (choiceFile == null || choiceFile.Value.Length == 0) 
                    throw new System.ArgumentException("Invalid 'FileChooser' instruction: 'directory' attribute requires 'filename' attribute.");
            }

            // Check for path or absolute file
            if (choiceFile == null || choiceFile.Value.Length == 0) 
            {
                // Without a filename, filepath becomes mandatory. Together these checks ensure
                // choiceFile is non-null wherever it is read below.
                if (choicePath == null || choicePath.Value.Length == 0) 
                    throw new System.ArgumentException("Invalid 'FileChooser' instruction: 'filename' or 'filepath' attribute must be specified.");
            }

            if (directory != DirectoryType.UNASSIGNED) 
            {
                System.Text.StringBuilder buf = new System.Text.StringBuilder();

                string productDirectory = "";
                string filename = "";
                string localpath = choiceFile.Value;
                // The filename is split on '/' only, and PRODUCT and ROOT use the part count to
                // validate it.
                string[] tdir = localpath.Split('/');
                string relpath = "";

                switch (directory) 
                {
                    // APPLICATION and MODEL both resolve to the application library directory.
                    // Like FILES, IMAGES and SOUNDS, they leave relpath empty.
                    case DirectoryType.APPLICATION:
                    case DirectoryType.MODEL:
                        buf.Append(x.getXInfo().getApplicationLibraryDirectory());
                        break;
                    case DirectoryType.PRODUCT:
                        // PRODUCT expects exactly two parts. For example, filename "sub/f.txt"
                        // with ProductDirectory "P" gives relpath "P/sub" and the path
                        // <applications root>/P/sub/f.txt, using the platform separator.
                        if (tdir.Length != 2) 
                            throw new System.ArgumentException("Invalid 'FileChooser' instruction: When directory=\"product\", filename attribute must be a local path of length 2.");
                        productDirectory = x.getXInfo().ProductDirectory;
                        filename = tdir[0];
                        relpath = productDirectory + '/' + filename;
                        buf.Append(XInfo.getApplicationsRoot()).Append(Path.DirectorySeparatorChar).Append(productDirectory);
                        break;
                    case DirectoryType.ROOT:
                        // ROOT takes the product directory from the filename itself: "P/sub/f.txt"
                        // gives relpath "P/sub" and the path <applications root>/P/sub/f.txt,
                        // using the platform separator.
                        if (tdir.Length != 3) 
                            throw new System.ArgumentException("Invalid 'FileChooser' instruction: When directory=\"root\", filename attribute must be a local path of length 3.");
                        productDirectory = tdir[0];
                        filename = tdir[1];
                        relpath = productDirectory + '/' + filename;
                        buf.Append(XInfo.getApplicationsRoot());
                        break;
                    case DirectoryType.FILES:
                        buf.Append(x.getXInfo().getFilesDirectory());
                        break;
                    case DirectoryType.IMAGES:
                        buf.Append(SystemUtil.GetCsRoot() + "\\data\\images");
                        break;
                    case DirectoryType.SOUNDS:
                        buf.Append(SystemUtil.GetCsRoot() + "\\data\\sounds");
                        break;
                    default:
                        throw new System.NotImplementedException("No support implemented for 'FileChooser' command 'directory' attribute value '" + 
                            choiceDir + "'.");
                }

                // The whole filename, with '/' turned into the platform separator, is appended to
                // whichever base was chosen.
                buf.Append(Path.DirectorySeparatorChar).Append(localpath.Replace('/', Path.DirectorySeparatorChar));

                // Set repsonse

                x.setFileChooserResponse(action.ToString().ToLowerInvariant(), buf.ToString(), directoryValue, relpath, actual);

                // Returning here means any filepath attribute is ignored whenever a directory is
                // given.
                return;
            }

            // Named file or absolute path to file

            if (choicePath != null && choicePath.Value.Length > 0) 
            {
                // filepath takes precedence over a plain filename when both are given.
                x.setFileChooserResponse(action.ToString().ToLowerInvariant(), choicePath.Value, actual);
                return;
            }

            // The filename is passed exactly as written, with no directory prefix and no separator
            // conversion.
            x.setFileChooserResponse(action.ToString().ToLowerInvariant(), choiceFile.Value, actual);
        }
    }
}
