/*
 * Extracts a preview image from a model file, keeps it as an in-memory image and, when thumbnails
 * are enabled in the settings, places it on the active sheet. The file is read as a zip archive.
 * Its entry list is searched for modelimage.png, the bytes of that entry are written to a
 * temporary PNG, the PNG is copied into Image, and the temporary file is then deleted. Any shape
 * named ModelImage on the active sheet is removed before the archive is read. The Excel utility
 * created in the constructor is disposed at the end of LoadImage and the field set to null, so
 * only the first call on an instance has it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public class ModelImageLoader : IModelImageLoader
    {
        private readonly IZipFileReader _ZipFileReader;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelAddinSettings _Settings;

        public string LoadedImageFile { get; private set; }

        public IImageProxy Image { get; private set; }

        public ModelImageLoader(IRibbonServiceBuilder ribbonServiceBuilder, IZipFileReader zipFileReader, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (zipFileReader == null)
            {
                throw new ArgumentNullException("zipfilereader");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = ribbonServiceBuilder;
            _ZipFileReader = zipFileReader;
            _Settings = settings;
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            Image = new ImageProxy();
        }

        /// <summary>
        /// Returns false for a blank filename. Otherwise the result does not say whether the
        /// archive held an image, so callers check Image.Image for that.
        /// </summary>
        public bool LoadImage(string filename, int row, int column)
        {
            bool isOk;

            try
            {
                if (string.IsNullOrWhiteSpace(filename)) return false;

                var sheet = _Active.GetOrAddActiveSheet();

                //delete the existing model image picture
                int count = sheet.Shapes.Count;
                int index = -1;
                // Shapes is 1-based in the Excel object model, so i is stored 0-based and shifted
                // by one when the item is fetched and deleted. index ends as the last shape with
                // the name, so one matching shape is removed per call.
                for (int i = 0; i < count; i++)
                {
                    string shapename = sheet.Shapes.Item((i + 1)).Name;
                    Debug.WriteLine("shapename: " + shapename);
                    if (shapename == "ModelImage")
                    {
                        index = i;
                    }
                }

                if (index >= 0)
                {
                    Debug.WriteLine("Deleting model image");
                    sheet.Shapes.Item(index + 1).Delete();
                }

                var modelimagefound = false;
                // Path.GetTempFileName returns a unique name ending in .tmp. Dropping that
                // extension and appending the entry name turns, for example, tmp4F2A.tmp into
                // tmp4F2Amodelimage.png.
                string tmpfilepath = Path.GetTempFileName().Replace(".tmp", "") + "modelimage.png";
                var mphfile = new FileInfo(filename);

                List<ICompressedFileMetaData> m_owFiles = new List<ICompressedFileMetaData>();
                _ZipFileReader.ReadZipCompressedFile(mphfile).ForEach((x) => m_owFiles.Add(x));

                //get the entry of modelimage.png in zipfile
                bool found = false;
                // This placeholder is only a default. It is read only when a match below sets
                // found.
                ICompressedFileMetaData entry = new CompressedFileMetaData(mphfile);
                foreach (var file in m_owFiles)
                {
                    // CompareTo is case-sensitive, so only an entry named exactly modelimage.png
                    // matches, and the first such entry wins.
                    if (file.FileName.CompareTo("modelimage.png") == 0)
                    {
                        entry = file;
                        found = true;
                        break;
                    }
                }
                
                if (found)
                {
                    modelimagefound = true;
                    // The archive is opened again as a stream for ReadZipFileEntry, which takes
                    // the entry metadata found above and returns that entry's bytes.
                    using (var stream = File.OpenRead(mphfile.FullName))
                    {
                        var bytes = _ZipFileReader.ReadZipFileEntry(stream, entry);
                        File.WriteAllBytes(tmpfilepath, bytes);
                    }
                }

                // The path is recorded whether or not an image was extracted. When one was, the
                // file at this path is deleted at the end of the branch below.
                LoadedImageFile = tmpfilepath;
                
                if (modelimagefound)
                {
                    // new Bitmap keeps the file open until it is disposed. The pixels are
                    // therefore copied through an HBITMAP into an image that does not depend on
                    // the file, so disposing bm lets File.Delete remove the temporary PNG.
                    using (var bm = new Bitmap(tmpfilepath))
                    {
                        Image.Image = System.Drawing.Image.FromHbitmap(bm.GetHbitmap());
                    }

                    if (_Settings.Thumbnail)
                    {
                        // ModelLoader writes its title at row and the Filename label at row + 1,
                        // so the picture starts just below them. For a title at row 5 the picture
                        // is placed from row 7.
                        row += 2;
                        Microsoft.Office.Interop.Excel.Shape modelimage = _ExcelUtil.AddPicture(tmpfilepath, MsoTriState.msoFalse, MsoTriState.msoTrue, row, column, 240, 200);
                        _ExcelUtil.SetThumbnailDefaults(modelimage);
                    }
                    File.Delete(tmpfilepath);
                }
                isOk = true;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                isOk = true;
            }
            finally
            {
                // This runs on every exit, including the early return for a blank filename.
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
            return isOk;
        }
    }
}
