// Stand-in for the solver server (not to be had here): plain arithmetic over a model's
// parameters and variables, with units. Numbers, names, + - * / ^, parentheses, a unit in
// brackets after a factor (2[m], L[1/s]), pi and the functions sqrt, exp, log, sin, cos, tan, abs.
// Units are kept as symbols with integer powers and are not converted: m and mm are two units, so
// adding them is an error, as is any name the model does not define.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Rennetor.NData;

namespace RennetorServer
{
    /// <summary>An expression the server cannot parse or evaluate; the client marks the expression.</summary>
    public class ExpressionException : CommandException
    {
        public readonly string Expression;

        public ExpressionException(string message, string expression) : base(message + ": " + expression)
        {
            Expression = expression;
        }

        /// <summary>The message and the expression as the client's exception reads them.</summary>
        public void Describe(NException exception)
        {
            exception.MessageResource = "Error_in_expression";
            var message = new NExceptionMessage { Message = Message };
            message.ParameterPairs.Add(new[] { "Expression", Expression });
            exception.MessageList.Add(message);
        }
    }

    /// <summary>A value with its unit: symbol to power.</summary>
    public class Quantity
    {
        public double Value;
        public SortedDictionary<string, int> Unit = new SortedDictionary<string, int>(StringComparer.Ordinal);

        public Quantity(double value)
        {
            Value = value;
        }

        public bool Dimensionless
        {
            get { return Unit.Count == 0; }
        }

        public string UnitText
        {
            get
            {
                Func<KeyValuePair<string, int>, int, string> term = (u, p) => p == 1 ? u.Key : u.Key + "^" + p;
                string up = string.Join("*", Unit.Where(u => u.Value > 0).Select(u => term(u, u.Value)));
                string down = string.Join("", Unit.Where(u => u.Value < 0).Select(u => "/" + term(u, -u.Value)));
                return up.Length == 0 && down.Length > 0 ? "1" + down : up + down;
            }
        }

        public Quantity Times(Quantity other, int sign)
        {
            var result = new Quantity(sign > 0 ? Value * other.Value : Value / other.Value);
            foreach (var u in Unit)
                result.Unit[u.Key] = u.Value;
            foreach (var u in other.Unit)
            {
                int power = (result.Unit.ContainsKey(u.Key) ? result.Unit[u.Key] : 0) + sign * u.Value;
                if (power == 0)
                    result.Unit.Remove(u.Key);
                else
                    result.Unit[u.Key] = power;
            }
            return result;
        }
    }

    /// <summary>
    /// Evaluates one expression; a name is looked up through the given function, which throws
    /// for a name the model does not define.
    /// </summary>
    public class Expression
    {
        private static readonly Dictionary<string, Func<double, double>> Functions = new Dictionary<string, Func<double, double>>
        {
            { "sqrt", Math.Sqrt }, { "exp", Math.Exp }, { "log", Math.Log }, { "sin", Math.Sin },
            { "cos", Math.Cos }, { "tan", Math.Tan }, { "abs", Math.Abs },
        };

        private readonly string text;
        private readonly Func<string, Quantity> lookup;
        private int pos;

        private Expression(string text, Func<string, Quantity> lookup)
        {
            this.text = text ?? "";
            this.lookup = lookup;
        }

        public static Quantity Evaluate(string text, Func<string, Quantity> lookup)
        {
            var e = new Expression(text, lookup);
            Quantity q = e.Sum();
            e.Skip();
            if (e.pos < e.text.Length)
                throw e.Error("Syntax error");
            return q;
        }

        /// <summary>Checks the syntax only: every name reads as a dimensionless one.</summary>
        public static void Check(string text)
        {
            Evaluate(text, name => new Quantity(1));
        }

        private ExpressionException Error(string message)
        {
            return new ExpressionException(message, text);
        }

        private void Skip()
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                pos++;
        }

        private bool Take(char c)
        {
            Skip();
            if (pos < text.Length && text[pos] == c)
            {
                pos++;
                return true;
            }
            return false;
        }

