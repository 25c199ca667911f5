// Stand-in for Json.NET 1.x/2.x JsonReader, the concrete reader over a TextReader. The tokens come
// from the served Newtonsoft.Json JsonTextReader.
extern alias NJ;

using System;
using System.IO;

namespace Newtonsoft.Json
{
	public class JsonReader : IDisposable
	{
		internal readonly NJ::Newtonsoft.Json.JsonTextReader Inner;

		public JsonReader(TextReader reader)
		{
			Inner = new NJ::Newtonsoft.Json.JsonTextReader(reader);
			// Strings that look like dates stay strings, so what is read writes back the same.
			Inner.DateParseHandling = NJ::Newtonsoft.Json.DateParseHandling.None;
		}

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
