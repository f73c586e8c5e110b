// Stand-in for the solver server (not to be had here): the API calls whose answer is computed
// from what the model holds rather than read back as it was set. Parameters and variables are
// evaluated as plain arithmetic (Expressions.cs); a study's run records, for its solutions, the
// parameter values of its sweep (it solves no physics); a global evaluation, a point evaluation
// (at the vertices of block and point features) and an interpolation (at given coordinates)
// evaluate their expression for each recorded parameter value into their table; an image export
// writes a blank picture of the asked size, as no renderer draws here. What cannot be computed
// this way is answered with an error.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using VelteLix;

namespace RennetorServer
{
    public static class Computations
    {
        /// <summary>Answers the call when it is computed here; otherwise the store answers it.</summary>
        public static bool TryCall(ModelStore store, ModelNode node, string method, object[] args, out object result, out bool changed)
        {
            changed = false;
            result = null;
            Type type = node.Interface;
            ModelNode model = node.Model;
            string name = args.Length > 0 ? args[0] as string : null;
            if (typeof(ParamBase).IsAssignableFrom(type))
            {
                if (method == "set" && args.Length >= 2 && args[1] is string)
                    Expression.Check((string)args[1]);
                else if (method == "evaluate" && name != null)
                    return Answer(out result, new Scope(model, type == typeof(ModelParam)).Value(name).Value);
                else if (method == "evaluateUnit" && name != null)
                    return Answer(out result, new Scope(model, type == typeof(ModelParam)).Value(name).UnitText);
                return false;
            }
            if (node.IsList && method == "uniquetag" && name != null)
            {
                int n = 1;
                while (node.Members.Any(m => m.Tag == name + n))
                    n++;
                return Answer(out result, name + n);
            }
            if (node.IsList && method == "create" && type == typeof(StudyFeatureList))
            {
                // A study step starts with an empty (auxiliary) parameter sweep.
                var step = (ModelNode)store.CallStored(node, method, args, out changed);
                step.Properties["pname"] = new string[0];
                step.Properties["plistarr"] = new string[0];
                return Answer(out result, step);
            }
            object[] first;
            if (node.IsList && method == "create" && FirstChild.TryGetValue(type, out first))
            {
                // What the server gives a new node: a mesh its size feature, a material its basic
                // property group, an evaluation a new table, a plot group an empty title.
                var created = (ModelNode)store.CallStored(node, method, args, out changed);
                if (first.Length == 2)
                    created.Properties[(string)first[0]] = first[1];
                else
                {
                    bool ignored;
                    var list = (ModelNode)store.CallStored(created, (string)first[0], new object[0], out ignored);
                    store.CallStored(list, "create", first.Skip(1).ToArray(), out ignored);
                }
                return Answer(out result, created);
            }
            switch (method)
            {
                case "name":
                    if (args.Length == 0 && !node.Properties.ContainsKey("@name"))
                        return Answer(out result, node.Tag);
                    return false;
                case "scope":
                    object component;
                    return Answer(out result, node.Properties.TryGetValue("@model", out component) ? component : "global");
                case "getValueType":
                    object value;
                    if (name == null || !node.Properties.TryGetValue(name, out value))
                        throw new CommandException("Unknown property: " + name);
                    Type t = value.GetType();
                    string kind = t.IsArray ? t.GetElementType().Name : t.Name;
                    kind = kind == "Int32" ? "Int" : kind == "Boolean" ? "Boolean" : kind;
                    return Answer(out result, kind + (t.IsArray ? "Array" : ""));
                case "getSDim":
                    return Answer(out result, SpaceDimension(model, node));
                case "getNVertices":
                    return Answer(out result, Vertices(node).Count);
            }
            if (type == typeof(SolverSequence))
                return Solution(store, node, method, out result, ref changed);
            // A computed solution is split by its sweep's parameters (what the ribbon reads as a sweep).
            if (type == typeof(SolutionInfo) && method == "getSplitLevelNames")
                return Answer(out result, node.Parent.Properties.ContainsKey("@solved") ? node.Parent.Properties["@pnames"] : new string[0]);
            if (type == typeof(Study) && method == "run")
            {
                foreach (ModelNode sol in Members(model, "sol").Where(s => s.Type == node.Tag))
                    Solve(sol);
                result = store.CallStored(node, method, args, out changed);
                return true;
            }
            if (type == typeof(ExportFeature) && method == "run")
            {
                WriteImage(node);
                return Answer(out result, null);
            }
            if (type == typeof(NumericalFeature) && (method == "setResult" || method == "getData"))
                return Answer(out result, Evaluate(model, node, method == "getData"));
            if (type == typeof(TableFeature))
            {
                object real;
                double[][] rows = node.Properties.TryGetValue("@real", out real) ? (double[][])real : new double[0][];
                switch (method)
                {
                    case "getNRows":
                        return Answer(out result, rows.Length);
                    case "getReal":
                        return Answer(out result, rows);
                    case "getRealRow":
                        return Answer(out result, rows[(int)args[0]]);
                    case "getColumnHeaders":
                        object headers;
                        return Answer(out result, node.Properties.TryGetValue("@columnHeaders", out headers) ? headers : new string[0]);
                    case "clearTableData":
                        changed = node.Properties.Remove("@real");
                        return Answer(out result, null);
                }
            }
            if (args.Length == 0 && method != "run" && method != "clear" && method != "save"
                && AllMethods(type).Any(m => m.Name == method && m.GetParameters().Length == 0 && m.ReturnType == typeof(void)))
            {
                // An action without arguments (selection().all(), ...) is recorded.
                changed = true;
                node.Properties["@" + method] = true;
                return Answer(out result, null);
            }
            return false;
        }

