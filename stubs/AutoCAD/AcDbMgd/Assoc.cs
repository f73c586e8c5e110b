// Stand-in for AutoCAD's associative framework (AcDbMgd): the network of a space, its variables
// with expressions, 2D constraint groups and the protocol extension that lists subentities.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [Serializable]
    public sealed class AssocNetwork : DBObject
    {
        private readonly ObjectIdCollection _Actions = new ObjectIdCollection();

        public ObjectIdCollection GetActions { get { return _Actions; } }

        public void AddAction(ObjectId actionId, bool isOwnedAction)
        {
            CheckWrite();
            _Actions.Add(actionId);
            if (isOwnedAction)
                actionId.Object.OwnerId = ObjectId;
        }

        /// <summary>The network is kept in the owner's extension dictionary under the given key.</summary>
        public static ObjectId GetInstanceFromObject(ObjectId owner, bool createIfDoesNotExist, bool addToTopLevelNetwork, string dictionaryKey)
        {
            DBObject ownerObject = owner.Object;
            if (ownerObject.ExtensionDictionary.IsNull)
            {
                if (!createIfDoesNotExist)
                    return ObjectId.Null;
                ownerObject.UpgradeOpen();
                ownerObject.CreateExtensionDictionary();
            }
            var dictionary = (DBDictionary)ownerObject.ExtensionDictionary.Object;
            if (dictionary.Contains(dictionaryKey))
                return dictionary.GetAt(dictionaryKey);
            // The addToTopLevelNetwork argument is ignored, so a new network is not added to the
            // database's top-level network as AutoCAD does.
            return createIfDoesNotExist ? dictionary.Put(dictionaryKey, new AssocNetwork()) : ObjectId.Null;
        }
    }

    /// <summary>
    /// A named variable whose expression may use numbers, + - * / ( ), the other variables of its
    /// network, and angles written as 1.5r (radians), 50g (gradians), 45d30'15" or N45d30'E.
    /// Angles evaluate to degrees.
    /// </summary>
    [Serializable]
    public sealed class AssocVariable : DBObject
    {
        private ResultBuffer _Value;

        public string Name { get; private set; }

        public string Expression { get; private set; }

        public ResultBuffer Value
        {
            get { return _Value; }
            set
            {
                CheckWrite();
                _Value = value;
            }
        }

        public void SetName(string newName, bool updateReferencingExpressions)
        {
            CheckWrite();
            // Other expressions that use the old name are not updated, whatever
            // updateReferencingExpressions says, unlike AutoCAD.
            Name = newName;
        }

        public ErrorStatus SetExpression(string newExpression, string evaluatorId, bool checkForCyclicity, bool updateDependentsIfValueChanged, ref string errorMessage, bool silentMode)
        {
            CheckWrite();
            try
            {
                // The expression is only checked by evaluating it once with this evaluator;
                // evaluatorId, checkForCyclicity, updateDependentsIfValueChanged and silentMode
                // are ignored, whereas AutoCAD uses them.
                new Evaluator(this, newExpression, new HashSet<string>()).Run();
            }
            catch (Runtime.Exception e)
            {
                errorMessage = e.Message;
                return e.ErrorStatus;
            }
            Expression = newExpression;
            return ErrorStatus.OK;
        }

        public ErrorStatus EvaluateExpression(ref ResultBuffer evaluatedExpressionValue)
        {
            double value = new Evaluator(this, Expression, new HashSet<string> { Name }).Run();
            evaluatedExpressionValue = new ResultBuffer(new TypedValue(40, value));
            return ErrorStatus.OK;
        }

        private AssocVariable Find(string name)
        {
            if (OwnerId.IsNull || !(OwnerId.Object is AssocNetwork))
                return null;
            return ((AssocNetwork)OwnerId.Object).GetActions.Cast<ObjectId>().Select(x => x.Object).OfType<AssocVariable>()
                .FirstOrDefault(x => string.Equals(x.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private sealed class Evaluator
        {
            /// <summary>
            /// Only numbers, + - * / ( ), variable names and angle literals are tokens, so a
            /// function call such as sin(30) fails here with InvalidInput, since sin is looked up
            /// as a variable, while AutoCAD expressions accept such functions.
            /// </summary>
            private static readonly Regex Token = new Regex(
                @"\G\s*(?:(?<angle>[NS]?\s*\d+(?:\.\d+)?(?:[rg]|d(?:\d+(?:\.\d+)?')?(?:\d+(?:\.\d+)?"")?)\s*[EW]?)(?![\w.])|(?<number>\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|(?<name>[A-Za-z_]\w*)|(?<op>[-+*/()]))",
                RegexOptions.IgnoreCase);

            private readonly AssocVariable _Variable;
            private readonly HashSet<string> _Visiting;
            private readonly List<Match> _Tokens = new List<Match>();
            private int _Position;

            public Evaluator(AssocVariable variable, string expression, HashSet<string> visiting)
            {
                _Variable = variable;
                _Visiting = visiting;
                int at = 0;
                expression = expression ?? string.Empty;
                while (at < expression.Length && expression.Substring(at).Trim().Length > 0)
                {
                    Match match = Token.Match(expression, at);
                    if (!match.Success)
                        throw new Runtime.Exception(ErrorStatus.InvalidInput);
                    _Tokens.Add(match);
                    at += match.Length;
                }
            }

            public double Run()
            {
                double value = Sum();
                if (_Position != _Tokens.Count)
                    throw new Runtime.Exception(ErrorStatus.InvalidInput);
                return value;
            }

            private string Operator { get { return _Position < _Tokens.Count ? _Tokens[_Position].Groups["op"].Value : string.Empty; } }

            private double Sum()
            {
                double value = Product();
                while (Operator == "+" || Operator == "-")
                    value = _Tokens[_Position++].Groups["op"].Value == "+" ? value + Product() : value - Product();
                return value;
            }

            private double Product()
            {
                double value = Factor();
                while (Operator == "*" || Operator == "/")
                    value = _Tokens[_Position++].Groups["op"].Value == "*" ? value * Factor() : value / Factor();
                return value;
            }

            private double Factor()
            {
                if (_Position >= _Tokens.Count)
                    throw new Runtime.Exception(ErrorStatus.InvalidInput);
                Match token = _Tokens[_Position++];
                switch (token.Groups["op"].Value)
                {
                    case "-": return -Factor();
                    case "+": return Factor();
                    case "(":
                        double inner = Sum();
                        if (Operator != ")")
                            throw new Runtime.Exception(ErrorStatus.InvalidInput);
                        _Position++;
                        return inner;
                    case "":
                        break;
                    default:
                        throw new Runtime.Exception(ErrorStatus.InvalidInput);
                }
                if (token.Groups["number"].Success)
                    return double.Parse(token.Groups["number"].Value, CultureInfo.InvariantCulture);
                if (token.Groups["angle"].Success)
                    return Angle(token.Groups["angle"].Value);
                string name = token.Groups["name"].Value;
                AssocVariable other = _Variable.Find(name);
                if (other == null || !_Visiting.Add(name))
                    throw new Runtime.Exception(ErrorStatus.InvalidInput);
                double value = new Evaluator(other, other.Expression, _Visiting).Run();
                _Visiting.Remove(name);
                return value;
            }

            private static double Angle(string text)
            {
                // N, S, E and W are skipped before the number is read, so N45d30'E gives 45 +
                // 30/60 = 45.5, the same as 45d30', whereas AutoCAD reads a bearing as measured
                // from north or south toward east or west.
                var parts = Regex.Match(text.ToLowerInvariant(), @"(\d+(?:\.\d+)?)([rgd])?(?:(\d+(?:\.\d+)?)')?(?:(\d+(?:\.\d+)?)"")?");
                double first = double.Parse(parts.Groups[1].Value, CultureInfo.InvariantCulture);
                switch (parts.Groups[2].Value)
                {
                    case "r": return first * 180 / Math.PI;
                    case "g": return first * 0.9;
                }
                double minutes = parts.Groups[3].Success ? double.Parse(parts.Groups[3].Value, CultureInfo.InvariantCulture) : 0;
                double seconds = parts.Groups[4].Success ? double.Parse(parts.Groups[4].Value, CultureInfo.InvariantCulture) : 0;
                return first + minutes / 60 + seconds / 3600;
            }
        }
    }

    [Serializable]
    public class GeomConstraint
    {
    }

    [Serializable]
    public class ExplicitConstraint : GeomConstraint
    {
        public ObjectId ValueDependencyId { get; set; }
    }

    [Serializable]
    public class DistanceConstraint : ExplicitConstraint
    {
    }

    [Serializable]
    public class AngleConstraint : ExplicitConstraint
    {
    }

    [Serializable]
    public sealed class Assoc2dConstraintGroup : DBObject
    {
        private readonly List<GeomConstraint> _Constraints = new List<GeomConstraint>();

        public GeomConstraint[] Constraints { get { return _Constraints.ToArray(); } }

        public void AddConstraint(GeomConstraint constraint)
        {
            CheckWrite();
            _Constraints.Add(constraint);
        }
    }

    [Serializable]
    public sealed class AssocValueDependency : DBObject
    {
        public ObjectId DependentOnObject { get; set; }
    }

    /// <summary>Lists the faces or edges of a solid or surface.</summary>
    [Serializable]
    public sealed class AssocPersSubentityIdPE : RXObject
    {
        internal static readonly AssocPersSubentityIdPE Instance = new AssocPersSubentityIdPE();

        public SubentityId[] GetAllSubentities(Entity entity, SubentityType subentityType)
        {
            return entity.GetSubentities(subentityType);
        }
    }
}
