using System;
using System.Collections.Generic;
using System.Globalization;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;

namespace Support
{
  sealed partial class VoxelVolume
  {
    private Formula function;
    private int vertexCount;

    /// <summary>
    /// Sets the implicit surface f(x, y, z) = 0 and the box it is looked for in. The variable
    /// names are the ones the formula uses for the three axes.
    /// </summary>
    internal void SetSurface(string f_xyz, string x, float x_min, float x_max, string y, float y_min, float y_max, string z, float z_min, float z_max)
    {
      function = new Formula(f_xyz, x, y, z);
      Min = new Vector3(x_min, y_min, z_min);
      Max = new Vector3(x_max, y_max, z_max);
      Center = new Vector3((x_min + x_max) / 2.0, (y_min + y_max) / 2.0, (z_min + z_max) / 2.0);
    }

    /// <summary>
    /// Samples the function on a grid of the given number of points per axis and returns the
    /// triangles of its zero level. Each grid cell is cut into the six tetrahedra of Lookup; the
    /// surface crosses a tetrahedron edge where the function changes sign, and each triangle
    /// faces the side where the function grows. Vertices are not shared between triangles.
    /// </summary>
    internal TriMeshBase GetVertices(int nx, int ny, int nz)
    {
      if (function == null)
        throw new InvalidOperationException("No surface function is set.");
      SizeX = Math.Max(nx, 2);
      SizeY = Math.Max(ny, 2);
      SizeZ = Math.Max(nz, 2);
      Spacing = new Vector3((Max.X - Min.X) / (SizeX - 1), (Max.Y - Min.Y) / (SizeY - 1), (Max.Z - Min.Z) / (SizeZ - 1));
      Densities = new float[SizeX, SizeY, SizeZ];
      for (int i = 0; i < SizeX; i++)
        for (int j = 0; j < SizeY; j++)
          for (int k = 0; k < SizeZ; k++)
            Densities[i, j, k] = (float)function.Evaluate(Min.X + i * Spacing.X, Min.Y + j * Spacing.Y, Min.Z + k * Spacing.Z);

      TriMeshBase mesh = new TriMeshBase();
      vertexCount = 0;
      Vector3[] p = new Vector3[8];
      float[] v = new float[8];
      for (int i = 0; i < SizeX - 1; i++)
        for (int j = 0; j < SizeY - 1; j++)
          for (int k = 0; k < SizeZ - 1; k++)
          {
            for (int c = 0; c < 8; c++)
            {
              int ci = i + Lookup.Corners[c, 0], cj = j + Lookup.Corners[c, 1], ck = k + Lookup.Corners[c, 2];
              p[c] = new Vector3(Min.X + ci * Spacing.X, Min.Y + cj * Spacing.Y, Min.Z + ck * Spacing.Z);
              v[c] = Densities[ci, cj, ck];
            }
            for (int t = 0; t < 6; t++)
              AddTetrahedron(mesh, p, v, Lookup.Tetrahedra[t, 0], Lookup.Tetrahedra[t, 1], Lookup.Tetrahedra[t, 2], Lookup.Tetrahedra[t, 3]);
          }
      return mesh;
    }

    private void AddTetrahedron(TriMeshBase mesh, Vector3[] p, float[] v, int a, int b, int c, int d)
    {
      int[] corner = { a, b, c, d };
      List<int> inside = new List<int>();
      List<int> outside = new List<int>();
      foreach (int n in corner)
      {
        if (v[n] < 0f)
          inside.Add(n);
        else
          outside.Add(n);
      }
      if (inside.Count == 0 || outside.Count == 0)
        return;
      if (inside.Count == 1 || outside.Count == 1)
      {
        // One corner on its own side: the surface cuts its three edges.
        int lone = inside.Count == 1 ? inside[0] : outside[0];
        List<int> rest = inside.Count == 1 ? outside : inside;
        AddTriangle(mesh, Cut(p, v, lone, rest[0]), Cut(p, v, lone, rest[1]), Cut(p, v, lone, rest[2]));
      }
      else
      {
        // Two corners on each side: the surface cuts four edges, a quad split in two.
        Vector3 q0 = Cut(p, v, inside[0], outside[0]);
        Vector3 q1 = Cut(p, v, inside[0], outside[1]);
        Vector3 q2 = Cut(p, v, inside[1], outside[1]);
        Vector3 q3 = Cut(p, v, inside[1], outside[0]);
        AddTriangle(mesh, q0, q1, q2);
        AddTriangle(mesh, q0, q2, q3);
      }
    }

