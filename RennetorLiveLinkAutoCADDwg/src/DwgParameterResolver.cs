/*
 * Reads named parameters from a drawing's associative network and writes changed expressions back
 * into it. GetConstraintParameters gathers user variables and the variables behind explicit
 * angular and linear constraints, then records their handles and object ids in the two lookups
 * taken from the service builder. It merges these lists, sorts them and flags tagged entries.
 * SetParameterExpressions calls GetConstraintParameters again to get the current list, matches
 * incoming entities to it by name, writes the AutoCAD expression of each differing one into its
 * variable, and stores any unmatched incoming names in ParamNotFound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Rennetor.LiveLink.AutoCAD.Core;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Autodesk.AutoCAD.ApplicationServices.Core;
using System.Text;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    public class DwgParameterResolver
    {
        private readonly string _LinearUnit;

        private readonly ISynchronizationTagger _SynchronizationTagger;

        private readonly IDwgUnitResolver _DwgUnitResolver;

        private readonly IMeasurementUnitConverter _MeasurementUnitConverter;

        private readonly Database _Database;

        private readonly IParameterEntityConverter _ParameterEntityConverter;

        private readonly IUnitsConverter _UnitsConverter;

        private readonly IDwgServiceBuilder _Builder;

        /// <summary>
        /// Maps a parameter's handle string to its AutoCAD Handle; entries are only ever added, and
        /// an existing key keeps its first value.
        /// </summary>
        private IDictionary<String, Handle> _HandleLookup;

        private IDictionary<String, ObjectId> _ObjectIdLookup;

        /// <summary>
        /// Reset to empty at the start of each SetParameterExpressions call, and filled only when
        /// incoming names are missing from the drawing.
        /// </summary>
        public String ParamNotFound { get; private set; }

        public DwgParameterResolver(Database database, IDwgServiceBuilder dwgservicebuilder)
        {
            this._Database = database;
            this._Builder = dwgservicebuilder;
            this._SynchronizationTagger = this._Builder.CreateSynchronizationTagger();
            this._DwgUnitResolver = this._Builder.CreateDwgUnitResolver();
            this._MeasurementUnitConverter = this._Builder.CreateMeasurementUnitConverter();
            this._ParameterEntityConverter = this._Builder.CreateParameterEntityConverter();
            this._UnitsConverter = this._Builder.CreateUnitsConverter();

            this._HandleLookup = this._Builder.HandleLookup;
            this._ObjectIdLookup = this._Builder.ObjectIdLookup;

            // The linear unit is read once here, whereas the angular unit is re-read from Aunits
            // on every GetConstraintParameters call.
            this._LinearUnit = this._DwgUnitResolver.GetAutoCadLinearUnit();
        }

        /// <summary>
        /// Returns null rather than an empty sequence when the drawing has no associative network,
        /// and SetParameterExpressions treats that as failure. Otherwise returns explicit
        /// parameters plus user parameters whose names aren't already present, sorted by type then
        /// name.
        /// </summary>
        public IEnumerable<IParameterEntity> GetConstraintParameters()
        {
            IEnumerable<IParameterEntity> parameters = default(IEnumerable<IParameterEntity>);
            var tempList = default(List<IAutocadParameterEntity>);

            if (!this._Database.HasAssociativeNetwork())
            {
                return parameters;
            }

            string autocadAngularUnit = this._MeasurementUnitConverter.GetAutocadAngularUnit(this._Database.Aunits);

            this._Database.UsingAssociativeNetwork((transaction, associativeNetwork) =>
            {
                RXClass assocVariableRxObject = RXObject.GetClass(typeof(AssocVariable));

                List<AssocVariable> allconstraints = this.GetAssocVariables(transaction, associativeNetwork, assocVariableRxObject);

                List<IAutocadParameterEntity> userParameters = this.GetAllUserParameters(this._LinearUnit, allconstraints);
                // User parameters reach the lookups first; because AddToLookups skips existing
                // keys, their entries win over explicit ones that share a handle or id.
                this.AddToLookups(userParameters);

                RXClass assoc2dConstraintGroupRxObject = RXObject.GetClass((typeof(Assoc2dConstraintGroup)));

                var assoc2dConstraintGroups = associativeNetwork.Cast<ObjectId>().Where((objid) => objid.ObjectClass.IsDerivedFrom(assoc2dConstraintGroupRxObject)).Select((objid) => transaction.GetObject(objid, OpenMode.ForRead) as Assoc2dConstraintGroup).ToList();

                // Only explicit constraints from every 2D constraint group are kept; the other
                // constraint kinds drop out here.
                var explicitConstraints = assoc2dConstraintGroups.SelectMany(x => x.Constraints).OfType<ExplicitConstraint>().ToList();

                tempList = new List<IAutocadParameterEntity>();

                var angularParameters = this.GetExplicitParameters(autocadAngularUnit, transaction, explicitConstraints, true/*IsAngularConstraintl*/);
                this.AddToLookups(angularParameters);
                if (angularParameters != null && angularParameters.Count() > 0)
                {
                    tempList.AddRange(angularParameters);
                }

                var linearParameters = this.GetExplicitParameters(this._LinearUnit, transaction, explicitConstraints, false/*IsAngularConstraintl*/);
                this.AddToLookups(linearParameters);
                if (linearParameters != null && linearParameters.Count() > 0)
                {
                    tempList.AddRange(linearParameters);
                }

                double temp;
                // Marks explicit parameters with a plain numeric expression as selectable, e.g.
                // "12.5" parses and is selectable while "d1+3" does not and stays unselectable.
                // TryParse uses the current culture.
                tempList.Where(x => Double.TryParse(x.RennetorExpression, out temp)).ToList().ForEach(x => x.IsSelectableForTransfer = true);

                // ToDictionary needs unique names in both lists; a duplicate name throws
                // ArgumentException. A user parameter whose name already exists among the explicit
                // ones is skipped, so the model-parameter entry is kept.
                if (userParameters != null && userParameters.Count() > 0)
                {
                    var parameterLookup = userParameters.ToDictionary(x => x.Name);
                    var currentLookup = tempList.ToDictionary(x => x.Name);

                    foreach (string nameofuserparameter in parameterLookup.Keys)
                    {
                        if (!currentLookup.ContainsKey(nameofuserparameter))
                        {
                            parameterLookup[nameofuserparameter].IsUserParameter = true;
                            parameterLookup[nameofuserparameter].ParameterType = "User Parameter";
                            currentLookup.Add(nameofuserparameter, parameterLookup[nameofuserparameter]);
                            tempList.Add(parameterLookup[nameofuserparameter]);
                        }
                    }
                }

                // With the default string comparer, "Model Parameter" entries sort before "User
                // Parameter" entries, each group then ordered by name.
                tempList = tempList.OrderBy(x => x.ParameterType).ThenBy(x => x.Name).ToList();

                // Select is lazy, so the trailing ToList is what forces the flags to be set on
                // each tagged entry.
                tempList.Where(x => this._SynchronizationTagger.IsEntityTaggedForSynchronization(this._Database, x)).Select(x =>
                {
                    x.IsSelectedForTransfer = true;
                    x.HasSynchronizationTag = true;
                    return x;
                }).ToList();
            });

            parameters = tempList;
            return parameters;
        }

        /// <summary>
        /// Null or empty lists are ignored; duplicate keys are skipped rather than overwritten, so
        /// adding the same parameters twice is harmless.
        /// </summary>
        private void AddToLookups(List<IAutocadParameterEntity> parameters)
        {
            if (parameters != null && parameters.Count() > 0) {
                parameters.ForEach((x) =>
                {
                    if (!this._HandleLookup.ContainsKey(x.Handle))
                    {
                        this._HandleLookup.Add(x.Handle, x.AcadHandle);
                    }
                    if (!this._ObjectIdLookup.ContainsKey(x.ObjectID))
                    {
                        this._ObjectIdLookup.Add(x.ObjectID, x.AcadObjectId);
                    }
                });
            }
        }

        /// <summary>
        /// Walks from each matching constraint to its value dependency id, from the dependency to
        /// the object it depends on, and from there to the variable. The flag selects angle
        /// constraints or all non-angle ones, so two calls with opposite flags split the list
        /// without overlap.
        /// </summary>
        private List<IAutocadParameterEntity> GetExplicitParameters(string unit, Transaction transaction, List<ExplicitConstraint> explicitConstraints, bool isAngularConstraint)
        {
            string rennetorUnit;

            // The dependency class is compared for equality, not with IsDerivedFrom, so only
            // dependencies of exactly the AssocValueDependency class pass.
            var assocValueDependenciesDict = explicitConstraints.Where(x => (isAngularConstraint) ? x is AngleConstraint && x.ValueDependencyId.ObjectClass == RXObject.GetClass(typeof(AssocValueDependency)) : !(x is AngleConstraint) && x.ValueDependencyId.ObjectClass == RXObject.GetClass(typeof(AssocValueDependency))).Select((x) => x.ValueDependencyId).ToList();

            // retrieve all value dependencies
            var assocDependencies = assocValueDependenciesDict.OfType<AssocValueDependency>(transaction, OpenMode.ForRead).Select((x) => x.DependentOnObject).ToList();

            // retrieve all variables
            var assocVariables = assocDependencies.OfType<AssocVariable>(transaction, OpenMode.ForRead).ToList();

            // The flag also picks which conversion turns the AutoCAD unit into the Rennetor unit.
            if (isAngularConstraint)
            {
                rennetorUnit = this._MeasurementUnitConverter.ConvertToRennetorAngularUnit(unit);
            }
            else
            {
                rennetorUnit = this._MeasurementUnitConverter.ConvertToRennetorLengthUnit(unit);
            }

            // Every entry starts unselectable and untagged; GetConstraintParameters later sets
            // those flags from the expression and the synchronization tag.
            var explicitParameters = assocVariables.Select<AssocVariable, AutocadParameterEntity>(x => new AutocadParameterEntity()
            {
                Name = x.Name,
                AutocadExpression = x.Expression,
                RennetorExpression = x.Expression,
                AcadHandle = x.Handle,
                AcadObjectId = x.ObjectId,
                Handle = x.Handle.ToString(),
                ObjectID = x.ObjectId.ToString(),
                AutocadUnit = unit,
                RennetorUnit = rennetorUnit,
                IsSelectableForTransfer = false,
                IsUserParameter = false,
                ParameterType = "Model Parameter",
                HasSynchronizationTag = false
            }).ToList<IAutocadParameterEntity>();

            if (isAngularConstraint)
            {
                // Only angular parameters get their AutoCAD and Rennetor angular units set. Linear
                // ones keep the length units assigned above.
                explicitParameters = this._UnitsConverter.SetAcadAngularUnit(explicitParameters) as List<IAutocadParameterEntity>;
                explicitParameters = this._UnitsConverter.SetRennetorAngularUnit(explicitParameters) as List<IAutocadParameterEntity>;
            }

            return explicitParameters;
        }

        /// <summary>
        /// Takes every variable with a non-blank name and a numeric expression, e.g. "width" =
        /// "250" is included, "height" = "width/2" is not. Variables that also drive constraints
        /// can appear here and are removed by name in GetConstraintParameters.
        /// </summary>
        private List<IAutocadParameterEntity> GetAllUserParameters(string autocadUnit, List<AssocVariable> allconstraints)
        {
            double temp;
            string rennetorLinearUnit = this._MeasurementUnitConverter.ConvertToRennetorLengthUnit(autocadUnit);
            var userParameters = allconstraints.Cast<AssocVariable>().Where(item => !String.IsNullOrWhiteSpace(item.Name)).Where(item => Double.TryParse(item.Expression, out temp)).Select(item => new AutocadParameterEntity()
            {
                Name = item.Name,
                AutocadExpression = item.Expression,
                RennetorExpression = item.Expression,
                AcadHandle = item.Handle,
                AcadObjectId = item.ObjectId,
                Handle = item.Handle.ToString(),
                ObjectID = item.ObjectId.ToString(),
                IsSelectableForTransfer = true,
                IsUserParameter = true,
                ParameterType = "User Parameter",
                AutocadUnit = autocadUnit,
                RennetorUnit = rennetorLinearUnit,
                HasSynchronizationTag = false
            }).ToList<IAutocadParameterEntity>();

            userParameters = this._UnitsConverter.SetRennetorAngularUnit(userParameters) as List<IAutocadParameterEntity>;

            return userParameters;
        }

        /// <summary>
        /// Skips null ids and keeps only ids whose class derives from AssocVariable, so the "as"
        /// cast on each opened object does not yield null for the kept ids.
        /// </summary>
        private List<AssocVariable> GetAssocVariables(Transaction transaction, IEnumerable<ObjectId> associativeNetwork, RXClass assocVariableRxObject)
        {
            var allconstraints = associativeNetwork.Cast<ObjectId>().Where((objid) => objid != ObjectId.Null).Where((objid) => objid.ObjectClass.IsDerivedFrom(assocVariableRxObject)).Select((objid) => transaction.GetObject(objid, OpenMode.ForRead) as AssocVariable).ToList();
            return allconstraints;
        }

        /// <summary>
        /// Returns false when the drawing has no parameters, and false when an AutoCAD exception
        /// occurs while writing any parameter; otherwise true. Names missing from the drawing do
        /// not change the result and are reported only through ParamNotFound.
        /// </summary>
        public bool SetParameterExpressions(IEnumerable<IParameterEntity> constraintparameters)
        {
            bool status = true;
            this.ParamNotFound = string.Empty;

            // Re-reading the drawing here gives the current expressions for comparison and also
            // refreshes the handle and id lookups.
            IEnumerable<IParameterEntity> parameters = this.GetConstraintParameters();

            if (parameters == null || parameters.Count() == 0)
            {
                return false;
            }

            IEnumerable<IAutocadParameterEntity> constraintParameters = this._ParameterEntityConverter.ConvertToAcadParameterEntity(constraintparameters);
            // Incoming names must be unique, or ToDictionary throws ArgumentException.
            Dictionary<string, IAutocadParameterEntity> parameterLookup = constraintParameters.ToDictionary<IAutocadParameterEntity, string, IAutocadParameterEntity>(x => x.Name, x => x);
            string errormessage = string.Empty;
            List<string> parametersNotFound = new List<string>();
            var currentLookup = parameters.ToDictionary(item=> item.Name, item=> item);

            // Missing names are taken from the incoming collection as passed, before any
            // conversion.
            constraintparameters.ToList().ForEach(x => {
                if (!currentLookup.ContainsKey(x.Name))
                {
                    parametersNotFound.Add(x.Name);
                }
            });

            foreach (var item in parameters)
            {
                if(parameterLookup.ContainsKey(item.Name))
                {
                    // Writes only when the incoming expression differs from both the current
                    // expression and its rounded form, e.g. incoming "12.35" against current
                    // "12.3456" with a rounded form of "12.35" causes no write.
                    if (parameterLookup[item.Name].RennetorExpression != item.RennetorExpression && parameterLookup[item.Name].RennetorExpression != item.RoundedExpression)
                    {
                        // Each changed parameter is written in its own model-space write
                        // transaction.
                        this._Database.UsingModelSpaceWrite((transaction, modelspace) =>
                        {
                            ResultBuffer rb = null;
                            AssocVariable assocVariable = null;
                            try
                            {
                                // The cast holds because GetConstraintParameters builds its list
                                // from IAutocadParameterEntity objects.
                                IAutocadParameterEntity param = (IAutocadParameterEntity)item;
                                assocVariable = transaction.GetObject(param.AcadObjectId, OpenMode.ForWrite) as AssocVariable;

                                // The AutoCAD-form expression of the incoming entity is written.
                                // Its Rennetor form is used only for the comparison above.
                                assocVariable.SetExpression(parameterLookup[item.Name].AutocadExpression, string.Empty, true, true, ref errormessage, true);
                                // Evaluating into the buffer and assigning it to Value makes the
                                // stored value match the newly set expression.
                                assocVariable.EvaluateExpression(ref rb);
                                assocVariable.Value = rb;

                            }
                            catch (Autodesk.AutoCAD.Runtime.Exception)
                            {
                                // A failure on one parameter only clears the status; the loop goes
                                // on to the remaining parameters.
                                status = false;
                            }
                            finally
                            {
                                // Both the opened variable and the result buffer are disposed
                                // whether the write succeeded or failed.
                                if (assocVariable != null) { assocVariable.Dispose(); assocVariable = null; }
                                if (rb != null) { rb.Dispose(); rb = null; }
                            }
                        });
                    }
                }
            }

            if (parametersNotFound.Count() > 0)
            {
                this.ParamNotFound = this.SetParametersNotFoundWarning(parametersNotFound);
            }

            return status;
        }

        /// <summary>
        /// For ["d1", "d3"] this yields the fixed prefix followed by "d1, d3" and then two '\0'
        /// characters; an empty list yields an empty string.
        /// </summary>
        private string SetParametersNotFoundWarning(List<string> parametersNotFound)
        {
            StringBuilder param = new StringBuilder();

            if (parametersNotFound.Count > 0)
            {
                param.AppendFormat("The_following_parameters_were_not_found_in_AutoCAD_X#{0}", parametersNotFound[0]);

                if (parametersNotFound.Count > 1)
                {
                    for (int count = 1; count < parametersNotFound.Count; count++)
                    {
                        param.AppendFormat(", {0}", parametersNotFound[count]);

                    }
                }
                // The same '\0' argument fills both {1} placeholders, so exactly two null
                // characters end the message.
                return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}{1}{1}", param, '\0');
            }
            return string.Empty;
        }
    }
}
