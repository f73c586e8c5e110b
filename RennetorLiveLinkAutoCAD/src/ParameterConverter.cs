/*
 * Converts parameter entities into ConstraintParameter records, and prepares update lists whose
 * AutoCAD expressions use the unit notation of the current parameters. The two list methods pass
 * each entity through ToConstraintParameter. ToParameterEntityList builds entities from parallel
 * arrays of names and values. ToAutocadExpression matches each update to a current parameter by
 * Name and rewrites the update's AutocadExpression according to that parameter's AutoCAD unit. The
 * update objects are changed in place and then returned.
 */
#region Namespaces

using Rennetor.LiveLink.AutoCAD.Interfaces;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

#endregion

namespace Rennetor.LiveLink.AutoCAD
{
    public class ParameterConverter
    {
        /// <summary>
        /// Returns an empty list, never null, when entities is null or empty. A null element yields
        /// a null entry, because ToConstraintParameter returns null for it. Count() walks the
        /// sequence once before the foreach walks it again.
        /// </summary>
        public IEnumerable<ConstraintParameter> ToConstraintParameterEnumerable(
            IEnumerable<IParameterEntity> entities)
        {
            var result = new List<ConstraintParameter>();
            if ((entities != null) && (entities.Count() > 0))
            {
                foreach (IParameterEntity entity in entities)
                {
                    result.Add(ToConstraintParameter(entity));
                }
            }

            return(result);
        }

        /// <summary>
        /// Performs the same conversion as ToConstraintParameterEnumerable, but the result is typed
        /// as List for callers that need indexing or mutation.
        /// </summary>
        public List<ConstraintParameter> ToConstraintParameterList(
            IEnumerable<IParameterEntity> entities)
        {
            var result = new List<ConstraintParameter>();
            if ((entities != null) && (entities.Count() > 0))
            {
                foreach (IParameterEntity entity in entities)
                {
                    result.Add(ToConstraintParameter(entity));
                }
            }

            return(result);
        }

        /// <summary>
        /// A null entity gives null rather than an empty record. Otherwise the listed properties
        /// are copied one by one, and RoundedExpression is left at its default.
        /// </summary>
        public ConstraintParameter ToConstraintParameter(IParameterEntity entity)
        {
            ConstraintParameter result = null;
            if (entity == null)
            {
                return(result);
            }

            result = new ConstraintParameter
            {
                RennetorName = entity.RennetorName,
                AutocadExpression = entity.AutocadExpression,
                RennetorExpression = entity.RennetorExpression,
                Handle = entity.Handle,
                HasExtensionDictionary = entity.HasExtensionDictionary,
                HasSynchronizationTag = entity.HasSynchronizationTag,
                IsSelectedForTransfer = entity.IsSelectedForTransfer,
                IsUserParameter = entity.IsUserParameter,
                Name = entity.Name,
                NominalValue = entity.NominalValue,
                ObjectID = entity.ObjectID,
                ParameterType = entity.ParameterType,
                SynchronizationVersion = entity.SynchronizationVersion,
                AutocadUnit = entity.AutocadUnit,
                RennetorUnit = entity.RennetorUnit
            };
            double value;
            // IsSelectableForTransfer is true only when RennetorExpression is a plain number. This
            // parse uses the current culture. For example, "12.5" gives true, while an expression
            // such as "d1*2", an empty string or null gives false.
            result.IsSelectableForTransfer = double.TryParse(entity.RennetorExpression, out value);

            return(result);
        }

        /// <summary>
        /// names and values are parallel arrays. The loop runs over names.Length, so values must
        /// have at least as many elements, or an IndexOutOfRangeException is thrown. Each value
        /// must parse as a number in the invariant culture, or double.Parse throws a
        /// FormatException. For example, "3.14159265" gives RoundedExpression 3.1416, written with
        /// the current culture's decimal separator. Math.Round uses to-even rounding at the
        /// midpoint.
        /// </summary>
        public List<IParameterEntity> ToParameterEntityList(string[] names, string[] values)
        {
            var result = new List<IParameterEntity>();
            if (names != null && values != null && names.Count() > 0 && values.Count() > 0)
            {
                for(int i=0; i<names.Length; i++)
                {
                    // The same value is used as both the Rennetor and the AutoCAD expression. Only
                    // the display copy is rounded.
                    result.Add(new ConstraintParameter()
                    {
                        Name = names[i],
                        RennetorExpression = values[i],
                        AutocadExpression = values[i],
                        RoundedExpression = Math.Round(double.Parse(values[i], CultureInfo.InvariantCulture),4).ToString()
                    });
                }
            }
           // If either array is null or empty, an empty list is returned and nothing is parsed.
           return(result);
        }