        private static readonly Dictionary<Type, object[]> FirstChild = new Dictionary<Type, object[]>
        {
            { typeof(MeshList), new object[] { "feature", "size", "Size" } },
            { typeof(MaterialList), new object[] { "propertyGroup", "def", "def" } },
            { typeof(NumericalFeatureList), new object[] { "table", "new" } },
            { typeof(Results), new object[] { "title", "" } },
        };

        private static bool Answer(out object result, object value)
        {
            result = value;
            return true;
        }

        private static IEnumerable<System.Reflection.MethodInfo> AllMethods(Type type)
        {
            return new[] { type }.Concat(type.GetInterfaces()).SelectMany(i => i.GetMethods());
        }

        /// <summary>The members of the model's list (sol, study, func ...), or of the results' list (dataset, table ...).</summary>
        private static IEnumerable<ModelNode> Members(ModelNode model, string list, bool results = false)
        {
            ModelNode owner = model;
            if (results && !model.Accessors.TryGetValue("result", out owner))
                return new ModelNode[0];
            ModelNode node;
            return owner.Accessors.TryGetValue(list, out node) ? node.Members : new List<ModelNode>();
        }

        private static ModelNode Member(ModelNode model, string list, string tag, bool results = false)
        {
            ModelNode member = Members(model, list, results).FirstOrDefault(m => m.Tag == tag);
            if (member == null)
                throw new CommandException("Unknown tag: " + tag);
            return member;
        }

