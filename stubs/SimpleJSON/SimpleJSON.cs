// Stand-in for the SimpleJSON library: a JSON parser and node tree with the members the game scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	public static class JSON
	{
		// Never throws: empty or unparsable text gives an empty node (Count 0).
		public static JSONNode Parse(string aJSON)
		{
			try {
				int pos = 0;
				JSONNode root = JSONNode.ReadValue(aJSON, ref pos);
				JSONNode.SkipSpace(aJSON, ref pos);
				return pos == aJSON.Length ? root : new JSONNode();
			} catch (Exception) {
				// Empty text gives an empty node here, whereas SimpleJSON returns null for it.
				return new JSONNode();
			}
		}
	}

	public class JSONNode
	{
		enum Kind { Missing, Null, String, Number, Bool, Object, Array }

		Kind kind = Kind.Missing;
		string val = "";
		List<string> keys;
		Dictionary<string, JSONNode> fields;
		List<JSONNode> items;
		// A missing node remembers where it was asked for, so setting a value on it creates the path.
		JSONNode parent;
		string parentKey;

		internal JSONNode() { }
		JSONNode(Kind k, string v) { kind = k; val = v; }
		JSONNode(JSONNode from, string key) { parent = from; parentKey = key; }

		bool IsEmpty { get { return kind == Kind.Missing || kind == Kind.Null; } }

		public virtual JSONNode this[string aKey] {
			get {
				JSONNode n;
				if (kind == Kind.Object && fields.TryGetValue(aKey, out n)) return n;
				return new JSONNode(this, aKey);
			}
			set {
				if (kind == Kind.Missing) { MakeContainer(Kind.Object); }
				if (kind != Kind.Object) return;
				if (!fields.ContainsKey(aKey)) keys.Add(aKey);
				fields[aKey] = value ?? new JSONNode(Kind.Null, "");
			}
		}

		public virtual JSONNode this[int aIndex] {
			get {
				if (kind == Kind.Array && aIndex >= 0 && aIndex < items.Count) return items[aIndex];
				if (kind == Kind.Object && aIndex >= 0 && aIndex < keys.Count) return fields[keys[aIndex]];
				return new JSONNode(this, null);
			}
			set {
				if (kind == Kind.Missing) { MakeContainer(Kind.Array); }
				if (kind != Kind.Array) return;
				JSONNode n = value ?? new JSONNode(Kind.Null, "");
				if (aIndex >= 0 && aIndex < items.Count) items[aIndex] = n; else items.Add(n);
			}
		}

		// Turns a missing node into an empty object or array and hangs it where it was asked for.
		void MakeContainer(Kind k)
		{
			kind = k;
			if (k == Kind.Object) { keys = new List<string>(); fields = new Dictionary<string, JSONNode>(); }
			else items = new List<JSONNode>();
			Attach();
		}

		void Attach()
		{
			if (parent is null) return;
			if (parentKey != null) parent[parentKey] = this; else parent[-1] = this;
			parent = null;
		}

		public virtual string Value {
			get { return kind == Kind.String || kind == Kind.Number || kind == Kind.Bool ? val : ""; }
		}

		public virtual int Count {
			get { return kind == Kind.Object ? keys.Count : kind == Kind.Array ? items.Count : 0; }
		}

		public virtual int AsInt {
			get { double d; return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (int)d : 0; }
		}

		public virtual float AsFloat {
			get { float f; return float.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f; }
		}

		public virtual bool AsBool {
			get {
				bool b;
				if (bool.TryParse(Value, out b)) return b;
				double d;
				return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d != 0;
			}
		}

		public static implicit operator JSONNode(string s)
		{
			return s == null ? new JSONNode(Kind.Null, "") : new JSONNode(Kind.String, s);
		}

		// A node converts to its value: "" for an object or array.
		public static implicit operator string(JSONNode d)
		{
			// A missing node gives "" here, whereas SimpleJSON converts a missing node to null.
			return d is null ? null : d.Value;
		}

		// A missing node and a JSON null compare equal to null.
		public static bool operator ==(JSONNode a, object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool aNull = a is null || a.IsEmpty;
			bool bNull = b is null || (b is JSONNode && ((JSONNode)b).IsEmpty);
			return aNull && bNull;
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj) { return this == obj; }
		public override int GetHashCode() { return base.GetHashCode(); }

		// The node as JSON text: a string keeps its quotes; a missing node gives "".
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			Write(sb);
			return sb.ToString();
		}

		void Write(StringBuilder sb)
		{
			switch (kind) {
			case Kind.Missing: break;
			case Kind.Null: sb.Append("null"); break;
			case Kind.Number: case Kind.Bool: sb.Append(val); break;
			case Kind.String: WriteString(sb, val); break;
			case Kind.Object:
				sb.Append('{');
				for (int i = 0; i < keys.Count; i++) {
					if (i > 0) sb.Append(',');
					WriteString(sb, keys[i]);
					sb.Append(':');
					WriteChild(sb, fields[keys[i]]);
				}
				sb.Append('}');
				break;
			case Kind.Array:
				sb.Append('[');
				for (int i = 0; i < items.Count; i++) {
					if (i > 0) sb.Append(',');
					WriteChild(sb, items[i]);
				}
				sb.Append(']');
				break;
			}
		}

		static void WriteChild(StringBuilder sb, JSONNode n)
		{
			if (n.kind == Kind.Missing) sb.Append("null"); else n.Write(sb);
		}

		static void WriteString(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s) {
				switch (c) {
				case '"': sb.Append("\\\""); break;
				case '\\': sb.Append("\\\\"); break;
				case '\n': sb.Append("\\n"); break;
				case '\r': sb.Append("\\r"); break;
				case '\t': sb.Append("\\t"); break;
				default:
					if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c);
					break;
				}
			}
			sb.Append('"');
		}

		// Parser (recursive descent); errors throw FormatException, which JSON.Parse turns into an empty node.
		internal static void SkipSpace(string s, ref int p)
		{
			while (p < s.Length && char.IsWhiteSpace(s[p])) p++;
		}

		internal static JSONNode ReadValue(string s, ref int p)
		{
			SkipSpace(s, ref p);
			if (p >= s.Length) throw new FormatException("unexpected end");
			char c = s[p];
			if (c == '{') {
				p++;
				JSONNode o = new JSONNode();
				o.MakeContainer(Kind.Object);
				SkipSpace(s, ref p);
				if (s[p] == '}') { p++; return o; }
				while (true) {
					SkipSpace(s, ref p);
					string key = ReadString(s, ref p);
					SkipSpace(s, ref p);
					Expect(s, ref p, ':');
					o[key] = ReadValue(s, ref p);
					SkipSpace(s, ref p);
					if (s[p] == ',') { p++; continue; }
					Expect(s, ref p, '}');
					return o;
				}
			}
			if (c == '[') {
				p++;
				JSONNode a = new JSONNode();
				a.MakeContainer(Kind.Array);
				SkipSpace(s, ref p);
				if (s[p] == ']') { p++; return a; }
				while (true) {
					a.items.Add(ReadValue(s, ref p));
					SkipSpace(s, ref p);
					if (s[p] == ',') { p++; continue; }
					Expect(s, ref p, ']');
					return a;
				}
			}
			if (c == '"') return new JSONNode(Kind.String, ReadString(s, ref p));
			if (Word(s, ref p, "true")) return new JSONNode(Kind.Bool, "true");
			if (Word(s, ref p, "false")) return new JSONNode(Kind.Bool, "false");
			if (Word(s, ref p, "null")) return new JSONNode(Kind.Null, "");
			int start = p;
			while (p < s.Length && "+-0123456789.eE".IndexOf(s[p]) >= 0) p++;
			string num = s.Substring(start, p - start);
			double d;
			if (num.Length == 0 || !double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				throw new FormatException("bad value at " + start);
			return new JSONNode(Kind.Number, num);
		}

		static bool Word(string s, ref int p, string w)
		{
			if (string.CompareOrdinal(s, p, w, 0, w.Length) != 0) return false;
			p += w.Length;
			return true;
		}

		static void Expect(string s, ref int p, char c)
		{
			if (p >= s.Length || s[p] != c) throw new FormatException("expected " + c + " at " + p);
			p++;
		}

		static string ReadString(string s, ref int p)
		{
			Expect(s, ref p, '"');
			StringBuilder sb = new StringBuilder();
			while (true) {
				char c = s[p++];
				if (c == '"') return sb.ToString();
				if (c != '\\') { sb.Append(c); continue; }
				char e = s[p++];
				switch (e) {
				case 'n': sb.Append('\n'); break;
				case 'r': sb.Append('\r'); break;
				case 't': sb.Append('\t'); break;
				case 'b': sb.Append('\b'); break;
				case 'f': sb.Append('\f'); break;
				case 'u': sb.Append((char)int.Parse(s.Substring(p, 4), NumberStyles.HexNumber)); p += 4; break;
				default: sb.Append(e); break;
				}
			}
		}
	}
}