        private Quantity Sum()
        {
            Quantity left = Product();
            for (;;)
            {
                int sign = Take('+') ? 1 : Take('-') ? -1 : 0;
                if (sign == 0)
                    return left;
                Quantity right = Product();
                if (!left.Dimensionless && !right.Dimensionless && left.UnitText != right.UnitText)
                    throw Error("Inconsistent units " + left.UnitText + " and " + right.UnitText);
                var sum = new Quantity(left.Value + sign * right.Value) { Unit = left.Dimensionless ? right.Unit : left.Unit };
                left = sum;
            }
        }

        private Quantity Product()
        {
            Quantity left = Unary();
            for (;;)
            {
                int sign = Take('*') ? 1 : Take('/') ? -1 : 0;
                if (sign == 0)
                    return left;
                left = left.Times(Unary(), sign);
            }
        }

        private Quantity Unary()
        {
            if (Take('-'))
            {
                Quantity q = Unary();
                q.Value = -q.Value;
                return q;
            }
            Take('+');
            return Power();
        }

        private Quantity Power()
        {
            Quantity q = WithUnit(Primary());
            if (!Take('^'))
                return q;
            Quantity exponent = Unary();
            if (!exponent.Dimensionless)
                throw Error("The exponent must be dimensionless");
            if (!q.Dimensionless && exponent.Value != Math.Round(exponent.Value))
                throw Error("A unit can only be raised to an integer power");
            var result = new Quantity(Math.Pow(q.Value, exponent.Value));
            foreach (var u in q.Unit)
                result.Unit[u.Key] = u.Value * (int)exponent.Value;
            return result;
        }

        private Quantity WithUnit(Quantity q)
        {
            if (!Take('['))
                return q;
            int end = text.IndexOf(']', pos);
            if (end < 0)
                throw Error("Missing ]");
            Quantity unit = Units(text.Substring(pos, end - pos));
            pos = end + 1;
            return q.Times(unit, 1);
        }

        /// <summary>A unit: symbols with powers, * and /, parentheses; "1" is no unit.</summary>
        private Quantity Units(string unit)
        {
            return Evaluate(unit, symbol =>
            {
                var q = new Quantity(1);
                q.Unit[symbol] = 1;
                return q;
            });
        }

        private Quantity Primary()
        {
            Skip();
            if (Take('('))
            {
                Quantity inner = Sum();
                if (!Take(')'))
                    throw Error("Missing )");
                return inner;
            }
            int start = pos;
            if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
            {
                while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                    pos++;
                if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
                {
                    int mark = pos++;
                    if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                        pos++;
                    if (pos < text.Length && char.IsDigit(text[pos]))
                        while (pos < text.Length && char.IsDigit(text[pos]))
                            pos++;
                    else
                        pos = mark;
                }
                double value;
                if (!double.TryParse(text.Substring(start, pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                    throw Error("Invalid number");
                return new Quantity(value);
            }
            while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_' || text[pos] == '.' && pos > start))
                pos++;
            if (pos == start)
                throw Error("Syntax error");
            string name = text.Substring(start, pos - start);
            if (Take('('))
            {
                Func<double, double> function;
                if (!Functions.TryGetValue(name, out function))
                    throw Error("Unknown function " + name);
                Quantity argument = Sum();
                if (!Take(')'))
                    throw Error("Missing )");
                if (!argument.Dimensionless && name != "abs" && name != "sqrt")
                    throw Error("The argument of " + name + " must be dimensionless");
                var result = new Quantity(function(argument.Value));
                foreach (var u in argument.Unit)
                    if (name == "abs")
                        result.Unit[u.Key] = u.Value;
                    else if (u.Value % 2 == 0)
                        result.Unit[u.Key] = u.Value / 2;
                    else
                        throw Error("A unit can only be raised to an integer power");
                return result;
            }
            if (name == "pi")
                return new Quantity(Math.PI);
            return lookup(name);
        }
    }
}
