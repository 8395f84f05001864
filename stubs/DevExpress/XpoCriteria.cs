// Stands in for DevExpress XPO's criteria language, as far as the persistent aliases use it:
// [Member.Path], null, =, Iif(condition, a, b); evaluated in memory on one object.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Data.Filtering
{
    public abstract class CriteriaOperator
    {
        /// <summary>
        /// Reads only bracketed property paths, null, a single = and Iif; XPO's own Parse also
        /// reads And, Or, Not, the other comparison operators, constants and its other functions,
        /// all of which throw FormatException here.
        /// </summary>
        public static CriteriaOperator Parse(string criteria)
        {
            var p = new Parser { text = criteria };
            var result = p.Expr();
            p.Skip();
            if (p.pos < criteria.Length) throw new FormatException("Unexpected text in criteria: " + criteria.Substring(p.pos));
            return result;
        }

        internal abstract object Evaluate(object obj);

        sealed class Null : CriteriaOperator
        {
            internal override object Evaluate(object obj) { return null; }
        }

        sealed class Property : CriteriaOperator
        {
            public string Path;
            internal override object Evaluate(object obj)
            {
                foreach (var name in Path.Split('.'))
                {
                    if (obj == null) return null;
                    var pi = obj.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    if (pi == null) throw new InvalidOperationException("No member " + name + " in " + obj.GetType().Name);
                    obj = pi.GetValue(obj, null);
                }
                return obj;
            }
        }

        sealed class Binary : CriteriaOperator
        {
            public CriteriaOperator L, R;
            /// <summary>
            /// Equals compares the boxed values as they are, so an int and a long holding the same
            /// number differ; XPO's evaluator converts numeric operands before it compares them.
            /// </summary>
            internal override object Evaluate(object obj) { return Equals(L.Evaluate(obj), R.Evaluate(obj)); }
        }

        sealed class Iif : CriteriaOperator
        {
            public List<CriteriaOperator> Args;
            internal override object Evaluate(object obj)
            {
                for (int i = 0; i + 1 < Args.Count; i += 2)
                    if (Equals(Args[i].Evaluate(obj), true)) return Args[i + 1].Evaluate(obj);
                return Args[Args.Count - 1].Evaluate(obj);
            }
        }

        class Parser
        {
            public string text; public int pos;
            public void Skip() { while (pos < text.Length && char.IsWhiteSpace(text[pos])) pos++; }
            bool Take(string s)
            {
                Skip();
                if (string.Compare(text, pos, s, 0, s.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
                pos += s.Length; return true;
            }
            void Expect(string s) { if (!Take(s)) throw new FormatException("'" + s + "' expected in criteria: " + text); }

            public CriteriaOperator Expr()
            {
                var left = Primary();
                if (Take("=")) return new Binary { L = left, R = Primary() };
                return left;
            }

            CriteriaOperator Primary()
            {
                Skip();
                if (Take("[")) { int end = text.IndexOf(']', pos); var path = text.Substring(pos, end - pos); pos = end + 1; return new Property { Path = path }; }
                int start = pos;
                while (pos < text.Length && char.IsLetter(text[pos])) pos++;
                var word = text.Substring(start, pos - start);
                if (word.Equals("null", StringComparison.OrdinalIgnoreCase)) return new Null();
                if (word.Equals("Iif", StringComparison.OrdinalIgnoreCase) && Take("("))
                {
                    var args = new List<CriteriaOperator> { Expr() };
                    while (Take(",")) args.Add(Expr());
                    Expect(")");
                    return new Iif { Args = args };
                }
                throw new FormatException("Cannot parse criteria near: " + text.Substring(start));
            }
        }
    }
}
