// Stand-in for the Inventor API: model and user parameters with expressions and units. An
// expression is evaluated in database units (cm, rad): numbers with units, other parameters'
// names, + - * / and parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Inventor
{
    public class Parameter
    {
        internal Document Doc;
        private string _expression;

        public string Name { get; internal set; }
        public string Units { get; internal set; }
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kModelParameterObject; } }
        public object Parent { get { return Doc; } }

        public string Expression
        {
            get { return _expression; }
            set
            {
                UnitsOfMeasure.Evaluate(value, Units, Doc);
                string old = _expression;
                _expression = value;
                if (old != null)
                {
                    Transaction transaction = Doc.App.TransactionManager.Current;
                    if (transaction != null)
                        transaction.Record(() => _expression = old);
                    Doc.Changed();
                }
            }
        }

        public double _Value { get { return UnitsOfMeasure.Evaluate(_expression, Units, Doc); } }
        /// <summary>
        /// This stub gives Value only a getter. Inventor's Parameter.Value can also be set, so code
        /// that assigns Value does not compile against this stub.
        /// </summary>
        public object Value { get { return _Value; } }

        /// <summary>The parameters whose expressions use this one.</summary>
        public ObjectCollection Dependents
        {
            get
            {
                var dependents = new ObjectCollection();
                foreach (Parameter other in Doc.Definition.Parameters.All)
                    if (other != this && Regex.IsMatch(other.Expression, @"\b" + Regex.Escape(Name) + @"\b"))
                        dependents.Add(other);
                return dependents;
            }
        }
    }

    public class ModelParameter : Parameter { }

    public class UserParameter : Parameter
    {
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kUserParameterObject; } }
    }

    public class ParameterList<T> : InvList<T> where T : Parameter, new()
    {
        internal Document Doc;

        public T this[string name]
        {
            get
            {
                T parameter = Items.FirstOrDefault(p => p.Name == name);
                if (parameter == null) throw new ArgumentException("No parameter named " + name);
                return parameter;
            }
        }

        public T AddByExpression(string name, string expression, object unitsSpecifier)
        {
            if (Doc.Definition.Parameters.All.Any(p => p.Name == name))
                throw new ArgumentException("A parameter named " + name + " exists");
            // The units specifier is kept as text, so a UnitsTypeEnum value, which Inventor
            // accepts here, becomes its enum name in this stub. That name is no known unit, so a
            // later bare-number expression throws Unknown unit.
            var parameter = new T { Doc = Doc, Name = name, Units = Convert.ToString(unitsSpecifier) };
            parameter.Expression = expression;
            Items.Add(parameter);
            return parameter;
        }
    }

    public class ModelParameters : ParameterList<ModelParameter> { }

    public class UserParameters : ParameterList<UserParameter> { }

    public class Parameters : InvList<Parameter>
    {
        internal Parameters(Document document)
        {
            ModelParameters = new ModelParameters { Doc = document };
            UserParameters = new UserParameters { Doc = document };
        }

        public ModelParameters ModelParameters { get; private set; }
        public UserParameters UserParameters { get; private set; }
        internal IEnumerable<Parameter> All { get { return ModelParameters.Items.Cast<Parameter>().Concat(UserParameters.Items); } }
    }

    public class UnitsOfMeasure
    {
        private static readonly Dictionary<string, double> Factors = new Dictionary<string, double>
        {
            { "cm", 1 }, { "mm", 0.1 }, { "m", 100 }, { "um", 1e-4 }, { "micron", 1e-4 }, { "in", 2.54 }, { "ft", 30.48 },
            { "yd", 91.44 }, { "mi", 160934.4 }, { "rad", 1 }, { "deg", Math.PI / 180 }, { "ul", 1 }, { "", 1 }
        };

        private static readonly Dictionary<UnitsTypeEnum, string> Names = new Dictionary<UnitsTypeEnum, string>
        {
            { UnitsTypeEnum.kCentimeterLengthUnits, "cm" }, { UnitsTypeEnum.kMillimeterLengthUnits, "mm" },
            { UnitsTypeEnum.kMeterLengthUnits, "m" }, { UnitsTypeEnum.kMicronLengthUnits, "micron" },
            { UnitsTypeEnum.kInchLengthUnits, "in" }, { UnitsTypeEnum.kFootLengthUnits, "ft" },
            { UnitsTypeEnum.kYardLengthUnits, "yd" }, { UnitsTypeEnum.kMileLengthUnits, "mi" },
            { UnitsTypeEnum.kRadianAngleUnits, "rad" }, { UnitsTypeEnum.kDegreeAngleUnits, "deg" }, { UnitsTypeEnum.kUnitlessUnits, "ul" }
        };

        public UnitsTypeEnum LengthUnits { get; set; } = UnitsTypeEnum.kMillimeterLengthUnits;
        public UnitsTypeEnum AngleUnits { get; set; } = UnitsTypeEnum.kDegreeAngleUnits;

        public string GetStringFromType(UnitsTypeEnum unitsType) { return Names[unitsType]; }

        /// <summary>A value in database units, shown in the given units with the system's separator.</summary>
        public string GetStringFromValue(double value, object unitsSpecifier)
        {
            string units = UnitName(unitsSpecifier);
            return (value / Factor(units)).ToString("0.###", CultureInfo.CurrentCulture) + " " + units;
        }

        public string GetPreciseStringFromValue(double value, object unitsSpecifier)
        {
            string units = UnitName(unitsSpecifier);
            return (value / Factor(units)).ToString("R", CultureInfo.CurrentCulture) + " " + units;
        }

        public double ConvertUnits(double value, object fromUnits, object toUnits)
        {
            return value * Factor(UnitName(fromUnits)) / Factor(UnitName(toUnits));
        }

        private static string UnitName(object specifier)
        {
            return specifier is UnitsTypeEnum ? Names[(UnitsTypeEnum)specifier] : Convert.ToString(specifier);
        }

        private static double Factor(string units)
        {
            double factor;
            if (!Factors.TryGetValue(units, out factor))
                throw new ArgumentException("Unknown unit " + units);
            return factor;
        }

        /// <summary>
        /// Evaluates an expression to database units. A bare number takes the parameter's own
        /// units when the expression is a number alone.
        /// </summary>
        internal static double Evaluate(string expression, string units, Document document)
        {
            if (expression == null)
                throw new ArgumentException("Empty expression");
            double plain;
            if (double.TryParse(expression.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out plain))
                return plain * Factor(units);
            // A power such as 2 ^ 3, which Inventor's expressions accept, splits here into lone
            // tokens. Sum stops at the ^, so Evaluate throws Cannot evaluate.
            var tokens = Regex.Matches(expression, @"\d+(\.\d*)?([eE][-+]?\d+)?|[A-Za-z_]\w*|[-+*/()]|\S").Cast<Match>().Select(m => m.Value).ToList();
            int position = 0;
            double result = Sum(tokens, ref position, document);
            if (position != tokens.Count)
                throw new ArgumentException("Cannot evaluate " + expression);
            return result;
        }

        private static double Sum(List<string> tokens, ref int position, Document document)
        {
            double value = Product(tokens, ref position, document);
            while (position < tokens.Count && (tokens[position] == "+" || tokens[position] == "-"))
            {
                string op = tokens[position++];
                double right = Product(tokens, ref position, document);
                value = op == "+" ? value + right : value - right;
            }
            return value;
        }

        private static double Product(List<string> tokens, ref int position, Document document)
        {
            double value = Operand(tokens, ref position, document);
            while (position < tokens.Count && (tokens[position] == "*" || tokens[position] == "/"))
            {
                string op = tokens[position++];
                double right = Operand(tokens, ref position, document);
                value = op == "*" ? value * right : value / right;
            }
            return value;
        }

        private static double Operand(List<string> tokens, ref int position, Document document)
        {
            if (position >= tokens.Count)
                throw new ArgumentException("Incomplete expression");
            string token = tokens[position++];
            if (token == "-")
                return -Operand(tokens, ref position, document);
            if (token == "(")
            {
                double inner = Sum(tokens, ref position, document);
                if (position >= tokens.Count || tokens[position++] != ")")
                    throw new ArgumentException("Missing )");
                return inner;
            }
            double number;
            if (double.TryParse(token, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                if (position < tokens.Count && Factors.ContainsKey(tokens[position]))
                    number *= Factors[tokens[position++]];
                return number;
            }
            // A function name such as sqrt or sin, which Inventor's expressions accept, arrives
            // here as a parameter name. It throws Unknown name unless a parameter has that name.
            Parameter parameter = document.Definition.Parameters.All.FirstOrDefault(p => p.Name == token);
            if (parameter == null)
                throw new ArgumentException("Unknown name " + token);
            return parameter._Value;
        }
    }
}
