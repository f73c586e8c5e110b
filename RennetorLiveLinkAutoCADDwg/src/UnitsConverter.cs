/*
 * Sets angular units on parameter entities by reading the text of each Rennetor expression, and
 * reverses that by stripping unit letters and converting to decimal degrees. Both methods change
 * the entities in place through List.ForEach and return the same list, so the input has to be a
 * List<T>; any other sequence makes the as cast yield null. Unit names and conversions come from a
 * fresh MeasurementUnitConverter per call. SetAcadAngularUnit picks a unit code from the
 * expression's ending or symbols, then derives the Rennetor unit from the chosen AutoCAD unit.
 */
using System;
using System.Collections.Generic;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public class UnitsConverter : IUnitsConverter
  {
    public IEnumerable<T> SetAcadAngularUnit<T>(IEnumerable<T> parameters) 
      where T : IAutocadParameterEntity
    {
      List<T> parameterlist = parameters as List<T>;
      var muc = new MeasurementUnitConverter();

      // An expression matching none of the branches keeps both of its unit values unchanged.
      parameterlist.ForEach(x =>
      {
        // Checks run on the trimmed upper-case text in priority order: a trailing R, then a
        // trailing G, then any D, apostrophe or double quote. For example " 1.5r " becomes "1.5R"
        // and takes this first branch.
        if (x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("R", StringComparison.Ordinal))
        {
          x.AutocadUnit = muc.GetAutocadAngularUnit(3);
          x.RennetorUnit = muc.ConvertToRennetorAngularUnit(x.AutocadUnit);
        }
        else if (x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("G", StringComparison.Ordinal))
        {
          x.AutocadUnit = muc.GetAutocadAngularUnit(2);
          x.RennetorUnit = muc.ConvertToRennetorAngularUnit(x.AutocadUnit);
        }
        else if (x.RennetorExpression.ToUpperInvariant().Trim().Contains("D") ||
                 x.RennetorExpression.ToUpperInvariant().Trim().Contains("'") ||
                 x.RennetorExpression.ToUpperInvariant().Trim().Contains("\""))
        {
          // Among expressions containing D, an apostrophe or a double quote, a compass letter at
          // either end selects a different unit code. For example "N45d30'E" starts with N and
          // takes this branch, while "45d30'" falls to the else branch.
          if (x.RennetorExpression.ToUpperInvariant().Trim().StartsWith("N", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().StartsWith("W", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().StartsWith("E", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().StartsWith("S", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("N", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("W", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("E", StringComparison.Ordinal) ||
              x.RennetorExpression.ToUpperInvariant().Trim().EndsWith("S", StringComparison.Ordinal))
          {
            x.AutocadUnit = muc.GetAutocadAngularUnit(4);
            x.RennetorUnit = muc.ConvertToRennetorAngularUnit(x.AutocadUnit);
          }
          else
          {
            x.AutocadUnit = muc.GetAutocadAngularUnit(1);
            x.RennetorUnit = muc.ConvertToRennetorAngularUnit(x.AutocadUnit);
          }
        }
      });

      return parameterlist;
    }

    public IEnumerable<T> SetRennetorAngularUnit<T>(IEnumerable<T> parameters)
      where T : IAutocadParameterEntity
    {
      List<T> parameterlist = parameters as List<T>;
      var muc = new MeasurementUnitConverter();

      parameterlist.ForEach(x =>
      {
        // Exact, case-sensitive matches on the AutoCAD unit name; any other unit leaves the entity
        // unchanged.
        if (x.AutocadUnit == "gradians")
        {
          x.RennetorUnit = "undefined";
          // TrimEnd removes only trailing lowercase g characters, for example "50g" becomes "50".
          x.RennetorExpression = x.RennetorExpression.TrimEnd('g');
        }
        else if (x.AutocadUnit == "radians")
        {
          // The Rennetor unit is kept here; only trailing lowercase r characters are removed, for
          // example "1.2r" becomes "1.2".
          x.RennetorExpression = x.RennetorExpression.TrimEnd('r');
        }
        else if (x.AutocadUnit == "surveyors units")
        {
          // Uppercase compass letters are stripped from both ends, then whitespace, before
          // conversion. For example "N 45d30' E" loses N, then E, then the spaces, leaving
          // "45d30'" for ConvertToDecimalDegrees.
          char[] chartrims = { 'N', 'W', 'E', 'S' };
          x.RennetorUnit = "undefined";
          x.RennetorExpression = x.RennetorExpression.TrimStart(chartrims);
          x.RennetorExpression = x.RennetorExpression.TrimEnd(chartrims);
          x.RennetorExpression = x.RennetorExpression.Trim();
          x.RennetorExpression = muc.ConvertToDecimalDegrees(x.RennetorExpression);
        }
        else if (x.AutocadUnit == "degrees-minutes-seconds")
        {
          // Unlike the gradian and surveyor branches, this one sets the Rennetor unit to "deg"
          // instead of "undefined".
          x.RennetorUnit = "deg";
          x.RennetorExpression = muc.ConvertToDecimalDegrees(x.RennetorExpression);
        }
      });

      return parameterlist;
    }
  }
}
