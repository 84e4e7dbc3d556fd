// Small replacement for the SimpleJSON script library (not served by NuGet), written from its
// callers; System.Text.Json does the parsing. A missing key or index gives a node that equals null
// and reads as 0 or "".
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly string _value;

        internal JSONNode(string value = null) { _value = value; }

        /// <summary>
        /// Only reading is offered here: SimpleJSON's indexers also take assignments, and an
        /// assignment through these does not compile because they have no setter.
        /// </summary>
        public virtual JSONNode this[string key] { get { return new JSONNode(); } }
        public virtual JSONNode this[int index] { get { return new JSONNode(); } }
        public virtual int Count { get { return 0; } }
        public string Value { get { return _value ?? ""; } }
        public int AsInt
        {
            get { return double.TryParse(Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? (int)d : 0; }
        }
        /// <summary>
        /// A non-empty string that is neither "true" nor a nonzero number, such as "yes" or "True",
        /// reads false here, where SimpleJSON reads it as true.
        /// </summary>
        public bool AsBool { get { return Value == "true" || AsInt != 0; } }
        protected virtual bool isMissing { get { return _value == null; } }

        public static implicit operator string(JSONNode node) { return node?.Value; }
        public static bool operator ==(JSONNode a, object b) { return b is null ? a is null || a.isMissing : ReferenceEquals(a, b); }
        public static bool operator !=(JSONNode a, object b) { return !(a == b); }
        public override bool Equals(object obj) { return this == obj; }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class JSONArray : JSONNode
    {
        internal readonly List<JSONNode> items = new List<JSONNode>();
        public override JSONNode this[int index] { get { return index >= 0 && index < items.Count ? items[index] : new JSONNode(); } }
        public override int Count { get { return items.Count; } }
        protected override bool isMissing { get { return false; } }
    }

    public class JSONObject : JSONNode
    {
        internal readonly Dictionary<string, JSONNode> fields = new Dictionary<string, JSONNode>();
        public override JSONNode this[string key] { get { return fields.TryGetValue(key, out var n) ? n : new JSONNode(); } }
        public override int Count { get { return fields.Count; } }
        protected override bool isMissing { get { return false; } }
    }

    public static class JSON
    {
        public static JSONNode Parse(string aJSON)
        {
            using var document = JsonDocument.Parse(aJSON);
            return from(document.RootElement);
        }

        static JSONNode from(JsonElement e)
        {
            switch (e.ValueKind) {
                case JsonValueKind.Object:
                    var o = new JSONObject();
                    foreach (var p in e.EnumerateObject()) o.fields[p.Name] = from(p.Value);
                    return o;
                case JsonValueKind.Array:
                    var a = new JSONArray();
                    a.items.AddRange(e.EnumerateArray().Select(from));
                    return a;
                case JsonValueKind.String:
                    return new JSONNode(e.GetString());
                case JsonValueKind.Null:
                    return new JSONNode();
                default:
                    return new JSONNode(e.GetRawText());
            }
        }
    }
}
