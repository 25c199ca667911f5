// Stand-in for Json.NET 1.x/2.x JsonSerializer as the main program uses it: Deserialize gives the
// untyped tree (JavaScriptObject, JavaScriptArray, string, long, double, bool, null) and Serialize
// writes such a tree (or any value Newtonsoft.Json can write) at the writer's position.
extern alias NJ;

using System;
using System.IO;

namespace Newtonsoft.Json
{
	public class JsonSerializer
	{
		private readonly NJ::Newtonsoft.Json.JsonSerializer inner = NJ::Newtonsoft.Json.JsonSerializer.CreateDefault();

		public JsonSerializer()
		{
		}

		/// <summary>
		/// Reads the next value from the reader; null at the end of the text.
		/// </summary>
		public object Deserialize(JsonReader reader)
		{
			NJ::Newtonsoft.Json.JsonTextReader r = reader.Inner;
			if (!r.Read())
			{
				return null;
			}
			return ReadValue(r);
		}

		public void Serialize(JsonWriter writer, object value)
		{
			inner.Serialize(writer.Inner, value);
		}

		private static object ReadValue(NJ::Newtonsoft.Json.JsonTextReader r)
		{
			while (r.TokenType == NJ::Newtonsoft.Json.JsonToken.Comment)
			{
				r.Read();
			}
			switch (r.TokenType)
			{
				case NJ::Newtonsoft.Json.JsonToken.StartObject:
					JavaScriptObject obj = new JavaScriptObject();
					while (r.Read() && r.TokenType != NJ::Newtonsoft.Json.JsonToken.EndObject)
					{
						if (r.TokenType == NJ::Newtonsoft.Json.JsonToken.Comment)
						{
							continue;
						}
						string name = (string)r.Value;
						r.Read();
						obj[name] = ReadValue(r);
					}
					return obj;
				case NJ::Newtonsoft.Json.JsonToken.StartArray:
					JavaScriptArray arr = new JavaScriptArray();
					while (r.Read() && r.TokenType != NJ::Newtonsoft.Json.JsonToken.EndArray)
					{
						if (r.TokenType == NJ::Newtonsoft.Json.JsonToken.Comment)
						{
							continue;
						}
						arr.Add(ReadValue(r));
					}
					return arr;
				case NJ::Newtonsoft.Json.JsonToken.Undefined:
				case NJ::Newtonsoft.Json.JsonToken.Null:
					return null;
				default:
					// String, Integer (long or BigInteger), Float (double), Boolean.
					return r.Value;
			}
		}
	}
}
