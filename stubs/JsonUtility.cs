// Stand-in for UnityEngine.JsonUtility and the engine's serializer, on Newtonsoft.Json: public and
// [SerializeField] fields only; a field holding a UnityEngine.Object is written as its instance id and
// read back as the same object.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly JsonSerializer serializer = JsonSerializer.Create(new JsonSerializerSettings
        {
            ContractResolver = new FieldResolver(),
            Converters = { new ReferenceConverter() },
        });

        public static string ToJson(object obj)
            => new JObject(Fields(obj.GetType()).Select(f => new JProperty(f.Name, Token(f.GetValue(obj))))).ToString();

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            var fields = Fields(objectToOverwrite.GetType()).ToList();
            foreach (var p in JObject.Parse(json).Properties())
            {
                var f = fields.FirstOrDefault(x => x.Name == p.Name);
                f?.SetValue(objectToOverwrite, p.Value.ToObject(f.FieldType, serializer));
            }
        }

        static JToken Token(object value) => value == null ? JValue.CreateNull() : JToken.FromObject(value, serializer);

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly) yield return f;
                }
            }
        }

        // As a loaded object gets them: empty serializable class fields (events, references, lists) are made.
        internal static void Fill(object obj)
        {
            foreach (var f in Fields(obj.GetType()))
            {
                var t = f.FieldType;
                if (f.GetValue(obj) == null && t.IsDefined(typeof(SerializableAttribute), false) && t.IsClass && !t.IsAbstract && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    f.SetValue(obj, Activator.CreateInstance(t));
                }
            }
        }

        class FieldResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type objectType) => Fields(objectType).Cast<MemberInfo>().ToList();

            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        class ReferenceConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType) => typeof(Object).IsAssignableFrom(objectType);

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer s) => writer.WriteValue(((Object)value).GetInstanceID());

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer s)
                => reader.Value == null ? null : Object.FromInstanceID(Convert.ToInt32(reader.Value));
        }
    }
}