        private static string Text(ModelNode node, string property)
        {
            object value;
            if (!node.Properties.TryGetValue(property, out value))
                throw new CommandException("Unknown property: " + property + " of " + node.Tag);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static string[] Texts(ModelNode node, string property)
        {
            object value;
            if (!node.Properties.TryGetValue(property, out value))
                return null;
            return value is string[] ? (string[])value : new[] { Convert.ToString(value, CultureInfo.InvariantCulture) };
        }

        /// <summary>A geometry's space dimension is what it was created with; a mesh's is its geometry's, a plot group's its own.</summary>
        private static int SpaceDimension(ModelNode model, ModelNode node)
        {
            string created = node.Interface == typeof(MeshSequence) ? Member(model, "geom", node.Type).Type : node.Type;
            string digits = new string((created ?? "").Where(char.IsDigit).ToArray());
            if (digits.Length == 0)
                throw new CommandException("No space dimension for " + node.Tag);
            return int.Parse(digits);
        }

        /// <summary>The vertices of a geometry's block (8 corners from pos and size) and point features, in feature order.</summary>
        private static List<double[]> Vertices(ModelNode geom, Scope scope = null)
        {
            scope = scope ?? new Scope(geom.Model, true);
            Func<ModelNode, string, double[]> coordinates = (f, p) =>
            {
                string[] values = Texts(f, p) ?? new[] { "0" };
                return Enumerable.Range(0, 3).Select(i => scope.Evaluate(values[Math.Min(i, values.Length - 1)]).Value).ToArray();
            };
            var vertices = new List<double[]>();
            ModelNode features;
            foreach (ModelNode feature in geom.Accessors.TryGetValue("feature", out features) ? features.Members : new List<ModelNode>())
            {
                if (feature.Type == "Union")
                    continue;
                if (feature.Type == "Point")
                    vertices.Add(coordinates(feature, "p"));
                else if (feature.Type == "Block")
                {
                    double[] pos = coordinates(feature, "pos"), size = coordinates(feature, "size");
                    for (int i = 0; i < 8; i++)
                        vertices.Add(Enumerable.Range(0, 3).Select(d => pos[d] + ((i >> d & 1) == 1 ? size[d] : 0)).ToArray());
                }
                else
                    throw new CommandException("The vertices of a " + feature.Type + " feature are not computed here");
            }
            return vertices;
        }

        /// <summary>
        /// Records what the solution was computed for: the values of its study's parametric sweep
        /// (the lists of its parameters taken together), or a single solution.
        /// </summary>
        private static void Solve(ModelNode sol)
        {
            ModelNode study = Member(sol.Model, "study", sol.Type);
            var scope = new Scope(sol.Model, true);
            ModelNode features;
            List<ModelNode> steps = study.Accessors.TryGetValue("feature", out features) ? features.Members : new List<ModelNode>();
            ModelNode sweep = steps.FirstOrDefault(f => f.Type == "Parametric");
            string[] names = sweep == null ? new string[0] : Texts(sweep, "pname") ?? new string[0];
            string[] lists = sweep == null ? new string[0] : Texts(sweep, "plistarr") ?? new string[0];
            if (names.Length != lists.Length)
                throw new CommandException("Each swept parameter needs a list of values");
            double[][] columns = lists.Select(l => ValueList(scope, l)).ToArray();
            if (columns.Any(c => c.Length != columns[0].Length))
                throw new CommandException("The parameter value lists must have the same length");
            int n = columns.Length == 0 ? 1 : columns[0].Length;
            sol.Properties["@solved"] = sweep != null ? "Parametric" : steps.Count > 0 ? steps[0].Type : "Stationary";
            sol.Properties["@pnames"] = names;
            sol.Properties["@pvals"] = Enumerable.Range(0, n).Select(i => columns.Select(c => c[i]).ToArray()).ToArray();
        }

        /// <summary>Values separated by spaces or commas, or range(start,step,stop).</summary>
        private static double[] ValueList(Scope scope, string list)
        {
            list = list.Trim();
            if (list.StartsWith("range(") && list.EndsWith(")"))
            {
                double[] r = list.Substring(6, list.Length - 7).Split(',').Select(s => scope.Evaluate(s).Value).ToArray();
                if (r.Length != 3 || r[1] == 0)
                    throw new ExpressionException("Invalid range", list);
                var values = new List<double>();
                for (double v = r[0]; r[1] > 0 ? v <= r[2] + 1e-12 * Math.Abs(r[2]) : v >= r[2]; v += r[1])
                    values.Add(v);
                return values.ToArray();
            }
            return list.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).Select(s => scope.Evaluate(s).Value).ToArray();
        }

