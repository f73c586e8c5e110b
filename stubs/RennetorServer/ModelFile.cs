// Stand-in for the solver server (not to be had here): the model file. A saved model is a zip
// archive, as its clients read one (the Excel add-in takes the thumbnail "modelimage.png" from it):
// the model's store as "model.xml", and a plain thumbnail that names the model, as the stand-in
// renders nothing. Also the model's info that the server keeps (author, dates, version).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Xml.Linq;

namespace RennetorServer
{
    public static class ModelFile
    {
        /// <summary>A new model: made by the user of the call, in no file yet, with this server's version and no products used.</summary>
        public static void Created(ModelNode model, string user)
        {
            model.Properties["@filePath"] = "";
            model.Properties["@author"] = model.Properties["@lastModifiedBy"] = user ?? "";
            model.Properties["@dateCreated"] = model.Properties["@dateModified"] = Now();
            model.Properties["@version"] = "RENNETOR " + RallaVik.RennetorVersion.FullVersion;
            model.Properties["@usedProducts"] = new string[0];
        }

        public static void Saved(ModelNode model, string file, string user)
        {
            model.Properties["@filePath"] = file;
            model.Properties["@lastModifiedBy"] = user ?? "";
            model.Properties["@dateModified"] = Now();
        }

        private static string Now()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        public static void Write(string file, XElement store, string tag)
        {
            using (var zip = new ZipArchive(File.Create(file), ZipArchiveMode.Create))
            {
                using (Stream entry = zip.CreateEntry("model.xml").Open())
                    new XDocument(store).Save(entry);
                using (Stream entry = zip.CreateEntry("modelimage.png").Open())
                using (var image = new Bitmap(240, 200))
                using (Graphics graphics = Graphics.FromImage(image))
                using (var stream = new MemoryStream())
                {
                    graphics.Clear(Color.White);
                    graphics.DrawRectangle(Pens.Gray, 0, 0, 239, 199);
                    graphics.DrawString(tag, SystemFonts.DefaultFont, Brushes.Black, 8, 8);
                    image.Save(stream, ImageFormat.Png);
                    stream.WriteTo(entry);
                }
            }
        }

        /// <summary>The store of a saved model; InvalidDataException when the file holds none.</summary>
        public static XElement Read(string file)
        {
            using (ZipArchive zip = ZipFile.OpenRead(file))
            {
                ZipArchiveEntry entry = zip.GetEntry("model.xml");
                if (entry == null)
                    throw new InvalidDataException("No model in " + file);
                using (Stream stream = entry.Open())
                    return XDocument.Load(stream).Root;
            }
        }
    }
}
