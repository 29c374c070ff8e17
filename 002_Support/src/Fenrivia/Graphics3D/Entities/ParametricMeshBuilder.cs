using System;
using System.Globalization;

using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// Builds the triangle mesh of a parametric surface x(u,v), y(u,v), z(u,v), sampled on a grid
    /// of UDensity by VDensity points over the limits of u and v.
    /// </summary>
    /// <remarks>
    /// The expressions take numbers, the two parameters by the names given to SetLimits, pi and
    /// e, the operators + - * / ^ and parentheses, and the functions sin, cos, tan, asin, acos,
    /// atan, sinh, cosh, tanh, exp, log (natural), log10, sqrt, abs, floor and ceiling.
    /// </remarks>
    internal class ParametricMeshBuilder
    {
        internal string uName = "u";
        internal string vName = "v";
        internal double uMin, uMax, vMin, vMax;
        internal Func<double, double, double> xOf, yOf, zOf;
        internal int uDensity = 2;
        internal int vDensity = 2;

        /// <summary>
        /// Names the two parameters and sets their ranges
        /// </summary>
        internal void SetLimits(string u, float u_min, float u_max, string v, float v_min, float v_max)
        {
            uName = u.Trim();
            vName = v.Trim();
            uMin = u_min;
            uMax = u_max;
            vMin = v_min;
            vMax = v_max;
        }

        internal void SetExpressionX(string expression)
        {
            xOf = new Parser(expression, uName, vName).Parse();
        }

        internal void SetExpressionY(string expression)
        {
            yOf = new Parser(expression, uName, vName).Parse();
        }

        internal void SetExpressionZ(string expression)
        {
            zOf = new Parser(expression, uName, vName).Parse();
        }

        /// <summary>
        /// Number of samples along u, at least 2
        /// </summary>
        internal int UDensity
        {
            get { return uDensity; }
            set { uDensity = Math.Max(2, value); }
        }

        /// <summary>
        /// Number of samples along v, at least 2
        /// </summary>
        internal int VDensity
        {
            get { return vDensity; }
            set { vDensity = Math.Max(2, value); }
        }

        /// <summary>
        /// Samples the surface and joins the samples by two triangles per grid cell.
        /// </summary>
        internal TriMeshBase GetVertices()
        {
            if (xOf == null || yOf == null || zOf == null)
                throw new Exception("the expressions of x, y and z must all be set");

            TriMeshBase mesh = new TriMeshBase();
            for (int i = 0; i < uDensity; i++)
            {
                double u = uMin + (uMax - uMin) * i / (uDensity - 1);
                for (int j = 0; j < vDensity; j++)
                {
                    double v = vMin + (vMax - vMin) * j / (vDensity - 1);
                    mesh.AddVertex(new Vector3(xOf(u, v), yOf(u, v), zOf(u, v)));
                }
            }
            // Sample (i, j) is vertex i * vDensity + j.
            for (int i = 0; i + 1 < uDensity; i++)
            {
                for (int j = 0; j + 1 < vDensity; j++)
                {
                    int a = i * vDensity + j;
                    int b = a + vDensity;
                    mesh.AddTriangle(a, b, b + 1);
                    mesh.AddTriangle(a, b + 1, a + 1);
                }
            }
            return mesh;
        }

        /// <summary>
        /// Recursive descent parser that turns an expression into a function of (u, v).
        /// </summary>
        internal class Parser
        {
            internal string text;
            internal int pos;
            internal string uName, vName;

            internal Parser(string text, string uName, string vName)
            {
                this.text = text ?? "";
                this.uName = uName;
                this.vName = vName;
            }

            internal Func<double, double, double> Parse()
            {
                Func<double, double, double> f = ParseSum();
                SkipSpaces();
                if (pos < text.Length)
                    throw new Exception("unexpected '" + text[pos] + "' in expression '" + text + "'");
                return f;
            }

            internal void SkipSpaces()
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
            }

            internal bool Accept(char c)
            {
                SkipSpaces();
                if (pos < text.Length && text[pos] == c)
                {
                    pos++;
                    return true;
                }
                return false;
            }

            internal Func<double, double, double> ParseSum()
            {
                Func<double, double, double> left = ParseProduct();
                while (true)
                {
                    if (Accept('+'))
                    {
                        Func<double, double, double> a = left, b = ParseProduct();
                        left = (u, v) => a(u, v) + b(u, v);
                    }
                    else if (Accept('-'))
                    {
                        Func<double, double, double> a = left, b = ParseProduct();
                        left = (u, v) => a(u, v) - b(u, v);
                    }
                    else
                        return left;
                }
            }

            internal Func<double, double, double> ParseProduct()
            {
                Func<double, double, double> left = ParseUnary();
                while (true)
                {
                    if (Accept('*'))
                    {
                        Func<double, double, double> a = left, b = ParseUnary();
                        left = (u, v) => a(u, v) * b(u, v);
                    }
                    else if (Accept('/'))
                    {
                        Func<double, double, double> a = left, b = ParseUnary();
                        left = (u, v) => a(u, v) / b(u, v);
                    }
                    else
                        return left;
                }
            }

            internal Func<double, double, double> ParseUnary()
            {
                if (Accept('-'))
                {
                    Func<double, double, double> a = ParseUnary();
                    return (u, v) => -a(u, v);
                }
                if (Accept('+'))
                    return ParseUnary();
                return ParsePower();
            }

            internal Func<double, double, double> ParsePower()
            {
                Func<double, double, double> a = ParseAtom();
                if (Accept('^'))
                {
                    // Right associative: 2^3^2 is 2^9.
                    Func<double, double, double> b = ParseUnary();
                    return (u, v) => Math.Pow(a(u, v), b(u, v));
                }
                return a;
            }

            internal Func<double, double, double> ParseAtom()
            {
                SkipSpaces();
                if (Accept('('))
                {
                    Func<double, double, double> inner = ParseSum();
                    if (!Accept(')'))
                        throw new Exception("missing ')' in expression '" + text + "'");
                    return inner;
                }
                if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
                        pos++;
                    if (pos < text.Length && (text[pos] == 'e' || text[pos] == 'E'))
                    {
                        int mark = pos;
                        pos++;
                        if (pos < text.Length && (text[pos] == '+' || text[pos] == '-'))
                            pos++;
                        if (pos < text.Length && char.IsDigit(text[pos]))
                        {
                            while (pos < text.Length && char.IsDigit(text[pos]))
                                pos++;
                        }
                        else
                            pos = mark;
                    }
                    double value = double.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
                    return (u, v) => value;
                }
                if (pos < text.Length && (char.IsLetter(text[pos]) || text[pos] == '_'))
                {
                    int start = pos;
                    while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
                        pos++;
                    string name = text.Substring(start, pos - start);
                    if (name == uName)
                        return (u, v) => u;
                    if (name == vName)
                        return (u, v) => v;
                    switch (name.ToLowerInvariant())
                    {
                        case "pi": return (u, v) => Math.PI;
                        case "e": return (u, v) => Math.E;
                    }
                    Func<double, double> f = Function(name);
                    if (!Accept('('))
                        throw new Exception("unknown name '" + name + "' in expression '" + text + "'");
                    Func<double, double, double> arg = ParseSum();
                    if (!Accept(')'))
                        throw new Exception("missing ')' in expression '" + text + "'");
                    return (u, v) => f(arg(u, v));
                }
                throw new Exception("syntax error in expression '" + text + "'");
            }

            internal Func<double, double> Function(string name)
            {
                switch (name.ToLowerInvariant())
                {
                    case "sin": return Math.Sin;
                    case "cos": return Math.Cos;
                    case "tan": return Math.Tan;
                    case "asin": return Math.Asin;
                    case "acos": return Math.Acos;
                    case "atan": return Math.Atan;
                    case "sinh": return Math.Sinh;
                    case "cosh": return Math.Cosh;
                    case "tanh": return Math.Tanh;
                    case "exp": return Math.Exp;
                    case "log": return Math.Log;
                    case "log10": return Math.Log10;
                    case "sqrt": return Math.Sqrt;
                    case "abs": return Math.Abs;
                    case "floor": return Math.Floor;
                    case "ceiling": return Math.Ceiling;
                }
                throw new Exception("unknown function '" + name + "'");
            }
        }
    }
}
