// Stand-in for Json.NET 1.x/2.x Formatting: how a JsonWriter lays out its text.
using System;

namespace Newtonsoft.Json
{
	public enum Formatting
	{
		None = 0,
		Indented = 1
	}
}