        private static bool Solution(ModelStore store, ModelNode sol, string method, out object result, ref bool changed)
        {
            object solved;
            bool done = sol.Properties.TryGetValue("@solved", out solved);
            switch (method)
            {
                case "run":
                    Solve(sol);
                    result = store.CallStored(sol, method, new object[0], out changed);
                    return true;
                case "getType":
                    return Answer(out result, done ? solved : "None");
                case "isRealPVals":
                    return Answer(out result, true);
                case "getParamNames":
                    return Answer(out result, new string[0]); // A sweep inside one solution: no outer parameters.
                case "getParamVals":
                    return Answer(out result, new double[0]);
                case "getPVals":
                case "getPValsImag":
                    if (!done)
                        throw new CommandException("The solution " + sol.Tag + " has not been computed");
                    var rows = (double[][])sol.Properties["@pvals"];
                    return Answer(out result, rows.Select(r => r.Length == 0 || method == "getPValsImag" ? 0 : r[0]).ToArray());
            }
            result = null;
            return false;
        }

        /// <summary>
        /// A numerical feature's expressions for each parameter value of its data set's solution:
        /// a global evaluation as is, a point evaluation at the selected vertices of the data set's
        /// geometry, an interpolation at the coordinates given (getData: the values of one solution).
        /// </summary>
        private static object Evaluate(ModelNode model, ModelNode numerical, bool data)
        {
            ModelNode dataset = Member(model, "dataset", Text(numerical, "data"), true);
            ModelNode sol = Member(model, "sol", Text(dataset, "solution"));
            if (!sol.Properties.ContainsKey("@solved"))
                throw new CommandException("The solution " + sol.Tag + " has not been computed");
            var names = (string[])sol.Properties["@pnames"];
            var combos = (double[][])sol.Properties["@pvals"];
            string[] exprs = Texts(numerical, "expr");
            if (exprs == null)
                throw new CommandException("No expression to evaluate in " + numerical.Tag);
            List<double[]> points;
            Func<double[], List<double[]>> pointsOf = null;
            string[] axes = { "x", "y", "z" };
            switch (numerical.Type)
            {
                case "EvalGlobal":
                    points = new List<double[]> { new double[0] };
                    break;
                case "EvalPoint":
                    ModelNode selection;
                    object selected;
                    if (!numerical.Accessors.TryGetValue("selection", out selection) || !selection.Properties.TryGetValue("@set", out selected))
                        throw new CommandException("No points selected in " + numerical.Tag);
                    // The vertices where the geometry is for each parameter value.
                    ModelNode geom = Member(model, "geom", Text(dataset, "geom"));
                    points = null;
                    pointsOf = combo =>
                    {
                        List<double[]> vertices = Vertices(geom, new Scope(model, true, names, combo));
                        if (((int[])selected).Any(i => i < 1 || i > vertices.Count))
                            throw new CommandException("No such vertex in the geometry");
                        return ((int[])selected).Select(i => vertices[i - 1]).ToList();
                    };
                    break;
                case "Interp":
                    object coordinates;
                    if (!numerical.Properties.TryGetValue("@interpolationCoordinates", out coordinates))
                        throw new CommandException("No interpolation coordinates in " + numerical.Tag);
                    var c = (double[][])coordinates;
                    points = Enumerable.Range(0, c.Length == 0 ? 0 : c[0].Length).Select(i => c.Select(axis => axis[i]).ToArray()).ToList();
                    break;
                default:
                    throw new CommandException("A " + numerical.Type + " evaluation needs a solved field, which this server does not compute");
            }
            pointsOf = pointsOf ?? (combo => points);
            if (data)
            {
                object outer;
                int index = numerical.Properties.TryGetValue("outersolnum", out outer) ? Convert.ToInt32(outer, CultureInfo.InvariantCulture) - 1 : 0;
                if (index < 0 || index >= combos.Length)
                    throw new CommandException("No solution number " + (index + 1));
                return new[] { pointsOf(combos[index]).Select(p => new Scope(model, false, names, combos[index], axes, p).Evaluate(exprs[0]).Value).ToArray() };
            }
            var headers = names.Concat(pointsOf(combos[0]).First().Select((v, i) => axes[i])).ToList();
            var rows = new List<double[]>();
            Quantity[] last = null;
            foreach (double[] combo in combos)
                foreach (double[] point in pointsOf(combo))
                {
                    var scope = new Scope(model, false, names, combo, axes, point);
                    last = exprs.Select(scope.Evaluate).ToArray();
                    rows.Add(combo.Concat(point).Concat(last.Select(q => q.Value)).ToArray());
                }
            headers.AddRange(exprs.Select((e, i) => last == null || last[i].Dimensionless ? e : e + " (" + last[i].UnitText + ")"));
            object tableTag;
            if (numerical.Properties.TryGetValue("table", out tableTag) && (string)tableTag != "new")
            {
                ModelNode table = Member(model, "table", (string)tableTag, true);
                table.Properties["@columnHeaders"] = headers.ToArray();
                table.Properties["@real"] = rows.ToArray();
            }
            return null;
        }

