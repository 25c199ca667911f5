// Stand-in for Json.NET 1.x/2.x JsonWriter, the concrete writer over a TextWriter. The text is
// written by the served Newtonsoft.Json JsonTextWriter.
extern alias NJ;

using System;
using System.IO;

namespace Newtonsoft.Json
{
	public class JsonWriter : IDisposable
	{
		internal readonly NJ::Newtonsoft.Json.JsonTextWriter Inner;

		public JsonWriter(TextWriter writer)
		{
			Inner = new NJ::Newtonsoft.Json.JsonTextWriter(writer);
		}

		public Formatting Formatting
		{
			get { return Inner.Formatting == NJ::Newtonsoft.Json.Formatting.Indented ? Formatting.Indented : Formatting.None; }
			set { Inner.Formatting = value == Formatting.Indented ? NJ::Newtonsoft.Json.Formatting.Indented : NJ::Newtonsoft.Json.Formatting.None; }
		}

		public void WriteStartObject()
		{
			Inner.WriteStartObject();
		}

		public void WriteEndObject()
		{
			Inner.WriteEndObject();
		}

		public void WriteStartArray()
		{
			Inner.WriteStartArray();
		}

		public void WriteEndArray()
		{
			Inner.WriteEndArray();
		}

		public void WritePropertyName(string name)
		{
			Inner.WritePropertyName(name);
		}

		public void WriteValue(int value)
		{
			Inner.WriteValue(value);
		}

		public void WriteValue(string value)
		{
			Inner.WriteValue(value);
		}

		/// <summary>
		/// Ends any open object or array, flushes and closes the TextWriter.
		/// </summary>
		public void Close()
		{
			Inner.Close();
		}

		void IDisposable.Dispose()
		{
			Close();
		}
	}
}
