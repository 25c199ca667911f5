// Stand-in for Json.NET 1.x/2.x JavaScriptObject: a JSON object as a dictionary of property name
// to value (string, long, double, bool, null, nested JavaScriptObject or JavaScriptArray).
using System;
using System.Collections.Generic;

namespace Newtonsoft.Json
{
	public class JavaScriptObject : Dictionary<string, object>
	{
		public JavaScriptObject()
		{
		}
	}
}