        /// <summary>An image export: the picture file of the asked size, blank, as no renderer draws here.</summary>
        private static void WriteImage(ModelNode export)
        {
            string file = Text(export, "pngfilename");
            int width = int.Parse(Text(export, "width"), CultureInfo.InvariantCulture);
            int height = int.Parse(Text(export, "height"), CultureInfo.InvariantCulture);
            using (var image = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.White);
                image.Save(file, ImageFormat.Png);
            }
        }

        /// <summary>
        /// The names an expression may use: the swept parameters and coordinates given, the
        /// model's parameters and (unless only parameters are in scope) its variables.
        /// </summary>
        private class Scope
        {
            private readonly ModelNode model;
            private readonly bool parametersOnly;
            private readonly Dictionary<string, double> given = new Dictionary<string, double>();
            private readonly HashSet<string> evaluating = new HashSet<string>();

            public Scope(ModelNode model, bool parametersOnly, string[] names = null, double[] values = null, string[] axes = null, double[] point = null)
            {
                this.model = model;
                this.parametersOnly = parametersOnly;
                for (int i = 0; names != null && i < names.Length; i++)
                    given[names[i]] = values[i];
                for (int i = 0; point != null && i < point.Length; i++)
                    given[axes[i]] = point[i];
            }

            public Quantity Evaluate(string expression)
            {
                return Expression.Evaluate(expression, Value);
            }

            public Quantity Value(string name)
            {
                double value;
                if (given.TryGetValue(name, out value))
                    return Param(name) is Quantity ? Unit(Param(name), value) : new Quantity(value);
                object defined = Definition(name);
                if (defined == null)
                    throw new ExpressionException("Undefined variable " + name, name);
                if (!evaluating.Add(name))
                    throw new ExpressionException("Circular definition of " + name, name);
                try
                {
                    return defined is double ? new Quantity((double)defined) : Evaluate(Convert.ToString(defined, CultureInfo.InvariantCulture));
                }
                finally
                {
                    evaluating.Remove(name);
                }
            }

            /// <summary>A swept parameter keeps the unit of its definition.</summary>
            private Quantity Param(string name)
            {
                object defined = Definition(name);
                return defined is string ? Evaluate((string)defined) : null;
            }

            private static Quantity Unit(Quantity unit, double value)
            {
                return new Quantity(value) { Unit = unit.Unit };
            }

            private object Definition(string name)
            {
                ModelNode parameters;
                object value;
                if (model.Accessors.TryGetValue("param", out parameters) && parameters.Properties.TryGetValue(name, out value))
                    return value;
                if (parametersOnly)
                    return null;
                return Members(model, "variable").Select(v => v.Properties.TryGetValue(name, out value) ? value : null).FirstOrDefault(v => v != null);
            }
        }
    }
}