        /// <summary>
        /// Updates are keyed by Name, so a duplicate or null name makes ToDictionary throw. An
        /// update is rewritten only when a current parameter with the same name has one of the four
        /// handled units and the update's AutocadExpression is non-empty. All other updates come
        /// back unchanged. A current parameter whose AutocadUnit is null makes ToUpperInvariant
        /// throw.
        /// </summary>
        public List<IParameterEntity> ToAutocadExpression(
            IEnumerable<IParameterEntity> current,
            IEnumerable<IParameterEntity> updates)
        {
            var updatesDictionary = updates.ToDictionary(x => x.Name, x => x);
            // The converter is used only by the degrees-minutes-seconds and surveyor's-units
            // passes.
            MeasurementUnitConverter muc = new MeasurementUnitConverter();
            // "Gradians"
            var gradians = current.Where(x => x.AutocadUnit.ToUpperInvariant().Equals("GRADIANS")).Select(x => x);
            // ToList fixes the matches before the lambda mutates the update objects. The current
            // parameters themselves are never modified.
            gradians.ToList().ForEach(x =>
            {
                if (updatesDictionary.ContainsKey(x.Name) &&
                    (!string.IsNullOrEmpty(updatesDictionary[x.Name].AutocadExpression)))
                {
                    // The new value is taken from RennetorExpression with a unit suffix added, so
                    // 50 becomes "50g".
                    updatesDictionary[x.Name].AutocadExpression =
                        string.Format(CultureInfo.InvariantCulture, "{0}g", updatesDictionary[x.Name].RennetorExpression);
                }
            });

            // "Radians"
            var radians = current.Where(x => x.AutocadUnit.ToUpperInvariant().Equals("RADIANS")).Select(x => x);
            // Adds the radian suffix to the Rennetor value, so 1.5708 becomes "1.5708r".
            radians.ToList().ForEach(x =>
            {
                if (updatesDictionary.ContainsKey(x.Name) &&
                    (!string.IsNullOrEmpty(updatesDictionary[x.Name].AutocadExpression)))
                {
                    updatesDictionary[x.Name].AutocadExpression =
                        string.Format(CultureInfo.InvariantCulture, "{0}r", updatesDictionary[x.Name].RennetorExpression);
                }
            });

            // "Degrees Minutes Seconds"
            var dms = current.Where(x => x.AutocadUnit.ToUpperInvariant().Equals("DEGREES-MINUTES-SECONDS")).Select(x => x);
            // The whole expression is replaced by the converter's rendering of the Rennetor value.
            // No prefix or suffix is kept.
            dms.ToList().ForEach(x =>
            {
                if (updatesDictionary.ContainsKey(x.Name) &&
                    (!string.IsNullOrEmpty(updatesDictionary[x.Name].AutocadExpression)))
                {
                    updatesDictionary[x.Name].AutocadExpression =
                        muc.ConvertToDegreesMinutesSeconds(updatesDictionary[x.Name].RennetorExpression);
                }
            });

            // "Surveyors Units"
            var surveyorsUnits = current.Where(x => x.AutocadUnit.ToUpperInvariant().Equals("SURVEYORS UNITS")).Select(x => x);
            // Converts the value to degrees-minutes-seconds, then copies bearing letters from the
            // current expression. For example, a current "N…E" bearing gives "N" + converted +
            // "E".
            surveyorsUnits.ToList().ForEach(x =>
                {
                    if (updatesDictionary.ContainsKey(x.Name) &&
                        (!string.IsNullOrEmpty(updatesDictionary[x.Name].AutocadExpression)))
                    {
                        updatesDictionary[x.Name].AutocadExpression =
                            muc.ConvertToDegreesMinutesSeconds(updatesDictionary[x.Name].RennetorExpression);
                        // The leading letter is read from the current parameter's
                        // AutocadExpression, not from the update. At most one of N, W, E or S is
                        // prepended, and if the expression starts with none of them, no prefix is
                        // added. A null current expression throws here.
                        if (x.AutocadExpression.ToUpperInvariant().StartsWith("N", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "N{0}", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().StartsWith("W", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "W{0}", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().StartsWith("E", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "E{0}", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().StartsWith("S", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "S{0}", updatesDictionary[x.Name].AutocadExpression);
                        }

                        // The suffix check runs independently of the prefix check. It appends at
                        // most one letter, to the string that already has any prefix.
                        if (x.AutocadExpression.ToUpperInvariant().EndsWith("N", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "{0}N", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().EndsWith("W", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "{0}W", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().EndsWith("E", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "{0}E", updatesDictionary[x.Name].AutocadExpression);
                        }
                        else if (x.AutocadExpression.ToUpperInvariant().EndsWith("S", StringComparison.Ordinal))
                        {
                            updatesDictionary[x.Name].AutocadExpression =
                                string.Format(
                                    CultureInfo.InvariantCulture, "{0}S", updatesDictionary[x.Name].AutocadExpression);
                        }
                    }
                });

            // Returns every update, rewritten or not, in the dictionary's enumeration order.
            return(updatesDictionary.Values.ToList());
        }
    }
}
