/*
 * Shows the preview image stored inside a model file. LoadImage first removes an earlier
 * ModelImage shape from the active sheet. It then reads the model file's zip entries for one named
 * modelimage.png, extracts it to the temp folder and keeps an in-memory copy in Image. When the
 * thumbnail setting is on, it also inserts the picture below the given cell. The Excel utility
 * from the builder is disposed at the end of LoadImage, so an instance serves one call.
 */
#define DEBUG
using System.Diagnostics;
using DrawingImage = System.Drawing.Image;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using LLutil;
using MsoTriState = Microsoft.Office.Core.MsoTriState;
using Shape = Microsoft.Office.Interop.Excel.Shape;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class ModelImageLoader : IModelImageLoader
    {
        private readonly IZipFileReader _ZipFileReader;
        private IExcelUtil _ExcelUtil;
        private readonly IExcelActive _Active;
        private readonly ICommonServiceBuilder _Builder;
        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// Path of the temp PNG. It is set whether or not the model contained an image, so it does
        /// not prove the file exists.
        /// </summary>
        public string LoadedImageFile
        {
            get;
            private set;
        }

        public IImageProxy Image
        {
            get;
            private set;
        }
        #region Constructor

        public ModelImageLoader(IZipFileReader zipFileReader, ICommonServiceBuilder commonServiceBuilder,
            IExcelAddinSettings settings)
        {
            if (zipFileReader == null)
            {
                throw new ArgumentNullException("zipfilereader");
            }
            if (commonServiceBuilder == null)
            {
                throw new ArgumentNullException("commonServiceBuilder");
            }
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _ZipFileReader = zipFileReader;
            _Builder = commonServiceBuilder;
            _Settings = settings;

            _ExcelUtil = _Builder.CreateExcelUtil();
            _Active = _Builder.CreateExcelActive();
            Image = new ImageProxy();
        }
        #endregion

        #region Public Methods

        public bool LoadImage(string filename, int row, int column)
        {
            bool resolved;

            try
            {
                resolved = false;
                Worksheet sheet = _Active.GetOrAddActiveSheet();
                int noOfShapes = sheet.Shapes.Count;

                // remove any previously added pictures
                int shapeToDelete = -1;
                // Excel shape collections are 1-based, hence Item(s + 1). If several shapes are
                // named ModelImage, only the last match is deleted; matches at positions 2 and 5
                // delete Item(5).
                for (int s = 0; s < noOfShapes; s++)
                {
                    string shapename = sheet.Shapes.Item(s + 1).Name;
                    Debug.WriteLine("shapename: " + shapename);
                    if (shapename == "ModelImage")
                    {
                        shapeToDelete = s;
                    }
                }
                if (shapeToDelete >= 0)
                {
                    Debug.WriteLine("Deleting model image");
                    sheet.Shapes.Item(shapeToDelete + 1).Delete();
                }

                bool imageFound = false;

                // retrieve the model image
                string savePath = Path.GetTempPath();
                // GetTempPath returns a path that ends in a separator, so plain concatenation
                // gives a full file path. The same name is reused and overwritten on every load.
                string imagepath = savePath + "modelimage.png";

                var file = new FileInfo(filename);
                // The model file is read as a zip archive, and its entry list is copied before the
                // search.
                List<ICompressedFileMetaData> files = _ZipFileReader.ReadZipCompressedFile(file);
                var entries = new List<ICompressedFileMetaData>();
                files.ForEach(x => entries.Add(x));

                bool hasPng = false;
                var pngFileEntry = new CompressedFileMetaData(file);

                foreach (ICompressedFileMetaData ze in entries)
                {
                    // The entry name must match exactly, and the first match ends the search.
                    if (ze.FileName.CompareTo("modelimage.png") == 0)
                    {
                        pngFileEntry = ze;
                        hasPng = true;
                        break;
                    }
                }

                if (hasPng)
                {
                    imageFound = true;
                    // The archive is opened again as a stream only to read this entry's bytes. It
                    // is closed before the temp file is written.
                    FileStream fs = File.OpenRead(file.FullName);
                    byte[] pngfile;

                    try
                    {
                        pngfile = _ZipFileReader.ReadZipFileEntry(fs, pngFileEntry);
                    }
                    finally
                    {
                        if (fs != null)
                        {
                            fs.Dispose();
                        }
                    }

                    using (FileStream ifs = File.Create(imagepath))
                    {
                        ifs.Write(pngfile, 0, pngfile.Length);
                    }
                    
                }

                LoadedImageFile = imagepath;

                if (imageFound)
                {
                    // update the bitmap
                    Bitmap bm;

                    // Image.FromFile keeps the file locked until the image is disposed. Keeping a
                    // clone and disposing the original frees the temp file so the next load can
                    // overwrite it.
                    using (bm = (Bitmap)DrawingImage.FromFile(imagepath))
                    {
                        var clone = (Bitmap)bm.Clone();
                        Image.Image = clone;
                    }

                    // insert the image
                    if (_Settings.Thumbnail)
                    {
                        // Moves the picture two rows down, past the label and filename rows that
                        // ModelLoader writes; a model cell in row 5 puts the picture at row 7.
                        row = row + 2;
                        Shape pic = _ExcelUtil.AddPicture(imagepath, MsoTriState.msoFalse, MsoTriState.msoTrue, row, column, 240, 200);
                        _ExcelUtil.SetThumbnailDefaults(pic);
                    }
                }

                resolved = true;


            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                resolved = true;

            }
            finally
            {
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }

            return resolved;
        }
        #endregion

    }
}