    /// <summary>
    /// Point of the edge between corners a and b where the sampled function is zero.
    /// </summary>
    private Vector3 Cut(Vector3[] p, float[] v, int a, int b)
    {
      double denominator = v[b] - v[a];
      double t = Math.Abs(denominator) < Threshold ? 0.5 : -v[a] / denominator;
      return p[a] + t * (p[b] - p[a]);
    }

    /// <summary>
    /// Adds the triangle, turned so that its normal points where the function grows.
    /// </summary>
    private void AddTriangle(TriMeshBase mesh, Vector3 a, Vector3 b, Vector3 c)
    {
      Vector3 n = (b - a) & (c - a);
      if (n.X == 0.0 && n.Y == 0.0 && n.Z == 0.0)
        return;
      double mx = (a.X + b.X + c.X) / 3.0, my = (a.Y + b.Y + c.Y) / 3.0, mz = (a.Z + b.Z + c.Z) / 3.0;
      double hx = Spacing.X / 2.0, hy = Spacing.Y / 2.0, hz = Spacing.Z / 2.0;
      double gx = hx > 0.0 ? function.Evaluate(mx + hx, my, mz) - function.Evaluate(mx - hx, my, mz) : 0.0;
      double gy = hy > 0.0 ? function.Evaluate(mx, my + hy, mz) - function.Evaluate(mx, my - hy, mz) : 0.0;
      double gz = hz > 0.0 ? function.Evaluate(mx, my, mz + hz) - function.Evaluate(mx, my, mz - hz) : 0.0;
      int first = vertexCount;
      vertexCount += 3;
      mesh.AddVertex(a);
      if (n.X * gx + n.Y * gy + n.Z * gz < 0.0)
      {
        mesh.AddVertex(c);
        mesh.AddVertex(b);
      }
      else
      {
        mesh.AddVertex(b);
        mesh.AddVertex(c);
      }
      mesh.AddTriangle(first, first + 1, first + 2);
    }

    /// <summary>
    /// A formula of three variables: numbers, the variables, pi and e, + - * / ^, parentheses
    /// and the functions sin, cos, tan, asin, acos, atan, sinh, cosh, tanh, sqrt, abs, exp, ln,
    /// log (natural), log10, floor, ceil, and pow, atan2, min, max of two arguments. Numbers use
    /// a period as the decimal sign; names are not case sensitive.
    /// </summary>
    internal sealed class Formula
    {
      private readonly string text;
      private readonly string[] names;
      private readonly Func<double[], double> compiled;
      private int pos;

      internal Formula(string text, string x, string y, string z)
      {
        this.text = text ?? "";
        names = new string[] { x, y, z };
        pos = 0;
        compiled = ParseSum();
        SkipSpaces();
        if (pos < this.text.Length)
          throw Error("unexpected '" + this.text[pos] + "'");
      }

      internal double Evaluate(double x, double y, double z)
      {
        return compiled(new double[] { x, y, z });
      }

      private Func<double[], double> ParseSum()
      {
        Func<double[], double> left = ParseProduct();
        while (true)
        {
          if (Accept('+'))
          {
            Func<double[], double> l = left, r = ParseProduct();
            left = a => l(a) + r(a);
          }
          else if (Accept('-'))
          {
            Func<double[], double> l = left, r = ParseProduct();
            left = a => l(a) - r(a);
          }
          else
            return left;
        }
      }

      private Func<double[], double> ParseProduct()
      {
        Func<double[], double> left = ParseUnary();
        while (true)
        {
          if (Accept('*'))
          {
            Func<double[], double> l = left, r = ParseUnary();
            left = a => l(a) * r(a);
          }
          else if (Accept('/'))
          {
            Func<double[], double> l = left, r = ParseUnary();
            left = a => l(a) / r(a);
          }
          else
            return left;
        }
      }

