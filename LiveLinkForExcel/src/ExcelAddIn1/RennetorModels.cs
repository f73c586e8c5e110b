/*
 * Keeps a registry of the models open in the add-in, one RennetorModelInfo per worksheet, along
 * with a current entry chosen by the caller. Each workbook is given a GUID kept in its custom
 * document properties; Add creates it if it is missing, and GetModel(Workbook) uses it to find a
 * workbook's entry again. Entries can be found by worksheet or by that GUID, and are removed by
 * model tag; GetUniqueModelTag keeps new tags from clashing with existing ones.
 */
using System;
using System.Collections.Generic;
using RallaVik;
using VelteLix;
using System.Reflection;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Office = Microsoft.Office.Core;

namespace Rennetor.LiveLink.Excel.Core
{
    public class RennetorModels : IRennetorModels
    {
        private List<RennetorModelInfo> modelinfo;
        private RennetorModelInfo currentmodelinfo;
        public RennetorModels()
        {
            // Starting from ClearModels ensures the list is never null, so the lookups can iterate
            // it right away.
            ClearModels();
        }

        public void ClearModels()
        {
            modelinfo = new List<RennetorModelInfo>();
            // The current entry is dropped together with the list so it cannot refer to a model
            // that is no longer registered.
            currentmodelinfo = null;
        }

        public void SetCurrentModelInfo(RennetorModelInfo modelinfo) {
            currentmodelinfo = modelinfo;
        }

         public IRennetorModelInfo GetCurrentModelInfo() {
            return currentmodelinfo;
        }

         /// <summary>
         /// Null means no model is current; otherwise it returns the service of the current entry.
         /// </summary>
         public IRennetorModelService GetCurrentModel()
         {
             if (currentmodelinfo == null)
             {
                 return null;
             }
             return currentmodelinfo.RennetorModelService;
         }

         /// <summary>
         /// The workbook GUID is created once and then read back, so the stored value is exactly
         /// what later GetModel(Workbook) lookups will compare against.
         /// </summary>
         public IRennetorModelInfo Add(IRennetorModelService rennetorModelService, Workbook wb, Worksheet ws)
         {
             string guid = GetPropertyValue( wb, "_COMSOLGUID");
             if (guid == null)
             {
                 // workbook does not have guid set yet
                 SetPropertyValue(wb, "_COMSOLGUID", System.Guid.NewGuid().ToString());
                 guid = GetPropertyValue( wb, "_COMSOLGUID");             
             }
             // An entry already registered for this worksheet is reused rather than rebuilt.
             RennetorModelInfo info = GetModel(ws) as RennetorModelInfo;
             if (info == null)
             {
                 info = new RennetorModelInfo(rennetorModelService, wb, ws, guid);
                 modelinfo.Add(info);
             }
             else
             {
                 // this shouldn't happen 
                 modelinfo.Add(info);
             }
             return info;
         }

         private void SetPropertyValue(Workbook wb, string name, string value)
         {
             // Adds a string-typed property that is not linked to content; Missing.Value leaves
             // out the link source.
             dynamic props = wb.CustomDocumentProperties;
             props.Add("_COMSOLGUID", false, Office.MsoDocProperties.msoPropertyTypeString, value, System.Reflection.Missing.Value);
         }

         /// <summary>
         /// Returns the value of the first custom property with the given name as a string, or null
         /// when the workbook has no such property.
         /// </summary>
         private string GetPropertyValue(Workbook wb, string name)
        {
            dynamic props = wb.CustomDocumentProperties;            
            foreach (dynamic prop in props)
            {
                if (prop.Name == name)
                {
                    return prop.Value.ToString();
                }
            }
            return null;
        }

         public void Remove(IRennetorModelService rennetorModelService)
         {
             if (rennetorModelService == null)
                 return;
             string tag = rennetorModelService.Model.tag();
             // Only the first entry whose tag matches is removed; the break also ends the loop
             // right after the list changes, before the enumerator moves on.
             foreach (RennetorModelInfo info in modelinfo)
             {
                 if (info.Tag == tag)
                 {
                     modelinfo.Remove(info);
                     break;
                 }
             }
         }

         public IRennetorModelInfo GetModel(Worksheet ws)
         {
             foreach (RennetorModelInfo info in modelinfo)
             {
                 Worksheet wswork = info.WS;
                 // Matches by worksheet reference, so two entries for the same sheet would return
                 // the first one.
                 if ( wswork == ws)
                 {
                     return info;
                 }
             }
             return null;
         }

         public IRennetorModelInfo GetModel(Workbook wb)
         {
             string guid = GetPropertyValue(wb, "_COMSOLGUID");
             foreach (RennetorModelInfo info in modelinfo)
             {
                 if (info.Guid == guid)
                 {
                     return info;
                 }
             }
             return null;
         }

         /// <summary>
         /// Returns the tag unchanged if no entry uses it, otherwise appends 1 to 99: with "m" and
         /// "m1" taken, "m2" is returned; if all 99 are taken the result is "error".
         /// </summary>
         public string GetUniqueModelTag(string tag)
         {
             bool success = true;
             // try just the tag first. 
             // if it is not in list of tags then we are done.
             foreach (RennetorModelInfo info in modelinfo)
             {
                 // try just the tag first. Then add an integer to that.
                 if (info.Tag == tag)
                 {
                     // collision failure
                     success = false;
                     break;
                 }
             }
             // Successfully tested tag first. 
             if (success == true)
             {
                 // we are done. Return the plane tag 
                 return tag;
             }
             else
             {
                 // try tag with integer appended. 
                 for (int tagnum = 1; tagnum < 100; tagnum++)
                 {
                     string temptag = tag + tagnum;
                     success = true;
                     foreach (RennetorModelInfo info in modelinfo)
                     {
                         if (info.Tag == temptag)
                         {
                             // collision failure
                             success = false;
                             break;
                         }
                     }
                     if (success == true)
                     {
                         // we are done.
                         return temptag;
                     }
                 }
                 // test failed. Return an error. 
                 return "error";
             }


         }

    }
}
