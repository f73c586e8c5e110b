/*
 * Returns the active drawing's linear unit name: the drawing's own INSUNITS value when set,
 * otherwise the INSUNITSDEFTARGET system variable, or "undefined" when that is zero.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    public class DwgUnitResolver : IDwgUnitResolver
    {
        public string GetAutoCadLinearUnit()
        {
            if (AutoCAD.Active.Database.Insunits != UnitsValue.Undefined)
            {
                return  AutoCAD.Active.Database.Insunits.ToString();
            }
            else
            {
                int getSystemVar = System.Convert.ToInt32(Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("INSUNITSDEFTARGET"), System.Globalization.CultureInfo.InvariantCulture);

                if (getSystemVar == 0)
                {
                    return "undefined";
                }
                else
                {
                    // The nonzero value is cast to UnitsValue, so the enum member's name is
                    // returned; a number with no matching member prints as digits.
                    return ((UnitsValue)getSystemVar).ToString();
                }
            }
            
        }
    }
}