      private Func<double[], double> ParseUnary()
      {
        if (Accept('-'))
        {
          Func<double[], double> operand = ParseUnary();
          return a => -operand(a);
        }
        if (Accept('+'))
          return ParseUnary();
        return ParsePower();
      }

      /// <summary>
      /// The power binds tighter than a sign and to the right: -2^2 is -4, 2^3^2 is 2^9.
      /// </summary>
      private Func<double[], double> ParsePower()
      {
        Func<double[], double> b = ParseAtom();
        if (Accept('^'))
        {
          Func<double[], double> e = ParseUnary();
          return a => Math.Pow(b(a), e(a));
        }
        return b;
      }

      private Func<double[], double> ParseAtom()
      {
        SkipSpaces();
        if (pos >= text.Length)
          throw Error("unexpected end");
        char ch = text[pos];
        if (Accept('('))
        {
          Func<double[], double> inner = ParseSum();
          Expect(')');
          return inner;
        }
        if (char.IsDigit(ch) || ch == '.')
        {
          int start = pos;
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
          double number = double.Parse(text.Substring(start, pos - start), CultureInfo.InvariantCulture);
          return a => number;
        }
        if (char.IsLetter(ch) || ch == '_')
        {
          int start = pos;
          while (pos < text.Length && (char.IsLetterOrDigit(text[pos]) || text[pos] == '_'))
            pos++;
          string name = text.Substring(start, pos - start);
          for (int i = 0; i < names.Length; i++)
          {
            if (string.Equals(name, names[i], StringComparison.OrdinalIgnoreCase))
            {
              int index = i;
              return a => a[index];
            }
          }
          return ParseName(name.ToLowerInvariant());
        }
        throw Error("unexpected '" + ch + "'");
      }

      private Func<double[], double> ParseName(string name)
      {
        if (name == "pi")
          return a => Math.PI;
        if (name == "e")
          return a => Math.E;
        Expect('(');
        Func<double[], double> x = ParseSum();
        Func<double[], double> y = null;
        if (Accept(','))
          y = ParseSum();
        Expect(')');
        if (y != null)
        {
          switch (name)
          {
            case "pow": return a => Math.Pow(x(a), y(a));
            case "atan2": return a => Math.Atan2(x(a), y(a));
            case "min": return a => Math.Min(x(a), y(a));
            case "max": return a => Math.Max(x(a), y(a));
          }
          throw Error("unknown function " + name + " of two arguments");
        }
        switch (name)
        {
          case "sin": return a => Math.Sin(x(a));
          case "cos": return a => Math.Cos(x(a));
          case "tan": return a => Math.Tan(x(a));
          case "asin": return a => Math.Asin(x(a));
          case "acos": return a => Math.Acos(x(a));
          case "atan": return a => Math.Atan(x(a));
          case "sinh": return a => Math.Sinh(x(a));
          case "cosh": return a => Math.Cosh(x(a));
          case "tanh": return a => Math.Tanh(x(a));
          case "sqrt": return a => Math.Sqrt(x(a));
          case "abs": return a => Math.Abs(x(a));
          case "exp": return a => Math.Exp(x(a));
          case "ln":
          case "log": return a => Math.Log(x(a));
          case "log10": return a => Math.Log10(x(a));
          case "floor": return a => Math.Floor(x(a));
          case "ceil": return a => Math.Ceiling(x(a));
        }
        throw Error("unknown function " + name);
      }

      private void SkipSpaces()
      {
        while (pos < text.Length && char.IsWhiteSpace(text[pos]))
          pos++;
      }

      private bool Accept(char ch)
      {
        SkipSpaces();
        if (pos < text.Length && text[pos] == ch)
        {
          pos++;
          return true;
        }
        return false;
      }

      private void Expect(char ch)
      {
        if (!Accept(ch))
          throw Error("'" + ch + "' expected");
      }

      private FormatException Error(string message)
      {
        return new FormatException("Formula \"" + text + "\": " + message + " at position " + pos);
      }
    }
  }
}
