// Stand-in for Json.NET 1.x/2.x JavaScriptArray: a JSON array as a list of values.
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json
{
	public class JavaScriptArray : List<object>
	{
		public JavaScriptArray()
		{
		}
	}
}
